using System;


namespace BelviVel
{
	/// <summary>EldalorDocFavourites a container for favourites
	/// </summary>
	[global::System.Serializable]
	public class EldalorDocFavourites : EldalorDocContainer
	{
		#region constructors
		public EldalorDocFavourites () : this ("", null)
		{
		}
		public EldalorDocFavourites (string name, EldalorDocBase parent) : base (name, parent)
		{
			// The name argument is overwritten, so every favourites container carries the fixed
			// favourite panel name.
			this.Name = EldalorNavDocDefaultValues.favouritePanel;
		}

		public EldalorDocFavourites (EldalorDocBase parent)
			: this ("", parent)
		{
		}
		#endregion

		#region Create new Control
		/// <summary>Create Child with given name, the new child will be added to this container</summary>
		/// <param name="ctrlXmlToken">XmlToken for element</param>
		/// <param name="name">Name for the new element</param>
		public override EldalorDocBase CreateChild (string ctrlXmlToken, string name)
		{
			//
			//  create child for this container
			// * ask factory for new Control with given name
			// * set parent to this collection
			//  
			EldalorDocBase child = EldalorDocControlFactory.Instance.Create (ctrlXmlToken);
			// The factory may return null for an unknown token; the name and parent are only set
			// when a child exists.
			if (child != null) {
				child.Name = name;
				child.Parent = this;
			}
			// Add is called even when the child is null.
			Add(child);
			return child;
		}
		#endregion
	}
}
