namespace EldalorLotseProjekt.Controls.PageRoom.DiversUC
{
    using System;
    using System.Drawing;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Colour input as an HTML colour ("#RRGGBB") with a button that restores the default colour.
    /// </summary>
    public class ColorSettingsUC : System.Web.UI.UserControl
    {
        protected TextBox ColorTextBox;
        protected Button DefaultColorButton;

        /// <summary>
        /// Raised with this control as sender, so one handler can serve several pickers by ID.
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// An empty or unreadable input gives the default colour.
        /// </summary>
        public Color CurrentColor
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(ColorTextBox.Text))
                    {
                        return ColorTranslator.FromHtml(ColorTextBox.Text.Trim());
                    }
                }
                catch (Exception)
                {
                }
                return DefaultColor;
            }
            set
            {
                ColorTextBox.Text = string.Format("#{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B);
            }
        }

        public Color DefaultColor
        {
            get { return ViewState["DefaultColor"] is Color ? (Color)ViewState["DefaultColor"] : Color.White; }
            set { ViewState["DefaultColor"] = value; }
        }

        protected void ColorTextBox_TextChanged(object sender, EventArgs e)
        {
            // Hosts set the colour from their working copy in Page_Load, before this event; the
            // posted colour is taken again so the change is not lost.
            string posted = Request.Form[ColorTextBox.UniqueID];
            if (posted != null)
            {
                ColorTextBox.Text = posted;
            }
            OnColorChanged();
        }

        protected void DefaultColorButton_Click(object sender, EventArgs e)
        {
            CurrentColor = DefaultColor;
            OnColorChanged();
        }

        private void OnColorChanged()
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }
    }
}
