using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC;
using Xunit;
using static FloorPlanTests;

/// <summary>
/// The control details host and the panels of the control kinds.
/// </summary>
public class ControlDetailsTests
{
    /// <summary>
    /// Opens project NAME holding one control of each XML name in group Kueche/Licht and builds
    /// FloorPlan with every user control of the details host filled.
    /// </summary>
    internal static FloorPlan Controls(string name, out EldalorDocBase group, params string[] xmlNames)
    {
        EldalorDocBase g = null;
        Open(name, p =>
        {
            g = p.CreateChild("Haus").CreateChild("EG").CreateChild("Kueche").CreateChild("Licht");
            foreach (string xmlName in xmlNames)
            {
                g.CreateChild(xmlName, xmlName + "1");
            }
        });
        group = g;
        FloorPlan page = Page();
        FillAll(page.UcEldalorDocCtrlsDetails);
        // Each panel sits in its view, as the markup nests them.
        foreach (ViewBinding binding in Host(page).BuildDetailsMap().Values)
        {
            binding.GetView().Controls.Add(binding.GetUserControl());
        }
        return page;
    }

    /// <summary>
    /// Fills the user controls below OWNER; a channel picker gets its 16 rows and the connection
    /// type its markup declares, as its OnInit loads them; a min/max validator its handler.
    /// </summary>
    internal static void FillAll(Control owner)
    {
        foreach (Control child in owner.Controls)
        {
            if (child is UserControl)
            {
                Fill(child, 1);
            }
            if (child is MinMaxUC)
            {
                Field<CustomValidator>(child, "MinMaxCustomValidator").ServerValidate += (ServerValidateEventHandler)Delegate.CreateDelegate(
                    typeof(ServerValidateEventHandler), child, "MinMaxCustomValidator_ServerValidate");
            }
            ChooseMultipleChannelsUC channels = child as ChooseMultipleChannelsUC;
            if (channels != null)
            {
                channels.ConnectionType = channels.ID.Contains("StoreScene") ? ChooseChannelUC.s_ConTypeStoreScene : ChooseChannelUC.s_ConTypeTimeswitch;
                List<ChooseChannelUC> rows = new List<ChooseChannelUC>();
                for (int i = 0; i < 16; i++)
                {
                    rows.Add(Fill(new ChooseChannelUC { ID = "ChChooserUC_" + i, ConnectionType = channels.ConnectionType }));
                }
                typeof(ChooseMultipleChannelsUC).GetField("l_chooseChannelUCs", Any).SetValue(channels, rows);
            }
            FillAll(child);
        }
    }

    /// <summary>
    /// Clicks CONTROL in the project tree: the host reads the selection in its Page_Load and binds
    /// that kind's panel in its PreRender (after every panel's Page_Load). Returns the panel.
    /// </summary>
    internal static EldalorDocUserControl Show(FloorPlan page, EldalorDocBase control)
    {
        EldalorDocCtrlUC host = Host(page);
        Call(host, "Page_Load");
        Select(page, control);
        foreach (ViewBinding binding in host.BuildDetailsMap().Values)
        {
            Call(binding.GetUserControl(), "Page_Load");
        }
        PreRender(host);
        return host.GetCurrentDetails().GetUserControl();
    }

    /// <summary> The first control of project NAME as its file holds it (ids are not stored). </summary>
    internal static EldalorDocControl Reopened(string name)
    {
        EldalorDocBase element = Open(name);
        while (!(element is EldalorDocControl))
        {
            element = ((EldalorDocContainer)element).Children[0];
        }
        return (EldalorDocControl)element;
    }

    internal static EldalorDocCtrlUC Host(FloorPlan page)
    {
        return Field<EldalorDocCtrlUC>(page.UcEldalorDocCtrlsDetails, "eldalorDocCtrlUC");
    }

    /// <summary> The save button of the host: validation, then the panel's save. </summary>
    internal static void Save(FloorPlan page)
    {
        Validators(page, page.UcEldalorDocCtrlsDetails);
        page.Validate();
        Call(page.UcEldalorDocCtrlsDetails, "OnSaveButton_Click");
    }

    static void Validators(Page page, Control owner)
    {
        foreach (Control child in owner.Controls)
        {
            if (child is IValidator && !page.Validators.Contains((IValidator)child))
            {
                page.Validators.Add((IValidator)child);
            }
            Validators(page, child);
        }
    }

