using System.Drawing;
using System.Globalization;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using EldalorLotseProjekt.Controls.ConnectionsDropDownList;
using BelviVel;
using System;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class DimmerKnobDetailsUC : EldalorDocUserControl
    {
        #region Properties

        #region Connections

        /// <summary>
        /// Liefert die Connections-DropDownList des Drehknopfs.
        /// </summary>
        internal override ConnectionsDropDownListUC GetConnectionsControl()
        {
            return this.connectionsDropDownListUC;
        }

        /// <summary>
        /// Liefert die Kanalauswahl des Drehknopfs.
        /// </summary>
        internal override ChooseMultipleChannelsUC GetChannelsControl()
        {
            return this.ChooseMultipleChannelsUc;
        }

        /// <summary>
        /// Liefert die Kanalauswahl zum Speichern von Szenen.
        /// </summary>
        internal override ChooseMultipleChannelsUC GetSecondaryChannelsControl()
        {
            return this.ChooseMultipleChannelsStoreSceneUc;
        }

        #endregion Connections

        #region Texteigenschaften

        /// <summary>
        /// Liefert die Schriftart des selektierten Eintrages in der DropDownList fontDropDownListUC.
        /// </summary>
        public override string Font {
            get { return fontDropDownListUC.Font; }
            set { fontDropDownListUC.Font = value; }
        }

        #endregion Texteigenschaften

        #region Farbeigenschaften

        /// <summary>
        /// Liefert den aktuell selektierten Color im colorSettingsUC.
        /// </summary>
        internal Color GetLabelColor()
        {
            return this.LabelColorSettingsUC.CurrentColor;
        }
        /// <summary>
        /// Setzt den aktuell selektierten Color im colorSettingsUC.
        /// </summary>
        internal void SetLabelColor(Color color)
        {
            this.LabelColorSettingsUC.CurrentColor = color;
        }
        /// <summary>
        /// Liefert den DefaultColor im colorSettingsUC.
        /// </summary>
        internal Color GetDefaultLabelColor()
        {
            return this.LabelColorSettingsUC.DefaultColor;
        }
        /// <summary>
        /// Setzt den DefaultColor im colorSettingsUC.
        /// </summary>
        internal void SetDefaultLabelColor(Color color)
        {
            this.LabelColorSettingsUC.DefaultColor = color;
        }

        #endregion Farbeigenschaften

        #region Namen

        /// <summary>
        /// Liefert/setzt den Namen des zu bearbeitenden Controls.
        /// </summary>
        public string ControlName {
            get { return this.txt_Name.Text; }
            set { this.txt_Name.Text = value; }
        }

        #endregion Namen

        #region MinMaxSettings

        /// <summary>
        /// Liefert/setzt den Minimalwert des zu bearbeitenden Controls.
        /// </summary>
        public double MinValue {
            get { return this.minMaxUC.MinValue; }
            set { this.minMaxUC.MinValue = value; }
        }

        /// <summary>
        /// Liefert/setzt den Maximalwert des zu bearbeitenden Controls.
        /// </summary>
        public double MaxValue {
            get { return this.minMaxUC.MaxValue; }
            set { this.minMaxUC.MaxValue = value; }
        }

        #endregion MinMaxSettings

        #endregion Properties

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // The error bounds of 0 to 100 are reapplied on every load, not just the first, before
            // the colours are set.
            this.minMaxUC.SetErrorMinValue(0.0);
            this.minMaxUC.SetErrorMaxValue(100.0);
            // As the dimmer: the step widths are bound on the first load, before a selection.
            if (!IsPostBack)
                this.StepWidthDropDownList.DataBind();
            this.SetEigenschaftenColorControl();
        }

        /// <summary>
        /// Wird beim OnColorChanged einer Farbkomponente aufgerufen, setzt
        /// die neue Farbe in die entsprechende Eigenschaft des Arbeitselements.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (this.WorkingCopy == null)
                return;

            this.WorkingCopy.TextColor = EldalorDocControl.ToColorString(this.GetLabelColor());
        }

        /// <summary>
        /// Wird beim Selected-Index-Changed der StepWidth-DropDownList gefeuert,
        /// setzt den aufgerufenen Typ ins Arbeits-Element.
        /// </summary>
        protected void StepWidthDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList thisDDL = sender as DropDownList;
            // Step width exists only on EldalorDocDimmerKnob. Any other working-copy type, or a sender
            // that is not a DropDownList, is ignored.
            if ((thisDDL == null) || !(this.WorkingCopy is EldalorDocDimmerKnob))
                return;

            int iStepWidth = 0;
            // The same parse rules as the dimmer apply: "5.0" gives 5, and "5.5" fails and leaves
            // the value unchanged.
            if (Int32.TryParse(thisDDL.SelectedValue.Trim(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iStepWidth))
                (this.WorkingCopy as EldalorDocDimmerKnob).StepWidth = iStepWidth;
        }

        /// <summary>
        /// Starten der Datenbindung an die Elemente.
        /// </summary>
        public override void DataBind()
        {
            // Binds only when both the element and the working copy are dimmer knobs. In every
            // other case the inputs keep their current content.
            if ((this.Element is EldalorDocDimmerKnob) && (this.WorkingCopy is EldalorDocDimmerKnob)) {
                base.DataBind();

                // Fehlermeldung ausblenden
                this.HideError();

                // die Eigenschaften im Control setzen:
                this.SetName();
                this.SetMinMaxValues();
                this.SelectValueStepWidth();
                this.SetEigenschaftenColorControl();
            }
        }

        #region DimmerKnobSettings

        /// <summary>
        /// Markiert den entsprechenden StepWidth im Editiermodus.
        /// </summary>
        private void SelectValueStepWidth()
        {
            // The selection comes from the original element, so after a reset the list shows the
            // saved step width.
            EldalorDocDimmerKnob _dimmerControl = this.Element as EldalorDocDimmerKnob;
            if (_dimmerControl != null) {
                int iStepWidth = _dimmerControl.StepWidth;
                DropDownListExtensions.SelectValue(this.StepWidthDropDownList, iStepWidth.ToString());
            }
        }

        #endregion DimmerKnobSettings

        #region Farbeigenschaften

        /// <summary>
        /// Setzt die Farbeinstellungen "dem Element (von außen) gemäß"
        /// </summary>
        private void SetEigenschaftenColorControl()
        {
            if (this.WorkingCopy is EldalorDocDimmerKnob) {
                //Labelschriftfarbe
                this.SetDefaultLabelColor(Color.White);
                this.SetLabelColor(EldalorDocControl.ToColor(this.WorkingCopy.TextColor));
            }
        }

        #endregion Farbeigenschaften

        #region Namen

        /// <summary>
        /// Setzt die Namenseigenschaft aus dem Element in das Eingabefeld
        /// </summary>
        private void SetName()
        {
            if (this.Element is EldalorDocDimmerKnob) {
                this.ControlName = this.Element.Name;
            }
        }

        #endregion Namen

        #region MinMaxSettings

        /// <summary>
        /// Setzt die MinMax-Einstellungen aus dem Element in die Eingabefelder
        /// </summary>
        private void SetMinMaxValues()
        {
            if (this.Element is EldalorDocDimmerKnob) {
                this.MinValue = (this.Element as EldalorDocDimmerKnob).MinValue;
                this.MaxValue = (this.Element as EldalorDocDimmerKnob).MaxValue;
            }
        }

        #endregion MinMaxSettings

        /// <summary>
        /// Prüft, ob wesentliche Werte ok zu sein scheinen, schaltet ggf. Meldungen ein oder aus.
        /// </summary>
        internal override bool IsSaveBlocked()
        {
            // A missing working copy counts as an error. The error label is always set to the
            // result, whether on or off.
            bool bError = ((this.WorkingCopy == null) || !NameValidator.IsValidEntryName(this.WorkingCopy.Name));
            this.NameJSALabelUC.ShowError = bError;
            return bError;
        }

        internal override void HideError()
        {
            this.NameJSALabelUC.ShowError = false;
        }

        /// <summary>
        /// Setzt die gewünschten Werte in das Arbeitselement
        /// </summary>
        internal override void LoadInputValues()
        {
            // Name and min/max are copied only when the working copy is a dimmer knob. Step width
            // reaches it through the change handler.
            if (this.WorkingCopy is EldalorDocDimmerKnob) {
                this.WorkingCopy.Name = this.ControlName;
                (this.WorkingCopy as EldalorDocDimmerKnob).MinValue = this.MinValue;
                (this.WorkingCopy as EldalorDocDimmerKnob).MaxValue = this.MaxValue;
            }
        }

        #endregion Methods
    }
}
