/*
 * Defines a room temperature mode control as a binary control whose two display states are named
 * active and inactive. The static constructor fills s_Types with the four mode names comfort,
 * standby, night and antifreeze; the two evaluation names are kept outside that set. A new
 * instance starts in comfort mode, with UseKnxStandard holding the text false, both state colours
 * white and both labels taken from the shared default values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocControlMode : EldalorDocBinaryControl
    {

        static readonly string s_CtrlDisplayStateActive = "active";
        static readonly string s_CtrlDisplayStateInactive = "inactive";

        public static readonly HashSet<string> s_Types = new HashSet<string>();

        public static readonly string s_TypeComfort = "comfort";
        public static readonly string s_TypeStandby = "standby";
        public static readonly string s_TypeNight = "night";
        public static readonly string s_TypeAntifreeze = "antifreeze";
        public static readonly string s_TypeEberle = "eberle";
        public static readonly string s_TypeKnx = "knx";
        /// <summary>
        /// Holds the same string as s_TypeEberle, so either field matches the same stored value.
        /// </summary>
        public static readonly string s_TypeFendevex = s_TypeEberle;

        private string m_ControlModeType;
        /// <summary>
        /// Kept as a string rather than a bool; the constructor sets the text false.
        /// </summary>
        public string UseKnxStandard { get; set; }
        public string ControlModeType
        {
            get { return m_ControlModeType; }
            set { m_ControlModeType = value; }
        }
        public string EvaluationType { get; set; } //knx / eberle

        static EldalorDocControlMode()
        {
            s_Types.Add(s_TypeComfort);
            s_Types.Add(s_TypeStandby);
            s_Types.Add(s_TypeNight);
            s_Types.Add(s_TypeAntifreeze);
        }

        public EldalorDocControlMode() : this("")
        {
        }

        private static Color s_DefaultValueColor = Color.White;

        public EldalorDocControlMode(string name) : base(name, s_CtrlDisplayStateActive, s_CtrlDisplayStateInactive, null)
        {
            UseKnxStandard = "false";
            ControlModeType = s_TypeComfort;
            EvaluationType = s_TypeEberle;

            // Both states get the same colour, so the colour alone does not show which state is
            // current.
            ColorOne = EldalorDocControl.ToColorString(s_DefaultValueColor);
            ColorZero = EldalorDocControl.ToColorString(s_DefaultValueColor);

            LabelOne = EldalorNavDocDefaultValues.controlModeActive;
            LabelZero = EldalorNavDocDefaultValues.controlModeInactive;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
