/*
 * Declares a store scene configuration that adds nothing to the generic connection channel
 * configuration. Each constructor forwards its arguments unchanged, so every instance has its own
 * sixteen channels and an optional connection name.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocStoreSceneConfiguration : EldalorDocGenericConnectionChannelConf
    {
        public EldalorDocStoreSceneConfiguration() : base(string.Empty, null) { }
        public EldalorDocStoreSceneConfiguration(string name, string connectionName, EldalorDocBase parent) :
            base(name, connectionName, parent) { }
        public EldalorDocStoreSceneConfiguration(string name, EldalorDocBase parent) :
            base(name, parent) { }
    }
}
