namespace EldalorLotseProjekt.Controls.PageRoom.InsertUCs
{
	public partial class BuildingCreationUC
	{
		protected JSALabelUC BuildingJSALabelUC;

		protected global::System.Web.UI.WebControls.TextBox BuildingNameTextBox;

		protected global::System.Web.UI.WebControls.DropDownList NumberOfElementsDropDownList;

		protected global::System.Web.UI.WebControls.PlaceHolder Level2InsertPlaceHolder;
	}
}
