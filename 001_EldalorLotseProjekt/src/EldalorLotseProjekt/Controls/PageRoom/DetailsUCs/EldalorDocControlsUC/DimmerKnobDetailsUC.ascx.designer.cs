namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class DimmerKnobDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_DimmerDetails;
        protected global::System.Web.UI.WebControls.Label DimmerLabel;
        protected global::System.Web.UI.WebControls.Label AppearanceLabel;
        protected JSALabelUC NameJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox txt_Name;
        protected FontDropDownListUC fontDropDownListUC;
        protected global::System.Web.UI.WebControls.Label SettingLabel;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.MinMaxUC minMaxUC;
        protected JSALabelUC DimmerStepWidthJSALabelUC;
        protected global::System.Web.UI.WebControls.DropDownList StepWidthDropDownList;
        protected global::System.Web.UI.WebControls.XmlDataSource StepWidthXmlDataSource;
        protected global::EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC connectionsDropDownListUC;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsStoreSceneUc;
    }
}
