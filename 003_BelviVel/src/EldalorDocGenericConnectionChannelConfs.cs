using System;
using System.Collections;
using System.Collections.Generic;

namespace BelviVel
{
	/// <summary>	list of generic connection channel configurations. Only one conf per generic connection allowed.
	/// </summary>
	[global::System.Serializable]
	public class EldalorDocGenericConnectionChannelConfs : EldalorDocContainer, IEnumerable
	{
		public EldalorDocGenericConnectionChannelConfs ()
			: this (string.Empty, null)
		{
		}

		public EldalorDocGenericConnectionChannelConfs (EldalorDocBase parent)
			: this (string.Empty, parent)
		{
		}

		public EldalorDocGenericConnectionChannelConfs (string name, EldalorDocBase parent)
			: base (name, parent)
		{			
		}

		#region class specific functions and properties

		/// <summary>
		/// Get enumerator for loop
		/// </summary>
		public IEnumerator GetEnumerator ()
		{
			// The cast is unchecked, so a child of any other type throws InvalidCastException
			// during enumeration.
			foreach (EldalorDocGenericConnectionChannelConf conf in Children) {
				yield return conf;
			}
		}

		/// <summary>
		/// return Generic Connection Chanel Configuration for connection 
		/// </summary>
		/// <param name="connection">generic connection name</param>
		/// <returns>Generic Connection Chanel Configuration</returns>
		public EldalorDocGenericConnectionChannelConf GetGenericConnectionChannelConfByConnectionName (string connection)
		{
			// A null or empty name returns null at once, even if some conf has an empty
			// Connection.
			if (!String.IsNullOrEmpty (connection)) {
				// Only the first match is returned, which relies on the one-conf-per-connection
				// rule.
				foreach (EldalorDocGenericConnectionChannelConf conf in this) {
					if (conf.Connection == connection) {
						return conf;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// return Generic Connection Chanel Configuration with first channel for the given connection. 
		/// </summary>
		/// <param name="connection">Second party connection resp. Connection of a EldalorDocControl</param>
		/// <returns>Generic Connection Chanel Configuration</returns>
		public EldalorDocGenericConnectionChannelConf GetFirstGenericConnectionChannelConfByCtrlConnectionName (string connection)
		{
			// Returns the first conf in child order with a channel held by the control connection;
			// later confs holding the same connection are not reported.
			if (!String.IsNullOrEmpty (connection)) {
				foreach (EldalorDocGenericConnectionChannelConf conf in this) {
					if (conf.GetChannelByConnectionName (connection) != null) {
						return conf;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// return List of Generic Connection Chanel Configuration for each generic connection occupied by secondParty Connection.
		/// </summary>
		/// <param name="connection">Second party connection resp. Connection of a EldalorDocControl</param>
		/// <returns>List of Generic Connection Chanel Configuration</returns>
		public IList<EldalorDocGenericConnectionChannelConf> GetGenericConnectionChannelConfsByCtrlConnectionName (string connection)
		{
			// Never null; an empty list means no conf has a channel for this connection or the
			// name was null or empty.
			IList<EldalorDocGenericConnectionChannelConf> retVal = new List<EldalorDocGenericConnectionChannelConf> ();
			if (!String.IsNullOrEmpty (connection)) {
				foreach (EldalorDocGenericConnectionChannelConf conf in this) {
					if (conf.GetChannelByConnectionName (connection) != null) {
						retVal.Add (conf);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// return the first found Generic Connection Chanel Configuration and the channel for the given connection.
		/// </summary>
		/// <param name="connection">Second party connection resp. Connection of a EldalorDocControl</param>
		/// <param name="conf">The Generic Connection Chanel Configuration or null if not found</param>
		/// <param name="channel">The Channel or null if not found</param>
		/// <returns>true if found, false otherwise</returns>
		public bool GetFirstGenericConnectionChannelByCtrlConnectionName (string connection, out EldalorDocGenericConnectionChannelConf conf, out EldalorDocChannel channel)
		{
			bool retVal = false;
			if (!String.IsNullOrEmpty (connection)) {
				foreach (EldalorDocGenericConnectionChannelConf genConf in this) {
					// The out parameter is assigned on each pass, but both outs are only
					// guaranteed on the return paths below.
					channel = genConf.GetChannelByConnectionName (connection);
					if (channel != null) {
						conf = genConf;
						retVal = true;
						return retVal;
					}
				}
			}
			// Both outs are set to null on every not-found path, including a null or empty
			// connection.
			conf = null;
			channel = null;
			return retVal;
		}

		/// <summary>
		/// return list of pairs of the Generic Connection Chanel Configuration and the channel for the given connection.
		/// </summary>
		/// <param name="connection">Second party connection resp. Connection of a EldalorDocControl</param>
		/// <returns>List of pairs, might be empty</returns>
		public IList<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>> GetGenericConnectionChannelsByCtrlConnectionName (string connection)
		{
			// Pairs keep child order, one per conf; a conf holding several channels for the
			// connection contributes only the channel its GetChannelByConnectionName returns.
			IList<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>> retVal = new List<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>> ();
			if (!String.IsNullOrEmpty (connection)) {
				EldalorDocChannel channel;
				foreach (EldalorDocGenericConnectionChannelConf conf in this) {
					channel = conf.GetChannelByConnectionName (connection);
					if (channel != null) {
						retVal.Add (new KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel> (conf, channel));
					}
				}
			}
			return retVal;
		}

     /// <summary>
        /// return Generic Connection Chanel Configuration name for connection 
        /// </summary>
        /// <param name="connection">generic connection name</param>
        /// <returns>Generic Connection Chanel Configuration name</returns>
        public string GetGenericConnectionChannelConfNameByConnectionName(string connection)
        {
            // Unlike the lookup above there is no null or empty guard, so an empty name can match
            // a conf whose Connection is empty.
            foreach (EldalorDocGenericConnectionChannelConf conf in this)
            {
                if (conf.Connection == connection)
                {
                    return conf.Name;
                }
            }
            // Returns string.Empty rather than null when nothing matches.
            return string.Empty;
        }

		/// <summary>either free/clear or limit the channels of the given connection with the given symbolic connection</summary>
		/// <param name="symConnection">The symbolic connection</param>
		public void ClearChannelsByConnection (string symConnection)
		{
			// Applies to every conf, so the symbolic connection is released across all generic
			// connections.
			foreach (EldalorDocGenericConnectionChannelConf conf in this) {
				conf.ClearChannels (symConnection);
			}
		}

		/// <summary>either free/clear or limit the channels of the given connection according the with the given symbolic connection</summary>
		/// <param name="genericConfConnection">The generic connection</param>
		/// <param name="symConnection">The symbolic connection</param>
		public void ClearChannelsByConnection (string genericConfConnection, string symConnection)
		{
			// Every conf with this Connection is cleared, not only the first.
			foreach (EldalorDocGenericConnectionChannelConf conf in this) {
				if (conf.Connection == genericConfConnection) {
					conf.ClearChannels (symConnection);
				}
			}
		}

		/// <summary>Set occupied channels of the given genericConfConnection
		/// and the given symbolic connection either active or inactive.
		/// </summary>
		/// <param name="genericConfConnection">The generic connection</param>
		/// <param name="symConnection">The symbolic connection</param>
		/// <param name="isActive">Activate or deactivate channel</param>
		public void ActivateChannelByConnection (string genericConfConnection, string symConnection, bool isActive)
		{
			foreach (EldalorDocGenericConnectionChannelConf conf in this) {
				if (conf.Connection == genericConfConnection) {
					conf.ActivateChannel (symConnection, isActive);
				}
			}
		}

		/// <summary>Create Child with given name, the new child will be added to this container</summary>
		/// <param name="name">Not used</param>
		public override EldalorDocBase CreateChild (string name)
		{
			// The name is ignored; the conf gets its identity later through its Connection.
			EldalorDocGenericConnectionChannelConf child = new EldalorDocGenericConnectionChannelConf ();
			Add (child);
			return child;
		}

		/// <summary>Sets given channel to the given symbolic connection name. No test on freeness</summary>
		public void OccupyChannel (string genericConnection, int channelNumber, string ctrlSymConnection)
		{
			// An unknown generic connection or channel number is ignored silently.
			EldalorDocGenericConnectionChannelConf conf = GetGenericConnectionChannelConfByConnectionName (genericConnection);
			if (conf != null) {
				EldalorDocChannel channel = conf.GetChannelByNumber (channelNumber);
				if (channel != null) {
					// Overwrites any current occupant without checking whether it is free.
					channel.ConnectionName = ctrlSymConnection;
				}
			}
		}

		/// <summary>Set the given channel to the given symbolic connection name if free otherwise do nothing</summary>
		/// <returns>True only when the channel was free and is now occupied</returns>
		public bool OccupyChannelIfFree (string genericConnection, int channelNumber, string ctrlSymConnection)
		{
			bool occupied = false;
			EldalorDocGenericConnectionChannelConf conf = GetGenericConnectionChannelConfByConnectionName (genericConnection);
			if (conf != null) {
				EldalorDocChannel channel = conf.GetChannelByNumber (channelNumber);
				// A taken channel is left unchanged.
				if ((channel != null) && (channel.IsFree)) {
					channel.ConnectionName = ctrlSymConnection;
					occupied = true;
				}
			}
			return occupied;
		}

		/// <summary>
		/// Frees/Clears all channels of the given symbolic connection name and sets
		/// the given channel to the given symbolic connection name.
		/// </summary>
		public void ChangeChannel (string genericConnection, int channelNr, string ctrlConnectionName)
		{
			// Clearing comes first, so the control ends up holding only the new channel; in
			// reverse order the new assignment would be cleared as well.
			ClearChannelsByConnection (ctrlConnectionName);
			OccupyChannel (genericConnection, channelNr, ctrlConnectionName);
		}
		#endregion
	}
}
