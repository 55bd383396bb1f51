using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using BelviVel;
using Mivezo.Lotse.SymConSchemas;

namespace EldalorLotseProjekt.Controls.ConnectionsDropDownList
{
    /// <summary>
    /// Lists the connections (SymCons) of the default schema for the type of the control being
    /// edited; index 0 stands for no connection.
    /// </summary>
    public class ConnectionsDropDownListUC : System.Web.UI.UserControl
    {
        protected DropDownList ConnectionDropDownList;

        /// <summary>
        /// Raised with this control as sender when another connection is picked.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        public DropDownList DDL_Connection
        {
            get { return ConnectionDropDownList; }
        }

        public string Connection
        {
            get { return ConnectionDropDownList.SelectedIndex > 0 ? ConnectionDropDownList.SelectedValue : string.Empty; }
        }

        /// <summary>
        /// Sub-category of the configuration the selected connection belongs to, empty without
        /// one.
        /// </summary>
        public string SubCategory
        {
            get
            {
                ISymConSchema schema = ApplicationHost.GetDefaultSchema();
                if (schema == null || string.IsNullOrEmpty(Connection))
                {
                    return string.Empty;
                }
                string category;
                string subCategory;
                schema.GetConfCategoryAndSubCategoryForSymCon(Connection, out category, out subCategory);
                return subCategory ?? string.Empty;
            }
        }

        /// <summary>
        /// Fills the list for the control of the current operation and selects the connection;
        /// a connection the schema does not offer is kept as an own item.
        /// </summary>
        public void SetConnection(string connection)
        {
            List<ListItem> items = new List<ListItem>();
            EldalorDocControl control = SessionState2.GetCurrentOperation() != null ? SessionState2.GetCurrentOperation().Element as EldalorDocControl : null;
            ISymConSchema schema = ApplicationHost.GetDefaultSchema();
            string xmlName = EldalorDocControlFactory.Instance.GetXmlNameForControl(control);
            if (!string.IsNullOrEmpty(xmlName) && schema != null)
            {
                items.AddRange(schema.GetSymConsAsListItems(xmlName));
            }
            DropDownListExtensions.FillFromArray(ConnectionDropDownList, items.ToArray());
            if (!string.IsNullOrEmpty(connection) && ConnectionDropDownList.Items.FindByValue(connection) == null)
            {
                ConnectionDropDownList.Items.Add(new ListItem(connection, connection));
            }
            DropDownListExtensions.SelectValue(ConnectionDropDownList, connection);
        }

        protected void ConnectionDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }
    }
}
