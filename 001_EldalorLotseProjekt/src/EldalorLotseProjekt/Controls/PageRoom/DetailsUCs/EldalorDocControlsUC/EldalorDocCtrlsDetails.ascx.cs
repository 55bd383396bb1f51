using System;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{

    /// <summary>
    /// Beinhaltet sämtliche Editiermöglichkeiten für alle Eldalor-Doc-Controls.
    /// </summary>
    public partial class EldalorDocCtrlsDetails : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public override void DataBind()
        {
            // all DDs of DetailUcs needs Binding
            this.eldalorDocCtrlUC.DataBind();

            // The placement and option lists must be rebound together with the detail control,
            // otherwise they would keep stale items after a reset.
            placementAndOptionsUc.DropDownListsDataBind();
        }

        /// <summary>
        /// Wird beim SaveButton_Click gefeuert:
        /// Speichert die Änderungen, sofern die Eingaben gültig sind.
        /// </summary>
        protected void OnSaveButton_Click(object sender, EventArgs e)
        {
            // A save needs the current details and their user control to exist. The placement and
            // option checks must also pass before the detail control's own save runs.
            if ((eldalorDocCtrlUC.GetCurrentDetails() != null) && (eldalorDocCtrlUC.GetCurrentDetails().GetUserControl() != null)
                  && (!this.placementAndOptionsUc.HasPositionError()))
            {
                eldalorDocCtrlUC.GetCurrentDetails().GetUserControl().ExecuteSaveOp();
            }
        }

        /// <summary>
        /// Wird beim ResetButton_Click gefeuert:
        /// Darstellung wird wieder aus Element initialisiert,
        /// WorkingCopy wird auf Element gesetzt.
        /// </summary>
        protected void OnResetButton_Click(object sender, EventArgs e)
        {
            if ((eldalorDocCtrlUC.GetCurrentDetails() != null) && (eldalorDocCtrlUC.GetCurrentDetails().GetUserControl() != null))
            {
                // The working copy is reset from the element first. DataBind then refills every
                // input from the element.
                eldalorDocCtrlUC.GetCurrentDetails().GetUserControl().InitializeWorkingCopy();
                this.DataBind();
            }
        }
    }
}
