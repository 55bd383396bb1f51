/*
 * Defines an on/off switch as a binary control with display states named on and off. The static
 * constructor fills s_Types with switch, toggle, on and off, and a new instance starts as the
 * plain switch type. Both state colours use the same static default, which GetDefaultValueColor
 * also returns, and the labels come from the shared default values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocSwitch : EldalorDocBinaryControl
    {
        static readonly string s_CtrlDisplayStateOn = "on";
        static readonly string s_CtrlDisplayStateOff = "off";

        private string m_SwitchType;
        public string SwitchType
        {
            get { return m_SwitchType; }
            set { m_SwitchType = value; }
        }

        public static readonly HashSet<string> s_Types = new HashSet<string>();

        public static readonly string s_TypeSwitch = "switch";
        public static readonly string s_TypeToggle = "toggle";
        /// <summary>
        /// s_TypeOn and s_TypeOff hold the same text as the display state names, so a string alone
        /// does not tell a switch type from a display state.
        /// </summary>
        public static readonly string s_TypeOn = "on";
        public static readonly string s_TypeOff = "off";

        static EldalorDocSwitch()
        {
            s_Types.Add(s_TypeSwitch);
            s_Types.Add(s_TypeToggle);
            s_Types.Add(s_TypeOn);
            s_Types.Add(s_TypeOff);
        }

        public EldalorDocSwitch() : this("", null)
        {

        }

        private static Color s_DefaultValueColor = System.Drawing.ColorTranslator.FromHtml("#F8C907");
        public EldalorDocSwitch(string name, EldalorDocBase parent) : base(name, s_CtrlDisplayStateOn, s_CtrlDisplayStateOff, parent)
        {
            SwitchType = s_TypeSwitch;

            ColorOne = EldalorDocControl.ToColorString(s_DefaultValueColor);
            ColorZero = EldalorDocControl.ToColorString(s_DefaultValueColor);

            LabelOne = EldalorNavDocDefaultValues.switchOn;
            LabelZero = EldalorNavDocDefaultValues.switchOff;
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
