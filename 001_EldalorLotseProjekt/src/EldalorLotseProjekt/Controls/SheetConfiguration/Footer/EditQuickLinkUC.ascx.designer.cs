namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
	public partial class EditQuickLinkUC
	{
		protected global::System.Web.UI.WebControls.MultiView MultiView_AreaQuickLinks;

		protected global::System.Web.UI.WebControls.View View_LeftAndRightArea;

		protected global::System.Web.UI.WebControls.Label Label1;

		protected QuickLinkUC quickLinkUC;

		protected JSALabelUC Lbl_error_position;

		protected global::System.Web.UI.WebControls.DropDownList DDL_position;

		protected global::System.Web.UI.WebControls.Button Btn_Reset;

		protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;

		protected global::System.Web.UI.WebControls.View View_CenterArea;

		protected global::System.Web.UI.WebControls.Label Label_EditCenterArea;

		protected global::System.Web.UI.WebControls.Label Label2;

		protected global::System.Web.UI.WebControls.LinkButton Button_ActivateToggle;

		protected global::System.Web.UI.WebControls.LinkButton Button_deactivateToggle;
	}
}
