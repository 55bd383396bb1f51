/*
 * Common shape of weather values and their placeholder: type, name, connection, a Config step
 * taking all display settings, and IsPlaceHolder to tell placeholders apart.
 */
namespace BelviVel
{
    public interface IEldalorDocWeatherValue
    {
        string ValueType { get; set; }
        string Name { get; set; }
        string ConnectionName { get; set; }

        void Config(string valueType, string name, string defaultLabel, string unit0, string unit1, string undefinedLabel, string decimalPlaces, string icon, string symCon);
        
        bool IsPlaceHolder();
    }
}
