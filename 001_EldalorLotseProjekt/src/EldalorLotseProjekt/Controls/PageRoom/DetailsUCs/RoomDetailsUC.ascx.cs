using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using BelviVel;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    /// <summary>
    /// Edits a room's name, font and position in its level, as the level panel does.
    /// </summary>
    public class RoomDetailsUC : LevelDetailsUC
    {
        protected override bool IsEdited(EldalorDocBase element)
        {
            return element is DocRoom;
        }

        protected override void SetSaved(EldalorDocBase element)
        {
            SessionState2.SetRoom(element as DocRoom);
        }
    }
}
