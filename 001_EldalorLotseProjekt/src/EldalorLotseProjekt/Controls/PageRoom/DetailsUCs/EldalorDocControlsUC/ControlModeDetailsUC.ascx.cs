/*
 * Edits one control-mode element: the original Element supplies the values shown when binding, and
 * every change goes into the separate WorkingCopy. On the first request the type and evaluation
 * drop-downs get their fixed options, and on every request the three colour pickers are repainted
 * from the working copy. DataBind does nothing unless both Element and WorkingCopy are control
 * modes; it then copies name, labels and selections from the original. The change handlers write
 * colours, type and evaluation type into the working copy at once, while name and labels reach it
 * only through LoadInputValues. IsSaveBlocked validates the working copy's name and turns its
 * error label on.
 */
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using EldalorLotseProjekt.Controls.ConnectionsDropDownList;
using BelviVel;
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class ControlModeDetailsUC : EldalorDocUserControl
    {
        /// <summary>
        /// Liefert das Original ControlMode.
        /// </summary>
        public EldalorDocControlMode ElementControlMode {
            // The "as" cast gives null when Element is missing or is another control type, so the
            // methods below test for null before using it.
            get { return Element as EldalorDocControlMode; }
        }
        /// <summary>
        /// Liefert das Arbeits-ControlMode.
        /// </summary>
        public EldalorDocControlMode WorkingCopyControlMode {
            // Same null rule as ElementControlMode, but for the copy that receives the edits.
            get { return WorkingCopy as EldalorDocControlMode; }
        }

        /// <summary>
        /// Liefert die Connections-DropDownList des ControlModes.
        /// </summary>
        internal override ConnectionsDropDownListUC GetConnectionsControl()
        {
            return ControlMode_ConnectionsDropDownListUC;
        }

        /// <summary>
        /// The colour accessors pass straight through to the three ColorSettingsUC pickers:
        /// CurrentColor is the colour picked, DefaultColor is set separately in SetColorsAndFont.
        /// </summary>
        internal Color GetLabelColor()
        {
            return LabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelColor(Color color)
        {
            LabelColorSettingsUC.CurrentColor = color;
        }

        internal Color GetActiveValueColor()
        {
            return ValueActiveColorSettingsUC.CurrentColor;
        }

        internal void SetActiveValueColor(Color color)
        {
            ValueActiveColorSettingsUC.CurrentColor = color;
        }

        internal Color GetInactiveValueColor()
        {
            return ValueInactiveColorSettingsUC.CurrentColor;
        }

        internal void SetInactiveValueColor(Color color)
        {
            ValueInactiveColorSettingsUC.CurrentColor = color;
        }

        internal Color GetDefaultLabelColor()
        {
            return LabelColorSettingsUC.DefaultColor;
        }

        internal void SetDefaultLabelColor(Color color)
        {
            LabelColorSettingsUC.DefaultColor = color;
        }

        internal Color GetDefaultActiveValueColor()
        {
            return ValueActiveColorSettingsUC.DefaultColor;
        }

        internal void SetDefaultActiveValueColor(Color color)
        {
            ValueActiveColorSettingsUC.DefaultColor = color;
        }

        internal Color GetDefaultInactiveValueColor()
        {
            return ValueInactiveColorSettingsUC.DefaultColor;
        }

        internal void SetDefaultInactiveValueColor(Color color)
        {
            ValueInactiveColorSettingsUC.DefaultColor = color;
        }

        /// <summary>
        /// Liefert die aktuell ausgewählte Auswertungsart.
        /// </summary>
        public string EvaluationType {
            // With no item selected, DropDownList.SelectedValue is an empty string, which is then
            // what Evaluation_DDL_SelectedIndexChanged stores.
            get { return Evaluation_DDL.SelectedValue; }
        }

        /// <summary>
        /// Liefert die Schriftart des selektierten Eintrages in der Font-DropDownList.
        /// </summary>
        public override string Font {
            get { return FontDropDownListUC1.Font; }
            set { FontDropDownListUC1.Font = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Options are added only on the first request; calling AddOption on every postback
            // would append them again to any items kept from earlier requests.
            if (!IsPostBack)
            {
                FillDropDownList_ControlModeType();
                FillDropDownList_Evaluation();
                
            }
            // Runs on every request, so the pickers are set from the working copy each time the
            // control loads.
            SetColorsAndFont();
        }

        public override void DataBind()
        {
            // falls das Original oder das Arbeits-ControlMode null ist,
            // kann nichts gebunden werden.
            if ((ElementControlMode == null) || (WorkingCopyControlMode == null))
                return;

            // Name, selections and colours are set after base.DataBind, so they are the last
            // values written to the controls in this pass.
            base.DataBind();

            // Fehlermeldung ausblenden
            HideError();

            // die Eigenschaften im Control setzen:
            SetName();
            // control mode type
            SelectValueControlModeType();
            // Evaluation type
            SelectValueEvaluationType();
            //init control elements with current values
            // into color settings
            SetColorsAndFont();
        }

        /// <summary>
        /// Wird beim Selected-Index-Changed der ControlModeType-DropDownList gefeuert.
        ///  setzt den markierten Eintrag als ControlModeType in das Arbeits-ControlMode.
        /// </summary>
        protected void ControlModeTypeDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The error label is hidden on every type change, even when the guard below returns
            // early.
            HideError();
            // Ignores events from anything that is not a DropDownList and changes when no control
            // mode is being edited.
            if (!(sender is DropDownList) || (WorkingCopyControlMode == null))
                return;


            DropDownList thisDDL = sender as DropDownList;

            // SelectedIndex -1 means nothing is chosen, and the type is then stored as null
            // instead of an empty string; otherwise the value is stored trimmed, so surrounding
            // spaces never reach the element.
            if (-1 != thisDDL.SelectedIndex)
                WorkingCopyControlMode.ControlModeType = thisDDL.SelectedValue.Trim();
            else
                WorkingCopyControlMode.ControlModeType = null;
        }

        /// <summary>
        /// Wird beim "OnColorChanged" einer Farbkomponente aufgerufen, setzt
        /// die neue Farbe in die entsprechende Eigenschaft des Arbeits-ControlModes.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopyControlMode == null )
                return;

            // The cast throws InvalidCastException if the sender is not a UserControl; the
            // sender's ID identifies which of the three pickers fired.
            String xControlWhichSendsToEvent = ((UserControl)sender).ID;

            // RestColorSection
            if (LabelColorSettingsUC.ID == xControlWhichSendsToEvent)
            {
                // The label picker sets TextColor, stored as the string form from ToColorString.
                WorkingCopyControlMode.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
            }
            // ValueOnColorSection
            else if (ValueActiveColorSettingsUC.ID == xControlWhichSendsToEvent)
            {
                // The active-value picker sets ColorOne.
                WorkingCopyControlMode.ColorOne = EldalorDocControl.ToColorString(GetActiveValueColor());
            }
            // ValueOffColorSection
            else if (ValueInactiveColorSettingsUC.ID == xControlWhichSendsToEvent)
            {
                // The inactive-value picker sets ColorZero; a sender ID that matches none of the
                // three pickers changes nothing.
                WorkingCopyControlMode.ColorZero = EldalorDocControl.ToColorString(GetInactiveValueColor());
            }
        }

        protected void Evaluation_DDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selection as it stands, including an empty string when nothing is
            // selected.
            if (WorkingCopyControlMode != null)
                WorkingCopyControlMode.EvaluationType = EvaluationType;
        }

        /// <summary>
        /// Füllt die "Dezentrale Auswertung"-DropDownList.
        /// </summary>
        private void FillDropDownList_Evaluation()
        {
            // Each option shows a language-specific text from StringResources and stores the
            // EldalorDocControlMode constant as its value.
            DropDownListExtensions.AddOption(Evaluation_DDL, StringResources.GetLanguageSpecificString_FendevexKnx(), EldalorDocControlMode.s_TypeFendevex);
            DropDownListExtensions.AddOption(Evaluation_DDL, StringResources.GetLanguageSpecificString_FendevexEib(), EldalorDocControlMode.s_TypeKnx);
            // "Begriffe" einfügen
            Evaluation_DDL.DataBind();
        }

        /// <summary>
        /// Farb- und Fontzuweisungen entsprechend dem Element
        /// (und Arbeitselement) vornehmen.
        /// </summary>
        private void SetColorsAndFont()
        {
            // The label default is fixed to white, while both value pickers take their default
            // from the working copy's GetDefaultValueColor; the current colours come from
            // TextColor, ColorOne and ColorZero converted by ToColor.
            if (WorkingCopyControlMode != null)
            {
                SetDefaultLabelColor(Color.White);
                SetLabelColor(EldalorDocControl.ToColor(this.WorkingCopyControlMode.TextColor));

                this.SetDefaultActiveValueColor(this.WorkingCopyControlMode.GetDefaultValueColor());
                this.SetActiveValueColor(EldalorDocControl.ToColor(this.WorkingCopyControlMode.ColorOne));

                this.SetDefaultInactiveValueColor(this.WorkingCopyControlMode.GetDefaultValueColor());
                this.SetInactiveValueColor(EldalorDocControl.ToColor(this.WorkingCopyControlMode.ColorZero));
            }
        }

        /// <summary>
        /// Füllt die ControlModeType-DropDownList.
        /// </summary>
        private void FillDropDownList_ControlModeType()
        {
            // Four options, with the values s_TypeComfort, s_TypeStandby, s_TypeNight and
            // s_TypeAntifreeze in that order.
            DropDownListExtensions.AddOption(ControlModeTypeDropDownList, StringResources.GetLanguageSpecificString_DpComfort(), EldalorDocControlMode.s_TypeComfort);
            DropDownListExtensions.AddOption(ControlModeTypeDropDownList, StringResources.GetLanguageSpecificString_DpStandby(), EldalorDocControlMode.s_TypeStandby);
            DropDownListExtensions.AddOption(ControlModeTypeDropDownList, StringResources.GetLanguageSpecificString_DpNight(), EldalorDocControlMode.s_TypeNight);
            DropDownListExtensions.AddOption(ControlModeTypeDropDownList, StringResources.GetLanguageSpecificString_DpFrost(), EldalorDocControlMode.s_TypeAntifreeze);
            ControlModeTypeDropDownList.DataBind();
        }
        /// <summary>
        /// Selektiert den entsprechenden EvaluationType im Editiermodus.
        /// </summary>
        private void SelectValueEvaluationType()
        {
            // The selection comes from the original Element, not the working copy; a null or empty
            // EvaluationType leaves the drop-down as it is.
            if ((ElementControlMode != null) && (!string.IsNullOrEmpty(ElementControlMode.EvaluationType)))
                DropDownListExtensions.SelectValue(Evaluation_DDL, ElementControlMode.EvaluationType);
        }
        /// <summary>
        /// Selektiert den entsprechenden ControlModeType im Editiermodus.
        /// </summary>
        private void SelectValueControlModeType()
        {
            // Same rule for the type: nothing is selected when the original has no
            // ControlModeType.
            if ((ElementControlMode != null) && !String.IsNullOrEmpty(ElementControlMode.ControlModeType))
            {
                DropDownListExtensions.SelectValue(ControlModeTypeDropDownList, ElementControlMode.ControlModeType);
            }
        }

        /// <summary>
        /// Setzt die Eigenschaften aus dem entsprechenden Element in die Eingabefelder
        /// </summary>
        private void SetName()
        {
            // Fills the name and both label boxes from the original; LoadInputValues later writes
            // the same three boxes back into the working copy.
            if (ElementControlMode != null)
            {
                ControlModeNameTextBox.Text = ElementControlMode.Name;
                LabelActiveTextBox.Text = ElementControlMode.LabelOne;
                LabelInactiveTextBox.Text = ElementControlMode.LabelZero;
            }
        }

        /// <summary>
        /// Prüft, ob wesentliche Werte ok zu sein scheinen, schaltet ggf. Meldungen ein oder aus.
        /// </summary>
        internal override bool IsSaveBlocked()
        {
            // Only the name is checked, and a null working copy is reported as not blocked; this
            // method only ever sets the error label to true, and HideError clears it.
            bool blocked = false;

            // Name prüfen
            if ((WorkingCopyControlMode != null) && !NameValidator.IsValidEntryName(WorkingCopyControlMode.Name))
            {
                ControlModeNameJSALabelUC.ShowError = true;
                blocked = true;
            }

            return blocked;
        }

        internal override void HideError()
        {
            // Clears the name error label set by IsSaveBlocked.
            ControlModeNameJSALabelUC.ShowError = false;
        }

        /// <summary>
        /// Setzt die gewünschten Werte in das Arbeits-ControlMode
        /// </summary>
        internal override void LoadInputValues()
        {
            // The text boxes are copied as they stand, without trimming; the name is validated
            // separately in IsSaveBlocked.
            if (WorkingCopyControlMode != null)
            {
                //get values from controls into current element
                if (WorkingCopyControlMode is EldalorDocControlMode)
                {
                    WorkingCopyControlMode.Name = ControlModeNameTextBox.Text;
                    WorkingCopyControlMode.LabelOne = LabelActiveTextBox.Text;
                    WorkingCopyControlMode.LabelZero = LabelInactiveTextBox.Text;
                }
            }
        }



    }
}
