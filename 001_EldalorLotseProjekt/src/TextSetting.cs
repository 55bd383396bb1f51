/// <summary>
/// A ConfigBase entry holding one string value, read from settings elements named ElementName.
/// </summary>
internal sealed class TextSetting : ConfigBase
{
    internal TextSetting()
    {
    }

    internal TextSetting(string value)
    {
        SetValue(value);
    }

    internal static readonly string ElementName = StringTable.Get(-731832269);
}
