namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
	public partial class FavouritesCtrlsDetails
	{
		protected global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.EldalorDocCtrlUC eldalorDocCtrlUC;

		protected PositionAndOptionsUc positionAndOptionsUc;
	}
}
