/// <summary>
/// Control module of the settings file: its value is shown as serial number and key.
/// </summary>
internal sealed class SheetConfig : ConfigBase
{
    internal SheetConfig(string value)
    {
        SetValue(value);
    }

    /// <summary>
    /// XML element name of the module in the settings file.
    /// </summary>
    internal static readonly string SheetConfigKeyName = "ControlModule";
}
