/*
 * Container of a control's display states. CreateChild appends a new state with the given name,
 * and duplicate names are allowed.
 */
using System;

namespace BelviVel
{
    [Serializable()]
    public class EldalorDocCtrlDisplayStates : EldalorDocContainer
    {
        public EldalorDocCtrlDisplayStates()
        {
        }

        public override EldalorDocBase CreateChild(String name)
        {
            EldalorDocCtrlDisplayState child = new EldalorDocCtrlDisplayState(name, this);
            Add(child);
            return child;
        }
    }
}
