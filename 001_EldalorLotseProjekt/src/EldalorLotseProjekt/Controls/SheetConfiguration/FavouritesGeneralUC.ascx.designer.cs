namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
	public partial class FavouritesGeneralUC
	{
		protected global::System.Web.UI.WebControls.Label FavLabel;

		protected JSALabelUC LabelJSALabelUC;

		protected global::System.Web.UI.WebControls.TextBox TextLabelTextBox;

		protected global::System.Web.UI.WebControls.Button Btn_Reset;

		protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;
	}
}