    /// <summary>
    /// Each kind with a connection list: XML name, name box, name marker, label colour picker and
    /// one value of its own (a label box, the min/max pair or the range list).
    /// </summary>
    public static IEnumerable<object[]> Kinds()
    {
        yield return new object[] { "SwitchControl", "SwitchNameTextBox", "SwitchNameJSALabelUC", "LabelColorSettingsUC", "Txt_LabelActive" };
        yield return new object[] { "RoomTempModeControl", "ControlModeNameTextBox", "ControlModeNameJSALabelUC", "LabelColorSettingsUC", "LabelActiveTextBox" };
        yield return new object[] { "DimmerControl", "DimmerNameTextBox", "DimmerNameJSALabelUC", "DimmerLabelColorSettingsUC", "MinMaxUC_Dimmer" };
        yield return new object[] { "DimmerKnobControl", "txt_Name", "NameJSALabelUC", "LabelColorSettingsUC", "minMaxUC" };
        yield return new object[] { "AnalogKnobControl", "txt_Name", "NameJSALabelUC", "LabelColorSettingsUC", "minMaxUC" };
        yield return new object[] { "SlatControl", "SlatBlindNameTextBox", "SlatBlindNameJSALabelUC", "LabelColorSettingsUC", "MinMaxUC_SlatBlind" };
        yield return new object[] { "BlindControl", "BlindNameTextBox", "BlindNameJSALabelUC", "LabelColorSettingsUC", "MinMaxUC_Blind" };
        yield return new object[] { "ColourControl", "Txt_TextLabel", "LabelJSALabelUC", "LabelColorSettingsUC", "RangeDropDownListUC" };
        yield return new object[] { "TunableWhiteControl", "Txt_TextLabel", "LabelJSALabelUC", "LabelColorSettingsUC", "MinMaxUC_TunableWhite" };
        yield return new object[] { "BasicSetPointControl", "BasicRefValueNameTextBox", "BasicRefValueNameJSALabelUC", "BasicRefValueLabelColorSettingsUC", "MinMaxUC_BasicRefValue" };
        yield return new object[] { "BasicSetPointShiftControl", "BasicRefValueOffsetNameTextBox", "NameJSALabelUC", "LabelColorSettingsUC", "MinMaxUC_BasicRefValueOffset" };
        yield return new object[] { "MultiReadControl", "MultiReadOnlyNameTextBox", "MultiReadOnlyNameJSALabelUC", "LabelColorSettingsUC", "MinMaxUC_MultiReadOnly" };
        yield return new object[] { "BinaryDisplayControl", "TextLabelTextBox", "LabelJSALabelUC", "LabelColorSettingsUC", "Txt_LabelActive" };
    }

    /// <summary> The model property the own value of a panel stands for, and its input. </summary>
    static string Own(object input)
    {
        return input is TextBox ? "LabelOne" : input is MinMaxUC ? "MaxValue" : "DefaultMaxValue";
    }

    static string Shown(object input)
    {
        return input is TextBox ? ((TextBox)input).Text : input is MinMaxUC ? ((MinMaxUC)input).MaxValue.ToString()
            : Field<DropDownList>(input, "RangeDropDownList").SelectedValue.Split(';')[1];
    }

    static object Value(EldalorDocControl control, object input)
    {
        return Convert.ToString(control.GetType().GetProperty(Own(input)).GetValue(control));
    }

    [Theory, MemberData(nameof(Kinds))]
    public void ThePanelShowsTheControlSavesEditsIntoTheProjectFileAndResetShowsTheStoredValues(string xml, string nameBox, string marker, string colour, string own)
    {
        EldalorDocBase group;
        FloorPlan page = Controls("Werte" + xml, out group, xml);
        EldalorDocControl control = (EldalorDocControl)((EldalorDocContainer)group).Children[0];
        control.ConnectionName = "Kanal 7";
        control.TextColor = "#00FF00";
        EldalorDocUserControl panel = Show(page, control);
        Assert.Same(Host(page).GetCurrentDetails().GetView(), Field<MultiView>(Host(page), "MV_CtrlDetails").GetActiveView());
        object input = Field<object>(panel, own);
        ColorSettingsUC picker = Field<ColorSettingsUC>(panel, colour);
        Assert.Equal(new[] { xml + "1", "Kanal 7", Value(control, input), control.TextColor },
            new[] { Field<TextBox>(panel, nameBox).Text, panel.GetConnectionsDropDownList().Connection, Shown(input), EldalorDocControl.ToColorString(picker.CurrentColor) });
        Assert.Contains(panel.GetConnectionsDropDownList(), panel.Controls.Cast<Control>());

        Field<TextBox>(panel, nameBox).Text = "Neu";
        picker.CurrentColor = Color.Red;
        Call(panel, "OnColorChanged_Event", picker);
        if (input is TextBox) ((TextBox)input).Text = "Ein";
        else if (input is MinMaxUC) ((MinMaxUC)input).MaxValue = 80;
        else Choose((Control)input, "RangeDropDownList", "0;255");
        Save(page);

        Field<TextBox>(panel, nameBox).Text = "Anders";
        Call(page.UcEldalorDocCtrlsDetails, "OnResetButton_Click");
        Assert.Equal("Neu", Field<TextBox>(panel, nameBox).Text);
        EldalorDocControl saved = Reopened("Werte" + xml);
        Assert.Equal(new[] { "Neu", "#FF0000", input is TextBox ? "Ein" : input is MinMaxUC ? "80" : "255" },
            new[] { saved.Name, saved.TextColor, Value(saved, input) });
    }

