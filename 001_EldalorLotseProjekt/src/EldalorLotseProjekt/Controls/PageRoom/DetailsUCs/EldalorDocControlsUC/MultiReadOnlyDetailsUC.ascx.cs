/*
 * Edits a multi read-only control through two sources: the saved Element fills the name and
 * min/max fields, while the WorkingCopy feeds the colour pickers and receives the edited values.
 * Page_Load reapplies the colours on every request, DataBind refills the whole form, and the
 * colour-changed handler writes picker changes straight into the WorkingCopy. LoadInputValues
 * copies the name and range back, and IsSaveBlocked then checks that name. Both casted properties
 * return null when Element or WorkingCopy is of another type, which makes every method here do
 * nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using BelviVel;
using System.Drawing;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class MultiReadOnlyDetailsUC : EldalorDocUserControl
    {
        #region overridden methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, so the pickers show the WorkingCopy colours even when
            // DataBind is not called.
            setColorUC();
        }

        /// <summary>
        /// One handler serves both colour pickers; the sender's ID tells which one fired, and any
        /// other sender changes nothing.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopyMultiReadOnly == null)
            {
                return;
            }
            string id = ((UserControl)sender).ID;
            if (LabelColorSettingsUC.ID == id)
            {
                // The picker's Color is stored as a string on the WorkingCopy; setColorUC turns it
                // back with ToColor.
                WorkingCopyMultiReadOnly.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
            }
            else if (ValueColorSettingsUC.ID == id)
            {
                WorkingCopyMultiReadOnly.ValueColor = EldalorDocControl.ToColorString(GetValueColor());
            }
        }

        public override void DataBind()
        {
            // Both casts must succeed; if either object is not a multi read-only control, the form
            // is left unchanged.
            if (ElementMultiReadOnly == null || WorkingCopyMultiReadOnly == null) { return; }
            // Do not unbind in UnderlyingElement
            base.DataBind();
            // The name error is cleared before the fields are refilled, so an error from an
            // earlier save attempt does not stay on screen.
            onValidInput();
            setMultiReadOnlyPropertyUI();
            setColorUC();
        }

        /// <summary>
        /// Saves the Controlunabhängigen Properties im EldalorDocControl, 
        /// alle Ui anzeigender Elemente müssen die setProperty(value) implementieren.
        /// </summary>
        internal override void LoadInputValues()
        {
            // Only the name and range are read back; the colours were already stored by
            // OnColorChanged_Event and the font is not handled here.
            if (WorkingCopyMultiReadOnly != null)
            {
                WorkingCopyMultiReadOnly.Name = MultiReadOnlyNameTextBox.Text;
                WorkingCopyMultiReadOnly.MinValue = MinMaxUC_MultiReadOnly.MinValue;
                WorkingCopyMultiReadOnly.MaxValue = MinMaxUC_MultiReadOnly.MaxValue;
            }
        }
        #endregion

        #region privateHelper
        /// <summary>
        /// setzt das TextColor und Value Color auf LabelColorSettingsUC and ValueColorSettingsUC.
        /// </summary>
        private void setColorUC()
        {
            if (WorkingCopyMultiReadOnly != null)
            {
                // Each default colour is set before its current colour: White for the label and
                // the control's own default for the value.
                SetLabelDefaultColor(Color.White);
                SetLabelColor(EldalorDocControl.ToColor(WorkingCopyMultiReadOnly.TextColor));
                SetValueDefaultColor(WorkingCopyMultiReadOnly.GetDefaultValueColor());
                SetValueColor(EldalorDocControl.ToColor(WorkingCopyMultiReadOnly.ValueColor));
            }
        }

        /// <summary>Bind Object properties to UI</summary>
        private void setMultiReadOnlyPropertyUI()
        {
            // Reads the saved Element, not the WorkingCopy, so unsaved name or range edits are
            // replaced by the stored values.
            if (ElementMultiReadOnly != null)
            {
                MultiReadOnlyNameTextBox.Text = ElementMultiReadOnly.Name;
                MinMaxUC_MultiReadOnly.MinValue = ElementMultiReadOnly.MinValue;
                // The defaults of -50 and 50 go to the MinMax control separately from the
                // element's own MinValue and MaxValue.
                MinMaxUC_MultiReadOnly.SetDefaultMinValue(-50d);
                MinMaxUC_MultiReadOnly.MaxValue = ElementMultiReadOnly.MaxValue;
                MinMaxUC_MultiReadOnly.SetDefaultMaxValue(50d);
            }
        }

        internal override bool IsSaveBlocked()
        {
            bool ret = false;
            // Only the name is checked; with no WorkingCopy the result stays false and saving is
            // not blocked.
            if (WorkingCopyMultiReadOnly != null)
            {
                if (!NameValidator.IsValidEntryName(WorkingCopyMultiReadOnly.Name))
                {
                    // Shows the error on the name label; onValidInput hides it again.
                    MultiReadOnlyNameJSALabelUC.ShowError = true;
                    ret = true;
                }
            }
            return ret;
        }

        internal override void onValidInput() { MultiReadOnlyNameJSALabelUC.ShowError = false; }

        #endregion

        #region New property code
        internal override EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC GetConnectionsDropDownList()
        {
            return MultiReadOnly_ConnectionsDropDownListUC;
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
        public EldalorDocMultiReadOnly ElementMultiReadOnly
        {
            // The as cast yields null for any other element type, which is what the null checks
            // above rely on.
            get { return this.Element as EldalorDocMultiReadOnly; }
        }
        /// <summary>Casted WorkingCopy in BelviVel</summary>
        public EldalorDocMultiReadOnly WorkingCopyMultiReadOnly
        {
            get { return this.WorkingCopy as EldalorDocMultiReadOnly; }
        }
        #endregion
    }
}
