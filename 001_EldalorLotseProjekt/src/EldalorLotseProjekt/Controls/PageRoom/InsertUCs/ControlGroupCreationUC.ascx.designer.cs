namespace EldalorLotseProjekt.Controls.PageRoom.InsertUCs
{
	public partial class ControlGroupCreationUC
	{
		protected JSALabelUC RoomJSALabelUC;

		protected global::System.Web.UI.WebControls.Label RoomNameLabel;

		protected global::System.Web.UI.WebControls.DropDownList NumberOfElementsDropDownList;

		protected global::System.Web.UI.WebControls.PlaceHolder Group2InsertPlaceHolder;
	}
}
