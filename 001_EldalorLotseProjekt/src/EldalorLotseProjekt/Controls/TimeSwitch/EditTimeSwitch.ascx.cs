using System;
using System.Web.UI;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;
using EldalorLotseProjekt.CustomClasses;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC;
using EldalorLotseProjekt.Controls.SheetConfiguration;
using BelviVel;
namespace EldalorLotseProjekt.Controls.TimeSwitch
{
    /// <summary>
    /// Detail editor for a single time switch; it works on the CopyOperation's working copy until
    /// it is saved.
    /// </summary>
    public class EditTimeSwitch : UserControl
    {
        #region Variablen
        protected TimeswitchDetailsUC TimeswitchDetailsUc;
        protected PositionAndOptionsUc PositionAndOptionsUc;
        /// <summary>
        /// Setzt oder Gett Update TimeSwitchesTreeView Aktion.
        /// </summary>
        public Action<EldalorDocTimeSwitches> UpdateTimeSwitchesTreeView { get; set; }
        #endregion Variablen

        #region Eigenschaften

        /// <summary>
        /// Ruft eine Seite mit einer floorplan ab.
        /// </summary>
        public FloorPlan FloorPlanPage { get { return Page as FloorPlan; } }

        /// <summary>
        /// Holt das ursprüngliche Element der aktuellen Operation.
        /// </summary>
        private EldalorDocBinaryControl Element
        {
            get
            {
                return SessionMemory != null ? SessionMemory.Element as EldalorDocBinaryControl : null;
            }
        }

        /// <summary>
        /// Holt die Arbeitskopie abhängig vom Objekt.
        /// </summary>
        private EldalorDocBinaryControl WorkingCopy
        {
            get
            {
                return SessionMemory != null ? SessionMemory.GetWorkingElement() as EldalorDocBinaryControl : null;
            }
        }

        /// <summary>
        /// Setzt den UI-Text mit dem übergebenen Wert.
        /// </summary>
        protected string InfoText
        {
            set
            {
                // The direct cast throws if the page is not a FloorPlan, so the null check only
                // covers a missing page.
                if ((FloorPlan)Page != null)
                {
                    ((FloorPlan)Page).InfoText = value;
                }
            }
        }

        /// <summary>
        /// Ruft die aktuelle Operation ab, wenn sie vom Typ CopyOperation ist
        /// </summary>
        private CopyOperation SessionMemory
        {
            get { return SessionState2.GetCurrentOperation() as CopyOperation; }
        }

        #endregion Eigenschaften

        #region Seitenereignisse

        /// <summary>
        /// Seiten - Load Methode.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ereignishandler der ResetButton, wird zum Zurücksetzen der Zeichenfolge und die Arbeitskopie zurückgesetzt verwendet.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält.</param>
        protected void ResetButton_Click(object sender, EventArgs e)
        {
            // Resetting starts a fresh edit copy of the original element, which drops all changes
            // to the working copy.
            SessionState2.SetCurrentOperation(new CopyOperation(Element, CopyOperation.EditMode.EditElement));
            // The position is copied back from the original element, since the new operation
            // starts without one.
            SessionMemory.Position = Element.GetPosition();
            DataBind();
        }
        /// <summary>
        /// Bindet die Details- und Positionssteuerelemente an die Daten.
        /// </summary>
        public override void DataBind()
        {
            TimeswitchDetailsUc.DataBind();
            PositionAndOptionsUc.DropDownListsDataBind();
        }

        /// <summary>
        /// Ereignishandler der SaveButton, wird verwendet, um Objektdaten auf Plausibilität zu prüfen, in dem ControlUndoRedoMemory zu speichern, die Cabinet zu aktualisieren.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält.</param>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            if (!PositionAndOptionsUc.HasPositionError())
            {
                // The details are read from the text boxes and written back so the displayed
                // values match the working copy.
                TimeswitchDetailsUc.FromTextbx();
                TimeswitchDetailsUc.WriteIntoTextbx();
                // CheckIfValueExists returns true when the name is invalid, so saving needs it to
                // return false.
                if (Page.IsValid && SessionMemory != null && SessionMemory.IsDataValid() && CheckIfValueExists() == false)
                {
                    // Saving goes through the previous item, which keeps the change available for
                    // undo.
                    SessionState2.GetTimeSwitchHistory().Save(SessionMemory);
                    // Connections are swapped only when the element is not inside a control group.
                    if (!(Element.Parent is EldalorDocControlGroup))
                    {
                        ControlsUtil.SwapConnection(Element.ConnectionName, WorkingCopy.ConnectionName);
                    }
                    // A new edit copy of the saved working copy lets editing go on from the stored
                    // state.
                    SessionState2.SetCurrentOperation(new CopyOperation(WorkingCopy, CopyOperation.EditMode.EditElement));
                    if (UpdateTimeSwitchesTreeView != null)
                    {
                        UpdateTimeSwitchesTreeView(WorkingCopy.Parent as EldalorDocTimeSwitches);
                    }
                }
                else
                {
                    // Shown whenever validation fails; a position error skips this block and shows
                    // nothing.
                    InfoText = StringResources.Info_ValNotchg;
                }
            }
        }

        /// <summary>
        /// Despite its name, this checks whether the name is valid and flags the label with an
        /// error when it is not; a valid name clears the flag.
        /// </summary>
        private bool CheckIfValueExists()
        {
            var val = false;
            TimeswitchDetailsUc.LabelJsaLabelUc.ShowError = false;
            if (!NameValidator.IsValidEntryName(WorkingCopy.Name))
            {
                TimeswitchDetailsUc.LabelJsaLabelUc.ShowError = true;
                val = true;
            }
            return val;
        }
        #endregion Seitenereignisse
    }
}
