namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
    public partial class QuickLinkUC
    {
        protected global::System.Web.UI.WebControls.Label Lbl_type;
        protected global::System.Web.UI.WebControls.Label Lbl_area;
        protected global::JSALabelUC Lbl_error_sheetName;
        protected global::JSALabelUC Lbl_error_icon;
        protected global::System.Web.UI.WebControls.DropDownList DDL_quickLink_type;
        protected global::System.Web.UI.WebControls.DropDownList DDL_quickLink_area;
        protected global::System.Web.UI.WebControls.TextBox Txt_sheet_name;
        protected global::System.Web.UI.WebControls.DropDownList DDL_functions;
        protected global::System.Web.UI.WebControls.DropDownList DDL_sheet_icons;
    }
}
