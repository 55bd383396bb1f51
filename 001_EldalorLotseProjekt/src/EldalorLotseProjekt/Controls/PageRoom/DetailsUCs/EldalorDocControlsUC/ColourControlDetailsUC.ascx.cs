using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using EldalorLotseProjekt.Controls.ConnectionsDropDownList;
using BelviVel;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class ColourControlDetailsUC : EldalorDocUserControl
    {
        #region Properties

        #region Connections

        /// <summary>
        /// Liefert die Connections-DropDownList des Controls.
        /// </summary>
        internal override ConnectionsDropDownListUC GetConnectionsControl()
        {
            return this.Connection_ConnectionsDropDownListUC;
        }

        #endregion Connections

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
            get { return this.Txt_TextLabel.Text; }
            set { this.Txt_TextLabel.Text = value; }
        }

        #endregion Namen

        #region Texteigenschaften

        /// <summary>
        /// Liefert die Schriftart des selektierten Eintrages in der DropDownList fontDropDownListUC.
        /// </summary>
        public override string Font {
            get { return this.FontDropDownListUC.Font; }
            set { this.FontDropDownListUC.Font = value; }
        }

        #endregion Texteigenschaften

        #region Documents

        /// <summary>
        /// Liefert das Original ColourControl.
        /// </summary>
        public EldalorDocColourControl ElementColourControl {
            get { return this.Element as EldalorDocColourControl; }
        }

        /// <summary>
        /// Liefert das Arbeits-ColourControl.
        /// </summary>
        public EldalorDocColourControl WorkingCopyColourControl {
            get { return this.WorkingCopy as EldalorDocColourControl; }
        }

        #endregion Documents

        #endregion Properties

        #region Methods

        /// <summary>
        /// The range list needs the working copy on every request, not only the first. Its items
        /// are bound only on the first load, so on a postback the user's selection survives.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.RangeDropDownListUC.WorkingCopy = this.WorkingCopyColourControl;
            this.SetEigenschaftenColorControl();
            if (!this.IsPostBack)
                this.RangeDropDownListUC.DataBind();
        }

        /// <summary>
        /// Disables connection items whose counterpart type is already in use in the project data.
        /// This runs in PreRender, after the postback events, so it reflects the latest state, and
        /// it is recomputed on every render.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // usedConnections:
            // Liste aller Connection-Typen der Projektdatenbasis
            // zusammengesetzt aus den TypeIDs, der Subkategorie und dem ggfs. 0X
            Dictionary<string, int> usedConnections = SessionState2.GetConnectionUsage();


            // Liste aller Connections nach pflegen:
            // Disabled für Connections, die zu Connection-Typen in der Projektdatenbasis gehören
            foreach (ListItem item in this.GetConnectionsControl().DDL_Connection.Items) {
                string tempStr = item.Value;
                StringBuilder sb = new StringBuilder(tempStr);
                // The sub-category is swapped before the lookup. For example, under a read-mode
                // sub-category, an item value is checked against the key with the gear
                // sub-category in its place, and the reverse for gear. The extended cases replace
                // only the base sub-category text inside the value.
                switch (this.GetConnectionsControl().SubCategory) {
                    case EldalorDoc.s_SubCategoryDali21Readingmode:
                        sb.Replace(EldalorDoc.s_SubCategoryDali21Readingmode, EldalorDoc.s_SubCategoryDali21Gear);
                        break;
                    case EldalorDoc.s_SubCategoryDali21ReadingmodeExtended:
                        sb.Replace(EldalorDoc.s_SubCategoryDali21Readingmode, EldalorDoc.s_SubCategoryDali21Gear);
                        break;
                    case EldalorDoc.s_SubCategoryDali21Gear:
                        sb.Replace(EldalorDoc.s_SubCategoryDali21Gear, EldalorDoc.s_SubCategoryDali21Readingmode);
                        break;
                    case EldalorDoc.s_SubCategoryDali21GearExtended:
                        sb.Replace(EldalorDoc.s_SubCategoryDali21Gear, EldalorDoc.s_SubCategoryDali21Readingmode);
                        break;
                }
                tempStr = sb.ToString();
                // An item is disabled only if the swapped key exists with a count above zero.
                // Missing keys and zero counts leave the item selectable.
                if (usedConnections.ContainsKey(tempStr) && (usedConnections[tempStr] > 0)) {
                    item.Attributes.Add("disabled", "disabled");
                }
            }
        }

        public override void DataBind()
        {
            // falls das Original oder das Arbeits-ColourControl null ist,
            // kann nichts gebunden werden.
            if ((this.ElementColourControl == null) || (this.WorkingCopyColourControl == null))
                return;

            // The working copy is assigned before base.DataBind so the range list already has its
            // source when the bind runs.
            this.RangeDropDownListUC.WorkingCopy = this.WorkingCopyColourControl;
            base.DataBind();

            // Fehlermeldung ausblenden
            this.HideError();

            // die Eigenschaften im Control setzen:
            this.LoadControlName();
            this.SetEigenschaftenColorControl();

            //Bereich nach Datenbindung setzen.
            this.RangeDropDownListUC.DataBind();
        }

        /// <summary>
        /// Wird beim OnColorChanged einer Farbkomponente aufgerufen, setzt
        /// die neue Farbe in die entsprechende Eigenschaft des Arbeits-Elements.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (this.WorkingCopyColourControl == null)
                return;

            // Only the label text colour belongs to this element. It is stored in the document's
            // colour-string form.
            this.WorkingCopyColourControl.TextColor = EldalorDocControl.ToColorString(this.GetLabelColor());
        }

        /// <summary>
        /// Setzt die Namenseigenschaft aus dem Element in das Eingabefeld
        /// </summary>
        internal void LoadControlName()
        {
            if (this.Element != null)
                this.ControlName = this.Element.Name;
        }

        #region Connections

        #endregion Connections

        #region Farbeigenschaften

        /// <summary>
        /// Setzt die Farbeinstellungen "dem Element (von außen) gemäß"
        /// </summary>
        private void SetEigenschaftenColorControl()
        {
            // Does nothing when the working copy is not a colour control. The pickers then keep
            // their previous state.
            if (this.WorkingCopyColourControl != null) {
                //Labelschriftfarbe 
                this.SetDefaultLabelColor(Color.White);
                // The default is set before the current colour, so the default is in place
                // whenever the picker falls back to it.
                this.SetLabelColor(EldalorDocControl.ToColor(this.WorkingCopyColourControl.TextColor));
            }
        }

        #endregion Farbeigenschaften

        /// <summary>
        /// Prüft, ob wesentliche Werte ok zu sein scheinen, schaltet ggf. Meldungen ein oder aus.
        /// </summary>
        internal override bool IsSaveBlocked()
        {
            // A missing working copy counts as an error too. Saving is then blocked and the name
            // error is shown.
            bool bError = ((this.WorkingCopy == null) || !NameValidator.IsValidEntryName(this.WorkingCopy.Name));
            this.LabelJSALabelUC.ShowError = bError;
            return bError;
        }

        internal override void HideError()
        {
            this.LabelJSALabelUC.ShowError = false;
        }


        /// <summary>
        /// Setzt die gewünschten Werte in das Arbeits-Element.
        /// </summary>
        internal override void LoadInputValues()
        {
            // Only the name is copied from the input here. Colours go into the working copy
            // immediately through the change event.
            if (this.WorkingCopy != null)
                this.WorkingCopy.Name = this.ControlName;
        }

        #endregion Methods

    }
}
