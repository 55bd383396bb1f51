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

    /// <summary>
    /// Values of the general module: a fresh registry starts refused (pl), acceptance stores pk.
    /// </summary>
    internal static readonly string Refused = "refused";
    internal static readonly string pl = Refused;
    internal static readonly string pk = "accepted";

    /// <summary>
    /// Registry keys. Each equals the XML element name the module is saved under, so the loader
    /// puts a read module back under the key its getter reads.
    /// </summary>
    internal static readonly string pg = SessionScope.StateKey;
    internal static readonly string ph = ProjectConfig.ConfigKeyName;
    internal static readonly string pi = SheetConfig.SheetConfigKeyName;
    internal static readonly string pj = TextSetting.ElementName;
    internal static readonly string CRMLicense = pg;
    internal static readonly string SessionScopeKey = pg;
    internal static readonly string ProjectConfigKey = ph;
    internal static readonly string SheetConfigKey = pi;
    internal static readonly string TextSettingKey = pj;
}
