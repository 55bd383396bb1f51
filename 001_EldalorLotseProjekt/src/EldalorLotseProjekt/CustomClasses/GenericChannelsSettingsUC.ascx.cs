using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.UI.WebControls;
using BelviVel;

namespace EldalorLotseProjekt.CustomClasses
{
    /// <summary>
    /// Overview of the channels of each configuration (store scenes or time switches) and the
    /// controls that use them, read from the controls' runtime channel connections.
    /// </summary>
    public class GenericChannelsSettingsUC : System.Web.UI.UserControl
    {
        protected Table ChannelsTable;

        private EldalorDocGenericConnectionChannelConfs genericConnectionChannelConfs;
        private string runtimeChannelConnectionsPropName;

        public EldalorDocGenericConnectionChannelConfs GenericConnectionChannelConfs
        {
            set { genericConnectionChannelConfs = value; }
        }

        /// <summary>
        /// Name of the EldalorDocControl property that maps a configuration's connection to the
        /// channel the control uses in it.
        /// </summary>
        public string RuntimeChannelConnectionsPropName
        {
            set { runtimeChannelConnectionsPropName = value; }
        }

        /// <summary>
        /// One row per channel of each configuration, with the names of the controls on it.
        /// </summary>
        public override void DataBind()
        {
            ChannelsTable.Rows.Clear();
            if (genericConnectionChannelConfs == null)
            {
                return;
            }

            // Each control's map of connection to channel, read once.
            List<KeyValuePair<string, IDictionary<string, int>>> channelsByControl = new List<KeyValuePair<string, IDictionary<string, int>>>();
            PropertyInfo property = string.IsNullOrEmpty(runtimeChannelConnectionsPropName) ? null : typeof(EldalorDocControl).GetProperty(runtimeChannelConnectionsPropName);
            if (genericConnectionChannelConfs.Project != null && property != null)
            {
                foreach (EldalorDocControl control in new EldalorDocControlIterator(genericConnectionChannelConfs.Project))
                {
                    IDictionary<string, int> channelByConnection = property.GetValue(control, null) as IDictionary<string, int>;
                    if (channelByConnection != null)
                    {
                        channelsByControl.Add(new KeyValuePair<string, IDictionary<string, int>>(control.Name, channelByConnection));
                    }
                }
            }

            foreach (EldalorDocGenericConnectionChannelConf conf in genericConnectionChannelConfs)
            {
                foreach (EldalorDocChannel channel in conf.Channels)
                {
                    List<string> names = new List<string>();
                    foreach (KeyValuePair<string, IDictionary<string, int>> control in channelsByControl)
                    {
                        int number;
                        if (control.Value.TryGetValue(conf.Connection, out number) && number == channel.Number)
                        {
                            names.Add(control.Key);
                        }
                    }
                    TableRow row = new TableRow();
                    row.Cells.Add(new TableCell { Text = Server.HtmlEncode(conf.Name) });
                    row.Cells.Add(new TableCell { Text = channel.Number.ToString() });
                    row.Cells.Add(new TableCell { Text = Server.HtmlEncode(string.Join(", ", names.ToArray())) });
                    ChannelsTable.Rows.Add(row);
                }
            }
        }
    }
}
