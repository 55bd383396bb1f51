using System;
using System.Text;

/// <summary>
/// Encodes the registry values for the settings file (XmlStoreSaver) and decodes them on load
/// (XmlSettingsLoader): UTF-8 bytes as Base64, so Decode(Encode(v)) gives v back.
/// </summary>
internal static class SettingsCodec
{
    internal static string Encode(string value)
    {
        if (value == null)
        {
            return null;
        }
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
    }

    /// <summary>
    /// A value that is not Base64 throws FormatException, so a damaged file is not read.
    /// </summary>
    internal static string Decode(string value)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(value));
    }
}
