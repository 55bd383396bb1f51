namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class EldalorDocCtrlsDetails
    {
        protected EldalorDocCtrlUC eldalorDocCtrlUC;
        protected global::EldalorLotseProjekt.Controls.SheetConfiguration.PositionAndOptionsUc placementAndOptionsUc;
    }
}
