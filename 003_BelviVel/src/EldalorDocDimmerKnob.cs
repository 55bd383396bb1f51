/*
 * Defines a dimmer knob with a 0 to 100 value range, built under a given parent, whose step width
 * is limited to the values 1 through 7.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocDimmerKnob : EldalorDocControlWithMinMaxValue
    {
        private int m_StepWidth;
        public int StepWidth
        {
            get { return m_StepWidth; }
            // Any other value, such as 0 or 8, is ignored and the previous width stays; the
            // constructor sets 1, so the field does not keep its initial 0.
            set
            {
                if (value == 1 || value == 2 || value == 3 || value == 4 || value == 5 || value == 6 || value == 7)
                {
                    m_StepWidth = value;
                }
            }
        }


        public EldalorDocDimmerKnob() : this(string.Empty, null)
        {

        }

        public EldalorDocDimmerKnob(string name, EldalorDocBase parent) : base(name, 0.0, 100.0, parent, false)
        {
            StepWidth = 1;
            Force4uHeightForAllInGroup = true;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
