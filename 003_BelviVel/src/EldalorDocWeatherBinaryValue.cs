/*
 * Binary weather display with an extra undefined state. The base chain builds the common, on and
 * off states in that order, and this constructor adds an undefined state with its own value text
 * block. Config fills labels, symbols and the connection from one weather value description.
 * Accept is inherited, so visitors see this control through Visit(EldalorDocBinaryDisplay).
 */
using System;
using System.Drawing;

namespace BelviVel
{
    /// <summary>
    /// at the moment binary weather control used  for rain/frost/wind
    /// in future split in text/number and NumberComparison version
    /// </summary>
    [Serializable()]
    public class EldalorDocWeatherBinaryValue : EldalorDocBinaryDisplay, IEldalorDocWeatherValue
    {
        public String ValueType { get; set; }

        public EldalorDocTextBlock UndefinedValueTextBlock { get; set; }

        public EldalorDocWeatherBinaryValue() : this("", null)
        {
        }
		
		public EldalorDocWeatherBinaryValue(String name, EldalorDocBase parent) : base(name, parent)
		{
            // Both states start with white text, stored as #FFFFFF.
            ColorZero     = BelviVel.EldalorDocControl.ToColorString(Color.White);
            ColorOne      = BelviVel.EldalorDocControl.ToColorString(Color.White);
            CreateDisplayStateUndefined();
        }

        private void CreateDisplayStateUndefined()
        {
            EldalorDocCtrlDisplayState docDisplayState = CtrlDisplayStates.CreateChild(EldalorDocControlBase.s_CtrlDisplayStateUndefined) as EldalorDocCtrlDisplayState;
            if (docDisplayState != null)
            {
                EldalorDocCtrlDisplayElement docDisplayElement = docDisplayState.CreateChild(EldalorDocControlBase.s_CtrlDisplayElementValue) as EldalorDocCtrlDisplayElement;
                UndefinedValueTextBlock = docDisplayElement.CreateChild("", typeof(EldalorDocTextBlock).Name) as EldalorDocTextBlock;
            }
        }

        /// <summary>
        /// Name is taken from defaultLabel, and the same icon is used for both states. Setting
        /// ConnectionName creates or renames the first connection.
        /// </summary>
        public void Config(String valueType, String name, String defaultLabel, String unit0, String unit1, String undefinedLabel, 
                            String decimalPlaces, String icon, String symCon)
        {
            ValueType = valueType;
            Name = defaultLabel;
            LabelZero = unit0;
            LabelOne = unit1;
            SymbolZero = icon;
            SymbolOne = icon;
            ConnectionName = symCon;
            // Stays null only if the undefined state failed its cast, in which case the undefined
            // label is not stored.
            if(UndefinedValueTextBlock != null)
            {
                UndefinedValueTextBlock.Text = undefinedLabel;
            }
        }

        public bool IsPlaceHolder()
        {
            return false;
        }
    }
}
