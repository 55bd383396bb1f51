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
    /// The project schema in the web root, mapped when the first request touches this class.
    /// </summary>
    internal static string projectsRoot = System.Web.HttpContext.Current.Server.MapPath("~/Site_File_Map.xml");
    internal static string tempPath = System.Web.HttpContext.Current.Server.MapPath("./Data/icons");
    /// <summary>
    /// Folder of the settings file: SettingsStore writes it here, Global.asax reads it from the
    /// same mapped path.
    /// </summary>
    internal static string BaseDirectory = System.Web.HttpContext.Current.Server.MapPath(ResourceData.NaviStatePath);
    internal static string SchemaDirectory = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/SymConSchemas");
    internal static string SymconFolder = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Symcon");
    internal static string ResourcesPath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Resources");
    internal static string ProjectPath = System.Web.HttpContext.Current.Server.MapPath("~/Docs");
    /// <summary>
    /// User folders: the guest, whose projects a new session sees, and the administrator.
    /// </summary>
    internal const string NameGuest = "Guest";
    internal const string NameAdministrator = "Administrator";
    #endregion

    internal static string CreateSubfolder(string RoomsFilesPath, string BuildingSectionPath)
    {
        string buildingSectionRoomPath = "Room-" + BuildingSectionPath;
        
        buildingSectionRoomPath = System.IO.Path.Combine(RoomsFilesPath, buildingSectionRoomPath);
        // CreateDirectory also creates missing parent folders, so one call builds the whole path.
        if (System.IO.Directory.Exists(buildingSectionRoomPath) == false)
        {
            System.IO.Directory.CreateDirectory(buildingSectionRoomPath);
        }

        return buildingSectionRoomPath;
    }

    /// <summary>
    /// One folder per user below it, each holding that user's projects.
    /// </summary>
    internal static string GetDataDirectory()
    {
        return dataFilePath;
    }

    /// <summary>
    /// Upload folder of one session for the given project root, created when missing. It lies in
    /// the temporary folder, because reading a project root removes its folders without project.
    /// </summary>
    internal static string GetSessionPath(string rootPath, string sessionId)
    {
        string sessionPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(rootPath), sessionId);
        System.IO.Directory.CreateDirectory(sessionPath);
        return sessionPath;
    }

    public static string GetDataFolder()
    {
        return System.IO.Path.Combine(basePath, dataFolderName);
    }
}
