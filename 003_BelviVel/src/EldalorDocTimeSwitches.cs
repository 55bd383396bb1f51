/*
 * Keeps a list of time switches that are created from XML tokens through EldalorDocControlFactory.
 * The list can be enumerated, pasted into and searched by connection name, and only
 * EldalorDocTimeSwitch elements are accepted for pasting.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocTimeSwitches : EldalorDocContainer, IEnumerable<EldalorDocTimeSwitch>
    {
        public EldalorDocTimeSwitches() : this(string.Empty, null) { }

        public EldalorDocTimeSwitches(EldalorDocBase parent) : base(string.Empty, parent) { }

        public EldalorDocTimeSwitches(string name, EldalorDocBase parent) : base(name, parent) { }

        
        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name)
        {
            // The factory picks the control type from the token. Name and parent are assigned only
            // when it returns an object, but the result is passed to Add and returned either way.
            EldalorDocBase child = EldalorDocControlFactory.Instance.Create(ctrlXmlToken);
            if (child != null)
            {
                child.Name = name;
                child.Parent = this;
            }

            Add(child);
            return child;
        }


        public override bool CanPaste(EldalorDocBase element)
        {
            if (element is EldalorDocTimeSwitch)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Delegates to the generic enumerator, so both enumerators cast children the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Every child is cast to EldalorDocTimeSwitch, so a child of another type throws during
        /// enumeration.
        /// </summary>
        public IEnumerator<EldalorDocTimeSwitch> GetEnumerator()
        {
            foreach (EldalorDocTimeSwitch child in Children)
            {
                yield return child;
            }
        }

        /// <summary>
        /// Returns the first switch whose ConnectionName equals the argument, or null if none does.
        /// </summary>
        public EldalorDocTimeSwitch GetTimeswitchByConnectionName(string connectionName)
        {
            foreach (EldalorDocTimeSwitch sw in this)
            {
                if (sw.ConnectionName == connectionName)
                {
                    return sw;
                }
            }
            return null;
        }
    }
}
