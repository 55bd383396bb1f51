using System;

namespace BelviVel
{
    /// <summary>
    /// Analog weather value such as temperature or wind speed, shown with its unit and icon.
    /// </summary>
    [Serializable]
    public class EldalorDocWeatherAnalogValue : EldalorDocControl, IEldalorDocWeatherValue
    {
        public string ValueType { get; set; }
        public string DefaultDecimalPlaces { get; set; }
        public string DefaultUnit { get; set; }

        private EldalorDocImageBlock m_SymbolBlock;
        private EldalorDocTextBlock m_UndefinedValueTextBlock;

        public EldalorDocWeatherAnalogValue() : this("")
        {
        }

        /// <summary>
        /// Built without a parent; the container that adds it becomes the parent.
        /// </summary>
        public EldalorDocWeatherAnalogValue(string name) : base(name, null)
        {
            EldalorDocCtrlDisplayState common = CtrlDisplayStates.FindByName(s_CtrlDisplayStateCommon) as EldalorDocCtrlDisplayState;
            EldalorDocCtrlDisplayElement symbol = common.CreateChild(s_CtrlDisplayElementSymbol) as EldalorDocCtrlDisplayElement;
            m_SymbolBlock = symbol.CreateChild("", typeof(EldalorDocImageBlock).Name) as EldalorDocImageBlock;
            EldalorDocCtrlDisplayState undefined = CtrlDisplayStates.CreateChild(s_CtrlDisplayStateUndefined) as EldalorDocCtrlDisplayState;
            EldalorDocCtrlDisplayElement value = undefined.CreateChild(s_CtrlDisplayElementValue) as EldalorDocCtrlDisplayElement;
            m_UndefinedValueTextBlock = value.CreateChild("", typeof(EldalorDocTextBlock).Name) as EldalorDocTextBlock;
        }

        /// <summary>
        /// The node Name takes defaultLabel; unit0 is the unit, unit1 is not used.
        /// </summary>
        public void Config(string valueType, string name, string defaultLabel, string unit0, string unit1, string undefinedLabel, string decimalPlaces, string icon, string symCon)
        {
            ValueType = valueType;
            Name = defaultLabel;
            DefaultUnit = unit0;
            DefaultDecimalPlaces = decimalPlaces;
            m_SymbolBlock.Source = icon;
            m_UndefinedValueTextBlock.Text = undefinedLabel;
            ConnectionName = symCon;
        }

        public bool IsPlaceHolder()
        {
            return false;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor._Visit(this);
        }
    }
}
