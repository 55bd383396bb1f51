namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class ColourControlDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_Chart;
        protected global::System.Web.UI.WebControls.Label chartLabel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected JSALabelUC LabelJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox Txt_TextLabel;
        protected FontDropDownListUC FontDropDownListUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.RangeDropDownListUC RangeDropDownListUC;
        protected global::System.Web.UI.WebControls.Label SettingLabel;
        protected global::EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC Connection_ConnectionsDropDownListUC;
    }
}
