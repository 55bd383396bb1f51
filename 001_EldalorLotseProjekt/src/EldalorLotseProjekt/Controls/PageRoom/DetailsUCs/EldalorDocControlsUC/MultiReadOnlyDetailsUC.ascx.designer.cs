using EldalorLotseProjekt.Controls.PageRoom.DiversUC;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class MultiReadOnlyDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_multiReadOnlyDetails;
        protected global::System.Web.UI.WebControls.Label MultiReadOnlyLabel;
        protected global::System.Web.UI.WebControls.Label AppearanceLabel;
        protected JSALabelUC MultiReadOnlyNameJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC ValueColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox MultiReadOnlyNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected global::System.Web.UI.WebControls.Label SettingLabel;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.MinMaxUC MinMaxUC_MultiReadOnly;
        protected global::EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC MultiReadOnly_ConnectionsDropDownListUC;
    }
}
