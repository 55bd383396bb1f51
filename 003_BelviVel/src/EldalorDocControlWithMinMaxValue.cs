/*
 * Adds a numeric range and an optional value text block in the common state to EldalorDocControl.
 * EldalorDocBasicRefValue is a concrete range control with its own default value colour and
 * visitor dispatch.
 */
using System;

namespace BelviVel
{
    /// <summary>
    /// control with min/max value which can grow...
    /// </summary>
    [Serializable()]
    public class EldalorDocControlWithMinMaxValue : EldalorDocControl, IEldalorDocControlWithMinMaxValue
    {
        protected EldalorDocTextBlock m_ValueTextBlock;

        /// <summary>
        /// Works only when the constructor created the value block, which needs withValueElement
        /// set to true.
        /// </summary>
        public string ValueColor
        {
            get { return m_ValueTextBlock.Color; }
            set { m_ValueTextBlock.Color = value; }
        }


        public double MinValue { get; set; }
        public double MaxValue { get; set; }

        /// <summary>
        /// The default range is 0 to 100, with a value block.
        /// </summary>
        public EldalorDocControlWithMinMaxValue()
            : this("", 0, 100, null, true)
        {
        }

        public EldalorDocControlWithMinMaxValue(String name, double minvalue, double maxValue, EldalorDocBase parent, bool withValueElement)
            : base(name, parent)
        {
            MinValue = minvalue;
            MaxValue = maxValue;
            if (withValueElement)
            {
                CreateValueElementWithTextBlockInCommonState(ref m_ValueTextBlock);
            }
        }
    }

    [Serializable()]
    public class EldalorDocBasicRefValue : EldalorDocControlWithMinMaxValue
    {
        public EldalorDocBasicRefValue()
            : this("")
        {
        }

        /// <summary>
        /// Uses a fixed range of 7 to 40 and takes its value colour from this class's default.
        /// </summary>
        public EldalorDocBasicRefValue(String name)
            : base(name, 7, 40, null, true)
        {
            ValueColor = EldalorDocControl.ToColorString(s_DefaultValueColor);
        }


        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }


        public override System.Drawing.Color GetDefaultValueColor()
        {
            return s_DefaultValueColor;
        }
        /// <summary>
        /// Hides the base class's white default; GetDefaultValueColor is overridden to return this
        /// one instead.
        /// </summary>
        private static System.Drawing.Color s_DefaultValueColor = System.Drawing.ColorTranslator.FromHtml("#CA5826");
    }
}
