/*
 * Defines a dimmer control with a 0 to 100 value range and a step width of 1 by default; StepWidth
 * here accepts any int, unlike the dimmer knob's filtered setter. Its static default colour seeds
 * ValueColor and is returned by GetDefaultValueColor.
 */
using System;
using System.Drawing;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocDimmer : EldalorDocControlWithMinMaxValue
    {
        public int StepWidth { get; set; }
        private static Color s_DefaultValueColor = System.Drawing.ColorTranslator.FromHtml("#F8C907");
        public EldalorDocDimmer() : this("")
        {
        }

        public EldalorDocDimmer(string name) : base(name, 0.0, 100.0, null, true)
        {
            StepWidth = 1;
            ValueColor = EldalorDocControl.ToColorString(s_DefaultValueColor);
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }

        public override Color GetDefaultValueColor()
        {
            return s_DefaultValueColor;
        }
    }
}
