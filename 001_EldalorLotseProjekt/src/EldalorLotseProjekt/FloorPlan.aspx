<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="EldalorLotseProjekt.FloorPlan" %>
<%@ Register TagPrefix="uc" TagName="BuildingCreationUC" Src="~/Controls/PageRoom/InsertUCs/BuildingCreationUC.ascx" %>
<%@ Register TagPrefix="uc" TagName="ControlGroupCreationUC" Src="~/Controls/PageRoom/InsertUCs/ControlGroupCreationUC.ascx" %>
<asp:Content ID="FloorPlanContent" ContentPlaceHolderID="MainContent" runat="server">
    <div>
        <asp:Label ID="ProjectLabel" runat="server" />
        <asp:DropDownList ID="DDL_ProjectOptionsSwitcher" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDL_ProjectOptionsSwitcher_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="Projekteinstellungen" />
            <asp:ListItem Value="1" Text="Seiteneinstellungen" />
            <asp:ListItem Value="2" Text="Zeitschaltuhren" />
            <asp:ListItem Value="3" Text="Szenen" />
            <asp:ListItem Value="4" Text="Diagramme" />
            <asp:ListItem Value="5" Text="Wetter" />
            <asp:ListItem Value="6" Text="Gebäudestruktur" Selected="True" />
        </asp:DropDownList>
        <asp:Label ID="TemplateProjectLabel" runat="server" />
        <asp:DropDownList ID="DDL_TemplateProject" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDL_TemplateProject_SelectedIndexChanged" />
    </div>
    <div>
        <asp:Button ID="UndoButton" runat="server" Text="Rückgängig" OnClick="UndoButton_Click" />
        <asp:Button ID="RedoButton" runat="server" Text="Wiederholen" OnClick="RedoButton_Click" />
        <asp:Button ID="CopyButton" runat="server" Text="Kopieren" OnClick="CopyButton_Click" />
        <asp:Button ID="PasteButton" runat="server" Text="Einfügen" OnClick="PasteButton_Click" />
        <asp:Button ID="DeleteButton" runat="server" Text="Löschen" OnClick="DeleteButton_Click" />
        <asp:LinkButton ID="InsertLinkButton" runat="server" Text="Neu" OnClick="InsertLinkButton_Click" />
        <asp:LinkButton ID="DetailsTabLinkButton" runat="server" Text="Details" CommandName="Details" OnCommand="Tab_Command" />
        <asp:LinkButton ID="PreviewTabLinkButton" runat="server" Text="Vorschau" CommandName="Preview" OnCommand="Tab_Command" />
    </div>
    <table>
        <tr>
            <td valign="top">
                <asp:MultiView ID="MultiViewProjectNavigation" runat="server" ActiveViewIndex="0">
                    <asp:View ID="ViewBuildingStructureNav" runat="server">
                        <asp:TreeView ID="ProjectTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged" />
                    </asp:View>
                    <asp:View ID="ViewSheetSettingNav" runat="server">
                        <asp:TreeView ID="SheetConfigurationTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged" />
                    </asp:View>
                    <asp:View ID="ViewProjectSettingsNav" runat="server">
                        <asp:TreeView ID="ProjectSettingsTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged">
                            <Nodes>
                                <asp:TreeNode Text="Schrift" Value="Font" />
                                <asp:TreeNode Text="Platzhaltertext" Value="PlaceholderSiteText" />
                            </Nodes>
                        </asp:TreeView>
                    </asp:View>
                    <asp:View ID="ViewTimeSwitchesNav" runat="server">
                        <asp:TreeView ID="TimeSwitchesTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged" />
                        <asp:LinkButton ID="ConnectionsSettingsLinkButton" runat="server" Text="Verbindungen" OnClick="ConnectionsSettingsLinkButton_Click" />
                    </asp:View>
                    <asp:View ID="ViewChartNav" runat="server">
                        <asp:TreeView ID="ChartsTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged" />
                    </asp:View>
                    <asp:View ID="ViewStoreScenesNav" runat="server">
                        <asp:TreeView ID="StoreScenesTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged" />
                        <asp:LinkButton ID="SceneConnectionsSettingsLinkButton" runat="server" Text="Szenenverbindungen" OnClick="SceneConnectionsSettingsLinkButton_Click" />
                    </asp:View>
                    <asp:View ID="ViewWeatherNav" runat="server">
                        <asp:TreeView ID="WeatherTreeView" runat="server" OnSelectedNodeChanged="ProjectTree_SelectedNodeChanged" />
                    </asp:View>
                </asp:MultiView>
            </td>
            <td valign="top">
                <asp:MultiView ID="MultiViewDetails" runat="server" ActiveViewIndex="0">
                    <asp:View ID="DefaultDetailsView" runat="server" />
                    <asp:View ID="SheetConfigView" runat="server">
                        <uc:SheetConfigUC ID="SheetConfiguration_UC" runat="server" />
                    </asp:View>
                    <asp:View ID="ProjectSettingsView" runat="server">
                        <uc:ProjectSettingsUC ID="ProjectSettingUc" runat="server" />
                    </asp:View>
                    <asp:View ID="TimeSwitchesView" runat="server">
                        <uc:TimeSwitchUC ID="TimeSwitchUc" runat="server" />
                    </asp:View>
                    <asp:View ID="ChartDetailsView" runat="server">
                        <uc:ChartUC ID="ChartUc" runat="server" />
                    </asp:View>
                    <asp:View ID="StoreSceneDetailsView" runat="server">
                        <uc:StoreSceneUC ID="StoreSceneUc" runat="server" />
                    </asp:View>
                    <asp:View ID="WeatherDetailsView" runat="server" />
                    <asp:View ID="ViewBuildingDetails" runat="server">
                        <uc:BuildingDetailsUC ID="UcBuildingDetails" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewLevelDetails" runat="server">
                        <uc:LevelDetailsUC ID="UcLevelDetails" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewRoomDetails" runat="server">
                        <uc:RoomDetailsUC ID="UcRoomDetails" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewControlGroupDetails" runat="server">
                        <uc:ControlGroupDetailsUC ID="UcControlGroupDetails" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewEldalorDocControlsDetails" runat="server">
                        <uc:EldalorDocCtrlsDetails ID="UcEldalorDocCtrlsDetails" runat="server" />
                    </asp:View>
                    <asp:View ID="InsertView" runat="server">
                        <uc:RoomCreationUC ID="Insert_Uc" runat="server" />
                    </asp:View>
                    <asp:View ID="BuildingInsertView" runat="server">
                        <uc:BuildingCreationUC ID="BuildingInsert_Uc" runat="server" />
                    </asp:View>
                    <asp:View ID="GroupInsertView" runat="server">
                        <uc:ControlGroupCreationUC ID="GroupInsert_Uc" runat="server" />
                    </asp:View>
                </asp:MultiView>
                <asp:PlaceHolder ID="PreviewPlaceHolder" runat="server" />
                <asp:Panel ID="ChannelAndControlPanel" runat="server" Visible="false">
                    <asp:LinkButton ID="ControlDetailsLinkButton" runat="server" Text="Bedienelemente" OnClick="ControlDetailsLinkButton_Click" />
                    <asp:LinkButton ID="ChannelsLinkButton" runat="server" Text="Kanäle" OnClick="ChannelsLinkButton_Click" />
                </asp:Panel>
            </td>
            <td valign="top">
                <asp:MultiView ID="MultiViewTemplateProjectNavigation" runat="server" ActiveViewIndex="2">
                    <asp:View ID="ViewTemplateBuildingStructureNav" runat="server">
                        <asp:TreeView ID="TemplateProjectTreeView" runat="server" OnSelectedNodeChanged="TemplateProjectTreeView_SelectedNodeChanged" />
                    </asp:View>
                    <asp:View ID="ViewTemplateSheetSettingNav" runat="server">
                        <asp:TreeView ID="TemplateSheetConfigurationTreeView" runat="server" OnSelectedNodeChanged="TemplateSheetConfigurationTreeView_SelectedNodeChanged" />
                    </asp:View>
                    <asp:View ID="ViewTemplateDefaultNav" runat="server" />
                    <asp:View ID="ViewTemplateTimeSwitchesNav" runat="server">
                        <asp:TreeView ID="TemplateTimeSwitchesTreeView" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewTemplateChartsNav" runat="server">
                        <asp:TreeView ID="TemplateChartsTreeView" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewTemplateScenesNav" runat="server">
                        <asp:TreeView ID="TemplateStoreScenesTreeView" runat="server" />
                    </asp:View>
                    <asp:View ID="ViewTemplateWeatherNav" runat="server" />
                </asp:MultiView>
            </td>
        </tr>
    </table>
</asp:Content>
