namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class DimmerDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_DimmerDetails;
        protected global::System.Web.UI.WebControls.Label DimmerLabel;
        protected global::System.Web.UI.WebControls.Label AppearanceLabel;
        protected JSALabelUC DimmerNameJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC DimmerLabelColorSettingsUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC DimmerValueColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox DimmerNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected global::System.Web.UI.WebControls.Label SettingLabel;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.MinMaxUC MinMaxUC_Dimmer;
        protected JSALabelUC DimmerStepWidthJSALabelUC;
        protected global::System.Web.UI.WebControls.DropDownList StepWidthDropDownList;
        protected global::System.Web.UI.WebControls.XmlDataSource StepWidthXmlDataSource;
        protected global::EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC Dimmer_ConnectionsDropDownListUC;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsStoreSceneUc;
    }
}