    /// <summary>
    /// An empty name, and a maximum that is no number, show their markers and save nothing;
    /// reset hides the markers again.
    /// </summary>
    [Theory, MemberData(nameof(Kinds))]
    public void AMistakeShowsItsMarkerSavesNothingAndResetHidesIt(string xml, string nameBox, string marker, string colour, string own)
    {
        EldalorDocBase group;
        FloorPlan page = Controls("Fehler" + xml, out group, xml);
        EldalorDocControl control = (EldalorDocControl)((EldalorDocContainer)group).Children[0];
        EldalorDocUserControl panel = Show(page, control);
        Field<TextBox>(panel, nameBox).Text = " ";
        Save(page);
        Assert.True(Field<JSALabelUC>(panel, marker).ShowError);
        Assert.Equal(xml + "1", control.Name);
        Call(page.UcEldalorDocCtrlsDetails, "OnResetButton_Click");
        Assert.False(Field<JSALabelUC>(panel, marker).ShowError);

        MinMaxUC minMax = Field<object>(panel, own) as MinMaxUC;
        if (minMax != null)
        {
            Field<TextBox>(panel, nameBox).Text = "Neu";
            Field<TextBox>(minMax, "MaxValueTextBox").Text = "viel";
            Save(page);
            Assert.True(Field<JSALabelUC>(minMax, "MaxValueJSALabelUC").ShowError);
            Assert.Equal(xml + "1", control.Name);
            Call(page.UcEldalorDocCtrlsDetails, "OnResetButton_Click");
            Assert.False(Field<JSALabelUC>(minMax, "MaxValueJSALabelUC").ShowError);
        }
    }

    [Fact]
    public void AChannelPickedInTheConnectionListIsStoredAndTheTreeShowsTheControlConnected()
    {
        EldalorDocBase group;
        FloorPlan page = Controls("Verbinden", out group, "SwitchControl");
        // The shipped schema, as SymConSchemaTests loads it, in the session's language (a German
        // browser), offers the switch's channels.
        ApplicationHost.SetSchemaPool(SymConSchemaTests.LoadPool(SymConSchemaTests.ShippedDir()));
        SessionState2.SetUICulture(new System.Globalization.CultureInfo("de-DE"));
        EldalorDocControl control = (EldalorDocControl)((EldalorDocContainer)group).Children[0];
        EldalorDocUserControl panel = Show(page, control);
        Assert.Equal(TreeNodeBuilder.DisconnectedIconUrl, Node(page.ProjectTreeView.Nodes, control.StrGUID).ImageUrl);
        DropDownList list = panel.GetConnectionsDropDownList().DDL_Connection;
        list.SelectedIndex = 1;
        Call(panel, "Connection_SelectedIndexChanged", panel.GetConnectionsDropDownList());
        Save(page);
        PreRender(page);
        Assert.Equal(TreeNodeBuilder.ConnectedIconUrl, Node(page.ProjectTreeView.Nodes, control.StrGUID).ImageUrl);
        // A save after the session's edit ended (as opening the sheet settings ends it) saves
        // nothing and says so.
        SessionState2.SetCurrentOperation(null);
        Save(page);
        Assert.Equal(StringResources.GetProjectOptionsTextNotAllFieldsAreFilled(), Field<Label>(page.Master, "InfoLabelID").Text);
        // Read back, a name without the schema mark gets the default schema's (the hidden prefix lacks it).
        Assert.EndsWith(" " + list.Items[1].Value, Reopened("Verbinden").ConnectionName);
    }
}
