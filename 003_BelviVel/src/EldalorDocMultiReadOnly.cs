/*
 * Passes 0 and 100 to the min/max base and sets the value color from the default, stored as color
 * text. Visitors reach it through their own Visit overload.
 */
using System;

namespace BelviVel
{
    /// <summary>
    /// Read-only display of a value within a min/max range.
    /// </summary>
    [Serializable]
    public class EldalorDocMultiReadOnly : EldalorDocControlWithMinMaxValue
    {
        public EldalorDocMultiReadOnly() : this("")
        {
        }

        public EldalorDocMultiReadOnly(string name) : base(name, 0, 100, null, true)
        {
            ValueColor = EldalorDocControl.ToColorString(GetDefaultValueColor());
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
