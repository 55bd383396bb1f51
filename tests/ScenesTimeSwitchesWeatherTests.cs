/*
 * Drives the floor plan page's store-scene, time-switch and weather tabs by calling their event
 * handlers by name, then checks the project tree, the session project and the project reopened by
 * name. Tab opens a project with one group chain and rebuilds the sixteen slot rows of the tab's
 * settings view. It wires each row's events, and the tree's click, to the handlers that would
 * otherwise be wired in markup, then switches the tab and runs the host's Page_Load. SetSlot and
 * Press then edit those rows and press save. Weather does the same for the weather panel, one row
 * per configured weather value, and Load replays the load phase in panel-then-rows order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
using EldalorLotseProjekt.Controls.Weather;
using EldalorLotseProjekt.CustomClasses;
using Xunit;
using static FloorPlanTests;

/// <summary>
/// The store-scene and time-switch tabs with their configuration slots, and the weather
/// values.
/// </summary>
public class ScenesTimeSwitchesWeatherTests
{
    /// <summary>
    /// FloorPlan on tab TAB ("2" time switches, "3" store scenes) of a project with group
    /// Haus/EG/Kueche/Licht, the tab's user controls filled and its tree's click wired as the
    /// markup wires it; the settings view gets the 16 slot rows its OnInit loads.
    /// </summary>
    static FloorPlan Tab(string name, string tab, out UserControl host)
    {
        // Group later reaches the Licht group by taking Children[0] four times from the project,
        // so this chain must keep Haus, EG, Kueche and Licht as the first child at each level.
        Open(name, p => p.CreateChild("Haus").CreateChild("EG").CreateChild("Kueche").CreateChild("Licht"));
        FloorPlan page = Page();
        // Tab "3" selects the store-scene control and any other value the time-switch control, so
        // only "2" and "3" make sense as TAB. The cast gives the conditional operator a common
        // type.
        host = tab == "3" ? (UserControl)page.StoreSceneUc : page.TimeSwitchUc;
        ControlDetailsTests.FillAll(host);
        // The settings view is looked up by field name because the two hosts name it differently.
        UserControl settings = Field<UserControl>(host, tab == "3" ? "StoreSceneSettingsUc" : "TimeswitchSettingsUc");
        // The slot rows go into the settings view's first PlaceHolder, which keeps them below HOST
        // where FindDeep looks for them.
        PlaceHolder rows = (PlaceHolder)settings.Controls.Cast<Control>().First(c => c is PlaceHolder);
        string defaultName = tab == "3" ? StringResources.TextDefault__sceneDefaultname : StringResources.TextDefault__timeswitchDefaultname;
        string prefix = tab == "3" ? EldalorDocConnections.s_StoreScene_Connection_Prefix : EldalorDocConnections.s_Timeswitch_Connection_Prefix;
        // Slot i gets connection value prefix + " " + (i + 1) and name defaultName + "-" + (i +
        // 1). For example, slot 1 is named defaultName-2, which the store-scene test expects for
        // its second scene, and its connection value ends in " 2".
        for (int i = 0; i < 16; i++)
        {
            GenericConnectionChannelConfSettingsItemUC row = Fill(new GenericConnectionChannelConfSettingsItemUC { ID = "Slot" + i, ConnectionValue = prefix + " " + (i + 1) });
            row.ConnectionName = row.Name = defaultName + "-" + (i + 1);
            // CreateDelegate binds the settings view's handler by name so that row events reach it
            // the way the markup wiring would. If the handler name is wrong, CreateDelegate throws
            // ArgumentException instead of leaving the event unwired.
            row.ConfigurationSelectionChanged += (GenericConnectionChannelConfSettingsItemUC.ConfigurationSelectionChangedHandler)Delegate.CreateDelegate(
                typeof(GenericConnectionChannelConfSettingsItemUC.ConfigurationSelectionChangedHandler), settings, "GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged");
            // The name-changed handler is picked as the first method whose name ends in
            // "NameChanged", because the store-scene and time-switch settings views name it
            // differently.
            row.ConnectionNameChanged += (GenericConnectionChannelConfSettingsItemUC.ConnectionNameChangedHandler)Delegate.CreateDelegate(
                typeof(GenericConnectionChannelConfSettingsItemUC.ConnectionNameChangedHandler), settings, settings.GetType().GetMethods(Any).First(m => m.Name.EndsWith("NameChanged")));
            rows.Controls.Add(row);
        }
        // Clicking a node in the tab's tree must reach the page's ProjectTree_SelectedNodeChanged,
        // or the edit views of the tests would never open.
        TreeView tree = tab == "3" ? page.StoreScenesTreeView : page.TimeSwitchesTreeView;
        tree.SelectedNodeChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), page, "ProjectTree_SelectedNodeChanged");
        // Replays the request order: the tab is chosen, the switcher's handler runs, and only then
        // does the host load.
        page.DDL_ProjectOptionsSwitcher.SelectedValue = tab;
        Call(page, "DDL_ProjectOptionsSwitcher_SelectedIndexChanged");
        Call(host, "Page_Load");
        return page;
    }

    static GenericConnectionChannelConfSettingsItemUC Slot(UserControl host, int i)
    {
        // The cast passes null through when FindDeep finds nothing, so a wrong slot index fails
        // later with a NullReferenceException on first use.
        return (GenericConnectionChannelConfSettingsItemUC)FindDeep(host, "Slot" + i);
    }

    /// <summary>
    /// Depth-first search: each child is tested, then its whole subtree, before the next sibling,
    /// so the first match in that order wins. The method returns null when no control below OWNER
    /// has ID.
    /// </summary>
    static Control FindDeep(Control owner, string id)
    {
        foreach (Control child in owner.Controls)
        {
            Control found = child.ID == id ? child : FindDeep(child, id);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary> Ticks (or clears) slot I and, when NAME is given, types it. </summary>
    static void SetSlot(UserControl host, int i, bool active, string name = null)
    {
        GenericConnectionChannelConfSettingsItemUC slot = Slot(host, i);
        // The handler runs only when the tick actually changes, as a postback raises
        // CheckedChanged only on change. Passing the current state therefore leaves the row alone.
        if (slot.ActivateCheckBox.Checked != active)
        {
            slot.ActivateCheckBox.Checked = active;
            Call(slot, "CheckBox_activation_CheckedChanged");
        }
        // A null NAME leaves the typed name untouched, but an empty or blank string is still typed
        // and raises TextChanged, which the tests use to enter invalid names.
        if (name != null)
        {
            slot.Name = name;
            Call(slot, "TextBox_name_TextChanged");
        }
    }

    static void Press(FloorPlan page, string button, UserControl owner = null)
    {
        // The validators run before the click handler, so handlers that check the page's validity
        // see the validators' result.
        page.Validate();
        Call(owner ?? (Control)page, button);
    }

    static List<string> TreeNames(TreeView tree)
    {
        // Only top-level node texts, in tree order.
        return tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
    }

    /// <summary> The group Haus/EG/Kueche/Licht. </summary>
    static EldalorDocBase Group(DocProject project)
    {
        // Each of the four levels must be an EldalorDocContainer with at least one child, or the
        // cast or the indexer fails.
        EldalorDocBase group = project;
        for (int depth = 0; depth < 4; depth++)
        {
            group = ((EldalorDocContainer)group).Children[0];
        }
        return group;
    }

    [Fact]
    public void StoreScenesAreInsertedThroughASlotEditedSavedDeletedPastedUndoneAndReopened()
    {
        UserControl host;
        FloorPlan page = Tab("Szenen", "3", out host);
        // Opens the slot view; the link button itself is passed as the sender.
        Call(page, "SceneConnectionsSettingsLinkButton_Click", page.SceneConnectionsSettingsLinkButton);
        SetSlot(host, 0, true, "Abend");
        // Slot 1 is ticked without a name, so its scene keeps the default name defaultName-2.
        SetSlot(host, 1, true);
        Press(page, "SaveButton_Click", Field<UserControl>(host, "StoreSceneSettingsUc"));
        string second = StringResources.TextDefault__sceneDefaultname + "-2";
        Assert.Equal(new[] { "Abend", second }, TreeNames(page.StoreScenesTreeView));

        Click(page, page.StoreScenesTreeView, page.StoreScenesTreeView.Nodes[1]);
        UserControl edit = Field<UserControl>(host, "editStoreScene");
        StoreSceneDetailsUC details = Field<StoreSceneDetailsUC>(edit, "StoreSceneDetailsUC");
        // A blank name must be rejected on save: the name marker shows and the stored scene keeps
        // its old name.
        Field<TextBox>(details, "txt_Name").Text = " ";
        Press(page, "SaveButton_Click", edit);
        Assert.True(Field<JSALabelUC>(details, "NameJSALabelUC").ShowError);
        Assert.Equal(second, SessionState2.GetProject().StoreScenes.Children[1].Name);

        Field<TextBox>(details, "txt_Name").Text = "Morgen";
        ColorSettingsUC colour = Field<ColorSettingsUC>(details, "LabelColorSettingsUC");
        colour.CurrentColor = System.Drawing.Color.Red;
        // The colour handler is called with the colour control as sender after CurrentColor is
        // set; red is then stored as "#FF0000".
        Call(details, "OnColorChanged_Event", colour);
        Press(page, "SaveButton_Click", edit);
        Assert.Equal(new[] { "Abend", "Morgen" }, TreeNames(page.StoreScenesTreeView));
        // Undo restores the default name and redo brings back both the name and the colour checked
        // below.
        Call(page, "UndoButton_Click");
        Assert.Equal(new[] { "Abend", second }, TreeNames(page.StoreScenesTreeView));
        Call(page, "RedoButton_Click");
        EldalorDocStoreScene morgen = SessionState2.GetProject().StoreScenes.Children[1] as EldalorDocStoreScene;
        Assert.Equal(new[] { "Morgen", "#FF0000" }, new[] { morgen.Name, morgen.TextColor });

        // Copy and delete the selected scene, undo and redo the delete, then paste the copy into
        // the group on the building structure tab.
        Click(page, page.StoreScenesTreeView, page.StoreScenesTreeView.Nodes[1]);
        Call(page, "CopyButton_Click");
        Call(page, "DeleteButton_Click");
        Assert.Equal(new[] { "Abend" }, TreeNames(page.StoreScenesTreeView));
        Call(page, "UndoButton_Click");
        Assert.Equal(new[] { "Abend", "Morgen" }, TreeNames(page.StoreScenesTreeView));
        Call(page, "RedoButton_Click");
        Assert.Equal(new[] { "Abend" }, TreeNames(page.StoreScenesTreeView));
        // "6" is the building-structure tab; the group must be selected there before Paste so that
        // the copy lands in Licht.
        page.DDL_ProjectOptionsSwitcher.SelectedValue = "6";
        Call(page, "DDL_ProjectOptionsSwitcher_SelectedIndexChanged");
        Select(page, Group(SessionState2.GetProject()));
        Call(page, "PasteButton_Click");

        // The reopened file has lost the deleted Morgen scene but keeps both slot configurations.
        // The pasted control still carries the name, the colour and the connection of slot 1.
        DocProject reopened = Open("Szenen");
        Assert.Equal(new[] { "Abend" }, Names(reopened.StoreScenes));
        Assert.Equal(new[] { "Abend", second }, Names(reopened.StoreSceneConfigurations));
        EldalorDocControl pasted = (EldalorDocControl)((EldalorDocContainer)Group(reopened)).Children[0];
        Assert.Equal(new[] { "Morgen", "#FF0000", "store_scene 2" }, new[] { pasted.Name, pasted.TextColor, pasted.ConnectionName });
    }

    [Fact]
    public void TimeSwitchSlotsAreActivatedNamedResetShowTheirChannelsAndAnInvalidNameSavesNothing()
    {
        UserControl host;
        FloorPlan page = Tab("Uhren", "2", out host);
        UserControl settings = Field<UserControl>(host, "TimeswitchSettingsUc");
        Call(page, "ConnectionsSettingsLinkButton_Click", page.ConnectionsSettingsLinkButton);
        SetSlot(host, 0, true, "Werktag");
        // A blank name on slot 1 must block the whole save, so none of the three configurations is
        // stored, not even the valid ones.
        SetSlot(host, 1, true, " ");
        SetSlot(host, 2, true, "Wochenende");
        Press(page, "SaveButton_Click", settings);
        Assert.Empty(SessionState2.GetProject().TimeSwitchConfigurations.Children);
        // Unticking the faulty slot lets the same save store Werktag and Wochenende.
        SetSlot(host, 1, false);
        Press(page, "SaveButton_Click", settings);
        Assert.Equal(new[] { "Werktag", "Wochenende" }, TreeNames(page.TimeSwitchesTreeView));
        SetSlot(host, 0, true, "Alltag");
        SetSlot(host, 2, false);
        SetSlot(host, 3, true);
        // Reset discards the unsaved edits: slots 0 and 2 are ticked again, slot 3 is not, and
        // slot 0 goes back to Werktag.
        Press(page, "Btn_Reset_Click", settings);
        Assert.Equal(new[] { true, false, true, false }, Enumerable.Range(0, 4).Select(i => Slot(host, i).ActivateCheckBox.Checked));
        Assert.Equal("Werktag", Slot(host, 0).Name);

        // A control that its panel put on channel 3 of Werktag shows in the channels view.
        EldalorDocControl ceiling = (EldalorDocControl)Group(SessionState2.GetProject()).CreateChild("SwitchControl", "Decke");
        // The control is put on channel 3 of the "timeswitch 1" connection without any save,
        // directly on the session project.
        ceiling.RuntimeChannelConnections_TimeSwitch.Add("timeswitch 1", 3);
        Click(page, page.TimeSwitchesTreeView, page.TimeSwitchesTreeView.Nodes[0]);
        // Page_Load runs again after the click so the channels view sees the new control before it
        // opens.
        Call(host, "Page_Load");
        Call(page, "ChannelsLinkButton_Click");
        Table channels = Field<Table>(Field<GenericChannelsSettingsUC>(host, "GenericChannelsSettingsUC"), "ChannelsTable");
        Assert.Equal(32, channels.Rows.Count);
        // The third row of the channels table must hold the slot name, the channel number and the
        // control name.
        Assert.Equal(new[] { "Werktag", "3", "Decke" }, channels.Rows[2].Cells.Cast<TableCell>().Select(c => c.Text));

        // A fresh page on the same project: DataBind fills the slots from the saved
        // configurations, so only slots 0 and 2 show as ticked.
        page = Tab("Uhren", "2", out host);
        Call(page, "ConnectionsSettingsLinkButton_Click", page.ConnectionsSettingsLinkButton);
        Field<UserControl>(host, "TimeswitchSettingsUc").DataBind();
        Assert.Equal(new[] { "Werktag", "", "Wochenende" }, Enumerable.Range(0, 3).Select(i => Slot(host, i).ActivateCheckBox.Checked ? Slot(host, i).Name : ""));
        // Unticking Werktag and renaming Wochenende to Feiertag leaves Feiertag as the only
        // configuration.
        SetSlot(host, 0, false);
        SetSlot(host, 2, true, "Feiertag");
        Press(page, "SaveButton_Click", Field<UserControl>(host, "TimeswitchSettingsUc"));
        DocProject reopened = Open("Uhren");
        Assert.Equal(new[] { "Feiertag" }, Names(reopened.TimeSwitchConfigurations));
        // A saved time switch keeps its own name when its slot is renamed.
        Assert.Equal(new[] { "Wochenende" }, Names(reopened.TimeSwitches));
    }

    [Fact]
    public void TimeSwitchesAreEditedSavedDeletedUndoneAndReopened()
    {
        UserControl host;
        FloorPlan page = Tab("Schalter", "2", out host);
        Call(page, "ConnectionsSettingsLinkButton_Click", page.ConnectionsSettingsLinkButton);
        SetSlot(host, 0, true, "Werktag");
        SetSlot(host, 1, true, "Urlaub");
        Press(page, "SaveButton_Click", Field<UserControl>(host, "TimeswitchSettingsUc"));
        // The first tree node opens the edit view, which shows the saved name Werktag.
        Click(page, page.TimeSwitchesTreeView, page.TimeSwitchesTreeView.Nodes[0]);
        UserControl edit = Field<UserControl>(host, "editTimeSwitch");
        TimeswitchDetailsUC details = Field<TimeswitchDetailsUC>(edit, "TimeswitchDetailsUc");
        Assert.Equal("Werktag", Field<TextBox>(details, "txt_Name").Text);
        // An empty name must show the label marker on save.
        Field<TextBox>(details, "txt_Name").Text = "";
        Press(page, "SaveButton_Click", edit);
        Assert.True(details.LabelJsaLabelUc.ShowError);
        Field<TextBox>(details, "txt_Name").Text = "Arbeit";
        // Txt_LabelActive is stored as the time switch's LabelOne, as the last assertion checks.
        Field<TextBox>(details, "Txt_LabelActive").Text = "an";
        Press(page, "SaveButton_Click", edit);
        Assert.False(details.LabelJsaLabelUc.ShowError);
        Assert.Equal(new[] { "Arbeit", "Urlaub" }, TreeNames(page.TimeSwitchesTreeView));
        Call(page, "UndoButton_Click");
        Assert.Equal(new[] { "Werktag", "Urlaub" }, TreeNames(page.TimeSwitchesTreeView));
        Call(page, "RedoButton_Click");

        // Deletes Urlaub, the second node, and checks undo and redo on the tree before the
        // reopened file shows only Arbeit.
        Click(page, page.TimeSwitchesTreeView, page.TimeSwitchesTreeView.Nodes[1]);
        Call(page, "DeleteButton_Click");
        Assert.Equal(new[] { "Arbeit" }, TreeNames(page.TimeSwitchesTreeView));
        Call(page, "UndoButton_Click");
        Assert.Equal(new[] { "Arbeit", "Urlaub" }, TreeNames(page.TimeSwitchesTreeView));
        Call(page, "RedoButton_Click");
        Assert.Equal(new[] { "Arbeit" }, TreeNames(page.TimeSwitchesTreeView));
        EldalorDocTimeSwitch saved = (EldalorDocTimeSwitch)Open("Schalter").TimeSwitches.Children.Single();
        Assert.Equal(new[] { "Arbeit", "an" }, new[] { saved.Name, saved.LabelOne });
    }

    /// <summary>
    /// The weather panel of project NAME on the weather tab, with one row per configured weather
    /// value built as its OnInit builds them (the site loads each row through a hidden path that
    /// serves no control).
    /// </summary>
    static WeatherUC Weather(string name, out List<WeatherValueSettingUC> rows)
    {
        Open(name);
        // The culture Web.config sets, which the session takes (the browser's language is hidden).
        SessionState2.SetCulture(new System.Globalization.CultureInfo("de-DE"));
        FloorPlan page = Page();
        // The panel is placed in the page's weather view before the tab switch and the load phase.
        WeatherUC weather = Fill(new WeatherUC { ID = "WeatherUc" });
        page.WeatherDetailsView.Controls.Add(weather);
        page.DDL_ProjectOptionsSwitcher.SelectedValue = "5";
        Call(page, "DDL_ProjectOptionsSwitcher_SelectedIndexChanged");
        rows = new List<WeatherValueSettingUC>();
        // The row IDs W1, W2, … and the position list IDs Pos1, Pos2, … are numbered from 1. The
        // index is advanced once per row, on the dropdown line.
        int index = 1;
        foreach (DocWeatherValueConf conf in DocWeatherValueConfs.Configurations)
        {
            WeatherValueSettingUC row = Fill(new WeatherValueSettingUC { ID = "W" + index });
            row.PositionDropDownList.ID = "Pos" + index++;
            // Name and localized name both start as the configuration's name, and the shown name
            // as its default label.
            row.LocalizedValueName = row.Name = conf.Name;
            row.DisplayName = conf.DefaultLabel;
            row.ValueType = conf.ValueType;
            // Position changes of any row go to the panel's WeatherValuesPosition_Changed, which
            // reorders the values.
            row.WeatherValueChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), weather, "WeatherValuesPosition_Changed");
            rows.Add(row);
        }
        // The rows are given to the panel through its cWeatherValueSettingUCs field, set by
        // reflection, in configuration order.
        typeof(WeatherUC).GetField("cWeatherValueSettingUCs", Any).SetValue(weather, rows);
        Load(weather, rows);
        return weather;
    }

    /// <summary> The load phase of a request: the panel, then its rows. </summary>
    static void Load(WeatherUC weather, List<WeatherValueSettingUC> rows)
    {
        // The panel loads before its rows.
        Call(weather, "Page_Load");
        rows.ForEach(row => Call(row, "Page_Load"));
    }

    static WeatherValueSettingUC Row(List<WeatherValueSettingUC> rows, string valueType)
    {
        // First throws InvalidOperationException when no row has VALUETYPE.
        return rows.First(r => r.ValueType == valueType);
    }

    static void Tick(WeatherValueSettingUC row, bool on)
    {
        // Unlike SetSlot, the handler runs even when the tick does not change.
        row.ValueSelected = on;
        Call(row, "CheckBox_Activation_CheckedChanged");
    }

    static List<string> Values(EldalorDocWeatherValues values)
    {
        // Each value is written as "ValueType=Name", for example "Rain=Niederschlag".
        return values.Children.Select(v => ((IEldalorDocWeatherValue)v).ValueType + "=" + v.Name).ToList();
    }

    [Fact]
    public void WeatherValuesAreChosenOrderedNamedSavedAndReset()
    {
        List<WeatherValueSettingUC> rows;
        WeatherUC weather = Weather("Wetter", out rows);
        // The rows keep the order of DocWeatherValueConfs.Configurations.
        Assert.Equal(DocWeatherValueConfs.Configurations.Select(c => c.ValueType), rows.Select(r => r.ValueType));
        Tick(Row(rows, "Temperature"), true);
        Tick(Row(rows, "Rain"), true);
        Tick(Row(rows, "Custom_2"), true);
        Tick(Row(rows, "WindSpeed"), true);
        // WindSpeed is ticked and unticked again, so only Temperature, Rain and Custom_2 are
        // chosen.
        Tick(Row(rows, "WindSpeed"), false);
        WeatherValueSettingUC rain = Row(rows, "Rain");
        // Rain's position list is refreshed before position 1 is chosen, which moves Rain ahead of
        // Temperature. The saved order is therefore Rain, Temperature, Custom_2.
        rain.UpdatePositionDropDownList();
        Choose(rain, "DropDownList_position", "1");
        rain.DisplayName = "Niederschlag";
        Press((FloorPlan)weather.Page, "SaveButton_Click", weather);
        DocProject project = SessionState2.GetProject();
        // Custom_2 was never renamed, so it must be saved under its configuration's default label.
        string virtualOutput = DocWeatherValueConfs.FindByValueType("Custom_2").DefaultLabel;
        Assert.Equal(new[] { "Rain=Niederschlag", "Temperature=" + Row(rows, "Temperature").DisplayName, "Custom_2=" + virtualOutput }, Values(project.WeatherValues));
        Assert.Equal(new[] { "Rain", "Temperature", "Custom_2" }, ((Control)Field<PlaceHolder>(weather, "PlaceHolder_WeatherValues")).Controls.Cast<WeatherValueSettingUC>().Take(3).Select(r => r.ValueType));

        // An invalid name shows its marker and saves nothing; reset brings back the saved values.
        PreRender(weather);
        Load(weather, rows);
        Tick(Row(rows, "Brightness"), true);
        // With the Temperature name emptied, the save must fail: only Temperature shows its
        // marker, and Brightness is not added, so three values remain.
        Row(rows, "Temperature").DisplayName = "";
        Press((FloorPlan)weather.Page, "SaveButton_Click", weather);
        PreRender(weather);
        Assert.Equal(new[] { false, true }, new[] { "Rain", "Temperature" }.Select(t => Field<Label>(Row(rows, t), "Label_Error").Visible));
        Assert.Equal(3, project.WeatherValues.Children.Count);
        Load(weather, rows);
        // Reset reloads the saved values: Brightness shows as unticked and Rain as Niederschlag.
        Call(weather, "Btn_Reset_Click");
        PreRender(weather);
        Assert.Equal(new[] { "", "Niederschlag" }, new[] { "Brightness", "Rain" }.Select(t => Row(rows, t).ValueSelected ? Row(rows, t).DisplayName : ""));

        // A request with no project and no weather edit in the session: save and reset change nothing.
        SessionState2.SetProject(null);
        SessionState2.SetWeatherOperation(null);
        WeatherUC idle = Fill(new WeatherUC { ID = "Idle" });
        // Adding IDLE next to the panel gives it the same page through its parent, which Press
        // needs for the cast.
        weather.Parent.Controls.Add(idle);
        Call(idle, "Page_Load");
        Press((FloorPlan)idle.Page, "SaveButton_Click", idle);
        Call(idle, "Btn_Reset_Click");

        DocProject reopened = Open("Wetter");
        Assert.Equal(Values(project.WeatherValues), Values(reopened.WeatherValues));
        // The first saved value is Rain, a binary value. Its zero and one labels come from the
        // units of Rain's configuration.
        EldalorDocWeatherBinaryValue saved = (EldalorDocWeatherBinaryValue)reopened.WeatherValues.Children[0];
        DocWeatherValueConf conf = DocWeatherValueConfs.FindByValueType("Rain");
        Assert.Equal(new[] { conf.Unit0, conf.Unit1 }, new[] { saved.LabelZero, saved.LabelOne });
        // Only if the two units differ can the check above tell the zero and one labels apart.
        Assert.NotEqual(conf.Unit0, conf.Unit1);
    }
}
