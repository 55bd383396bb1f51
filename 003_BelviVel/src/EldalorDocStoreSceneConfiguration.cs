using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocStoreSceneConfiguration : EldalorDocGenericConnectionChannelConf
    {
        public EldalorDocStoreSceneConfiguration() : base(string.Empty, null) { }
        /// <summary>
        /// The parent argument is dropped and null is passed on, so this instance starts with no
        /// parent.
        /// </summary>
        public EldalorDocStoreSceneConfiguration(string name, string connectionName, EldalorDocBase parent) :
            base(name, connectionName, null) { }
        public EldalorDocStoreSceneConfiguration(string name, EldalorDocBase parent) :
            base(name, parent) { }
    }
}
