/*
 * Holds shared, changeable display defaults: one blue text colour, red colours for the on and off
 * text, on and off symbol images that start as null, and a switch type string copied once from
 * EldalorDocSwitch.s_TypeSwitch.
 */
namespace BelviVel
{
    using System.Drawing;

    public static class EldalorDocCommonSettings
    {
        public static Color TextColor = System.Drawing.Color.Blue;
        public static Color TextOnColor = System.Drawing.Color.Red;
        public static Color TextOffColor = System.Drawing.Color.Red;
        public static Image SymbolOn = null;
        public static Image SymbolOff = null;
        public static readonly string TypeSwitch = EldalorDocSwitch.s_TypeSwitch;
    }
}
