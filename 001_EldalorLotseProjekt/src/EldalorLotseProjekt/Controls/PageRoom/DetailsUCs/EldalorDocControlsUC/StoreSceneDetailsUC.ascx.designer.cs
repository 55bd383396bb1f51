using EldalorLotseProjekt.Controls.PageRoom.DiversUC;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class StoreSceneDetailsUC
    {
        protected global::System.Web.UI.UpdatePanel updatePanel_StoreSceneDetails;
        protected global::System.Web.UI.WebControls.Label StoreSceneLabel;
        protected global::System.Web.UI.WebControls.Label AppearanceLabel;
        protected JSALabelUC NameJSALabelUC;
        protected global::EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected global::System.Web.UI.WebControls.TextBox txt_Name;
        protected FontDropDownListUC fontDropDownListUC;
        protected global::System.Web.UI.WebControls.Label SettingLabel;
        protected JSALabelUC JSALabelUC_connection;
        protected global::System.Web.UI.WebControls.DropDownList connection_DDL;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsStoreSceneUc;
    }
}
