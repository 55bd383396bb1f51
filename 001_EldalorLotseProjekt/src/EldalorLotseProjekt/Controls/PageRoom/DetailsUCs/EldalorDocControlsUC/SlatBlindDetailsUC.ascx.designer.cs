using EldalorLotseProjekt.Controls.PageRoom.DiversUC;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class SlatBlindDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_slatBlindDetails;
        protected global::System.Web.UI.WebControls.Label SlatBlindLabel;
        protected global::System.Web.UI.WebControls.Label AppearanceLabel;
        protected JSALabelUC SlatBlindNameJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC ValueColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox SlatBlindNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected global::System.Web.UI.WebControls.Label SettingLabel;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.MinMaxUC MinMaxUC_SlatBlind;
        protected global::EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC SlatBlind_ConnectionsDropDownListUC;
    }
}
