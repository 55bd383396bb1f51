namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
    public partial class InsertQuickLinkUC
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Lbl_number_of_element;
        protected global::System.Web.UI.WebControls.DropDownList DDL_number_of_quickLinks;
        protected global::System.Web.UI.WebControls.PlaceHolder PH_quickLinks;
        protected global::System.Web.UI.WebControls.Button Btn_Reset;
        protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;
    }
}
