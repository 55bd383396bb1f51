namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public partial class FunctionSettingItemUC
    {
        protected global::System.Web.UI.WebControls.CheckBox CheckBox_functionActivation;
        protected global::System.Web.UI.WebControls.Label Label_Name;
        protected global::System.Web.UI.WebControls.Label Label_functionsName;
        protected global::System.Web.UI.WebControls.TextBox TextBox_functionName;
        protected global::System.Web.UI.WebControls.Label Label_Error;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_position;
    }
}
