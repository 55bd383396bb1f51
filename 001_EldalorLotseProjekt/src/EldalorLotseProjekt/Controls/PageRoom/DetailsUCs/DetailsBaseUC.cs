/*
 * Base for the details panels: it finds the CopyOperation being edited in session state, passes
 * info text on to a FloorPlan page and copies a newly chosen font onto the working element.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    using System;
    using System.Web.UI;
    using App_Code.BuildingStructure.Model;
    using BelviVel;

    public class DetailsBaseUC : System.Web.UI.UserControl
    {
        /// <summary>
        /// Returns null when there is no CopyOperation, which is why callers check it first.
        /// </summary>
        internal CopyOperation GetDetailsModel()
        {
            return SessionState2.GetCurrentOperation() as CopyOperation;
        }

        protected string InfoText
        {
            set
            {
                if (this.Page is FloorPlan)
                {
                    (this.Page as FloorPlan).InfoText = value;
                }
            }
        }

        protected void DDL_fonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.GetDetailsModel() == null)
            {
                return;
            }

            var fontSetting = sender as FontDropDownListUC;
            var hasFont = this.GetDetailsModel().GetWorkingElement() as IHasFont;

            if (hasFont != null && fontSetting != null)
            {
                hasFont.Font = fontSetting.Font;
            }
        }
    }
}
