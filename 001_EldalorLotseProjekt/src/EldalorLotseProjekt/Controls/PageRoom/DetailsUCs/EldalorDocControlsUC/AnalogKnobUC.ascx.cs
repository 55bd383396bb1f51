/*
 * Edits an analog knob's name, label colour, font and minimum and maximum. Page_Load sets the
 * range defaults 0 and 100 and refreshes the colour picker on every request. DataBind loads the
 * name and range from the original element. A colour change is written to the working copy at
 * once, while the name and range reach it only through LoadInputValues. IsSaveBlocked checks the
 * name stored on the working copy, so it sees the typed name only after LoadInputValues has run.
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

    public class AnalogKnobUC : EldalorDocUserControl
    {
        protected UpdatePanel updatePanel_basicRefValueDetails;
        protected Label BasicRefValueLabel;
        protected Label AppearanceLabel;
        protected JSALabelUC NameJSALabelUC;
        protected PageRoom.DiversUC.ColorSettingsUC LabelColorSettingsUC;
        protected TextBox txt_Name;
        protected FontDropDownListUC fontDropDownListUC;
        protected Label SettingLabel;
        protected PageRoom.DiversUC.MinMaxUC minMaxUC;
        protected ConnectionsDropDownListUC UC_ConnectionsDropDownListUC;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;

        override internal ConnectionsDropDownListUC GetConnectionsControl()
        {
            return this.UC_ConnectionsDropDownListUC;
        }

        override internal ChooseMultipleChannelsUC GetChannelsControl()
        {
            return this.ChooseMultipleChannelsUc;
        }

        public override string Font
        {
            get
            {
                return this.fontDropDownListUC.Font;
            }

            set
            {
                this.fontDropDownListUC.Font = value;
            }
        }

        internal Color GetLabelCurrentColor()
        {
            return this.LabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelCurrentColor(Color color)
        {
            this.LabelColorSettingsUC.CurrentColor = color;
        }

        internal Color GetLabelDefaultColor()
        {
            return this.LabelColorSettingsUC.DefaultColor;
        }

        internal void SetLabelDefaultColor(Color color)
        {
            this.LabelColorSettingsUC.DefaultColor = color;
        }

        public string ControlName
        {
            get
            {
                return this.txt_Name.Text;
            }

            set
            {
                this.txt_Name.Text = value;
            }
        }

        public double MinValue
        {
            get
            {
                return this.minMaxUC.MinValue;
            }

            set
            {
                this.minMaxUC.MinValue = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return this.minMaxUC.MaxValue;
            }

            set
            {
                this.minMaxUC.MaxValue = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load, postbacks included; only the defaults are set here.
            this.minMaxUC.SetDefaultMinValue(0);
            this.minMaxUC.SetDefaultMaxValue(100);

            this.InitDefaultValues();
        }

        public override void DataBind()
        {
            // Does nothing unless both the original element and its working copy are analog knobs;
            // otherwise the inputs keep their earlier content.
            if (this.Element is EldalorDocAnalogKnob && this.WorkingCopy is EldalorDocAnalogKnob)
            {
                base.DataBind();

                this.ResetErrors();
                this.InitName();
                this.InitMinMaxValues();
                this.InitDefaultValues();
            }
        }

        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (this.WorkingCopy == null)
            {
                return;
            }

            // The colour is stored as a string via ToColorString, which InitDefaultValues reads
            // back with ToColor.
            this.WorkingCopy.TextColor = EldalorDocControl.ToColorString(this.GetLabelCurrentColor());
        }

        private void InitDefaultValues()
        {
            if (this.WorkingCopy is EldalorDocAnalogKnob)
            {
                this.SetLabelDefaultColor(System.Drawing.Color.White);
                this.SetLabelCurrentColor(EldalorDocControl.ToColor(this.WorkingCopy.TextColor));
            }
        }

        private void InitMinMaxValues()
        {
            if (this.Element is EldalorDocAnalogKnob)
            {
                // The stored range is shown as whole numbers. Convert.ToInt32 rounds halves to
                // even, so 2.5 shows as 2 and 3.5 as 4, and a later LoadInputValues saves the
                // rounded value.
                this.MinValue = System.Convert.ToInt32((this.Element as EldalorDocAnalogKnob).MinValue);
                this.MaxValue = System.Convert.ToInt32((this.Element as EldalorDocAnalogKnob).MaxValue);
            }
        }

        private void InitName()
        {
            if (this.Element is EldalorDocAnalogKnob)
            {
                this.ControlName = this.Element.Name;
            }
        }

        internal override bool IsSaveBlocked()
        {
            // Save is blocked when there is no working copy or its name fails IsValidEntryName.
            // The flag is set to that result, so a valid name also clears an earlier error.
            bool areTherEmptyInputs = this.WorkingCopy == null || !NameValidator.IsValidEntryName(this.WorkingCopy.Name);
            this.NameJSALabelUC.ShowError = areTherEmptyInputs;
            return areTherEmptyInputs;
        }

        internal override void ResetErrors()
        {
            this.NameJSALabelUC.ShowError = false;
        }

        /// <summary>
        /// Copies the name and range from the inputs to the working copy; the colour is already
        /// there.
        /// </summary>
        internal override void LoadInputValues()
        {
            if (this.WorkingCopy is EldalorDocAnalogKnob)
            {
                this.WorkingCopy.Name = this.ControlName;
                (this.WorkingCopy as EldalorDocAnalogKnob).MinValue = this.MinValue;
                (this.WorkingCopy as EldalorDocAnalogKnob).MaxValue = this.MaxValue;
            }
        }
    }
}
