/*
 * Pairs a connection name with its own set of sixteen channels, and lets callers look up, clear
 * and activate those channels. Enumerating this object yields the channels of Channels, and every
 * lookup or update walks them in that order. The lookups by number or by connection name return
 * the first match or null. ClearChannel and ClearChannels blank ConnectionName and report whether
 * any channel was found.
 */
using System;
using System.Collections;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocGenericConnectionChannelConf : EldalorDocBase, IEnumerable
    {
        public string Connection { get; set; }
        /// <summary>
        /// Created in the constructor, so it is non-null unless it is replaced through the setter.
        /// </summary>
        public EldalorDocChannels Channels { get; set; }
        public EldalorDocGenericConnectionChannelConf() : this(string.Empty, null) { }
        /// <summary>
        /// Runs the two-argument constructor first, so Channels already exists when Connection is
        /// set.
        /// </summary>
        public EldalorDocGenericConnectionChannelConf(string name, string connectionName, EldalorDocBase parent) : this(name, parent) { Connection = connectionName; }
        public EldalorDocGenericConnectionChannelConf(string name, EldalorDocBase parent) : base(name, parent)
        {
            Channels = new EldalorDocChannels();
        }

        public IEnumerator GetEnumerator()
        {
            foreach (EldalorDocChannel channel in Channels)
            {
                yield return channel;
            }
        }

        public EldalorDocChannel GetChannelByNumber(int number)
        {
            foreach (EldalorDocChannel channel in this)
            {
                if (channel.Number == number)
                {
                    return channel;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses string equality, so an empty argument matches every channel whose ConnectionName is
        /// empty, including channels that were cleared.
        /// </summary>
        public EldalorDocChannel GetChannelByConnectionName(string connectionName)
        {
            foreach (EldalorDocChannel channel in this)
            {
                if (channel.ConnectionName == connectionName)
                {
                    return channel;
                }
            }
            return null;
        }

        /// <summary>
        /// Only ConnectionName is reset here; unlike ClearChannels, Active is left as it was.
        /// Returns false when no channel has the number.
        /// </summary>
        public Boolean ClearChannel(int number)
        {
            EldalorDocChannel channel = GetChannelByNumber(number);
            Boolean  isSuccesfull = false;
            if (channel != null)
            {
                channel.ConnectionName = string.Empty;
                isSuccesfull = true;
            }
            return isSuccesfull;
        }

        /// <summary>
        /// Clears every channel bound to the connection, not just the first, and marks each of them
        /// active again. For example, with channels 3 and 7 bound, both become unbound and active
        /// and the result is true. With none bound, the result is false.
        /// </summary>
        public Boolean ClearChannels(string connection)
        {
            Boolean isSuccesfull = false;
            foreach (EldalorDocChannel channel in this)
            {
                if (channel.ConnectionName == connection)
                {
                    channel.ConnectionName = string.Empty;
                    channel.Active = true;
                    isSuccesfull = true;
                }
            }
            return isSuccesfull;
        }

        /// <summary>
        /// Changes every channel bound to the connection and does nothing when none matches.
        /// </summary>
        public void ActivateChannel(string connection, bool isActive)
        {
            foreach (EldalorDocChannel channel in this)
            {
                if (channel.ConnectionName == connection)
                {
                    channel.Active = isActive;
                }
            }
        }

        /// <summary>
        /// Takes the project from the parent, and is null when there is no parent.
        /// </summary>
        public override EldalorDocProject Project { get { return Parent != null ? Parent.Project : null; } }
        public override void Add(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void InsertAt(int index, EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void Remove(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void RemoveByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByName(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name) { throw new NotImplementedException(); }
        public override R Accept<R>(EldalorDocVisitor<R> visitor) { throw new NotImplementedException(); }
        public override int GetPosition() { throw new NotImplementedException(); }
    }
}
