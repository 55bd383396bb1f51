using System;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    /// <summary>
    /// One row of the channel chooser: a connection drop down, a channel drop down and add/remove
    /// buttons. It holds no model data itself; every user action is raised as an event for the
    /// owning control to handle.
    /// </summary>
    public class ChooseChannelUC : System.Web.UI.UserControl
    {
        /// <summary>
        /// Compared against ConnectionType to pick store scene texts; any other value, including
        /// null, is treated as time switch.
        /// </summary>
        public const string s_ConTypeTimeswitch = "timeswitch";
        public const string s_ConTypeStoreScene = "storescene";

        /// <summary>
        /// Virtual path used to load this control.
        /// </summary>
        internal static string ControlVirtualPath = "~/Controls/PageRoom/DetailsUCs/ChooseChannelUC.ascx";

        protected System.Web.UI.WebControls.Label UseInLabel;
        protected System.Web.UI.WebControls.Label ChannelLabel;
        protected System.Web.UI.WebControls.DropDownList Ddl_use_in_element;
        protected System.Web.UI.WebControls.DropDownList Ddl_Channel;
        protected System.Web.UI.WebControls.Button RemoveButton;
        protected System.Web.UI.WebControls.Button AddButton;

        private string connectionType;
        private bool hideLabels;
        private bool enabled;
        private bool showRemove;
        private bool showAdd;

        /// <summary>
        /// Initialised with an empty delegate so raising the event never needs a null check, even
        /// when no handler is attached.
        /// </summary>
        public event EventHandler UsedInElementChanged = delegate { };

        public event EventHandler ChannelChanged = delegate { };

        public event EventHandler RemoveClicked = delegate { };

        public event EventHandler AddClicked = delegate { };

        /// <summary>
        /// Control for the used in element drop down list.
        /// Could be used to disable the control.
        /// </summary>
        public System.Web.UI.WebControls.DropDownList DDL_UsedInElement
        {
            get { return this.Ddl_use_in_element; }
        }

        /// <summary>
        /// Control for the channel drop down list
        /// </summary>
        public System.Web.UI.WebControls.DropDownList DDL_Channels
        {
            get { return this.Ddl_Channel; }
        }

        /// <summary>
        /// Type of the inputs for connections
        /// </summary>
        public string ConnectionType
        {
            get { return this.connectionType; }
            set { this.connectionType = value; }
        }

        /// <summary>
        /// True if the label are not to be shown but are still used for dimensions.
        /// </summary>
        public bool HideLabels
        {
            get { return this.hideLabels; }
            set { this.hideLabels = value; }
        }

        /// <summary>
        /// True if the control is to be enabled.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// Show Remove Button or not
        /// </summary>
        public bool ShowRemove
        {
            get { return this.showRemove; }
            set { this.showRemove = value; }
        }

        /// <summary>
        /// Show Add Button or not.
        /// </summary>
        public bool ShowAdd
        {
            get { return this.showAdd; }
            set { this.showAdd = value; }
        }

        /// <summary>
        /// Remember the current value of the connection name.
        /// It can be used to track dependencies.
        /// </summary>
        public string CurrentConnection
        {
            // Kept in ViewState so the row remembers its connection across postbacks; an empty
            // string means no connection is chosen.
            get { object stored = this.ViewState["CurrentConnection"]; if (stored != null) { return (System.String)stored; } return string.Empty; }
            set { this.ViewState["CurrentConnection"] = value; }
        }

        /// <summary>
        /// Current channel number showing in the drop down list.
        /// Usually this is the value shown in the channel drop down.
        /// </summary>
        public int CurrentChannelNumber
        {
            // -1 means no channel; this is also the value returned before anything is stored.
            get { object stored = this.ViewState["CurrentChannelNumber"]; if (stored != null) { return (Int32)stored; } return -1; }
            set { this.ViewState["CurrentChannelNumber"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Override the databinding to make it a no operation
        /// </summary>
        public override void DataBind()
        {
        }

        /// <summary>
        /// Propagate the event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Ddl_use_in_element_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UsedInElementChanged(this, e);
        }

        /// <summary>
        /// Propagate per event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Ddl_Channel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChannelChanged(this, e);
        }

        /// <summary>
        /// propagate the remove event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RemoveButton_Click(object sender, EventArgs e)
        {
            this.RemoveClicked(this, e);
        }

        /// <summary>
        /// Propage add events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddButton_Click(object sender, EventArgs e)
        {
            this.AddClicked(this, e);
        }

        /// <summary>
        /// High code for the pre rendering phase that sets for example enablings and the labels.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            if (this.HideLabels)
            {
                // Hidden, not left out: the labels keep their text and size, so a row with hidden
                // labels still lines up with the row above it.
                UseInLabel.Style[System.Web.UI.HtmlTextWriterStyle.Visibility] = "hidden";
                ChannelLabel.Style[System.Web.UI.HtmlTextWriterStyle.Visibility] = "hidden";
            }

            if (this.ConnectionType == s_ConTypeStoreScene)
                UseInLabel.Text = StringResources.DetailsSceneUseSelectableChannelsLabel();
            else
                UseInLabel.Text = StringResources.DetailsTimeProgrammUseSelectableChannelsLabel();

            RemoveButton.Visible = this.ShowRemove;
            AddButton.Visible = this.ShowAdd;

            DDL_UsedInElement.Enabled = this.Enabled;
            // Reads the enabled state just set on the same drop down, so the colour always matches
            // the enabling.
            DDL_UsedInElement.ForeColor = Ddl_use_in_element.Enabled ? System.Drawing.Color.Black : System.Drawing.Color.Gray;

            // Index 0 is the "none" entry of the connection list, so the channel list is only
            // usable in an enabled row once a real connection is picked. An index of -1 also
            // counts as a choice here.
            DDL_Channels.Enabled = this.Enabled && this.DDL_UsedInElement.SelectedIndex != 0;
            DDL_Channels.ForeColor = DDL_Channels.Enabled ? System.Drawing.Color.Black : System.Drawing.Color.Gray;

            // Runs after the settings above, so the rendered state follows the last values set
            // during the request.
            base.OnPreRender(e);
        }
    }
}
