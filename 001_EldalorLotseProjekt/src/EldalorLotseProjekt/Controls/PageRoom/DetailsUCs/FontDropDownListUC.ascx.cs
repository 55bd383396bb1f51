namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    using System;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Drop-down list of the fonts an element's texts can be shown in.
    /// </summary>
    public class FontDropDownListUC : System.Web.UI.UserControl
    {
        /// <summary>
        /// Fonts every browser shows; the first is the project default.
        /// </summary>
        private static readonly string[] s_Fonts = { "Verdana", "Arial", "Tahoma", "Trebuchet MS", "Georgia", "Times New Roman", "Courier New" };

        protected DropDownList DDL_fonts;

        /// <summary>
        /// Raised with this control as sender, so handlers can read Font from it.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// A font that is not in the list is added to it, so a stored font is kept when saved
        /// again.
        /// </summary>
        public string Font
        {
            get
            {
                FillFonts();
                return DDL_fonts.SelectedValue;
            }
            set
            {
                FillFonts();
                string font = value ?? string.Empty;
                if (DDL_fonts.Items.FindByValue(font) == null)
                {
                    DDL_fonts.Items.Add(new ListItem(font, font));
                }
                DDL_fonts.ClearSelection();
                DDL_fonts.Items.FindByValue(font).Selected = true;
            }
        }

        protected void DDL_fonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private void FillFonts()
        {
            if (DDL_fonts.Items.Count == 0)
            {
                foreach (string font in s_Fonts)
                {
                    DDL_fonts.Items.Add(new ListItem(font, font));
                }
            }
        }
    }
}
