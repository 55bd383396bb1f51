// Stand-in for the hidden string tables (StringLookup in 002, StringTable in 001).
// The real tables hide the program's own strings; they are not decoded here. Every key
// yields the token "s" followed by the key's digits without the sign.
using System;
using System.Globalization;

internal static class HiddenStringToken
{
    internal static string For(int key)
    {
        return "s" + Math.Abs((long)key).ToString(CultureInfo.InvariantCulture);
    }
}

public static class StringLookup
{
    public static string Get(int key) { return HiddenStringToken.For(key); }
    public static string GetString(int key) { return HiddenStringToken.For(key); }
}

public static class StringTable
{
    public static string Get(int key) { return HiddenStringToken.For(key); }
    public static string ajh(int key) { return HiddenStringToken.For(key); }
    public static string GetString(int key) { return HiddenStringToken.For(key); }
}
