/*
 * Handles the application and session lifecycle. At start it loads or creates the settings file as
 * a ModuleRegistry, stores it, and derives the ApplicationState licence value that the License and
 * Options pages read and change. Both values sit in HttpApplicationState, so every session and
 * request shares them and no user has a copy of their own. Errors are logged, cleared and turned
 * into a redirect. Application end, application errors and session start and end are also passed
 * on to ApplicationHost.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using BelviVel;
using log4net;
using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.ErrorSites;
using System.Reflection;
using System.IO;
using EldalorLotseProjekt.App_Code.App.Controller;


namespace EldalorLotseProjekt
{
    public class Global : HttpApplication
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof (Global));

        /**
         * Der Status der Anwendung.
         */

        public static ApplicationState EldalorNaviState
        {
            // The value is boxed in HttpApplicationState, so Application_Start must set it before
            // any read, because casting a missing entry to the enum throws.
            get { return (ApplicationState)HttpContext.Current.Application[Constants.ApplicationStateName]; }
            set { HttpContext.Current.Application[Constants.ApplicationStateName] = value; }
        }

        internal static ModuleRegistry GetLicense()
        {
            return (ModuleRegistry)HttpContext.Current.Application[Constants.ApplicationState];
        }

        internal static void SetLicense(ModuleRegistry state)
        {
            HttpContext.Current.Application[Constants.ApplicationState] = state;
        }
  
        public enum ApplicationState
        {
            lisenceRefused,
            unlockedLater,
            locked,
            unlocked,
            lisenceFileInvalid
        }

        public void Application_Start(Object sender, EventArgs e)
        {
            // Configuring log4net first means the debug entry below and any logging from the later
            // startup calls are written.
            log4net.Config.XmlConfigurator.Configure();
            logger.Debug("Method Application_Start - Start");

            // The registry must be stored before SetApplicationState runs, because that method
            // reads it back through GetLicense. A null result is stored as well and maps to
            // lisenceFileInvalid.
            ModuleRegistry navigationState = CreateNavigationSate();
            SetLicense(navigationState);
            SetApplicationState(GetLicense());
            DisableCacheCleanup();
            ApplicationHost.GetInstance().InitializeSchemas();
        }

        /******************************
         * Methode setzt den Lizensstatus anhand der lizenz im NavistateObject
         ****************************/

        private void SetApplicationState(ModuleRegistry navigationState)
        {
            // The checks run in a fixed order and the first match wins: a null registry, then a
            // missing or refused general module, then the header and footer test, and otherwise
            // locked.
            if(navigationState == null)
            {
                EldalorNaviState = ApplicationState.lisenceFileInvalid;

                return;
            }

            if (navigationState.GetGeneralModule() == null || navigationState.GetGeneralModule().getLicenseState() == LicenseStatus.Refused)
            {
                EldalorNaviState = ApplicationState.lisenceRefused;

                return;
            }
            if (navigationState.GetHeaderModule() != null)
            {
                // The expected value is computed from the machine id and the drive id. The
                // comparison succeeds only when the checksum of the header module's licence state
                // equals that combined hash.
                uint licenseCheck = Checksum.Compute(navigationState.GetHeaderModule().getLicenseState());
                uint createLicense = HashCalculator.CombineHashes(WebPageGuard.GetMachineId(), HardDriveProbe.CreateDriveInfo().ID);
                // The comparison decides the state only when a footer module exists. With a header
                // module but no footer module, execution falls through to locked.
                if (navigationState.GetFooterModule() != null)
                {

                   if (licenseCheck == createLicense)
                    {
                        EldalorNaviState = ApplicationState.unlocked;

                        return;
                    }
                    else
                    {
                        EldalorNaviState = ApplicationState.lisenceFileInvalid;

                        return;
                    }
                }
            }
            // Reached when there is no header module, or when there is a header module but no
            // footer module.
            EldalorNaviState = ApplicationState.locked;
        }

        public void Application_End(Object sender, EventArgs e)
        {
            logger.Debug("Method Application_End");
            ApplicationHost.GetInstance().OnApplicationEnd();
        }

        public void Application_Error(Object sender, EventArgs e)
        {
            ApplicationHost.GetInstance().OnApplicationError(sender, e);

            Exception ex = Server.GetLastError();
            // The inner exception, when present, is the one whose message is logged and whose
            // stack trace is inspected. The outer exception is still passed to the logger.
            Exception cause = (ex != null && ex.InnerException != null) ? ex.InnerException : ex;
            logger.Error(cause != null ? cause.Message : string.Empty, ex);

            // An error whose stack trace contains Constants.PROJECTSLOADFAPNAVIDOC leads to
            // MaximumFileError.ErrorMessageKey. Every other error, including one without a stack
            // trace, leads to the general error page.
            string redirectionUrl = (cause != null && cause.StackTrace != null && cause.StackTrace.Contains(Constants.PROJECTSLOADFAPNAVIDOC)) ? MaximumFileError.ErrorMessageKey : ErrorSites.Error.PagePath;
            // Clearing the error stops ASP.NET from rendering its own error page instead of the
            // redirect.
            Server.ClearError();

            EldalorNaviPage.RedirectSafely(Response, redirectionUrl);
        }

        public void Session_Start(Object sender, EventArgs e)
        {
            logger.Debug("Method Session_Start");

            // The state is application-wide, so any new session turns a pending unlockedLater into
            // locked for all users.
            if(EldalorNaviState == ApplicationState.unlockedLater)
            {
                EldalorNaviState = ApplicationState.locked;
            }

            ApplicationHost.GetInstance().ConfigureAppState(this);
        }

        public void Session_End(Object sender, EventArgs e)
        {
            logger.Debug("Method Session_End");


            ApplicationHost.GetInstance().OnSessionEnd();
        }

        /**
         * Diese Methode sorgt dafür, dass sämtlliche Aktionen, die durch den OutputCacheModul ausgeführt werden,
         * deaktiviert wird. Der OutputCacheModul beeinflusst die Session.
         */
        void DisableCacheCleanup()
        {
            // Reads HttpRuntime's non-public CacheInternal object by reflection, then its _timer
            // field, and invokes that timer's non-public Dispose. Each step is null-checked, so
            // the method does nothing if any of these members is absent at runtime.
            PropertyInfo p = typeof(HttpRuntime).GetProperty("CacheInternal", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            if (p != null)
            {
                object o = p.GetValue(null, null);
                if (o != null)
                {
                    FieldInfo f = o.GetType().GetField("_timer", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
                    if (f != null)
                    {
                        object cacheTimer = f.GetValue(o);
                        if (cacheTimer != null)
                        {
                            var disposeMethodInfo = cacheTimer.GetType().GetMethod("Dispose", BindingFlags.Instance | BindingFlags.NonPublic);
                            if (disposeMethodInfo != null)
                                disposeMethodInfo.Invoke(cacheTimer, new object[] { });
                        }
                    }
                }
            }
        }

        /**
         * Erstellt das Navigationsstatus-Objekt und liest die zugehörigen Projekte ein.
         */
        ModuleRegistry CreateNavigationSate()
        {
            // The settings file is named SettingsStore.SettingsFileName and sits in the folder
            // mapped from ResourceData.NaviStatePath.
            string configFile = Path.Combine(Server.MapPath(ResourceData.NaviStatePath), SettingsStore.SettingsFileName);

            if (string.IsNullOrEmpty(configFile))
            {
                return null;
            }

            try
            {
                // An existing file is read as it is. Otherwise an empty registry is created and
                // saved at once, so the next start finds a file.
                if (File.Exists(configFile))
                {
                    return new SettingsStore().ReadFile(configFile);
                }
                else
                {
                    ModuleRegistry navigationState = new ModuleRegistry();

                    SettingsStore s = new SettingsStore(this, navigationState);

                    // Falls eine Lizsenzdatei nicht existiert initialisiere das StateObject und erstell eine leere Lizensdatei
                    s.Save();

                    return navigationState;
                }
            }
            catch (Exception)
            {
            }
            
            // Any exception while reading or saving is swallowed and ends here, and
            // SetApplicationState turns the null into lisenceFileInvalid.
            return null;
        }
    }
}
