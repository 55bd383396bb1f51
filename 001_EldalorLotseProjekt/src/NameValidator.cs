using System.Text.RegularExpressions;

/// <summary>
/// Checks the names that users type. Names that become folder names (projects, users,
/// configurations) allow letters, digits, blanks, '-' and '_'; names that are only shown allow
/// any printable text. No name is empty or longer than its limit, and none starts or ends with a
/// blank.
/// </summary>
internal static class NameValidator
{
    internal const int MaxShortNameLength = 32;
    internal const int MaxNameLength = 64;

    private static readonly Regex ShortName = new Regex(@"^[\p{L}\p{N}_\-]([\p{L}\p{N} _\-]*[\p{L}\p{N}_\-])?$");
    private static readonly Regex PrintableName = new Regex(@"^[^\p{C}\s]([^\p{C}]*[^\p{C}\s])?$");

    internal static bool IsValidShortName(string name)
    {
        return IsValid(name, ShortName, MaxShortNameLength);
    }

    internal static bool IsValidPartName(string name)
    {
        return IsValidShortName(name);
    }

    internal static bool IsValidEntryName(string name)
    {
        return IsValid(name, PrintableName, MaxNameLength);
    }

    internal static bool IsValidFieldName(string name)
    {
        return IsValidEntryName(name);
    }

    internal static bool IsValidLabelName(string name)
    {
        return IsValidEntryName(name);
    }

    internal static bool IsValidCodeName(string name)
    {
        return IsValidEntryName(name);
    }

    internal static bool IsValidTitleName(string name)
    {
        return IsValidEntryName(name);
    }

    private static bool IsValid(string name, Regex pattern, int maxLength)
    {
        return name != null && name.Length <= maxLength && pattern.IsMatch(name);
    }
}
