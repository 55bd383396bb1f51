/*
 * Checks the project document model and its XML file. Build makes one project that has every
 * section. Save writes it through the writer and asserts success, and Load reads it back through
 * the schema-validating reader and returns ReadException beside the result. The facts cover
 * several areas: save-read-save round trips, reading the project info alone, reporting broken
 * files and schemas, lookups and inserts by GUID and name, the control iterator and its filters,
 * channel occupation, visitor dispatch, and cloning. Names comes from FloorPlanTests and gives the
 * child names of an element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Schema;
using BelviVel;
using Xunit;
using static FloorPlanTests;

public class BelviVelTests
{
    // The schema ships in the web root of 001 under the name AppPaths.projectsRoot maps.
    static readonly string Xsd = Path.Combine(TestSite.Site, "Site_File_Map.xml");

    /// <summary>
    /// The GUID in "N" format is 32 hex digits without dashes, so each call gets its own file and
    /// no two facts share one.
    /// </summary>
    static string TempFile() { return Path.Combine(Path.GetTempPath(), "belvivel_" + Guid.NewGuid().ToString("N") + ".xml"); }

    /// <summary>
    /// A project with every section: an empty room before filled ones, one control of each factory
    /// kind (every second one unconnected), configurations, charts, scenes, weather values and a
    /// sheet configuration.
    /// </summary>
    static EldalorDocProject Build()
    {
        EldalorDocProject p = new EldalorDocProject("P");
        p.Info.Name = "Demo"; p.Info.Author = "Ann";
        p.Settings.Font = "Arial";
        EldalorDocLevel level = (EldalorDocLevel)p.CreateChild("House").CreateChild("Ground");
        // The room stays childless so the round trip can check that an empty room keeps the
        // siblings that follow it.
        level.CreateChild("Empty");
        EldalorDocRoom room = (EldalorDocRoom)level.CreateChild("Kitchen");
        room.Filter = "light";
        // The chain makes room Hall, group Lights and a SwitchControl named "Hall switch"; it is
        // left unconnected.
        level.CreateChild("Hall").CreateChild("Lights").CreateChild("SwitchControl", "Hall switch");
        EldalorDocBase group = room.CreateChild("All");
        // The counter numbers the factory tokens as they are created into the Kitchen group.
        int i = 0;
        foreach (string token in EldalorDocControlFactory.Instance.ControlNames)
        {
            EldalorDocControl c = (EldalorDocControl)group.CreateChild(token, token + " 1");
            // The test reads i and then increments it, so the controls at positions 0, 2, 4 and so
            // on are connected. For the first token i is 0, so that control is connected and its
            // connection ends in " 1"; the second token sees 1 and stays unconnected.
            if (i++ % 2 == 0) c.ConnectionName = "@default-knx-0 " + token + " " + i;
            // The knob bounds 5 and 50 are compared after the read.
            if (c is EldalorDocAnalogKnob knob) { knob.MinValue = 5; knob.MaxValue = 50; }
        }

        EldalorDocTimeSwitchConfiguration ts = (EldalorDocTimeSwitchConfiguration)p.TimeSwitchConfigurations.CreateChild("");
        ts.Name = "Clock"; ts.Connection = "@ts 1";
        // This fills channel 3 of "@ts 1". The channel fact then expects channel 3 to be refused.
        p.TimeSwitchConfigurations.OccupyChannel("@ts 1", 3, "@default-knx-0 SwitchControl 1");
        EldalorDocStoreSceneConfiguration ss = (EldalorDocStoreSceneConfiguration)p.StoreSceneConfigurations.CreateChild("");
        ss.Name = "Scenes"; ss.Connection = "@ss 1";
        // The scene configuration gets channel 2 for the third dimmer's connection; the next call
        // passes false for that same connection.
        p.StoreSceneConfigurations.OccupyChannel("@ss 1", 2, "@default-knx-0 DimmerControl 3");
        p.StoreSceneConfigurations.ActivateChannelByConnection("@ss 1", "@default-knx-0 DimmerControl 3", false);
        // The chart configuration is fetched by number from the existing list rather than created.
        // It is then made active and named.
        EldalorDocCsChartConfiguration chartConf = p.CsChartsConfigurations.GetConfigurationByNumber(2);
        chartConf.IsActive = true; chartConf.Name = "Temp"; chartConf.Connection = "@chart 2";

        ((EldalorDocControl)p.TimeSwitches.CreateChild("TimeSwitchControl", "Morning")).ConnectionName = "@ts 1";
        ((EldalorDocControl)p.StoreScenes.CreateChild("StoreSceneControl", "Evening")).ConnectionName = "@ss 1";
        // The chart gets two connections, and its second line gets its own colour.
        EldalorDocCsChart chart = (EldalorDocCsChart)p.Charts.CreateChild("CsChartControl", "Chart");
        chart.Connections.CreateChild("@a 1"); chart.Connections.CreateChild("@b 2");
        chart.SecondConnStrColor = "#123456";

        ((IEldalorDocWeatherValue)p.WeatherValues.CreateChild("Temp", EldalorDocWeatherValues.eType.INPUT_VALUE))
            .Config("temp", "t", "Temperature", "°C", "", "n/a", "1", "temp.png", "@weather temp");
        // "Spare" is created with the VIRT_OUTPUT kind and never configured, yet the round trip
        // still expects it by name between the other two.
        p.WeatherValues.CreateChild("Spare", EldalorDocWeatherValues.eType.VIRT_OUTPUT);
        ((IEldalorDocWeatherValue)p.WeatherValues.CreateChild("Rain", EldalorDocWeatherValues.eType.OUTPUT_VALUE))
            .Config("rain", "r", "Rain", "dry", "wet", "n/a", "", "rain.png", "@weather rain");

        // The property name is spelled as the model declares it.
        EldalorDocSheetConfiguration sheet = p.SheetConfiguartion;
        sheet.Header.IsShowDateSelected = true;
        ((EldalorDocFunction)sheet.Functions.CreateChild("Light")).Type = "light";
        sheet.Favourites.CreateChild("DimmerControl", "Fav dimmer");
        sheet.Footer.Add(new EldalorDocQuickLink("Function", "Lights", "light", "FooterLeft"));
        sheet.Footer.Add(new EldalorDocQuickLink("Sheet", "Home", "home.png", "FooterCenter"));
        // The menu link takes three arguments, where the other two links take four.
        sheet.Footer.Add(new EldalorDocQuickLink("Menu", "Menu", "FooterRight"));
        return p;
    }

    static string Save(EldalorDocProject p)
    {
        string file = TempFile();
        EldalorDocXmlWriter writer = new EldalorDocXmlWriter(file, p);
        // The assertion message is the writer's exception text; it is null when WriteException is
        // null.
        Assert.True(writer.WriteDocument(), writer.WriteException?.ToString());
        return file;
    }

    static EldalorDocProject Load(string file, out Exception error)
    {
        EldalorDocXmlReader reader = new EldalorDocXmlReader(Xsd, file);
        // A failed read comes back in ReadException rather than as a thrown exception.
        EldalorDocProject p = reader.ReadDocument();
        error = reader.ReadException;
        return p;
    }

    [Fact]
    public void SavedProjectReadsBackToTheSameTree()
    {
        EldalorDocProject original = Build();
        string first = Save(original);
        Exception error;
        EldalorDocProject read = Load(first, out error);
        Assert.Null(error);
        // The project GUID must survive the file unchanged.
        Assert.Equal(original.GUID, read.GUID);

        // Empty rooms and unconnected controls keep their following siblings.
        EldalorDocBase level = read.Children[0].Children()[0];
        Assert.Equal(new[] { "Empty", "Kitchen", "Hall" }, Names(level));
        EldalorDocControlGroup group = (EldalorDocControlGroup)((EldalorDocRoom)level.FindByName("Kitchen")).Children[0];
        // Indexes 0, 0, 1 and 0 lead to building House, level Ground, Kitchen (behind Empty) and
        // its single group. Its names must match the group read from the file.
        Assert.Equal(Names(original.Children[0].Children()[0].Children()[1].Children()[0]), Names(group));
        EldalorDocAnalogKnob knob = group.Children.OfType<EldalorDocAnalogKnob>().Single();
        Assert.Equal(new[] { 5.0, 50.0 }, new[] { knob.MinValue, knob.MaxValue });
        Assert.Equal(new[] { "Temperature", "Spare", "Rain" }, Names(read.WeatherValues));

        // Writing the read project again gives the same file.
        string second = Save(read);
        // A second save of the read project must match the first save exactly, so the read loses
        // nothing the writer emits.
        Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));

        // A save that fails partway (a project child that is no building) keeps the file saved before.
        read.InsertAt(1, new EldalorDocRoom("Loose", null));
        Assert.False(new EldalorDocXmlWriter(second, read).WriteDocument());
        Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));

        // An empty placeholder text written as a self-closing element, and a project element with
        // no namespace and no Id, still read up to the buildings.
        File.WriteAllText(second, Regex.Replace(File.ReadAllText(first), "<PlaceholderSiteText>[^<]*</PlaceholderSiteText>", "<PlaceholderSiteText />"), System.Text.Encoding.Unicode);
        Assert.Equal(new[] { "House" }, Names(Load(second, out error)));
        // Removes the project's Id attribute and its namespace declaration. The read must still
        // reach the building list.
        File.WriteAllText(second, File.ReadAllText(first).Replace(" Id=\"{" + original.StrGUID + "}\"", "").Replace(" xmlns=\"http://schemas.example/EldalorLotse/1.2\"", ""), System.Text.Encoding.Unicode);
        Assert.Equal(new[] { "House" }, Names(Load(second, out error)));
    }

    [Fact]
    public void ProjectInfoReaderReadsOnlyTheInfo()
    {
        EldalorDocProject p = Build();
        string file = Save(p);
        EldalorDocXmlProjectInfoReader reader = new EldalorDocXmlProjectInfoReader(Xsd, file);
        EldalorDocProjectInfo info;
        Assert.True(reader.ReadProjectInfo(out info));
        // The creation date read from the file must equal the string the project held in memory.
        Assert.Equal(new[] { "Demo", "Ann", p.Info.CreationDate }, new[] { info.Name, info.Author, info.CreationDate });
    }

    [Fact]
    public void BrokenFileOrSchemaIsReportedInReadException()
    {
        string file = Save(Build());
        // A Colour attribute on Buildings breaks validation. Load then returns null, and
        // ReadException holds an XmlSchemaValidationException.
        File.WriteAllText(file, File.ReadAllText(file).Replace("<Buildings>", "<Buildings Colour=\"red\">"), System.Text.Encoding.Unicode);
        Exception error;
        Assert.Null(Load(file, out error));
        Assert.IsType<XmlSchemaValidationException>(error);

        // A schema that cannot be loaded is reported, not thrown, and nothing is read.
        EldalorDocXmlReader reader = new EldalorDocXmlReader(Xsd + ".missing", Save(Build()));
        Assert.NotNull(reader.ReadException);
        // With no schema the reader still returns a project, but one with no children.
        Assert.Empty(reader.ReadDocument().Children);
    }

    [Fact]
    public void FindInsertAndRemoveByGuidAndName()
    {
        EldalorDocProject p = Build();
        EldalorDocLevel level = (EldalorDocLevel)p.Children[0].Children()[0];
        EldalorDocRoom kitchen = (EldalorDocRoom)level.FindByName("Kitchen");
        EldalorDocBase dimmer = kitchen.Children[0].FindByName("DimmerControl 1");
        Assert.Same(kitchen, p.GetRoom(kitchen.StrGUID));
        Assert.Same(dimmer, p.GetControl(dimmer.StrGUID));
        // GetLevel returns null for a room's GUID, so each lookup matches only its own element
        // kind.
        Assert.Null(p.GetLevel(kitchen.StrGUID));
        // Kitchen sits at index 1 behind Empty, yet its position is 2, so positions count from
        // one.
        Assert.Equal(2, kitchen.GetPosition());

        EldalorDocRoom cellar = new EldalorDocRoom("Cellar", null);
        // InsertAt uses the same one-based position: 1 puts Cellar ahead of Empty, at the front.
        level.InsertAt(1, cellar);
        Assert.Same(level, cellar.Parent);
        Assert.Equal(new[] { "Cellar", "Empty", "Kitchen", "Hall" }, Names(level));
        level.RemoveByGuid(kitchen.GUID);
        Assert.Null(level.FindByGuid(kitchen.GUID));
        // Removing the room also takes its controls out of the project's control lookup.
        Assert.Null(p.GetControl(dimmer.StrGUID));
    }

    [Fact]
    public void IteratorWalksAllControlListsThroughItsFilter()
    {
        EldalorDocProject p = Build();
        List<EldalorDocControl> all = new EldalorDocControlIterator(p).Cast<EldalorDocControl>().ToList();
        // 19 in the kitchen, 1 in the hall, 1 favourite, 1 time switch, 1 scene, 1 chart.
        Assert.Equal(24, all.Count);
        List<EldalorDocControl> connected = new EldalorDocControlIterator(p, new EldalorDocConnectedCtrlFilter()).Cast<EldalorDocControl>().ToList();
        Assert.Equal(all.Where(c => c.IsConnected), connected);
        // Ten of the 19 kitchen controls are connected (positions 0 to 18 in steps of two); the
        // connected controls of the other lists make the count 13.
        Assert.Equal(13, connected.Count);
        // The time-switch filter yields the kitchen's TimeSwitchControl first and then Morning
        // from the time-switch list.
        Assert.Equal(new[] { "TimeSwitchControl 1", "Morning" },
            new EldalorDocControlIterator(p, new EldalorDocTimeSwitchControlFilter()).Cast<EldalorDocControl>().Select(c => c.Name));
    }

    [Fact]
    public void ChannelConfigurationsBelongToTheirProjectAndOccupyOnlyFreeChannels()
    {
        EldalorDocProject p = Build();
        // Each configuration is built with its list as parent, and its Project is reached through
        // that list.
        Assert.Same(p, new EldalorDocTimeSwitchConfiguration("Clock 2", "@ts 2", p.TimeSwitchConfigurations).Project);
        Assert.Same(p, new EldalorDocStoreSceneConfiguration("Scenes 2", "@ss 2", p.StoreSceneConfigurations).Project);
        Assert.Same(p, new EldalorDocGenericConnectionChannelConf("Chart 2", "@chart 2", p.CsChartsConfigurations).Project);

        // Channel 3 of "@ts 1" is taken; an unknown connection or channel number occupies nothing.
        EldalorDocTimeSwitchConfigurations confs = p.TimeSwitchConfigurations;
        Assert.False(confs.OccupyChannelIfFree("@ts 1", 3, "@default-knx-0 DimmerControl 3"));
        Assert.False(confs.OccupyChannelIfFree("@ts 9", 4, "@default-knx-0 DimmerControl 3"));
        // Channel number 17 is refused for a configuration that exists, just as an unknown
        // connection is.
        Assert.False(confs.OccupyChannelIfFree("@ts 1", 17, "@default-knx-0 DimmerControl 3"));
        Assert.True(confs.OccupyChannelIfFree("@ts 1", 4, "@default-knx-0 DimmerControl 3"));
        // The configuration is found by its connection name. Channels 3 and 4 then hold the two
        // control connections.
        EldalorDocGenericConnectionChannelConf clock = confs.GetGenericConnectionChannelConfByConnectionName("@ts 1");
        Assert.Equal(new[] { "@default-knx-0 SwitchControl 1", "@default-knx-0 DimmerControl 3" },
            new[] { clock.GetChannelByNumber(3).ConnectionName, clock.GetChannelByNumber(4).ConnectionName });
    }

    /// <summary>
    /// Records rooms by name, time switches by a fixed word and any control that falls through to
    /// _Visit by its type name.
    /// </summary>
    class CountingVisitor : EldalorDocDefaultVisitor
    {
        public List<string> Seen = new List<string>();
        public override MyVoid Visit(EldalorDocRoom room) { Seen.Add("room " + room.Name); return MyVoid.Void; }
        public override MyVoid Visit(EldalorDocTimeSwitch c) { Seen.Add("timeswitch"); return MyVoid.Void; }
        public override MyVoid _Visit(EldalorDocControl c) { Seen.Add(c.GetType().Name); return MyVoid.Void; }
    }

    [Fact]
    public void VisitorsDispatchOnTheElementType()
    {
        EldalorDocProject p = Build();
        CountingVisitor visitor = new CountingVisitor();
        // Visiting the project itself returns the shared MyVoid.Void value.
        Assert.Same(MyVoid.Void, p.Accept(visitor));
        EldalorDocBase level = p.Children[0].Children()[0];
        foreach (EldalorDocBase room in ((EldalorDocContainer)level).Children) room.Accept(visitor);
        foreach (EldalorDocBase control in level.Children()[1].Children()[0].Children())
            if (!(control is EldalorDocWeatherPlaceholder)) control.Accept(visitor);
        Assert.Equal(new[] { "room Empty", "room Kitchen", "room Hall" }, visitor.Seen.Take(3));
        Assert.Contains("timeswitch", visitor.Seen);
        Assert.Contains("EldalorDocMultiReadOnly", visitor.Seen);
        Assert.Contains("EldalorDocWeatherAnalogValue", visitor.Seen);
        // The time switch dispatches to its own Visit overload, so it is recorded as "timeswitch"
        // and not under its type name.
        Assert.DoesNotContain("EldalorDocTimeSwitch", visitor.Seen);
        // Three rooms plus the 18 visited controls.
        Assert.Equal(3 + 18, visitor.Seen.Count);
    }

    [Fact]
    public void DeepAndShallowClone()
    {
        EldalorDocProject p = Build();
        // A deep clone of the whole project is complete: it saves to the same file.
        Assert.Equal(File.ReadAllText(Save(p)), File.ReadAllText(Save((EldalorDocProject)p.DeepClone())));

        EldalorDocRoom kitchen = (EldalorDocRoom)p.Children[0].Children()[0].FindByName("Kitchen");
        EldalorDocRoom deep = (EldalorDocRoom)kitchen.DeepClone();
        Assert.Null(deep.Parent);
        Assert.NotNull(kitchen.Parent);
        Assert.Equal(kitchen.GUID, deep.GUID);
        // The deep clone keeps the room's own GUID, but its children get new GUIDs while keeping
        // their names.
        Assert.NotEqual(kitchen.Children[0].GUID, deep.Children[0].GUID);
        Assert.Equal(Names(kitchen.Children[0]), Names(deep.Children[0]));

        EldalorDocRoom shallow = (EldalorDocRoom)kitchen.ShallowClone();
        Assert.Empty(shallow.Children);
        Assert.Single(kitchen.Children);
        // A shallow clone keeps the filter and GUID but none of the children, and the original
        // keeps its one group.
        Assert.Equal(new[] { "light", kitchen.StrGUID }, new[] { shallow.Filter, shallow.StrGUID });
    }
}

static class BelviVelTestExtensions
{
    /// <summary>
    /// The cast throws InvalidCastException for any element that is not a container.
    /// </summary>
    public static List<EldalorDocBase> Children(this EldalorDocBase element) { return ((EldalorDocContainer)element).Children; }
}
