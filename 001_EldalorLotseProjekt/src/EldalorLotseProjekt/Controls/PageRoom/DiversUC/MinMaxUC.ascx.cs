namespace EldalorLotseProjekt.Controls.PageRoom.DiversUC
{
    using System;
    using System.Globalization;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Minimum and maximum of a control's value range. An input that is not a number gives the
    /// default value; values outside the error bounds, where set, make the page invalid. A value
    /// set from the control clears its marker.
    /// </summary>
    public class MinMaxUC : System.Web.UI.UserControl
    {
        protected JSALabelUC MinValueJSALabelUC;
        protected TextBox MinValueTextBox;
        protected JSALabelUC MaxValueJSALabelUC;
        protected TextBox MaxValueTextBox;
        protected CustomValidator MinMaxCustomValidator;

        public double MinValue
        {
            get { return ReadValue(MinValueTextBox, "DefaultMinValue"); }
            set { MinValueTextBox.Text = value.ToString(CultureInfo.CurrentCulture); MinValueJSALabelUC.ShowError = false; }
        }

        public double MaxValue
        {
            get { return ReadValue(MaxValueTextBox, "DefaultMaxValue"); }
            set { MaxValueTextBox.Text = value.ToString(CultureInfo.CurrentCulture); MaxValueJSALabelUC.ShowError = false; }
        }

        public void SetDefaultMinValue(double value)
        {
            ViewState["DefaultMinValue"] = value;
        }

        public void SetDefaultMaxValue(double value)
        {
            ViewState["DefaultMaxValue"] = value;
        }

        /// <summary>
        /// Lowest value the minimum may take.
        /// </summary>
        public void SetErrorMinValue(double value)
        {
            ViewState["ErrorMinValue"] = value;
        }

        /// <summary>
        /// Highest value the maximum may take.
        /// </summary>
        public void SetErrorMaxValue(double value)
        {
            ViewState["ErrorMaxValue"] = value;
        }

        protected void MinMaxCustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            double min;
            double max;
            bool minValid = TryParse(MinValueTextBox.Text, out min)
                            && !(ViewState["ErrorMinValue"] is double && min < (double)ViewState["ErrorMinValue"]);
            bool maxValid = TryParse(MaxValueTextBox.Text, out max)
                            && !(ViewState["ErrorMaxValue"] is double && max > (double)ViewState["ErrorMaxValue"]);
            MinValueJSALabelUC.ShowError = !minValid;
            MaxValueJSALabelUC.ShowError = !maxValid;
            args.IsValid = minValid && maxValid;
        }

        private double ReadValue(TextBox textBox, string defaultKey)
        {
            double value;
            if (TryParse(textBox.Text, out value))
            {
                return value;
            }
            return ViewState[defaultKey] is double ? (double)ViewState[defaultKey] : 0d;
        }

        private static bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }
    }
}
