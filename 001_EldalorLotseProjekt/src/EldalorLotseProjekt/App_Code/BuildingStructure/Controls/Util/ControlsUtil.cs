/*
 * Keeps a per-session count of how often each connection name is used and marks the used names as
 * disabled options in connection dropdown lists. Before counting, each of the three style markers
 * in a name is replaced by the communicating marker, so all styled variants of one connection
 * share a single counter. RegisterConnection adds one to a name's count and ReleaseConnection
 * subtracts one. SwapConnection picks between them from an old and a new value, and
 * RebuildConnectionUsage clears the map and registers every connection of a project.
 * MarkUsedConnections maps the counted names back to dropdown values.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt.App_Code.App.Controller;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util
{
    public class ControlsUtil
    {
        // The values of these string should not be changed,
        // even if the appearance of the ddl items is
        // modified.
        private static readonly String connectedStyle = "class1";
        private static readonly String proposedStyle = "class2";
        private static readonly String multipleConnectedStyle = "class3";

        /// <summary>
        /// Marker that stands in for any of the three style strings inside a counted connection
        /// name.
        /// </summary>
        private static readonly String communicatingItem = "id_generic_communicating";
        
        /// <summary>
        /// Registers disabled items in the connection dropdown lists.
        /// </summary>
        /// <param name="dropDown">the dropdown list to register 
        /// the disabled items.</param>
        internal static void MarkUsedConnections(DropDownList dropDown)
        {
            Dictionary<String, int> map = SessionState2.GetConnectionUsage();
            if (map == null || dropDown == null)
            {
                return;
            }

            foreach (KeyValuePair<String, int> entry in map)
            {
                ListItem item = null;
                // A counted name that starts with the communicating marker matches the first
                // dropdown value found with the marker swapped for a style, tried in the order
                // connected, proposed, multiple-connected, and only that one option is disabled.
                // Any other name must match a value exactly.
                if (entry.Key.StartsWith(communicatingItem))
                {
                    ListItem itemOtherConnectedStyle =
                        dropDown.Items.FindByValue(
                            entry.Key.Replace(communicatingItem, connectedStyle));
                    ListItem itemOtherProposedStyle =
                        dropDown.Items.FindByValue(
                            entry.Key.Replace(communicatingItem, proposedStyle));
                    ListItem itemOtherMultipleConnectedStyle =
                        dropDown.Items.FindByValue(
                            entry.Key.Replace(communicatingItem, multipleConnectedStyle));
                    
                    if (itemOtherConnectedStyle != null)
                    {
                        item = itemOtherConnectedStyle;
                    }
                    else if (itemOtherProposedStyle != null)
                    {
                        item = itemOtherProposedStyle;
                    }
                    else if (itemOtherMultipleConnectedStyle != null)
                    {
                        item = itemOtherMultipleConnectedStyle;
                    }
                }
                else
                {
                    item = dropDown.Items.FindByValue(entry.Key);
                }
                
                if (item != null)
                {
                    // The option stays in the list but carries a disabled attribute.
                    item.Attributes.Add("disabled", "disabled");
                }
            }
        }

        public static Boolean IsConnectionAlreadyUsed(String connection)
        {
            Dictionary<String, int> map = SessionState2.GetConnectionUsage();
            // Unlike register and release, this looks the name up as given, without replacing
            // style markers.
            return map != null && map.ContainsKey(connection);
        }

        internal static void ReleaseConnection(String connection)
        {
            if (String.IsNullOrEmpty(connection)) return;
            // Normalize as RegisterConnection does, so that for example a name containing class1
            // maps to the same key and the release reaches the counter that was registered.
            connection = connection.Replace(connectedStyle, communicatingItem);
            connection = connection.Replace(proposedStyle, communicatingItem);
            connection = connection.Replace(multipleConnectedStyle, communicatingItem);
                        
            Dictionary<String, int> map = SessionState2.GetConnectionUsage();
            if (map == null)
            {
                map = new Dictionary<String, int>();
            }

            if (!String.IsNullOrEmpty(connection) && map.ContainsKey(connection))
            {
                // A count above one drops by one, while a count of one removes the key, so no key
                // holds zero. Releasing a name that is not in the map changes nothing.
                if (map[connection] > 1)
                {
                    map[connection] -= 1;
                }
                else
                {
                    map.Remove(connection);
                }
            }

            // The map is stored back even when unchanged, so a session without one ends up with an
            // empty map.
            SessionState2.SetConnectionUsage(map);
        }

        internal static void RegisterConnection(String connection)
        {
            if (String.IsNullOrEmpty(connection)) return;
            connection = connection.Replace(connectedStyle, communicatingItem);
            connection = connection.Replace(proposedStyle, communicatingItem);
            connection = connection.Replace(multipleConnectedStyle, communicatingItem);

            Dictionary<String, int> map = SessionState2.GetConnectionUsage();
            if (map == null)
            {
                map = new Dictionary<String, int>();
            }                        

            if (!String.IsNullOrEmpty(connection))
            {
                if (map.ContainsKey(connection))
                {
                    // The first use adds the name with count 1 and each later use adds one. For
                    // example, registering twice and releasing once leaves a count of 1, so the
                    // option stays disabled.
                    map[connection] += 1;
                }
                else
                {
                    map.Add(connection, 1);
                }
            }

            SessionState2.SetConnectionUsage(map);
        }

        internal static void SwapConnection(string oldValue, String newValue)
        {
            // An empty old value only registers and an empty new value only releases. Equal values
            // or two empty values do nothing, and a real change registers before it releases.
            // Switching from the class1 variant of a connection to its class2 variant registers
            // and then releases the same normalized key, leaving its count unchanged.
            if (!String.IsNullOrEmpty(newValue) && String.IsNullOrEmpty(oldValue))
            {
                RegisterConnection(newValue);
            }
            else if (String.IsNullOrEmpty(newValue) && !String.IsNullOrEmpty(oldValue))
            {
                ReleaseConnection(oldValue);
            }
            else if (!String.IsNullOrEmpty(newValue) && !String.IsNullOrEmpty(oldValue) && newValue != oldValue)
            {
                RegisterConnection(newValue);
                ReleaseConnection(oldValue);
            }
        }

        internal static void RebuildConnectionUsage(EldalorDocProject project)
        {
            if (project == null)
            {
                return;
            }

            // The map is created if absent and then cleared in place, so the rebuilt counts
            // reflect only this project.
            if (SessionState2.GetConnectionUsage() == null)
            {
                SessionState2.SetConnectionUsage(new Dictionary<String, int>());
            }
            
            SessionState2.GetConnectionUsage().Clear();
                        
            EldalorDocControlIterator elementIterator = new EldalorDocControlIterator(project);
            
            foreach(EldalorDocControl element in elementIterator)
            {
                // Ignore time switches and store scenes: the tree shows them connected unless
                // another control uses their connection
                if((element is EldalorDocTimeSwitch || element is EldalorDocStoreScene) && element.Parent is EldalorDocControlGroup)
                    continue;                
                
                // Each non-null child of the element's Connections is counted by its Name, so an
                // element with two connections registers two names.
                foreach (EldalorDocBase conn in element.Connections.Children)
                {
                    if (conn != null) // if no channel is picked, do not store the name!
                        RegisterConnection(conn.Name);
                }
            }            
        }
    }
}
