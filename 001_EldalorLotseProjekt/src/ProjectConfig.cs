/// <summary>
/// Header module of the settings file: its value is the registration that the licence check
/// compares with this machine.
/// </summary>
internal sealed class ProjectConfig : ConfigBase
{
    internal ProjectConfig(string value)
    {
        SetValue(value);
    }

    /// <summary>
    /// XML element name of the module in the settings file.
    /// </summary>
    internal static readonly string ConfigKeyName = "HeaderModule";
}
