namespace EldalorLotseProjekt.Controls
{
	public partial class SaveButtonUC
	{
		protected global::System.Web.UI.WebControls.Button SaveBtn;

		protected global::System.Web.UI.WebControls.Label Label2;
	}
}
