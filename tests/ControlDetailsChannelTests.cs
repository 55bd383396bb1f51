/*
 * Drives the web details panels of time switch, store scene, chart and reference value with offset
 * on a floor-plan page. Each fact builds a page whose project holds the named controls, then loads
 * the host and selects or shows the control. It sets fields and calls the panel's handlers by
 * name, as a postback would. Finally it saves, and it checks both the tree icon and the control
 * read back after Reopened. Configured adds the timer and scene-block configurations to the
 * session project, which the connection lists offer.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
using Xunit;
using static FloorPlanTests;
using static ControlDetailsTests;

/// <summary>
/// The control panels of chart, store scene, time switch and reference value
/// with offset, and the choice of channels; the other panels of this part are among
/// ControlDetailsTests.Kinds.
/// </summary>
public class ControlDetailsChannelTests
{
    /// <summary>
    /// Controls NAME, XMLNAMES with the time switch configurations Morgens (timeswitch 1) and
    /// Abends (timeswitch 2) and the scene block Szenen (store_scene 1).
    /// </summary>
    static FloorPlan Configured(string name, out EldalorDocBase group, params string[] xmlNames)
    {
        // The page and its project in session are built first; the configurations are added to
        // that same project afterwards.
        FloorPlan page = Controls(name, out group, xmlNames);
        DocProject project = SessionState2.GetProject();
        string[][] confs = { new[] { "Morgens", "timeswitch 1" }, new[] { "Abends", "timeswitch 2" } };
        foreach (string[] conf in confs)
        {
            // CreateChild with an empty name makes a configuration, which is then given its name
            // and connection.
            EldalorDocGenericConnectionChannelConf timer = (EldalorDocGenericConnectionChannelConf)project.TimeSwitchConfigurations.CreateChild("");
            timer.Name = conf[0];
            timer.Connection = conf[1];
        }
        EldalorDocGenericConnectionChannelConf block = (EldalorDocGenericConnectionChannelConf)project.StoreSceneConfigurations.CreateChild("");
        block.Name = "Szenen";
        block.Connection = "store_scene 1";
        return page;
    }

    [Fact]
    public void ATimeSwitchOpensFromTheTreeIsConnectedToAConfigurationAndAnEmptyNameIsRefused()
    {
        EldalorDocBase group;
        FloorPlan page = Configured("Uhr", out group, "TimeSwitchControl");
        EldalorDocTimeSwitch control = (EldalorDocTimeSwitch)((EldalorDocContainer)group).Children[0];
        // The label is set on the model before the panel opens, so the panel must show it.
        control.LabelOne = "an";
        Call(Host(page), "Page_Load");
        Select(page, control);
        Assert.Same(page.ViewEldalorDocControlsDetails, page.CurrentDetailsView);
        TimeswitchDetailsUC panel = (TimeswitchDetailsUC)Show(page, control);
        DropDownList configurations = Field<DropDownList>(panel, "connection_DDL");
        // Item 2 of the connection list is Abends, the second configuration, so one entry comes
        // ahead of the configurations.
        Assert.Equal(new[] { "TimeSwitchControl1", "an", "Abends" }, new[] { Field<TextBox>(panel, "txt_Name").Text, Field<TextBox>(panel, "Txt_LabelActive").Text, configurations.Items[2].Text });

        Field<TextBox>(panel, "txt_Name").Text = "";
        Save(page);
        // An empty name shows the label error and leaves the control's name as it was.
        Assert.True(panel.LabelJsaLabelUc.ShowError);
        Assert.Equal("TimeSwitchControl1", control.Name);

        Field<TextBox>(panel, "txt_Name").Text = "Wecker";
        Field<TextBox>(panel, "Txt_LabelInactive").Text = "aus";
        configurations.SelectedValue = "timeswitch 2";
        // Setting SelectedValue does not raise the change event, so the handler is called
        // directly.
        Call(panel, "Connection_SelectedIndexChanged", configurations);
        Save(page);
        PreRender(page);
        // After saving, the tree node of the control shows the connected icon.
        Assert.Equal(TreeNodeBuilder.ConnectedIconUrl, Node(page.ProjectTreeView.Nodes, control.StrGUID).ImageUrl);
        EldalorDocTimeSwitch saved = (EldalorDocTimeSwitch)Reopened("Uhr");
        // LabelOne keeps "an" and LabelZero takes "aus" from the inactive-label box.
        Assert.Equal(new[] { "Wecker", "an", "aus", "timeswitch 2" }, new[] { saved.Name, saved.LabelOne, saved.LabelZero, saved.ConnectionName });
    }

    /// <summary> Picks VALUE in LIST of ROW of a channel list, as its postback does. </summary>
    static void Pick(ChooseMultipleChannelsUC channels, int row, string list, string value)
    {
        // Each row of the channel list is its own chooser control, taken by row index.
        ChooseChannelUC chooser = Field<List<ChooseChannelUC>>(channels, "l_chooseChannelUCs")[row];
        Field<DropDownList>(chooser, list).SelectedValue = value;
        // The handler name is built from the list name, so each list field needs a handler of
        // matching name.
        Call(chooser, list + "_SelectedIndexChanged");
    }

    [Fact]
    public void AStoreSceneIsConnectedToASceneBlockAndUsedInTheChosenTimeSwitchChannels()
    {
        EldalorDocBase group;
        FloorPlan page = Configured("Szenenwahl", out group, "StoreSceneControl");
        EldalorDocStoreScene control = (EldalorDocStoreScene)((EldalorDocContainer)group).Children[0];
        Call(Host(page), "Page_Load");
        Select(page, control);
        Assert.Same(page.ViewEldalorDocControlsDetails, page.CurrentDetailsView);
        StoreSceneDetailsUC panel = (StoreSceneDetailsUC)Show(page, control);
        Assert.Equal(new[] { "StoreSceneControl1", "Szenen" }, new[] { panel.ControlName, panel.DDL_Connection.Items[1].Text });
        // Until the scene is connected its rows are disabled, their channel lists too, even with a
        // time switch picked.
        ChooseMultipleChannelsUC timers = Field<ChooseMultipleChannelsUC>(panel, "ChooseMultipleChannelsUc");
        ChooseChannelUC first = Field<List<ChooseChannelUC>>(timers, "l_chooseChannelUCs")[0];
        Pick(timers, 0, "Ddl_use_in_element", "timeswitch 2");
        PreRender(first);
        // Before the scene is connected, both lists of the row stay disabled even with a time
        // switch picked.
        Assert.Equal(new[] { false, false }, new[] { first.DDL_UsedInElement.Enabled, first.DDL_Channels.Enabled });

        panel.DDL_Connection.SelectedValue = "store_scene 1";
        Call(panel, "Connection_SelectedIndexChanged", panel.DDL_Connection);
        Pick(timers, 0, "Ddl_use_in_element", "timeswitch 2");
        Pick(timers, 0, "Ddl_Channel", "3");
        Pick(timers, 1, "Ddl_use_in_element", "timeswitch 1");
        // The second row is removed after its pick, so only the first row's timer reaches the
        // saved control.
        Call(Field<List<ChooseChannelUC>>(timers, "l_chooseChannelUCs")[1], "RemoveButton_Click");
        Pick(Field<ChooseMultipleChannelsUC>(panel, "ChooseMultipleChannelsStoreSceneUc"), 0, "Ddl_use_in_element", "store_scene 1");
        Save(page);
        PreRender(page);
        Assert.Equal(TreeNodeBuilder.ConnectedIconUrl, Node(page.ProjectTreeView.Nodes, control.StrGUID).ImageUrl);

        EldalorDocStoreScene saved = (EldalorDocStoreScene)Reopened("Szenenwahl");
        Assert.Equal("store_scene 1", saved.ConnectionName);
        Assert.Equal(new Dictionary<string, int> { { "timeswitch 2", 3 } }, saved.RuntimeChannelConnections_TimeSwitch);
        // No channel is picked for the scene row, and the saved scene channel is 1.
        Assert.Equal(new Dictionary<string, int> { { "store_scene 1", 1 } }, saved.RuntimeChannelConnections_StoreScene);
        // Child 1 is Abends, which is "timeswitch 2"; its channel 3 holds the connection name the
        // scene uses.
        Assert.Equal(saved.ConnectionNameForGenericConnectionChannel,
            ((EldalorDocGenericConnectionChannelConf)saved.Project.TimeSwitchConfigurations.Children[1]).GetChannelByNumber(3).ConnectionName);
    }

    [Fact]
    public void AChartShowsAndSavesItsNameAndTheConfigurationAndColourOfEachLine()
    {
        EldalorDocBase group;
        FloorPlan page = Controls("Diagramm", out group, "CsChartControl");
        EldalorDocCsChart control = (EldalorDocCsChart)((EldalorDocContainer)group).Children[0];
        // The chart configuration already exists in the fixed list and is only named, connected
        // and activated.
        EldalorDocCsChartConfiguration power = (EldalorDocCsChartConfiguration)SessionState2.GetProject().CsChartsConfigurations.Children[0];
        power.Name = "Strom";
        power.Connection = "@chart 1";
        power.IsActive = true;
        ChartDetailsUC panel = (ChartDetailsUC)Show(page, control);
        // The active configuration appears in every line list, so the fourth list shows Strom; the
        // second colour picker shows the chart's colour.
        Assert.Equal(new[] { "CsChartControl1", "Strom", control.SecondConnStrColor },
            new[] { panel.LabelText, panel.DDL_fourth_Connection.Items[1].Text, EldalorDocControl.ToColorString(Field<ColorSettingsUC>(panel, "conn_2_ColorSettingsUC").CurrentColor) });

        panel.LabelText = "Verbrauch";
        panel.DDL_first_Connection.SelectedValue = "@chart 1";
        Call(panel, "Connection_1_SelectedIndexChanged", panel.DDL_first_Connection);
        ColorSettingsUC line = Field<ColorSettingsUC>(panel, "conn_1_ColorSettingsUC");
        line.CurrentColor = System.Drawing.Color.Red;
        // Red is saved as "#FF0000".
        Call(panel, "conn_1_OnColorChanged_Event", line);
        Save(page);
        EldalorDocCsChart saved = (EldalorDocCsChart)Reopened("Diagramm");
        Assert.Equal(new[] { "Verbrauch", "@chart 1", "#FF0000" }, new[] { saved.Name, saved.FirstConnectionName, saved.FirstConnStrColor });
    }

    [Fact]
    public void AReferenceValueWithOffsetSavesTheChosenOffsetSizeAndStepWidth()
    {
        EldalorDocBase group;
        FloorPlan page = Controls("Versatz", out group, "BasicSetPointShiftControl");
        EldalorDocBasicRefValueOffset control = (EldalorDocBasicRefValueOffset)((EldalorDocContainer)group).Children[0];
        EldalorDocCtrlUC host = Host(page);
        BasicRefValueOffsetDetailsUC panel = Field<BasicRefValueOffsetDetailsUC>(host, "basicRefValueOffsetDetailsUC");
        // The items of the lists' data file.
        Field<DropDownList>(panel, "SymmetricOffsetSizeDropDownList").Items.AddRange(new[] { new ListItem("2"), new ListItem("3"), new ListItem("5") });
        // The items of the lists' data file are added by hand. The step widths use a decimal
        // comma.
        Field<DropDownList>(panel, "StepWidthDropDownList").Items.AddRange(new[] { new ListItem("0,5"), new ListItem("1") });
        Show(page, control);
        // The panel opens on offset size 3 and step width 1.
        Assert.Equal(new[] { "3", "1" }, new[] { Field<DropDownList>(panel, "SymmetricOffsetSizeDropDownList").SelectedValue, Field<DropDownList>(panel, "StepWidthDropDownList").SelectedValue });

        Choose(panel, "SymmetricOffsetSizeDropDownList", "5");
        Choose(panel, "StepWidthDropDownList", "0,5");
        Save(page);
        EldalorDocBasicRefValueOffset saved = (EldalorDocBasicRefValueOffset)Reopened("Versatz");
        // The chosen "0,5" is saved as the step size 0.5.
        Assert.Equal(new[] { 5d, 0.5 }, new[] { saved.SymmetricOffsetSize, saved.StepSize });
    }
}
