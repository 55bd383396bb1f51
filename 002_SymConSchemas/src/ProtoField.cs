using System;

/// <summary>
/// Zero padding for the parts of a formatted address: main groups below 10 get two digits, rooms
/// three. Padded parts hold no '/' and still parse with Convert.ToInt32.
/// </summary>
internal static class ProtoField
{
    public const String TN_PREFIX = "0";
    public const String TN_ONE_DIG_PREFIX = "00";
}
