/*
 * Wraps a single save button, exposing its validation group and enabled state. Its click is raised
 * again as SaveClick, with this control as the sender, so the hosting control does the actual
 * saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EldalorLotseProjekt.Controls
{
	public partial class SaveButtonUC : System.Web.UI.UserControl
    {
        public event EventHandler SaveClick;

		public Button SaveButton
		{
			get { return this.SaveBtn; }
		}

		public string ValidationGroup
		{
			get
			{
				return this.SaveBtn.ValidationGroup;
			}
			set
			{
				this.SaveBtn.ValidationGroup = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.SaveBtn.Enabled;
			}
			set
			{
				this.SaveBtn.Enabled = value;
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
		}

		protected void SaveButton_Click(object sender, EventArgs e)
		{
			// With no subscribers the click does nothing.
			if (SaveClick != null)
				SaveClick(this, EventArgs.Empty);
		}
	}
}
