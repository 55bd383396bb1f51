/// <summary>
/// Beschriftungen für den Export.
/// </summary>
internal static class LicenseStatus
{
    /// <summary>
    /// Public mutable statics, so a change applies to every request in the application domain.
    /// </summary>
    public static string ExportLabelOne = "";
    public static string ExportLabelTwo = "";
    public static string ExportLabelThree = "";
    public static string ExportLabelFour = "";
    public static string ExportLabelFive = "";
    public static string ExportLabelSix = "";
}
