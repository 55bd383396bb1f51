using System;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.CustomClasses
{
    /// <summary>
    /// One slot of the store-scene or time-switch configurations: whether it is in use and the
    /// name it is shown under. The slot is keyed by ConnectionValue.
    /// </summary>
    public class GenericConnectionChannelConfSettingsItemUC : System.Web.UI.UserControl
    {
        public static readonly string Path = "~/CustomClasses/GenericConnectionChannelConfSettingsItemUC.ascx";

        public delegate void ConfigurationSelectionChangedHandler(GenericConnectionChannelConfSettingsItemUC uc);

        public delegate void ConnectionNameChangedHandler(string connectionName, string newName);

        protected CheckBox CheckBox_activation;
        protected Label Label_defaultName;
        protected TextBox TextBox_name;

        /// <summary>
        /// Raised when the slot is switched on or off.
        /// </summary>
        public event ConfigurationSelectionChangedHandler ConfigurationSelectionChanged;

        /// <summary>
        /// Raised with the slot key and the new name when the name is edited.
        /// </summary>
        public event ConnectionNameChangedHandler ConnectionNameChanged;

        public CheckBox ActivateCheckBox
        {
            get { return CheckBox_activation; }
        }

        /// <summary>
        /// The slot's default name.
        /// </summary>
        public string ConnectionName
        {
            get { return Label_defaultName.Text; }
            set { Label_defaultName.Text = value; }
        }

        public string Name
        {
            get { return TextBox_name.Text; }
            set { TextBox_name.Text = value; }
        }

        /// <summary>
        /// Slot key (the configuration prefix and 1 to 16, e.g. "timeswitch 3"), set again on every
        /// request by the host.
        /// </summary>
        public string ConnectionValue { get; set; }

        /// <summary>
        /// Only an active slot's name can be edited.
        /// </summary>
        public bool IsConnectionActive
        {
            set
            {
                CheckBox_activation.Checked = value;
                TextBox_name.Enabled = value;
            }
        }

        protected void CheckBox_activation_CheckedChanged(object sender, EventArgs e)
        {
            TextBox_name.Enabled = CheckBox_activation.Checked;
            if (ConfigurationSelectionChanged != null)
            {
                ConfigurationSelectionChanged(this);
            }
        }

        protected void TextBox_name_TextChanged(object sender, EventArgs e)
        {
            if (ConnectionNameChanged != null)
            {
                ConnectionNameChanged(ConnectionValue, Name);
            }
        }
    }
}
