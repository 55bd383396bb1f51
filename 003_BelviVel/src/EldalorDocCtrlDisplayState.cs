using System;

namespace BelviVel
{
    /// <summary>
    /// One display state, holding the wrapped elements shown in that state.
    /// </summary>
    [Serializable]
    public class EldalorDocCtrlDisplayState : EldalorDocContainer
    {
        public EldalorDocCtrlDisplayState(): this("", null)
        {

        }

        public EldalorDocCtrlDisplayState(string name, EldalorDocCtrlDisplayStates parent) : base(name, parent)
        {

        }

        /**
         * CtrlDisplayElement als Entity wuerde bedeuten, dass die Ctrl doppelt auf der Platte zu finden sind.
         * Deswegen einfach als wrapper behandelt.
         **/
        public override EldalorDocBase CreateChild(string name)
        {
            // Elements wrap controls rather than owning them, so a control is not stored twice.
            EldalorDocCtrlDisplayElement ele = new EldalorDocCtrlDisplayElement(name, this);
            Add(ele);
            return ele;
        }
    }
}
