/*
 * Defines an analog knob control with a 0 to 100 value range, built under a given parent, which
 * Accept dispatches to the visitor's matching Visit overload.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocAnalogKnob : EldalorDocControlWithMinMaxValue
    {
        public EldalorDocAnalogKnob() : this(string.Empty, null)
        {

        }

        public EldalorDocAnalogKnob(string name, EldalorDocBase parent) : base(name, 0.0, 100.0, parent, false)
        {
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
