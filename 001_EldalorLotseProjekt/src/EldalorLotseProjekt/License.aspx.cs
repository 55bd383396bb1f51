/*
 * Shows the licence agreement and records the user's choice. Page_Load reads the shared
 * ModuleRegistry and, on first load, picks a view from the application-wide state. The accept and
 * refuse handlers change the CRMLicense entry, save the registry through SettingsStore at once,
 * set the new application state and then hand the redirect decision to WebPageGuard.
 */
using System;
using System.Web.UI.WebControls;
using BelviVel;
using File = System.IO.File;
using Regex = System.Text.RegularExpressions.Regex;
using EldalorLotseProjekt.App_Code.App.Controller;
using System.Web;
using System.IO;
using System.Text;
using System.Web.UI.HtmlControls;

namespace EldalorLotseProjekt
{
    public class License : EldalorNaviPage
    {
        public const string PageUrl = "~/License.aspx";

        protected System.Web.UI.WebControls.MultiView LicenseMultiView;
        protected System.Web.UI.WebControls.View LicenseView;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox LicenseTxt;
        protected System.Web.UI.WebControls.Button acceptBtn;
        protected System.Web.UI.WebControls.Button refuseBtn;
        protected System.Web.UI.WebControls.View LicenseRefusedView;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.View InvalidLisenceView;
        protected System.Web.UI.WebControls.Label Label3;

        public new SiteMaster Master
        {
            get { return (SiteMaster)base.Master; }
        }

        /// <summary>
        /// Re-read in every Page_Load, postbacks included, because fields do not survive between
        /// requests and the click handlers run after Page_Load.
        /// </summary>
        private ModuleRegistry state;


        /******************************
         * Methode initialisiert die Page
         ****************************/

        protected void Page_Load(object sender, EventArgs e)
        {
            state = Global.GetLicense();

            if (!IsPostBack)
            {
                // A missing registry means the settings file could not be read or created at
                // startup, so only the invalid-licence view is shown.
                if (state == null || Global.EldalorNaviState == Global.ApplicationState.lisenceFileInvalid)
                {
                    LicenseMultiView.SetActiveView(InvalidLisenceView);

                    return;
                }

                // This writes the application-wide state, so just opening this page turns locked
                // or unlockedLater into lisenceRefused for every session.
                if (Global.EldalorNaviState == Global.ApplicationState.locked || Global.EldalorNaviState == Global.ApplicationState.unlockedLater)
                {
                    Global.EldalorNaviState = Global.ApplicationState.lisenceRefused;
                }

                switch (Global.EldalorNaviState)
                {
                    case Global.ApplicationState.lisenceRefused:
                        string licenseText = string.Empty;
                        // The licence text comes from the folder mapped from
                        // Constants.ELDALORLotsLicensePath. It is read with Encoding.Default, the
                        // system's ANSI code page, not UTF-8.
                        string fileLocation = Path.Combine(HttpContext.Current.Server.MapPath(Constants.ELDALORLotsLicensePath), StringResources.LicenseTextFilename());

                        using (var sr = new StreamReader(fileLocation, Encoding.Default))
                        {
                            licenseText = sr.ReadToEnd();
                        }

                        LicenseTxt.Text = licenseText;
                        break;
                    case Global.ApplicationState.lisenceFileInvalid:
                        LicenseMultiView.SetActiveView(InvalidLisenceView);
                        break;
                }

                // Runs after the view is chosen, with the project currently held in the session.
                WebPageGuard.RedirectIfNotAllowed(this.Context, this, SessionState2.GetProject());
            }           
        }

        protected void acceptBtn_Click(object sender, EventArgs e)
        {
            SessionScope license = new SessionScope();

            // Accepting replaces whatever is stored under LicenseStatus.CRMLicense with a new
            // SessionScope.
            state.GetEntries()[LicenseStatus.CRMLicense] = license;
            Global.SetLicense(state);

            SettingsStore s = new SettingsStore(this.Context.ApplicationInstance, state);
            // Wenn Zustand gewechselt, sofortiges Speichern der Informationen
            s.Save();

            // Accepting leads to locked, not to unlocked.
            Global.EldalorNaviState = Global.ApplicationState.locked;

            WebPageGuard.RedirectIfNotAllowed(this.Context, this, SessionState2.GetProject());
        }

        protected void refuseBtn_Click(object sender, EventArgs e)
        {
            SessionScope license;

            // Without a general module, a new refused entry is added under CRMLicense. Otherwise
            // the existing CRMLicense entry is set to refused in place.
            if (state.GetGeneralModule() == null)
            {
                license = new SessionScope(LicenseStatus.Refused);
                state.GetEntries()[LicenseStatus.CRMLicense] = license;
            }
            else
            {
                state.GetEntries()[LicenseStatus.CRMLicense].setLicenseState(LicenseStatus.Refused);
            }
            
            Global.SetLicense(state);

            SettingsStore s = new SettingsStore(this.Context.ApplicationInstance, state);

            // Wenn Zustand gewechselt, sofortiges Speichern der Informationen
            s.Save();

            // The refused view is set before the redirect check, so this view renders if the page
            // is not redirected.
            LicenseMultiView.SetActiveView(LicenseRefusedView);

            Global.EldalorNaviState = Global.ApplicationState.lisenceRefused;

            WebPageGuard.RedirectIfNotAllowed(this.Context, this, SessionState2.GetProject());
        }
    }
}
