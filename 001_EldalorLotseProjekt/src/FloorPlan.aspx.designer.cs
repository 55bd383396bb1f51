namespace EldalorLotseProjekt {
    
    
    /// <summary>
    /// Controls of FloorPlan.aspx, declared as the designer would. Those the presenter and the
    /// user controls reach are public.
    /// </summary>
    public partial class FloorPlan {
        
        public global::System.Web.UI.WebControls.TreeView ProjectTreeView;
        public global::System.Web.UI.WebControls.TreeView TemplateProjectTreeView;
        public global::System.Web.UI.WebControls.TreeView SheetConfigurationTreeView;
        public global::System.Web.UI.WebControls.TreeView TemplateSheetConfigurationTreeView;
        public global::System.Web.UI.WebControls.TreeView ProjectSettingsTreeView;
        public global::System.Web.UI.WebControls.TreeView TimeSwitchesTreeView;
        public global::System.Web.UI.WebControls.TreeView TemplateTimeSwitchesTreeView;
        public global::System.Web.UI.WebControls.TreeView ChartsTreeView;
        public global::System.Web.UI.WebControls.TreeView TemplateChartsTreeView;
        public global::System.Web.UI.WebControls.TreeView StoreScenesTreeView;
        public global::System.Web.UI.WebControls.TreeView TemplateStoreScenesTreeView;
        public global::System.Web.UI.WebControls.TreeView WeatherTreeView;
        public global::System.Web.UI.WebControls.DropDownList DDL_ProjectOptionsSwitcher;
        public global::System.Web.UI.WebControls.DropDownList DDL_TemplateProject;
        protected global::System.Web.UI.WebControls.Label ProjectLabel;
        protected global::System.Web.UI.WebControls.Label TemplateProjectLabel;
        public global::System.Web.UI.WebControls.MultiView MultiViewProjectNavigation;
        public global::System.Web.UI.WebControls.View ViewBuildingStructureNav;
        public global::System.Web.UI.WebControls.View ViewSheetSettingNav;
        public global::System.Web.UI.WebControls.View ViewProjectSettingsNav;
        public global::System.Web.UI.WebControls.View ViewTimeSwitchesNav;
        public global::System.Web.UI.WebControls.View ViewChartNav;
        public global::System.Web.UI.WebControls.View ViewStoreScenesNav;
        public global::System.Web.UI.WebControls.View ViewWeatherNav;
        public global::System.Web.UI.WebControls.MultiView MultiViewTemplateProjectNavigation;
        public global::System.Web.UI.WebControls.View ViewTemplateBuildingStructureNav;
        public global::System.Web.UI.WebControls.View ViewTemplateSheetSettingNav;
        public global::System.Web.UI.WebControls.View ViewTemplateDefaultNav;
        public global::System.Web.UI.WebControls.View ViewTemplateTimeSwitchesNav;
        public global::System.Web.UI.WebControls.View ViewTemplateChartsNav;
        public global::System.Web.UI.WebControls.View ViewTemplateScenesNav;
        public global::System.Web.UI.WebControls.View ViewTemplateWeatherNav;
        public global::System.Web.UI.WebControls.Button UndoButton;
        public global::System.Web.UI.WebControls.Button RedoButton;
        public global::System.Web.UI.WebControls.Button CopyButton;
        public global::System.Web.UI.WebControls.Button DeleteButton;
        public global::System.Web.UI.WebControls.Button PasteButton;
        public global::System.Web.UI.WebControls.LinkButton InsertLinkButton;
        public global::System.Web.UI.WebControls.Panel ChannelAndControlPanel;
        public global::System.Web.UI.WebControls.LinkButton ControlDetailsLinkButton;
        public global::System.Web.UI.WebControls.LinkButton ChannelsLinkButton;
        public global::System.Web.UI.WebControls.LinkButton ConnectionsSettingsLinkButton;
        public global::System.Web.UI.WebControls.LinkButton SceneConnectionsSettingsLinkButton;
        protected global::System.Web.UI.WebControls.MultiView MultiViewDetails;
        public global::System.Web.UI.WebControls.View DefaultDetailsView;
        public global::System.Web.UI.WebControls.View SheetConfigView;
        public global::EldalorLotseProjekt.Controls.SheetConfiguration.SheetConfigUC SheetConfiguration_UC;
        public global::System.Web.UI.WebControls.View ProjectSettingsView;
        public global::EldalorLotseProjekt.Controls.PageRoom.ProjectSettings.ProjectSettingsUC ProjectSettingUc;
        public global::System.Web.UI.WebControls.View TimeSwitchesView;
        public global::EldalorLotseProjekt.Controls.TimeSwitch.TimeSwitchUC TimeSwitchUc;
        public global::System.Web.UI.WebControls.View ChartDetailsView;
        public global::EldalorLotseProjekt.Controls.PageRoom.Charts.ChartUC ChartUc;
        public global::System.Web.UI.WebControls.View StoreSceneDetailsView;
        public global::EldalorLotseProjekt.Controls.StoreScene.StoreSceneUC StoreSceneUc;
        public global::System.Web.UI.WebControls.View WeatherDetailsView;
        public global::System.Web.UI.WebControls.View ViewBuildingDetails;
        public global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.BuildingDetailsUC UcBuildingDetails;
        public global::System.Web.UI.WebControls.View ViewLevelDetails;
        public global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.LevelDetailsUC UcLevelDetails;
        public global::System.Web.UI.WebControls.View ViewRoomDetails;
        public global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.RoomDetailsUC UcRoomDetails;
        public global::System.Web.UI.WebControls.View ViewControlGroupDetails;
        public global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.ControlGroupDetailsUC UcControlGroupDetails;
        public global::System.Web.UI.WebControls.View ViewEldalorDocControlsDetails;
        public global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.EldalorDocCtrlsDetails UcEldalorDocCtrlsDetails;
        public global::System.Web.UI.WebControls.View InsertView;
        public global::EldalorLotseProjekt.Controls.PageRoom.InsertUCs.RoomCreationUC Insert_Uc;
        public global::System.Web.UI.WebControls.View BuildingInsertView;
        public global::EldalorLotseProjekt.Controls.PageRoom.InsertUCs.BuildingCreationUC BuildingInsert_Uc;
        public global::System.Web.UI.WebControls.View GroupInsertView;
        public global::EldalorLotseProjekt.Controls.PageRoom.InsertUCs.ControlGroupCreationUC GroupInsert_Uc;
        protected global::System.Web.UI.WebControls.PlaceHolder PreviewPlaceHolder;
    }
}
