/*
 * Edits one dimmer element, showing the original Element's values and writing changes into the
 * WorkingCopy. It also hands the framework its connection list and two channel pickers, the second
 * one for storing scenes. On the first request the step-width list is bound, and on every request
 * both colour pickers are refreshed from the working copy. DataBind, which needs both objects to
 * be dimmers, loads name, min/max and step width from the original. Colour and step-width events
 * update the working copy immediately, and LoadInputValues copies name, min/max and step width
 * from the inputs.
 */
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using EldalorLotseProjekt.Controls.ConnectionsDropDownList;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
using BelviVel;
using System;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class DimmerDetailsUC : EldalorDocUserControl
    {
        /// <summary>
        /// Liefert das Original Dimmer.
        /// </summary>
        public EldalorDocDimmer ElementDimmer {
            // Null when Element is absent or not a dimmer, which the guards below depend on.
            get { return Element as EldalorDocDimmer; }
        }
        /// <summary>
        /// Liefert das Arbeits-Dimmer.
        /// </summary>
        public EldalorDocDimmer WorkingCopyDimmer {
            // Null when the working copy is absent or not a dimmer.
            get { return WorkingCopy as EldalorDocDimmer; }
        }

        /// <summary>
        /// Liefert die Connections-DropDownList des Dimmers.
        /// </summary>
        internal override ConnectionsDropDownListUC GetConnectionsControl()
        {
            return Dimmer_ConnectionsDropDownListUC;
        }

        /// <summary>
        /// Liefert die Kanalauswahl des Dimmers.
        /// </summary>
        internal override ChooseMultipleChannelsUC GetChannelsControl()
        {
            // Channel selection for the dimmer itself, separate from the scene-storing selection
            // returned below.
            return ChooseMultipleChannelsUc;
        }

        /// <summary>
        /// Liefert die Kanalauswahl zum Speichern von Szenen.
        /// </summary>
        internal override ChooseMultipleChannelsUC GetSecondaryChannelsControl()
        {
            return ChooseMultipleChannelsStoreSceneUc;
        }

        /// <summary>
        /// The four colour accessors pass through to the label and value pickers' CurrentColor and
        /// DefaultColor.
        /// </summary>
        internal Color GetLabelColor()
        {
            return DimmerLabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelColor(Color color)
        {
            DimmerLabelColorSettingsUC.CurrentColor = color;
        }

        internal Color GetValueColor()
        {
            return DimmerValueColorSettingsUC.CurrentColor;
        }

        internal void SetValueColor(Color color)
        {
            DimmerValueColorSettingsUC.CurrentColor = color;
        }

        internal Color GetDefaultLabelColor()
        {
            return DimmerLabelColorSettingsUC.DefaultColor;
        }

        internal void SetDefaultLabelColor(Color color)
        {
            DimmerLabelColorSettingsUC.DefaultColor = color;
        }

        internal Color GetDefaultValueColor()
        {
            return DimmerValueColorSettingsUC.DefaultColor;
        }

        internal void SetDefaultValueColor(Color color)
        {
            DimmerValueColorSettingsUC.DefaultColor = color;
        }

        /// <summary>
        /// Liefert die Schriftart des selektierten Eintrages in der Font-DropDownList.
        /// </summary>
        public override string Font {
            // Font is read and written directly on FontDropDownListUC1.
            get { return FontDropDownListUC1.Font; }
            set { FontDropDownListUC1.Font = value; }
        }

        
        protected void Page_Load(object sender, EventArgs e)
        {
            // The step-width items are bound only on the first request; later requests keep the
            // current selection.
            if (!IsPostBack)
                StepWidthDropDownList.DataBind();

            // Runs on every request, so both pickers follow the working copy's TextColor and
            // ValueColor.
            SetFontEigenschaften();
        }

        /// <summary>
        /// Wird beim Selected-Index-Changed der StepWidth-DropDownList gefeuert,
        /// setzt den aufgerufenen Typ ins Arbeits-Element.
        /// </summary>
        protected void StepWidthDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "as" cast gives null for a sender that is not a DropDownList, and the guard
            // below then returns.
            DropDownList thisDDL = sender as DropDownList;

            if ((thisDDL == null) || (WorkingCopyDimmer == null))
                return;

            int iStepWidth = 0;
            
            // The value is trimmed, then parsed with the invariant culture: "10" and "10.0" both
            // yield 10, while "10.5" fails, since an integer parse with a decimal point allows
            // only zero fraction digits; on failure StepWidth is left unchanged.
            if (Int32.TryParse(thisDDL.SelectedValue.Trim(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iStepWidth))
                WorkingCopyDimmer.StepWidth = iStepWidth;
        }

        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopyDimmer == null)
                return;

            // A sender that is not a UserControl makes this cast throw; its ID tells which picker
            // fired.
            String xControlWhichSendsToEvent = ((UserControl)sender).ID;

            // LabelColorSection
            if (DimmerLabelColorSettingsUC.ID == xControlWhichSendsToEvent)
            {
                // The label picker sets TextColor.
                WorkingCopyDimmer.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
            }
            // ValueColorSection
            else if (DimmerValueColorSettingsUC.ID == xControlWhichSendsToEvent)
            {
                // The value picker sets ValueColor; any other ID changes nothing.
                WorkingCopyDimmer.ValueColor = EldalorDocControl.ToColorString(GetValueColor());
            }
        }


        /// <summary>
        /// Setzt die Farbeinstellungen "dem Element (von außen) gemäß"
        /// </summary>
        private void SetFontEigenschaften()
        {
            // The label default is fixed to white, while the value default comes from the working
            // copy's GetDefaultValueColor.
            if (WorkingCopyDimmer != null)
            {
                //Labelschriftfarbe 
                SetDefaultLabelColor(Color.White);
                SetLabelColor(EldalorDocControl.ToColor(WorkingCopyDimmer.TextColor));

                // Wertschriftfarbe
                SetDefaultValueColor(WorkingCopyDimmer.GetDefaultValueColor());
                SetValueColor(EldalorDocControl.ToColor(WorkingCopyDimmer.ValueColor));
            }
        }

        public override void DataBind()
        {
            // falls das Original oder das Arbeits-Dimmer null ist,
            // kann nichts gebunden werden.
            if ((ElementDimmer == null) || (WorkingCopyDimmer == null))
                return;

            // Only reached when both the original and the working copy are dimmers.
            base.DataBind();

            // Fehlermeldung ausblenden
            HideError();

            // die Eigenschaften im Control setzen:
            SetNameMinMax();
            // Selects the original's step width in the list that Page_Load bound on the first
            // request.
            SelectValueStepWidth();
            // Farbeinstellungen setzen
            SetFontEigenschaften();
        }

        /// <summary>
        /// Selektiert den markierten Eintrag im StepWidth-DropDownList (Arbeitsansicht).
        /// </summary>
        private void SelectValueStepWidth()
        {
            // The integer is matched as text: StepWidth 5 looks for an item whose value is exactly
            // "5".
            if (ElementDimmer != null)
                DropDownListExtensions.SelectValue(StepWidthDropDownList, ElementDimmer.StepWidth.ToString());
        }

        /// <summary>
        /// Setzt die Namenseigenschaft und die MinMax-Einstellungen aus 
        /// dem ElementDimmer in die Eingabefelder
        /// </summary>
        private void SetNameMinMax()
        {
            if (ElementDimmer != null)
            {
                // Name and min/max come from the original, then 0 and 100 are handed to MinMaxUC
                // as the error bounds.
                DimmerNameTextBox.Text = ElementDimmer.Name;
                MinMaxUC_Dimmer.MinValue = ElementDimmer.MinValue;
                MinMaxUC_Dimmer.SetErrorMinValue(0.00);
                MinMaxUC_Dimmer.MaxValue = ElementDimmer.MaxValue;
                MinMaxUC_Dimmer.SetErrorMaxValue(100.00);
            }
        }

        /// <summary>
        /// Prüft, ob wesentliche Werte ok zu sein scheinen, schaltet ggf. Meldungen ein oder aus.
        /// </summary>
        internal override bool IsSaveBlocked()
        {
            // Only the name is checked, and a null working copy is reported as not blocked.
            bool blocked = false;

            // Name prüfen
            if ((WorkingCopyDimmer != null) && !NameValidator.IsValidEntryName(WorkingCopyDimmer.Name))
            {
                DimmerNameJSALabelUC.ShowError = true;
                blocked = true;
            }

            return blocked;
        }

        internal override void HideError()
        {
            // Clears the name error label that IsSaveBlocked sets.
            DimmerNameJSALabelUC.ShowError = false;
        }


        /// <summary>
        /// Setzt die gewünschten Werte in das Arbeits-Dimmer
        /// </summary>
        internal override void LoadInputValues()
        {
            if (WorkingCopyDimmer != null)
            {
                // The step width is parsed again from the current selection with the same rules as
                // the change handler, so the saved value follows the list even if no change event
                // fired.
                WorkingCopyDimmer.Name = DimmerNameTextBox.Text;
                WorkingCopyDimmer.MinValue = MinMaxUC_Dimmer.MinValue;
                WorkingCopyDimmer.MaxValue = MinMaxUC_Dimmer.MaxValue;
                int iStepWidth = 0;
                if (Int32.TryParse(StepWidthDropDownList.SelectedValue.Trim(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iStepWidth))
                    WorkingCopyDimmer.StepWidth = iStepWidth;
            }
        }
    }
}
