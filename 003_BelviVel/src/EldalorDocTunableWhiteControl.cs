/*
 * Defines a tunable white control that passes 1000 and 10000 with a false flag to the min/max
 * base. Its DefaultMinValue and DefaultMaxValue start at 0 and 255. It sets
 * Force4uHeightForAllInGroup, and Accept passes it to a visitor.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocTunableWhiteControl : EldalorDocControlWithMinMaxValue, IEldalorDocControlWithDefaultMinMaxValue
    {
        public double DefaultMinValue { get; set; }
        public double DefaultMaxValue { get; set; }
 
        /// <summary>
        /// Chains with an empty name and no parent, so these defaults also apply.
        /// </summary>
        public EldalorDocTunableWhiteControl() : this(string.Empty, null) { }

        public EldalorDocTunableWhiteControl(string name, EldalorDocBase parent) : base(name, 1000, 10000, parent, false)
        {
            Force4uHeightForAllInGroup = true;
            DefaultMinValue = 0; // Physical values range is from 0 to 255
            DefaultMaxValue = 255;  // Physical values range is from 0 to 255
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor) { return visitor.Visit(this); }
    }
}
