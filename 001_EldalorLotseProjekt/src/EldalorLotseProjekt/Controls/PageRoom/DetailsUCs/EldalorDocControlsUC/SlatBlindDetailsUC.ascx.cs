using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class SlatBlindDetailsUC : EldalorDocUserControl
    {
        #region overridden methods

        protected void Page_Load(object sender, EventArgs e) { setColorUC(); }
        public override void DataBind()
        {
            // Binds only when both the element and the working copy are slat blinds.
            if ((this.ElementSlatBlind == null) || (this.WorkingCopySlatBlind == null)) { return; }
            // Do not unbind in UnderlyingElement
            base.DataBind();
            onValidInput();
            setSlatBlindPropertyUI();
            setColorUC();
        }

        /// <summary>
        /// Saves the Controlunabhängigen Properties im EldalorDocControl, 
        /// alle Ui anzeigender Elemente müssen die setProperty(value) implementieren.
        /// </summary>
        internal override void LoadInputValues()
        {
            if (WorkingCopySlatBlind != null)
            {
                // Copies the name and range into the working copy; nothing is written when it is
                // null.
                WorkingCopySlatBlind.Name = SlatBlindNameTextBox.Text;
                WorkingCopySlatBlind.MinValue = MinMaxUC_SlatBlind.MinValue;
                WorkingCopySlatBlind.MaxValue = MinMaxUC_SlatBlind.MaxValue;
            }
        }
        /// <summary>
        /// check the validation of value
        /// </summary>
        internal override bool IsSaveBlocked()
        {
            bool ret = false;
            if (WorkingCopySlatBlind != null)
            {
                // If the name is not valid, display a warning and return true
                if (!NameValidator.IsValidEntryName(WorkingCopySlatBlind.Name))
                {
                    SlatBlindNameJSALabelUC.ShowError = true;
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>set validation ui to initial</summary>
        internal override void onValidInput()
        {
            SlatBlindNameJSALabelUC.ShowError = false;
        }


        /// <summary>
        /// the color event 
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            // The sender's ID decides whether the label colour or the value colour is written
            // back.
            if (WorkingCopySlatBlind == null)
            {
                return;
            }
            string id = ((UserControl)sender).ID;
            if (LabelColorSettingsUC.ID == id)
            {
                WorkingCopySlatBlind.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
            }
            else if (ValueColorSettingsUC.ID == id)
            {
                WorkingCopySlatBlind.ValueColor = EldalorDocControl.ToColorString(GetValueColor());
            }
        }

        #endregion

        #region privateHelper
        /// <summary>
        /// setzt das TextColor und Value Color auf LabelColorSettingsUC and ValueColorSettingsUC.
        /// </summary>
        private void setColorUC()
        {
            if (WorkingCopySlatBlind != null)
            {
                // Value colour falls back to the control default and label colour falls back to
                // white.
                SetValueDefaultColor(WorkingCopySlatBlind.GetDefaultValueColor());
                SetValueColor(EldalorDocControl.ToColor(WorkingCopySlatBlind.ValueColor));
                SetLabelDefaultColor(Color.White);
                SetLabelColor(EldalorDocControl.ToColor(WorkingCopySlatBlind.TextColor));
            }

        }

        /// <summary>Bind Object properties to UI</summary>
        private void setSlatBlindPropertyUI()
        {
            if (WorkingCopySlatBlind != null)
            {
                // The fields are filled from the working copy rather than the element, unlike the
                // multi read-only details.
                SlatBlindNameTextBox.Text = WorkingCopySlatBlind.Name;
                MinMaxUC_SlatBlind.MinValue = WorkingCopySlatBlind.MinValue;
                // Defaults are 0 and 100.
                MinMaxUC_SlatBlind.SetDefaultMinValue(0d);
                MinMaxUC_SlatBlind.MaxValue = WorkingCopySlatBlind.MaxValue;
                MinMaxUC_SlatBlind.SetDefaultMaxValue(100d);
            }
        }

        #endregion
        #region New property code
        internal override EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC GetConnectionsDropDownList()
        {
            return this.SlatBlind_ConnectionsDropDownListUC;
        }
        /// <summary>
        /// the label color currently used in the color ui
        /// </summary>
        internal Color GetLabelColor()
        {
            return this.LabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelColor(Color value)
        {
            this.LabelColorSettingsUC.CurrentColor = value;
        }

        /// <summary>
        /// the value color currently used in the color ui
        /// </summary>
        internal Color GetValueColor()
        {
            return this.ValueColorSettingsUC.CurrentColor;
        }

        internal void SetValueColor(Color value)
        {
            this.ValueColorSettingsUC.CurrentColor = value;
        }

        /// <summary>
        /// the label default color used in the color ui
        /// </summary>
        internal Color GetLabelDefaultColor()
        {
            return this.LabelColorSettingsUC.DefaultColor;
        }

        internal void SetLabelDefaultColor(Color value)
        {
            this.LabelColorSettingsUC.DefaultColor = value;
        }

        /// <summary>
        /// the value default color used in the color ui
        /// </summary>
        internal Color GetValueDefaultColor()
        {
            return this.ValueColorSettingsUC.DefaultColor;
        }

        internal void SetValueDefaultColor(Color value)
        {
            this.ValueColorSettingsUC.DefaultColor = value;
        }

        #endregion



        public override string Font
        {
            get { return this.FontDropDownListUC1.Font; }
            set { this.FontDropDownListUC1.Font = value; }
        }
        #region new property
        /// <summary>Casted Element in BelviVel</summary>
        public EldalorDocSlatBlind ElementSlatBlind
        {
            get { return this.Element as EldalorDocSlatBlind; }
        }
        /// <summary>Casted WorkingCopy in BelviVel</summary>
        public EldalorDocSlatBlind WorkingCopySlatBlind
        {
            get { return this.WorkingCopy as EldalorDocSlatBlind; }
        }
        #endregion
    }
}
