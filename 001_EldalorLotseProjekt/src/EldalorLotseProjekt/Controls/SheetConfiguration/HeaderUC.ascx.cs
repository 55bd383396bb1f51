using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public partial class HeaderUC : System.Web.UI.UserControl
    {
        #region private Variablen
        /// <summary>
        /// modelliertes Dokument enthält die Files für Header und Footer
        /// </summary>
        private EldalorDocHeader _headerDisplayValues;
        private HeaderOperation _headerValidation;
        private EldalorDocHeader docHeader;

        #endregion
        #region getter/setter Methodtoren
        /// <summary>
        /// übergeordnete Element
        /// </summary>
        public FloorPlan FloorPlanPage
        {
            get { return this.Page as FloorPlan; }
        }
        #endregion
        #region Überschreibungen
        /// <summary>
        /// Das Ereignis des Laden des Controls ausführen, Referenzen initialisieren und abspeichern,
        /// auf DocSession zugreifen, ggf anlegen und abspeichern.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Arg</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            _headerValidation = SessionState2.GetCurrentOperation() as HeaderOperation;

            if (SessionState2.GetProject() != null && 
                SessionState2.GetProject().SheetConfiguartion != null &&
                 SessionState2.GetProject().SheetConfiguartion.Header != null)
            {
                // Stays null if the project or its configuration has no header; DataBind then
                // shows nothing.
                _headerDisplayValues = SessionState2.GetProject().SheetConfiguartion.Header;
            }

            if (_headerValidation != null)
                docHeader = _headerValidation.GetWorkingElement() as EldalorDocHeader;

            // Only the first request binds here; later binds come from OnActivated, reset or
            // PreRender.
            if (!this.IsPostBack)
                this.DataBind();
        }

        /// <summary>
        /// Anzeigewerte zuweisen / steuern
        /// </summary>
        public override void DataBind()
        {
            if (_headerDisplayValues == null)
                return;
            // Checkbox order is fixed: 0 back button, 1 date, 2 time. The list needs at least
            // three items.
            this.CheckBoxList_header.Items[0].Selected = _headerDisplayValues.IsBackButtonSelected;
            this.CheckBoxList_header.Items[1].Selected = _headerDisplayValues.IsShowDateSelected;
            this.CheckBoxList_header.Items[2].Selected = _headerDisplayValues.IsShowTimeSelected;
            this.BackButtonLabelTextBox.Text = _headerDisplayValues.BackButtonLabel;
            this.BackButtonLabelTextBox.Enabled = _headerDisplayValues.IsBackButtonSelected;

            // A fresh bind with a valid label hides any error left from an earlier save.
            if (!this.ValidateBackButtonLabel())
                this.ClearError();
        }

        /// <summary>
        /// Diese Methode wird aufgerufen beim Pre-Render Ereigniss des Steuerelementin das WizardControl
        /// </summary>
        public void OnActivated()
        {
            this.DataBind();
        }

        #endregion
        #region private  Methode

        /// <summary>
        /// Prüft die eingabewerte für den Back_Label zurück welch zulässige Zeichen beinhalten.
        /// </summary>
        /// <returns>true, wenn nicht zulässige Zeichen eingetragen wurden.</returns>
        internal bool ValidateBackButtonLabel()
        {
            bool hasError = false;
            if (docHeader != null)
            {
                if (String.IsNullOrEmpty(this.BackButtonLabelTextBox.Text) || !NameValidator.IsValidEntryName((this.BackButtonLabelTextBox.Text)))
                {
                    // An invalid label is an error only while the back button is on; when off, the
                    // saved label is quietly restored.
                    if (docHeader.IsBackButtonSelected)
                    {
                        this.JSAErrorLabel.Visible = true;
                        hasError = true;
                    }
                    else
                    {
                        this.BackButtonLabelTextBox.Text = _headerDisplayValues.BackButtonLabel;
                    }
                }
            }
            return hasError;
        }

        /// <summary>
        /// Die Sichtbarkeit des  JSAErrorLabel zurückssetzen.
        /// </summary>
        internal void ClearError()
        {
            this.JSAErrorLabel.Visible = false;
        }
        #endregion


        #region events
        /// <summary>
        /// Funktionskomplex bei Änderung der Checkboxen ausführen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event</param>
        protected void CheckBoxList_header_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckBoxList list = sender as CheckBoxList;
            // Changes go to the working copy only; the saved header changes on save.
            if (list != null && docHeader != null)
            {
                docHeader.IsBackButtonSelected = list.Items[0].Selected;
                docHeader.IsShowDateSelected = list.Items[1].Selected;
                docHeader.IsShowTimeSelected = list.Items[2].Selected;
                this.BackButtonLabelTextBox.Enabled = docHeader.IsBackButtonSelected;
            }
        }


        /// <summary>
        /// Das Ereignis des SaveButton ausführen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Arg</param>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            this.ClearError();
            // actually only perform header activation change
            if (_headerValidation != null && _headerValidation.IsDataValid() && this.Page.IsValid && !ValidateBackButtonLabel())
            {

                // Values are copied from the working copy to the project header before the project
                // is marked modified and saved.
                _headerDisplayValues.IsBackButtonSelected = docHeader.IsBackButtonSelected;
                _headerDisplayValues.IsShowDateSelected = docHeader.IsShowDateSelected;
                _headerDisplayValues.IsShowTimeSelected = docHeader.IsShowTimeSelected;
                docHeader.BackButtonLabel = BackButtonLabelTextBox.Text;
                _headerDisplayValues.BackButtonLabel = docHeader.BackButtonLabel;

                SessionState2.GetProject().IsModified = true;
                SessionState2.GetProject().SaveIfModified();
                // After saving, the working copy is reset to match the saved header.
                _headerValidation.ApplyCopyMode();
            }
        }
        /// <summary>
        /// Daten vom Dokument zurücksetzen und anzeigen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Arg</param>
        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            // The working copy is made again from the saved header, so a later save keeps it.
            if (_headerValidation != null)
                _headerValidation.ApplyCopyMode();
            this.DataBind();
        }
        protected override void OnPreRender(EventArgs e)
        {
            // Starts a header operation when none exists or another type is active, then rebinds
            // to the saved header.
            if ((_headerDisplayValues != null && SessionState2.GetCurrentOperation() == null) || (SessionState2.GetCurrentOperation() != null && !(SessionState2.GetCurrentOperation() is HeaderOperation)))
            {
                SessionState2.SetCurrentOperation(new HeaderOperation(_headerDisplayValues));
                this.DataBind();
            }

            if (SessionState2.GetCurrentOperation() is HeaderOperation)
            {
                // While the header is edited, delete is disabled and copy hidden; nothing happens
                // if either button is missing.
                if (this.FloorPlanPage.DeleteButton != null && this.FloorPlanPage.CopyButton != null)
                {
                    ButtonStyles.ApplyButtonKind(FloorPlanPage.DeleteButton, ButtonStyles.ButtonCommand.DISABLE);
                    ButtonStyles.ApplyButtonKind(FloorPlanPage.CopyButton, ButtonStyles.ButtonCommand.HIDE);
                }
            }
            
            base.OnPreRender(e);
        }
        #endregion
    }
}
