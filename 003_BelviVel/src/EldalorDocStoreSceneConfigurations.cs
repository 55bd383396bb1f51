using System;

namespace BelviVel
{
	/// <summary>list of store scene configurations. Only one conf per store scene connection allowed.
	/// </summary>
	[global::System.Serializable]
	public class EldalorDocStoreSceneConfigurations : EldalorDocGenericConnectionChannelConfs
    {
        #region constructors
        /// <summary>
        /// Each constructor passes string.Empty as the name when none is given, matching the base
        /// defaults.
        /// </summary>
        public EldalorDocStoreSceneConfigurations () : base(string.Empty, null)
		{
		}

        public EldalorDocStoreSceneConfigurations(EldalorDocBase parent)
            : base(string.Empty, parent)
        {
        }

        public EldalorDocStoreSceneConfigurations(string name, EldalorDocBase parent) 
            : base(name, parent)
        {			
        }
        #endregion
        #region EldalorDocBase Implementation
        /// <summary>Create Child with given name, the new child will be added to this container</summary>
        /// <param name="name">Not used</param>
        public override EldalorDocBase CreateChild(string name)
        {
            // The child is a store scene configuration, so this container holds
            // EldalorDocStoreSceneConfiguration items instead of the base conf type.
            EldalorDocStoreSceneConfiguration child = new EldalorDocStoreSceneConfiguration();
            this.Add(child);
            return child;
        }
        #endregion
    }
}
