using System.Globalization;

/// <summary>
/// Decimal text of unsigned numbers, independent of the culture.
/// </summary>
internal static class NumberConverter
{
    /// <summary>
    /// False, with 0, for text that is no decimal number in the uint range.
    /// </summary>
    internal static bool TryParseUInt(string text, out uint value)
    {
        return uint.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value);
    }

    internal static bool TryFormatUInt(uint value, out string text)
    {
        text = value.ToString(CultureInfo.InvariantCulture);
        return true;
    }
}
