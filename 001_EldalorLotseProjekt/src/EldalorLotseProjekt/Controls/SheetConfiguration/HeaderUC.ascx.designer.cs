namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public partial class HeaderUC
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxList_header;
        protected global::System.Web.UI.WebControls.TextBox BackButtonLabelTextBox;
        protected global::System.Web.UI.WebControls.Label JSAErrorLabel;
        protected global::System.Web.UI.WebControls.Button Btn_Reset;
        protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;
    }
}
