/*
 * Defines a slat blind control built on the min/max base with the values 0 and 100, no parent and
 * a true flag. Its value colour starts as white.
 */
using System;
using System.Drawing;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocSlatBlind : EldalorDocControlWithMinMaxValue
    {
        /// <summary>
        /// ToColorString converts this to a string before it is stored in ValueColor.
        /// </summary>
        private static Color s_DefaultValueColor = Color.White;

        public EldalorDocSlatBlind() : this(string.Empty) { }
        public EldalorDocSlatBlind(string name) : base(name, 0, 100, null, true) 
        {
            ValueColor = ToColorString(s_DefaultValueColor);
        }
        public override R Accept<R>(EldalorDocVisitor<R> visitor) { return visitor.Visit(this); }
    }
}
