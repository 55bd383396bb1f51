using System;

namespace BelviVel
{
    /// <summary>
    /// Time switch control with on and off states; it occupies a channel of a time-switch
    /// configuration through its connection.
    /// </summary>
    [Serializable]
    public class EldalorDocTimeSwitch : EldalorDocBinaryControl
    {
        private static readonly string s_CtrlDisplayStateOn = "on";
        private static readonly string s_CtrlDisplayStateOff = "off";

        public EldalorDocTimeSwitch() : this("", null)
        {
        }

        public EldalorDocTimeSwitch(string name, EldalorDocBase parent) : base(name, s_CtrlDisplayStateOn, s_CtrlDisplayStateOff, parent)
        {
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
