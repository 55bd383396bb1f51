/*
 * Edits a basic reference value with offset: its name, label and value colours, font, range,
 * symmetric offset size and step width. The offset-size and step-width lists take their items from
 * XML data sources. Those two lists and the colours are written to the working copy as soon as
 * they change, while the name and range wait for LoadInputValues. DataBind loads every input from
 * the original element, but only when both it and the working copy have the offset type.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using App_Code.BuildingStructure.Controls.UI;
    using ConnectionsDropDownList;
    using BelviVel;

    public class BasicRefValueOffsetDetailsUC : EldalorDocUserControl
    {
        protected UpdatePanel updatePanel_basicRefValueOffset;
        protected Label Label4;
        protected Label Label1;
        protected JSALabelUC NameJSALabelUC;
        protected PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected PageRoom.DiversUC.ColorSettingsUC ValueColorSettingsUC;
        protected TextBox BasicRefValueOffsetNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected Label Label3;
        protected PageRoom.DiversUC.MinMaxUC MinMaxUC_BasicRefValueOffset;
        protected JSALabelUC SymmetricOffsetSizeJSALabelUC;
        protected JSALabelUC StepJSALabelUC;
        protected DropDownList SymmetricOffsetSizeDropDownList;
        protected XmlDataSource SymmetricOffsetSizeXmlDataSource;
        protected DropDownList StepWidthDropDownList;
        protected XmlDataSource BasicRefValueOffsetStepWidthXmlDataSource;
        protected ConnectionsDropDownListUC BasicRefValueOffset_ConnectionsDropDownListUC;

        public EldalorDocBasicRefValueOffset ElementBasicRefValueOffset
        {
            get
            {
                return this.Element as EldalorDocBasicRefValueOffset;
            }
        }

        public EldalorDocBasicRefValueOffset WorkingCopyBasicRefValueOffset
        {
            get
            {
                return this.WorkingCopy as EldalorDocBasicRefValueOffset;
            }
        }

        override internal ConnectionsDropDownListUC GetConnectionsControl()
        {
            return this.BasicRefValueOffset_ConnectionsDropDownListUC;
        }

        internal Color GetLabelCurrentColor()
        {
            return this.LabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelCurrentColor(Color color)
        {
            this.LabelColorSettingsUC.CurrentColor = color;
        }

        internal Color GetValueCurrentColor()
        {
            return this.ValueColorSettingsUC.CurrentColor;
        }

        internal void SetValueCurrentColor(Color color)
        {
            this.ValueColorSettingsUC.CurrentColor = color;
        }

        internal Color GetLabelDefaultColor()
        {
            return this.LabelColorSettingsUC.DefaultColor;
        }

        internal void SetLabelDefaultColor(Color color)
        {
            this.LabelColorSettingsUC.DefaultColor = color;
        }

        internal Color GetValueDefaultColor()
        {
            return this.ValueColorSettingsUC.DefaultColor;
        }

        internal void SetValueDefaultColor(Color color)
        {
            this.ValueColorSettingsUC.DefaultColor = color;
        }

        public override string Font
        {
            get
            {
                return this.FontDropDownListUC1.Font;
            }

            set
            {
                this.FontDropDownListUC1.Font = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the posted selection; on later requests the
            // items come back from view state.
            if (!this.IsPostBack)
            {
                this.SymmetricOffsetSizeDropDownList.DataBind();
                this.StepWidthDropDownList.DataBind();
            }

            this.InitDefaultValues();
        }

        protected void SymmetricOffsetSizeDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dropDownList = sender as DropDownList;
            if (dropDownList == null)
            {
                return;
            }

            int value = 0;
            // A value parses only if it is a whole number, possibly with zero decimals: "4" and
            // "4.0" give 4, while "4.5" fails and leaves the working copy unchanged.
            if (int.TryParse(dropDownList.SelectedValue.Trim(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
            {
                this.WorkingCopyBasicRefValueOffset.SymmetricOffsetSize = value;
            }
        }

        protected void StepWidthDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dropDownList = sender as DropDownList;
            if (dropDownList == null)
            {
                return;
            }

            double width = 0.0;
            string stringWidth = dropDownList.SelectedValue.Trim();
            // A comma is turned into a dot so that both separators parse under the invariant
            // culture: "0,5" becomes "0.5" and gives 0.5. Text that still fails leaves StepSize
            // unchanged.
            stringWidth = stringWidth.Replace(',', '.');
            if (double.TryParse(stringWidth, NumberStyles.AllowLeadingWhite | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out width))
            {
                this.WorkingCopyBasicRefValueOffset.StepSize = width;
            }
        }

        /// <summary>
        /// Both pickers share this handler. The sender's ID picks whether TextColor or ValueColor
        /// is written, and any other sender changes nothing.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            string colorControl_id = (sender as UserControl).ID;

            if (this.LabelColorSettingsUC.ID == colorControl_id)
            {
                this.WorkingCopyBasicRefValueOffset.TextColor = EldalorDocControl.ToColorString(this.GetLabelCurrentColor());
            }
            else if (this.ValueColorSettingsUC.ID == colorControl_id)
            {
                this.WorkingCopyBasicRefValueOffset.ValueColor = EldalorDocControl.ToColorString(this.GetValueCurrentColor());
            }
        }

        private void InitDefaultValues()
        {
            if (this.WorkingCopyBasicRefValueOffset != null)
            {
                // The value default comes from the working copy and the label default is white.
                // Because Page_Load calls this on every request, both pickers are refreshed from
                // the working copy's stored colour strings each time.
                this.SetValueDefaultColor(this.WorkingCopyBasicRefValueOffset.GetDefaultValueColor());
                this.SetValueCurrentColor(EldalorDocControl.ToColor(this.WorkingCopyBasicRefValueOffset.ValueColor));
                this.SetLabelDefaultColor(System.Drawing.Color.White);
                this.SetLabelCurrentColor(EldalorDocControl.ToColor(this.WorkingCopyBasicRefValueOffset.TextColor));
            }
        }

        public override void DataBind()
        {
            // Both typed views must be non-null, which lets InitName, InitStepSize and
            // InitSymmetricOffsetSize use ElementBasicRefValueOffset without checks of their own.
            if (this.ElementBasicRefValueOffset == null || this.WorkingCopyBasicRefValueOffset == null)
            {
                return;
            }

            base.DataBind();

            this.ResetErrors();

            this.InitName();
            this.InitStepSize();
            this.InitSymmetricOffsetSize();

            this.InitDefaultValues();
        }

        private void InitStepSize()
        {
            // Selects the item whose value matches the step size's ToString text, so a step of 1
            // selects "1".
            DropDownListExtensions.SelectValue(this.StepWidthDropDownList, this.ElementBasicRefValueOffset.StepSize.ToString());
        }

        private void InitSymmetricOffsetSize()
        {
            DropDownListExtensions.SelectValue(this.SymmetricOffsetSizeDropDownList, this.ElementBasicRefValueOffset.SymmetricOffsetSize.ToString());
        }

        private void InitName()
        {
            this.BasicRefValueOffsetNameTextBox.Text = this.ElementBasicRefValueOffset.Name;
            this.MinMaxUC_BasicRefValueOffset.MinValue = this.ElementBasicRefValueOffset.MinValue;
            // The range comes from the element, and the defaults 7 and 40 are set after it.
            this.MinMaxUC_BasicRefValueOffset.SetDefaultMinValue(7);
            this.MinMaxUC_BasicRefValueOffset.MaxValue = this.ElementBasicRefValueOffset.MaxValue;
            this.MinMaxUC_BasicRefValueOffset.SetDefaultMaxValue(40);
        }

        internal override bool IsSaveBlocked()
        {
            // Only the name is checked, and its error is only ever raised here. ResetErrors,
            // called by DataBind, clears all three labels.
            bool areTherEmptyInputs = false;
            if (this.WorkingCopyBasicRefValueOffset != null)
            {
                if (!NameValidator.IsValidEntryName(this.WorkingCopyBasicRefValueOffset.Name))
                {
                    this.NameJSALabelUC.ShowError = true;
                    areTherEmptyInputs = true;
                }
            }

            return areTherEmptyInputs;
        }

        internal override void ResetErrors()
        {
            this.NameJSALabelUC.ShowError = false;
            this.StepJSALabelUC.ShowError = false;
            this.SymmetricOffsetSizeJSALabelUC.ShowError = false;
        }

        internal override void LoadInputValues()
        {
            if (this.WorkingCopyBasicRefValueOffset != null)
            {
                // The name and range are taken from the inputs here; offset size, step width and
                // colours are already on the working copy from their change handlers.
                this.WorkingCopyBasicRefValueOffset.Name = this.BasicRefValueOffsetNameTextBox.Text;

                this.WorkingCopyBasicRefValueOffset.MinValue = this.MinMaxUC_BasicRefValueOffset.MinValue;
                this.WorkingCopyBasicRefValueOffset.MaxValue = this.MinMaxUC_BasicRefValueOffset.MaxValue;
            }
        }
    }
}
