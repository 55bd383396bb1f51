using BelviVel;

/// <summary>
/// Sammlung der Dateipfade
/// </summary>
internal sealed class AppPaths
{
    public AppPaths()
    {
    }

    private static string dataFolderName = "//fileserver.example/SharedDocs/Beispielkunde/Mitarbeiter/EldalorLotseLib/EldalorLotseProjekt";

    #region Variablen
    /// <summary>
    /// These initializers call HttpContext.Current when the class is first used. Outside a request
    /// there is no current context, so type initialization fails.
    /// </summary>
    internal static string basePath = System.Web.HttpContext.Current.Server.MapPath("~/intra/navigator");
    internal static string configPath = System.Web.HttpContext.Current.Server.MapPath("~/intra/lot");
    internal static string configFilePath = System.IO.Path.Combine(configPath, "Options\\Counter");
    internal static string dataFilePath = System.IO.Path.Combine(basePath, "Projekte");
    internal static string logPath = System.Web.HttpContext.Current.Server.MapPath("~/intra/lot/Options");
    internal static string settingsFileName = "~/Options/EmailTemplate.xml";
    internal static string projectFileName = "~/licence/License.key";
    /// <summary>
    /// A relative MapPath resolves against the directory of whichever request first touches this
    /// class. The result is then kept for the life of the application.
    /// </summary>
    internal static string projectsRoot = System.Web.HttpContext.Current.Server.MapPath("Site_File_Map.xml");
    internal static string tempPath = System.Web.HttpContext.Current.Server.MapPath("./Data/icons");
    #endregion

    internal static string CreateSubfolder(string RoomsFilesPath, string BuildingSectionPath)
    {
        string buildingSectionRoomPath = "\\Room-" + BuildingSectionPath;
        
        buildingSectionRoomPath = System.IO.Path.Combine(RoomsFilesPath, buildingSectionRoomPath);
        // CreateDirectory also creates missing parent folders, so one call builds the whole path.
        if (System.IO.Directory.Exists(buildingSectionRoomPath) == false)
        {
            System.IO.Directory.CreateDirectory(buildingSectionRoomPath);
        }

        return buildingSectionRoomPath;
    }

    public static string GetDataFolder()
    {
        return System.IO.Path.Combine(basePath, dataFolderName);
    }
}
