namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class ControlModeDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_controlModeDetails;
        protected global::System.Web.UI.WebControls.Label ControlModeLabel;
        protected global::System.Web.UI.WebControls.Label ControlModeAppearanceLabel;
        protected JSALabelUC ControlModeNameJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox ControlModeNameTextBox;
        protected JSALabelUC LabelActiveJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC ValueActiveColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox LabelActiveTextBox;
        protected JSALabelUC LabelInactiveJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC ValueInactiveColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox LabelInactiveTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected global::System.Web.UI.WebControls.Label ControlModeSettingLabel;
        protected JSALabelUC ControlModeTypeJSALabelUC;
        protected JSALabelUC Evaluation_JSALabelUC;
        protected global::System.Web.UI.WebControls.DropDownList ControlModeTypeDropDownList;
        protected global::System.Web.UI.WebControls.XmlDataSource ControlModeTypeXmlDataSource;
        protected global::System.Web.UI.WebControls.DropDownList Evaluation_DDL;
        protected global::EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC ControlMode_ConnectionsDropDownListUC;
    }
}
