/*
 * Defines a set-point offset control with a value range of 7 to 40, a symmetric offset size of 3
 * and a step size of 1 by default. The default value colour lives in one static field, which both
 * seeds ValueColor in the constructor and answers GetDefaultValueColor, so the two agree; Accept
 * hands it to the visitor.
 */
using System;
using System.Drawing;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocBasicRefValueOffset : EldalorDocControlWithMinMaxValue
    {
        private int m_SymmetricOffsetSize;
        private double m_StepSize;

        public int SymmetricOffsetSize
        {
            get { return m_SymmetricOffsetSize; }
            set
            {
                m_SymmetricOffsetSize = value;
            }
        }

        public double StepSize
        {
            get { return m_StepSize; }
            set
            {
                m_StepSize = value;
            }
        }

        public EldalorDocBasicRefValueOffset() : this("") { }

        public EldalorDocBasicRefValueOffset(string name) : base(name, 7.0, 40.0, null, true)
        {
            SymmetricOffsetSize = 3;
            StepSize = 1;
            ValueColor = EldalorDocControl.ToColorString(s_DefaultValueColor);
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
        /// <summary>
        /// Static initializers run before any instance is built, so the constructor can already
        /// read this colour.
        /// </summary>
        static private Color s_DefaultValueColor = System.Drawing.ColorTranslator.FromHtml("#CA5826");
        public override Color GetDefaultValueColor()
        {
            return s_DefaultValueColor;
        }
    }
}
