namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public partial class FunctionsUC
    {
        protected global::System.Web.UI.WebControls.Label Label_active;
        protected global::System.Web.UI.WebControls.Label Label_function;
        protected global::System.Web.UI.WebControls.Label Label_defaultName;
        protected global::System.Web.UI.WebControls.Label Label_position;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder_Functions;
        protected global::System.Web.UI.WebControls.Button Btn_Reset;
        protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;
    }
}
