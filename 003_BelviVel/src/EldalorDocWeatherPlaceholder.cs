/*
 * Stands in for a weather value: IsPlaceHolder returns true, and Config keeps only the value type
 * and takes Name from defaultLabel rather than from the name argument; the other arguments are not
 * stored.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocWeatherPlaceholder : EldalorDocControl, IEldalorDocWeatherValue
    {
        public string ValueType { get; set; }
        public string DefaultLabel { get; set; }

        public EldalorDocWeatherPlaceholder() : this("", null)
        {

        }

        public EldalorDocWeatherPlaceholder(string name, EldalorDocBase parent) : base(name, parent)
        {

        }
        
        public void Config(string valueType, string name, string defaultLabel, string unit0, string unit1, string undefinedLabel, string decimalPlaces, string icon, string symCon)
        {
            ValueType = valueType;
            Name = defaultLabel;
        }

        public bool IsPlaceHolder()
        {
            return true;
        }
    }
}
