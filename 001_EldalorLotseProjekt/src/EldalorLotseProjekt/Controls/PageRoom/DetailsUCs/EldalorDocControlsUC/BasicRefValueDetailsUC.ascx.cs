/*
 * Edits a basic reference value: its name, label and value colours, font, range and channels.
 * Page_Load refreshes both colour pickers from the working copy on every request. DataBind loads
 * the name and range from the original element. The two pickers share one change handler, which
 * tells them apart by the sender's ID and writes the matching colour string to the working copy at
 * once. LoadInputValues moves the name and range to the working copy, and IsSaveBlocked then
 * checks that name.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    using System;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using App_Code.BuildingStructure.Controls.UI;
    using ConnectionsDropDownList;
    using BelviVel;

    public class BasicRefValueDetailsUC : EldalorDocUserControl
    {
        protected UpdatePanel updatePanel_basicRefValueDetails;
        protected Label BasicRefValueLabel;
        protected Label AppearanceLabel;
        protected JSALabelUC BasicRefValueNameJSALabelUC;
        protected PageRoom.DiversUC.ColorSettingsUC BasicRefValueLabelColorSettingsUC;
        protected PageRoom.DiversUC.ColorSettingsUC BasicRefValueColorValueSettingsUC;
        protected TextBox BasicRefValueNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected Label SettingLabel;
        protected PageRoom.DiversUC.MinMaxUC MinMaxUC_BasicRefValue;
        protected ConnectionsDropDownListUC UC_ConnectionsDropDownListUC;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;

        override internal ChooseMultipleChannelsUC GetChannelsControl()
        {
            return this.ChooseMultipleChannelsUc;
        }

        /// <summary>
        /// Typed views of the element and its working copy. Each is null when the object is not an
        /// EldalorDocBasicRefValue, and the init and load methods test for that.
        /// </summary>
        public EldalorDocBasicRefValue Element_DocBasicRefValue
        {
            get
            {
                return this.Element as EldalorDocBasicRefValue;
            }
        }

        public EldalorDocBasicRefValue WorkingCopy_DocBasicRefValue
        {
            get
            {
                return this.WorkingCopy as EldalorDocBasicRefValue;
            }
        }

        override internal ConnectionsDropDownListUC GetConnectionsControl()
        {
            return this.UC_ConnectionsDropDownListUC;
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

        internal Color GetLabelCurrentColor()
        {
            return this.BasicRefValueLabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelCurrentColor(Color color)
        {
            this.BasicRefValueLabelColorSettingsUC.CurrentColor = color;
        }

        internal Color GetValueCurrentColor()
        {
            return this.BasicRefValueColorValueSettingsUC.CurrentColor;
        }

        internal void SetValueCurrentColor(Color color)
        {
            this.BasicRefValueColorValueSettingsUC.CurrentColor = color;
        }

        internal Color GetLabelDefaultColor()
        {
            return this.BasicRefValueLabelColorSettingsUC.DefaultColor;
        }

        internal void SetLabelDefaultColor(Color color)
        {
            this.BasicRefValueLabelColorSettingsUC.DefaultColor = color;
        }

        internal Color GetValueDefaultColor()
        {
            return this.BasicRefValueColorValueSettingsUC.DefaultColor;
        }

        internal void SetValueDefaultColor(Color color)
        {
            this.BasicRefValueColorValueSettingsUC.DefaultColor = color;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.InitDefaultValues();
        }

        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (this.WorkingCopy_DocBasicRefValue == null)
            {
                return;
            }

            // Both pickers raise this event, so the sender's ID decides whether TextColor or
            // ValueColor changes; a sender with any other ID changes nothing.
            string colorControl_id = (sender as UserControl).ID;

            if (this.BasicRefValueLabelColorSettingsUC.ID == colorControl_id)
            {
                this.WorkingCopy_DocBasicRefValue.TextColor = EldalorDocControl.ToColorString(this.GetLabelCurrentColor());
            }
            else if (this.BasicRefValueColorValueSettingsUC.ID == colorControl_id)
            {
                this.WorkingCopy_DocBasicRefValue.ValueColor = EldalorDocControl.ToColorString(this.GetValueCurrentColor());
            }
        }

        public override void DataBind()
        {
            // Needs an edit state and an original element. base.DataBind runs first, then the
            // errors are cleared before the fields load.
            if (this.GetEditState() == null || this.Element == null)
            {
                return;
            }

            base.DataBind();

            this.ResetErrors();

            this.InitName();

            this.InitDefaultValues();
        }

        private void InitDefaultValues()
        {
            if (this.WorkingCopy_DocBasicRefValue != null)
            {
                // The label default is white, while the value default comes from the working copy;
                // the current colours are parsed back from the stored strings.
                this.SetLabelDefaultColor(System.Drawing.Color.White);
                this.SetLabelCurrentColor(EldalorDocControl.ToColor(this.WorkingCopy_DocBasicRefValue.TextColor));
                this.SetValueDefaultColor(this.WorkingCopy_DocBasicRefValue.GetDefaultValueColor());
                this.SetValueCurrentColor(EldalorDocControl.ToColor(this.WorkingCopy_DocBasicRefValue.ValueColor));
            }
        }

        private void InitName()
        {
            if (this.Element_DocBasicRefValue != null)
            {
                this.BasicRefValueNameTextBox.Text = this.Element_DocBasicRefValue.Name;
                // The current range is taken from the original element, and the picker defaults
                // are fixed at 7 and 40.
                this.MinMaxUC_BasicRefValue.MinValue = this.Element_DocBasicRefValue.MinValue;
                this.MinMaxUC_BasicRefValue.SetDefaultMinValue(7);
                this.MinMaxUC_BasicRefValue.MaxValue = this.Element_DocBasicRefValue.MaxValue;
                this.MinMaxUC_BasicRefValue.SetDefaultMaxValue(40);
            }
        }

        internal override void LoadInputValues()
        {
            if (this.WorkingCopy_DocBasicRefValue != null)
            {
                // Colours are not copied here because the change handler has already stored them.
                this.WorkingCopy_DocBasicRefValue.Name = this.BasicRefValueNameTextBox.Text;

                this.WorkingCopy_DocBasicRefValue.MinValue = this.MinMaxUC_BasicRefValue.MinValue;
                this.WorkingCopy_DocBasicRefValue.MaxValue = this.MinMaxUC_BasicRefValue.MaxValue;
            }
        }

        internal override bool IsSaveBlocked()
        {
            // This only ever raises the name error; clearing it is left to ResetErrors, which
            // DataBind calls. Without a working copy nothing blocks the save.
            bool areTherEmptyInputs = false;
            if (this.WorkingCopy_DocBasicRefValue != null)
            {
                if (!NameValidator.IsValidEntryName(this.WorkingCopy_DocBasicRefValue.Name))
                {
                    this.BasicRefValueNameJSALabelUC.ShowError = true;
                    areTherEmptyInputs = true;
                }
            }

            return areTherEmptyInputs;
        }

        internal override void ResetErrors()
        {
            this.BasicRefValueNameJSALabelUC.ShowError = false;
        }
    }
}
