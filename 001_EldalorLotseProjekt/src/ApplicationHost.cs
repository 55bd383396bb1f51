/*
 * Process-wide state for the web application: one lazily created instance owns the user
 * repository, while the schema pool is kept in ASP.NET Application state under a key taken from
 * StringTable. InitializeSchemas builds the pool from the schema directory, stores it, then
 * creates the repository and logs any failure. ConfigureAppState needs that repository to load the
 * guest user, so InitializeSchemas must have run first. ConfigureAppState fills SessionState2 with
 * the culture, a user, empty histories and a clipboard. GetDefaultSchema and GetAllSchemas read
 * the pool for the session's UI language and return null when there is no pool or no schema.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.Configuration;
using EldalorLotseProjekt;
using Mivezo.Lotse.SymConSchemas;

internal sealed class ApplicationHost
{
    /// <summary>
    /// Set only by InitializeSchemas; it stays null if that was never called or if the
    /// UserRepository constructor threw.
    /// </summary>
    private UserRepository _userRepository;

    private ApplicationHost()
    {
    }

    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ApplicationHost));
    /// <summary>
    /// volatile so that a thread reading it outside the lock in GetInstance sees a fully built
    /// instance.
    /// </summary>
    private static volatile ApplicationHost _instance = null;
    private static object _syncRoot = new object();

    internal UserRepository GetUserRepository()
    {
        return _userRepository;
    }

    public static SymConSchemaPool GetSchemaPool()
    {
        // Needs a current HttpContext. The as cast yields null both when nothing is stored and
        // when the stored object is another type.
        return HttpContext.Current.Application[StringTable.Get(-731827444)] as SymConSchemaPool;
    }

    public static void SetSchemaPool(SymConSchemaPool pool)
    {
        HttpContext.Current.Application[StringTable.Get(-731827444)] = pool;
    }

    public static ApplicationHost GetInstance()
    {
        if (_instance == null)
        {
            lock (_syncRoot)
            {
                // Checked again under the lock, so two threads that both passed the first check do
                // not each create an instance.
                if (_instance == null)
                {
                    _instance = new ApplicationHost();
                }
            }
        }
        return _instance;
    }

    public void InitializeSchemas()
    {
        SymConSchemaPool pool = new SymConSchemaPool();
        pool.EnumerateSchemaTypes(AppPaths.SchemaDirectory);
        pool.ConfigureDefaults();
        // The pool is stored before the repository is built, so schemas stay available even if the
        // repository constructor fails.
        SetSchemaPool(pool);
        try
        {
            _userRepository = new UserRepository(AppPaths.GetDataDirectory(), AppPaths.NameGuest, AppPaths.NameAdministrator);
        }
        catch (Exception ex)
        {
            // The exception is logged and swallowed; later calls to ConfigureAppState then find
            // _userRepository still null.
            Log.Error(StringTable.Get(-731827431), ex);
        }
    }

    public void OnApplicationError(object sender, EventArgs e)
    {
        Exception lastError = HttpContext.Current.Server.GetLastError();
    }

    public void OnApplicationEnd()
    {
    }

    internal void ConfigureAppState(Global application)
    {
        CultureInfo culture = GetRequestCulture(application.Request);
        SessionState2.SetCulture(culture);
        SessionState2.SetUICulture(culture);
        // Every caller starts as the guest user; this needs _userRepository to be set.
        SessionState2.SetUser(_userRepository.LoadUser(AppPaths.NameGuest));
        SessionState2.SetStructureHistory(new OperationHistory());
        SessionState2.SetSheetConfigHistory(new OperationHistory());
        SessionState2.SetTimeSwitchHistory(new OperationHistory());
        SessionState2.SetChartHistory(new OperationHistory());
        SessionState2.SetStoreSceneHistory(new OperationHistory());
        SessionState2.SetClipboard(new ClipboardState());
    }

    internal static CultureInfo GetRequestCulture(HttpRequest request)
    {
        // Takes only the browser's first preferred language, or an empty string when the request
        // sends none, which then fails the length check below.
        string language = request.UserLanguages != null && request.UserLanguages.Length > 0 ? request.UserLanguages[0] : string.Empty;
        string cultureName = StringTable.Get(-731827396);
        // The prefix test is run on the lower-cased tag, so upper- and lower-case tags match
        // alike; otherwise the default name from the line above stays.
        if (language.Length >= 2 && language.ToLowerInvariant().StartsWith(StringTable.Get(-731827512)))
        {
            cultureName = StringTable.Get(-731827513);
        }
        try
        {
            return new CultureInfo(cultureName);
        }
        catch (CultureNotFoundException)
        {
            // A name the runtime does not know gives way to the culture that Web.config's
            // globalization element sets.
            GlobalizationSection globalization = (GlobalizationSection)WebConfigurationManager.GetSection("system.web/globalization");
            return new CultureInfo(globalization.Culture);
        }
    }

    public void OnSessionEnd()
    {
    }

    internal static ISymConSchema GetDefaultSchema()
    {
        if (GetSchemaPool() == null)
        {
            return null;
        }
        ISymConSchema schema = null;
        // The two-letter code of the session's UI culture, set by ConfigureAppState, chooses which
        // schemas the pool returns.
        string language = SessionState2.GetUICulture().TwoLetterISOLanguageName;
        IList<ISymConSchema> schemas = GetSchemaPool().GetSchemas(language);
        if (schemas.Count > 0)
        {
            // Only the first schema for the language is used; the rest of the list is ignored.
            schema = schemas[0];
        }
        if (schema == null)
        {
            Log.Error(StringTable.Get(-731827501));
            return null;
        }
        return schema;
    }

    internal static IList<ISymConSchema> GetAllSchemas()
    {
        if (GetSchemaPool() == null)
        {
            return null;
        }
        string language = SessionState2.GetUICulture().TwoLetterISOLanguageName;
        IList<ISymConSchema> schemas = GetSchemaPool().GetSchemas(language);
        if (schemas.Count == 0)
        {
            Log.Error(StringTable.Get(-731827457));
            // An empty list is logged and turned into null, so callers get null both for a missing
            // pool and for a language without schemas.
            return null;
        }
        return schemas;
    }
}
