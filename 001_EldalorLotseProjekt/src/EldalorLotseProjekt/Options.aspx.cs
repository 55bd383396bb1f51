/*
 * Drives the options page, a MultiView whose views are chosen by link buttons or restored from a
 * cookie. Page_Load fills the fixed labels, reads the shared ModuleRegistry and, on first load
 * only, restores the view saved by the previous request. Click handlers then switch the view and
 * set the master's info text. OnPreRender runs after every handler, so it styles the links for the
 * final view, sets visibility from project, login and licence state, and writes that view back to
 * the cookie. Language buttons change the session culture, and the report button exports the open
 * project as CSV.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using log4net;
using System.Resources;
using BelviVel;
using System.Globalization;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.Controls.UserManagementUCs;
using EldalorLotseProjekt.Controls.UserManagementUCs.Admin;
using EldalorLotseProjekt.App_Code.App.Controller;


namespace EldalorLotseProjekt
{
    public class Options : EldalorNaviPage
    {
        public const string PagePath = "~/Options.aspx";

        protected System.Web.UI.WebControls.Button ReportDownloadBtnID;
        protected System.Web.UI.WebControls.Button CloseButtonID;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.LinkButton LinkBtnUser;
        protected System.Web.UI.WebControls.LinkButton reportLinkBtn;
        protected System.Web.UI.WebControls.LinkButton InfoLinkBtn;
        protected System.Web.UI.WebControls.LinkButton HelpLinkBtn;
        protected System.Web.UI.WebControls.LinkButton RegLinkBtn;
        protected System.Web.UI.WebControls.LinkButton LanguageLinkBtn;
        protected System.Web.UI.WebControls.LinkButton LinkBtnAdmin;
        protected System.Web.UI.UpdatePanel optionsUpdatePanel;
        protected System.Web.UI.WebControls.MultiView optionsMultiView;
        protected System.Web.UI.WebControls.View ViewDefault;
        protected System.Web.UI.WebControls.View ViewUser;
        protected LoginUC LoginID;
        protected System.Web.UI.WebControls.View reportView;
        protected System.Web.UI.WebControls.Repeater AdressListRpt;
        protected System.Web.UI.WebControls.View aboutView;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label ProductInfoLabel;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label SerienNrLabel;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.HyperLink HyperLink_License;
        protected System.Web.UI.WebControls.View helpView;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.HyperLink HyperLink_help;
        protected System.Web.UI.WebControls.View RegView;
        protected System.Web.UI.WebControls.Label RegTitelID;
        protected System.Web.UI.WebControls.Label EldalorNavigatorStatusLabelID;
        protected System.Web.UI.WebControls.LinkButton UnlockLinkBtnID;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label AppRegKeyLabelID;
        protected System.Web.UI.WebControls.View languageView;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.LinkButton germanLinkBtn;
        protected System.Web.UI.WebControls.LinkButton englischLinkBtn;
        protected System.Web.UI.WebControls.View ViewSettings;
        protected System.Web.UI.WebControls.View ViewAdmin;
        protected AdminUC AdminUC;

        /// <summary>
        /// Null when the settings could not be loaded at startup. Page_Load then stops early, and
        /// the later helpers skip their registry lookups.
        /// </summary>
        private ModuleRegistry state;
        private static readonly ILog logger = LogManager.GetLogger(typeof(Options));

        /******************************
       * Eigenschaften des Neuen Master
       ****************************/
        public new SiteMaster Master
        {
            get { return (SiteMaster)base.Master; }
        }
        /// <summary>
        /// Forwards to SiteMaster.InfoText, which writes the master's info label.
        /// </summary>
        internal void SetInfoText(String value)
        {
            Master.InfoText = value;
        }

        /******************************
        * Aufgerufene event handler
        ****************************/

        protected void Page_Load(object sender, EventArgs e)
        {
            ProductInfoLabel.Text = StringResources.LabelText_Product() + ResourceData.AssemblyRelease;

            // The licence file opens in a new window, with its file name as the link text.
            HyperLink_License.NavigateUrl = Constants.ELDALORLotsLicenseShortUrl + StringResources.LicenseFilename();
            HyperLink_License.Target = "_blank";
            HyperLink_License.Text = StringResources.LicenseFilename();
            HyperLink_help.NavigateUrl = Constants.ELDALORLotsOnlineDocsShortUrl + StringResources.HelpFilename();

            // Without a registry the page returns here, so the serial label, the close button, the
            // redirect check and the view restore are all skipped.
            state = Global.GetLicense();

            if (state == null)
            {
                return;
            }

            FillSerialNumberLabel();
            // The close button appears only while the session holds a project.
            CloseButtonID.Visible = (SessionState2.GetProject() != null);

            WebPageGuard.RedirectIfNotAllowed(this.Context, this, SessionState2.GetProject());

            String newView = string.Empty;

            // Only the first request restores the view from the cookie. On postbacks the MultiView
            // keeps its own active view, and click handlers change it.
            if(!IsPostBack && Request.Cookies[Constants.OptionsCurrentView] != null)
                {

                newView = Request.Cookies[Constants.OptionsCurrentView].Value;

                // A cookie cannot reopen the admin view for a user who is not logged in, nor the
                // report view when no project is open. Both fall back to ViewDefault.
                if(newView==ViewAdmin.ID && !SessionState2.GetUser().UserIsLoggedIn())
                    {
                    newView = ViewDefault.ID;
                    }

                if((newView == reportView.ID) && SessionState2.GetProject() == null)
                    {
                    newView = ViewDefault.ID;
                    }
                }

            // On postbacks newView stays empty, so SetView takes its last branch and only sets the
            // online-handbook info text. A click handler that runs afterwards overwrites that
            // text.
            SetView(newView);
        }

        protected void reportLinkBtn_Click(object sender, EventArgs e)
        {
            SetInfoText(StringResources.LabelText_Report());
            optionsMultiView.SetActiveView(reportView);
            GetProjectAdressList();
        }

        protected void InfoLinkBtn_Click(object sender, EventArgs e)
        {
            SetInfoText(StringResources.LabelText_Info());
            FillSerialNumberLabel();
            optionsMultiView.SetActiveView(aboutView);
        }

        /// <summary>
        /// Shows the control module's licence state as the serial number. When there is no registry
        /// or no control module, the label keeps its previous text.
        /// </summary>
        void FillSerialNumberLabel()
        {
            if (state != null && state.GetControlModule() != null)
            {
                SerienNrLabel.Text = state.GetControlModule().getLicenseState();
            }
        }

        protected void HelpLinkBtn_Click(object sender, EventArgs e)
        {
            SetInfoText(StringResources.LabelText_Help());
            optionsMultiView.SetActiveView(helpView);
        }

        protected void RegLinkBtn_Click(object sender, EventArgs e)
        {
            SetInfoText(StringResources.LabelText_Registration());
            optionsMultiView.SetActiveView(RegView);
        }

        protected void UnlockLinkBtn_Click(object sender, EventArgs e)
        {
            // Weiterleitung zur License-Page ("~/License.aspx")
            EldalorNaviPage.RedirectSafely(Response, License.PageUrl);
        }

        protected void LanguageBtn_Click(object sender, EventArgs e)
        {
            SetInfoText(StringResources.LabelText_Sprachauswahl());
            optionsMultiView.SetActiveView(languageView);
        }

        protected void LinkBtnUser_Click(object sender, EventArgs e)
        {
            optionsMultiView.SetActiveView(ViewUser);
            SetInfoText(StringResources.LabelText_Users());
        }
        protected void LinkBtnAdmin_Click(object sender, EventArgs e)
        {
            optionsMultiView.SetActiveView(ViewAdmin);
            SetInfoText(StringResources.LabelText_Administration());
        }

        /******************************
        * Report Imork Methode
        ****************************/

        protected void ReportBtn_Click(object sender, EventArgs e)
        {
            // Wenn kein Projekt geöffnet ist, wird nichts getan
            if (SessionState2.GetProject() != null && SessionState2.GetProject().Info != null && !string.IsNullOrEmpty(SessionState2.GetProject().Info.Name))
            {
                // Resportement-Daten bereitstellen
                CsvExporter.ExportProjectCsv(SessionState2.GetProject());
                SessionState2.SetIsValid(true);
                string relativePath = Page.ResolveClientUrl(ResourceData.ProjectReportFileHomeRelativeLocation);
                // The startup script only defines a global JavaScript variable, getProcess,
                // holding the handler URL with the resolved report path as its file parameter. The
                // key REQUEST-PARAMS limits it to one registration per request.
                string getProcess = "var getProcess = 'GetProcess.ashx?file=" + relativePath + "';";
                ScriptManager.RegisterStartupScript(this, typeof(Page), "REQUEST-PARAMS", getProcess, true);
            }
        }

        protected void CloseButtonID_Click(object sender, EventArgs e)
        {
            // All project-related session values are cleared before the return to the projects
            // page, so no later page sees the closed project.
            SessionState2.SetProject(null);
            SessionState2.SetTemplateProject(null);
            SessionState2.SetDocPath(String.Empty);
            
            SessionState2.SetConnectionUsage(null);

            Master.RedirectToHome();
        }
        protected void HelpFileLinkButton_Click(object sender, EventArgs e)
        {
            string getHelpFilename = StringResources.HelpFilename();

            // Without a help file name, nothing happens and no redirect takes place.
            if (!string.IsNullOrEmpty(getHelpFilename))
            {
                SessionState2.SetIsValid(true);
                EldalorNaviPage.RedirectSafely(Response, Constants.ELDALORLotsOnlineDocsShortUrl + getHelpFilename);
            }
        }

        protected void Language_selected(Object sender, CommandEventArgs e)
        {
            LinkButton language = (LinkButton)sender;

            if (language == null)
            {
                return;
            }

            CultureInfo current = SessionState2.GetCulture();
            SessionState2.GetUICulture();

            string name = current.Name;

            // The invariant culture has an empty name, and in that case the culture is not
            // changed.
            if (!string.IsNullOrEmpty(name))
                {
                // The default is English, so a command name that matches neither language code
                // switches to English. Choosing the language that is already active returns before
                // anything changes.
                String neu = Constants.LanguageCodeEnglisch;

                switch (e.CommandName)
                {
                    case Constants.LanguageCodeGerman:
                        if (name.Equals(Constants.LanguageCodeGerman))
                        {
                            return;
                        }

                        neu = Constants.LanguageCodeGerman;
                        break;

                    case Constants.LanguageCodeEnglisch:
                        if (name.Equals(Constants.LanguageCodeEnglisch))
                        {
                            return;
                        }

                        neu = Constants.LanguageCodeEnglisch;
                        break;

                    default:
                        break;
                }

                // Culture and UI culture are both set to the new value before RefreshPage is
                // called.
                current = new CultureInfo(neu);

                SessionState2.SetCulture(current);
                SessionState2.SetUICulture(current);

                RefreshPage();
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Runs after all event handlers, so the active view here is the one the request ends
            // with.
            View view = optionsMultiView.GetActiveView();
            if(view != null)
                {
                // At most one link is styled as selected. The default view and the settings view
                // have no link here.
                ButtonStyles.SetLinkStyleByFlag(reportLinkBtn, view == reportView);
                ButtonStyles.SetLinkStyleByFlag(InfoLinkBtn, view == aboutView);
                ButtonStyles.SetLinkStyleByFlag(HelpLinkBtn, view == helpView);
                ButtonStyles.SetLinkStyleByFlag(RegLinkBtn, view == RegView);
                ButtonStyles.SetLinkStyleByFlag(LanguageLinkBtn, view == languageView);
                ButtonStyles.SetLinkStyleByFlag(LinkBtnUser, view == ViewUser);
                ButtonStyles.SetLinkStyleByFlag(LinkBtnAdmin, view == ViewAdmin);

                // Marks the button of the current session culture. Any other culture name leaves
                // both buttons unmarked.
                if (view == languageView)
                {
                    string name = SessionState2.GetCulture().Name;

                    if (!string.IsNullOrEmpty(name))
                    {
                        switch (name)
                        {
                            case Constants.LanguageCodeEnglisch:
                                englischLinkBtn.CssClass = "languageBtnClicked";
                                break;

                            case Constants.LanguageCodeGerman:
                                germanLinkBtn.CssClass = "languageBtnClicked";
                                break;
                        }
                    }
                }

                // Sneden Button ausblenden, falls Browser ein MSIE
                string browser = System.Web.HttpContext.Current.Request.Headers["User-Agent"];
                // The download button shows only in the report view. It is hidden when the
                // User-Agent header is missing or contains msie in any letter case.
                ReportDownloadBtnID.Visible = (view == reportView && !string.IsNullOrEmpty(browser) && !browser.ToLower().Contains("msie"));
   
                // Saving the final view lets the next first-load Page_Load restore it within the
                // cookie's one-hour lifetime.
                StoreViewCookie(view);
            }
            // The report link needs both an open project and the unlocked state. The admin link
            // needs a logged-in user.
            reportLinkBtn.Visible = ((SessionState2.GetProject() != null) && (Global.EldalorNaviState == Global.ApplicationState.unlocked));
            LinkBtnAdmin.Visible = SessionState2.GetUser().UserIsLoggedIn();
            SetCorrectProjectState();

            base.OnPreRender(e);
        }

        /// <summary>
        /// Maps a view ID to its view and its info text. An unknown or empty name sets the
        /// online-handbook text and leaves the active view unchanged. ViewDefault changes the view
        /// but keeps the info text.
        /// </summary>
        void SetView(String name)
        {
            View aktiv = null;

            if(ViewUser.ID == name)
                {
                aktiv = ViewUser;
                SetInfoText(StringResources.LabelText_Users());
                }
            else if(reportView.ID == name)
                {
                aktiv = reportView;
                SetInfoText(StringResources.LabelText_Report());
                // The report view also rebinds the address list, as reportLinkBtn_Click does.
                GetProjectAdressList();
                }
            else if(aboutView.ID == name)
                {
                aktiv = aboutView;
                SetInfoText(StringResources.LabelText_Info());
                }
            else if(helpView.ID == name)
                {
                aktiv = helpView;
                SetInfoText(StringResources.LabelText_Help());
                }
            else if(RegView.ID == name)
                {
                aktiv = RegView;
                SetInfoText(StringResources.LabelText_Registration());
                }
            else if(languageView.ID == name)
                {
                aktiv = languageView;
                SetInfoText(StringResources.LabelText_Sprachauswahl());
                }
            else if(ViewSettings.ID == name)
                {
                aktiv = ViewSettings;
                SetInfoText(StringResources.LabelText_Settings());
                }
            else if(ViewAdmin.ID == name)
                {
                aktiv = ViewAdmin;
                SetInfoText(StringResources.LabelText_Administration());
                }
            else if (ViewDefault.ID == name)
            {
                aktiv = ViewDefault;
            }
            else
                {
                SetInfoText(StringResources.LabelText_CreateOnlinHandbuch());
                }

                if(aktiv != null)
                    {
                    optionsMultiView.SetActiveView(aktiv);
                    }
        }

        /// <summary>
        /// The unlocked state hides the unlock button. Every other state shows it, and the button
        /// leads to the License page.
        /// </summary>
        private void SetCorrectProjectState()
        {
            if (Global.EldalorNaviState == Global.ApplicationState.unlocked)
            {
                EldalorNavigatorStatusLabelID.Text = StringResources.LabelText_ProjektverwaltungAktiviert();
                UnlockLinkBtnID.Visible = false;
            }
            else
            {
                EldalorNavigatorStatusLabelID.Text = StringResources.LabelText_ProjektverwaltungDeaktiviert();
                UnlockLinkBtnID.Visible = true;
            }

            // The registration key label shows the control module's licence state, or empty text
            // when there is no control module.
            if (state != null && state.GetControlModule() != null)
            {
                AppRegKeyLabelID.Text = state.GetControlModule().getLicenseState();
            }
            else
            {
                AppRegKeyLabelID.Text = String.Empty;
            }
        }

        private void StoreViewCookie(View current)
            {
            HttpCookie cookie = new HttpCookie(Constants.OptionsCurrentView);
            cookie.Value = current.ID;
            cookie.Expires = DateTime.Now.AddHours(1);
            Response.SetCookie(cookie);
            }


        /// <summary>
        /// Generiert die Repeater Liste für der Adressen und Kommentare der ausgefüllten Comboboxen
        /// </summary>
        private void GetProjectAdressList()
        {
                // Without an open project or chart configurations, the repeater is not rebound and
                // keeps its previous items.
                if((SessionState2.GetProject() != null) && (SessionState2.GetProject().CsChartsConfigurations != null))
                    {
                    // The iterator's controls are first collected into a list.
                    // GroupAddressCollector then combines them with the project's chart
                    // configurations, scenes and weather values to produce the rows.
                    EldalorDocControlIterator i = new EldalorDocControlIterator(SessionState2.GetProject());
                    List<EldalorDocControl> currentEldalorDocControls = new List<EldalorDocControl>();
                    foreach(EldalorDocControl eldalorDocControl in i)
                        {
                        currentEldalorDocControls.Add(eldalorDocControl);
                        }
                    GroupAddressCollector eldalorDocControlReportAdressCommentService = new GroupAddressCollector(currentEldalorDocControls,
                    SessionState2.GetProject().CsChartsConfigurations,
                    SessionState2.GetProject().StoreScenes,
                    SessionState2.GetProject().WeatherValues);
                    AdressListRpt.DataSource = eldalorDocControlReportAdressCommentService.GetAddressEntries();
                    AdressListRpt.DataBind();

                    }
        }
    }
}
