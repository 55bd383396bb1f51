namespace EldalorLotseProjekt.Controls.PageRoom.DiversUC
{
    using System;
    using System.Globalization;
    using System.Web.UI.WebControls;
    using BelviVel;

    /// <summary>
    /// Picks the physical value range (default minimum and maximum) of a control; the choice is
    /// written to the working copy at once.
    /// </summary>
    public class RangeDropDownListUC : System.Web.UI.UserControl
    {
        /// <summary>
        /// Percent values and the full byte range of the physical values.
        /// </summary>
        private static readonly double[][] s_Ranges = { new[] { 0d, 100d }, new[] { 0d, 255d } };

        protected DropDownList RangeDropDownList;

        /// <summary>
        /// Must be set on every request before the list is bound or changed.
        /// </summary>
        public IEldalorDocControlWithDefaultMinMaxValue WorkingCopy { get; set; }

        /// <summary>
        /// Fills the ranges and selects the working copy's; a range that is not offered is added.
        /// </summary>
        public override void DataBind()
        {
            RangeDropDownList.Items.Clear();
            foreach (double[] range in s_Ranges)
            {
                AddRange(range[0], range[1]);
            }
            if (WorkingCopy == null)
            {
                return;
            }
            string value = ToValue(WorkingCopy.DefaultMinValue, WorkingCopy.DefaultMaxValue);
            if (RangeDropDownList.Items.FindByValue(value) == null)
            {
                AddRange(WorkingCopy.DefaultMinValue, WorkingCopy.DefaultMaxValue);
            }
            RangeDropDownList.SelectedValue = value;
        }

        protected void RangeDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WorkingCopy == null || RangeDropDownList.SelectedItem == null)
            {
                return;
            }
            string[] bounds = RangeDropDownList.SelectedValue.Split(';');
            WorkingCopy.DefaultMinValue = double.Parse(bounds[0], CultureInfo.InvariantCulture);
            WorkingCopy.DefaultMaxValue = double.Parse(bounds[1], CultureInfo.InvariantCulture);
        }

        private void AddRange(double min, double max)
        {
            RangeDropDownList.Items.Add(new ListItem(min + " - " + max, ToValue(min, max)));
        }

        private static string ToValue(double min, double max)
        {
            return min.ToString(CultureInfo.InvariantCulture) + ";" + max.ToString(CultureInfo.InvariantCulture);
        }
    }
}
