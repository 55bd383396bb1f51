/*
 * Keeps the project's store-scene controls in a container that builds children from a control
 * token through the shared factory, accepts pastes only of store scenes, and enumerates its
 * children typed as store scenes. The container base owns the child list; this class only narrows
 * what goes in and how it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelviVel
{
    /// <summary>
    /// The project's list of store-scene controls.
    /// </summary>
    [Serializable]
    public class EldalorDocStoreScenes : EldalorDocContainer, IEnumerable<EldalorDocStoreScene>
    {
        public EldalorDocStoreScenes() : this(null) { }

        /// <summary>
        /// The name is always empty; the parent may be null, as the parameterless constructor
        /// passes.
        /// </summary>
        public EldalorDocStoreScenes(EldalorDocBase parent) : base(string.Empty, parent) { }

        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name)
        {
            EldalorDocBase child = EldalorDocControlFactory.Instance.Create(ctrlXmlToken);
            if (child != null)
            {
                child.Name = name;
                // Name and parent are set only for a non-null child, and before Add runs.
                child.Parent = this;
            }
            Add(child);
            return child;
        }

        /// <summary>
        /// Only store scenes may be pasted into this list.
        /// </summary>
        public override bool CanPaste(EldalorDocBase element)
        {
            return element is EldalorDocStoreScene;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<EldalorDocStoreScene> GetEnumerator()
        {
            // The foreach casts each child, so any child that is not a store scene throws
            // InvalidCastException when the enumeration reaches it.
            foreach (EldalorDocStoreScene child in Children)
            {
                yield return child;
            }
        }
    }
}
