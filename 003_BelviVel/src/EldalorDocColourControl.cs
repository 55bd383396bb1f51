/*
 * Defines a colour control whose default minimum and maximum values start at 0 and 255. It sets
 * Force4uHeightForAllInGroup when created, and Accept passes it to a visitor.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocColourControl : EldalorDocControl, IEldalorDocControlWithDefaultMinMaxValue
    {
        public double DefaultMinValue { get; set; }
        public double DefaultMaxValue { get; set; }

        /// <summary>
        /// Chains with an empty name and no parent, so it gets the same defaults as the named
        /// constructor.
        /// </summary>
        public EldalorDocColourControl() : this(string.Empty, null) { }
        
        public EldalorDocColourControl(string name, EldalorDocBase parent) : base(name, parent) 
        {
            Force4uHeightForAllInGroup = true;
            DefaultMinValue = 0; // physical values range is from 0 to 255
            DefaultMaxValue = 255;  // physical values range is from 0 to 255
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor) { return visitor.Visit(this); }
    }
}
