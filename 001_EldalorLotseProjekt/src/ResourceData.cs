using EldalorLotseProjekt.App_Code;

/// <summary>
/// Locations and version texts of the web application.
/// </summary>
internal static class ResourceData
{
    /// <summary>
    /// Folder of the settings file; AppPaths.BaseDirectory maps the same folder.
    /// </summary>
    internal const string NaviStatePath = "~/App_Data";

    internal const string AssemblyRelease = VersionInfo.VERSION_STRING + VersionInfo.ADD_TO_VERSION_STRING;
    internal static readonly string AssemblyReleaseRel = VersionInfo.MAJOR + "." + VersionInfo.MINOR;

    /// <summary>
    /// Page that tells about an expired session.
    /// </summary>
    internal const string OwnMessage = "~/SessionError.aspx";

    /// <summary>
    /// The report file in the project folder.
    /// </summary>
    internal static readonly string ProjectReportFileHomeRelativeLocation = StringConstants.ADDRESS_REPORT_FILE_NAME;
}
