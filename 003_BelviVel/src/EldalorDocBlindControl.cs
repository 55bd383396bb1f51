/*
 * Defines a blind control with a 0 to 100 value range and no parent at construction; its static
 * default colour both seeds ValueColor and is returned by GetDefaultValueColor, and Accept routes
 * it to the visitor's matching overload.
 */
using System;
using System.Drawing;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocBlindControl : EldalorDocControlWithMinMaxValue
    {
        public EldalorDocBlindControl() : this("")
        {
        }


        private static Color s_DefaultValueColor = System.Drawing.ColorTranslator.FromHtml("#0391BE");

        public EldalorDocBlindControl(string name) : base(name, 0.0, 100.0, null, true)
        {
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
