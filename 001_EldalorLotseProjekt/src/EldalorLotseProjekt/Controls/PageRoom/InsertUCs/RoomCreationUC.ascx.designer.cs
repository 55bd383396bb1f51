namespace EldalorLotseProjekt.Controls.PageRoom.InsertUCs
{
	public partial class RoomCreationUC
	{
		protected global::System.Web.UI.WebControls.Label InfoRoomLabel;

		protected global::System.Web.UI.WebControls.PlaceHolder Room2InsertPlaceHolder;

		protected global::System.Web.UI.WebControls.Label RoomPositionLabel;

		protected JSALabelUC BuildingJSALabelUC;

		protected JSALabelUC LevelJSALabelUC;

		protected global::System.Web.UI.WebControls.DropDownList BuildingDropDownListID;

		protected global::System.Web.UI.WebControls.DropDownList LevelDropDownListID;

		protected global::System.Web.UI.WebControls.Button ResetBtn;

		protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;

		protected global::System.Web.UI.WebControls.DropDownList NumberOfElementsDropDownList;
	}
}
