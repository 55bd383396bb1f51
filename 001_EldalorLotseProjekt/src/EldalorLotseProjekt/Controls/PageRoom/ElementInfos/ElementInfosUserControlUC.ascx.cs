namespace EldalorLotseProjekt.Controls.PageRoom.ElementInfos
{
    using System.Web.UI.WebControls;

    /// <summary>
    /// One name row of an insert form (a room, a chart, a time switch to create), loaded once per
    /// row with LoadControl.
    /// </summary>
    public class ElementInfosUserControlUC : System.Web.UI.UserControl
    {
        public static readonly string VirtualPath = "~/Controls/PageRoom/ElementInfos/ElementInfosUserControlUC.ascx";

        protected JSALabelUC NameJSALabelUC;
        protected TextBox NameTextBox;

        public string Name
        {
            get { return NameTextBox.Text; }
            set { NameTextBox.Text = value; }
        }

        public JSALabelUC NameLabelUC
        {
            get { return NameJSALabelUC; }
        }
    }
}
