/*
 * Collects time switch configurations; each constructor passes its name and parent straight to the
 * base collection.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocTimeSwitchConfigurations : EldalorDocGenericConnectionChannelConfs
    {
        public EldalorDocTimeSwitchConfigurations() : base(string.Empty, null)
        {

        }

        public EldalorDocTimeSwitchConfigurations(EldalorDocBase parent) : base(string.Empty, parent)
        {
        }

        public EldalorDocTimeSwitchConfigurations(string name, EldalorDocBase parent) : base(name, parent)
        {

        }

        public override EldalorDocBase CreateChild(string name)
        {
            // Builds the child with the parameterless constructor, so it starts with an empty name
            // and no parent, then adds it to this collection.
            EldalorDocTimeSwitchConfiguration timeSwitchConfiguration = new EldalorDocTimeSwitchConfiguration();
            Add(timeSwitchConfiguration);
            return timeSwitchConfiguration;
        }
    }
}
