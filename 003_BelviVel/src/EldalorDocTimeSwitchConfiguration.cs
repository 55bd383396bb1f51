using System;

namespace BelviVel
{
    /// <summary>
    /// Time-switch configuration entry; it carries no state of its own beyond what the base
    /// connection-channel configuration holds.
    /// </summary>
    [Serializable]
    public class EldalorDocTimeSwitchConfiguration : EldalorDocGenericConnectionChannelConf
    {
        /// <summary>
        /// Parameterless constructor, used by EldalorDocTimeSwitchConfigurations.CreateChild, which
        /// adds the result to the collection.
        /// </summary>
        public EldalorDocTimeSwitchConfiguration() : base(string.Empty, null)
        {

        }

        public EldalorDocTimeSwitchConfiguration(string name, string connectionName, EldalorDocBase parent) : base(name, connectionName, parent)
        {

        }

        public EldalorDocTimeSwitchConfiguration(string name, EldalorDocBase parent) : base(name, parent)
        {

        }
    }
}
