/*
 * Master page shared by the application's pages. It shows the version, the user name, a timestamp
 * and the info text that pages set through InfoText. Its three menu buttons redirect to the
 * projects, floor-plan and options pages. A postback that arrives in a brand-new session is
 * transferred to ResourceData.OwnMessage in OnInit, before any page logic runs.
 */
using System;
using System.Web;
using System.Web.UI;
using log4net;
using log4net.Config;
using System.Threading;
using EldalorLotseProjekt.App_Code.App.Controller;
using EldalorLotseProjekt.Controls.UserManagementUCs;

namespace EldalorLotseProjekt
{
    public class SiteMaster : MasterPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected System.Web.UI.WebControls.Label VersionLabel;
        protected System.Web.UI.WebControls.LinkButton ProjectsLinkBtnID;
        protected System.Web.UI.WebControls.LinkButton PlacementLinkBtnID;
        protected System.Web.UI.WebControls.LinkButton OptionsLinkBtnID;
        protected System.Web.UI.UpdatePanel InfoLabelUpdatePanel;
        protected System.Web.UI.WebControls.Label InfoLabelID;
        protected System.Web.UI.WebControls.Label lbl_UserName;
        protected System.Web.UI.UpdatePanel CPH_Btns_UP;
        protected System.Web.UI.WebControls.ContentPlaceHolder CPH_Btns;
        protected System.Web.UI.WebControls.ContentPlaceHolder MainContentNav;
        protected System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected System.Web.UI.WebControls.Label timestampLabel;

        /// <summary>
        /// Methode setzt den InfoLabel Inhalt der gerufenen seiten
        /// </summary>
        public String InfoText
        {
            // Write-only. Pages such as Options set it through their Master property.
            set { InfoLabelID.Text = value; }
        }

        /******************************
        * Methode Ruft beim Aufruf NavigationHighlighter.AddMenuComponent auf
        ****************************/
        protected void Page_Load(object sender, EventArgs e)
        {
            VersionLabel.Text = StringResources.EldalorSymConVersion() + " V " + ResourceData.AssemblyReleaseRel;
            // Called on every request, postbacks included, with the project currently held in the
            // session.
            NavigationHighlighter.AddMenuComponent(this.Page, SessionState2.GetProject(), ProjectsLinkBtnID, PlacementLinkBtnID, OptionsLinkBtnID);

            // The user name label is filled only on first load. A guest is shown with the
            // localized user-name text instead of the raw AppPaths.NameGuest value.
            if (!this.IsPostBack)
            {
                String name =  SessionState2.GetUser().GetUserName();
                if(name == AppPaths.NameGuest)
                    {
                    name = StringResources.text_UserName();
                    }

                lbl_UserName.Text = StringResources.LabelText_Users() + Resources.SiteMaster.text_Delimiter + name;
            } 
        }

        /******************************
       * Methode Ruft beim Aufruf EldalorNaviPage.UpdateTimestampLabel auf
       ****************************/
        protected override void OnPreRender(EventArgs e)
        {
            EldalorNaviPage.UpdateTimestampLabel(this);

            base.OnPreRender(e);
        }

        /******************************
        * Methode Ruft bei Knopfdruck RedirecTo auf
        ***************************/
        protected void ProjectsLinkBtnID_Click(object sender, EventArgs e)
        {
            RedirecTo(Constants.ProjectsPagePath);
        }

        /******************************
        * Methode Ruft bei Knopfdruck RedirecTo auf
        ***************************/
        protected void PlacementLinkBtnID_Click(object sender, EventArgs e)
        {
            RedirecTo(FloorPlan.PagePath);
        }

        /******************************
        * Methode Ruft bei Knopfdruck RedirecTo auf
        ***************************/
        protected void OptionsLinkBtnID_Click(object sender, EventArgs e)
        {
            RedirecTo(Options.PagePath);
        }

        /******************************
         * Methode RedirectTo leitet die gegebene Seite weiter.
         ****************************/
        private void RedirecTo(String page)
        {
            try
            {
                // Passing false does not end the response, so the rest of the page lifecycle still
                // runs after the redirect is set. The catch resets a thread abort if one is raised
                // here.
                Response.Redirect(page, false);
            }
            catch(ThreadAbortException excp)
            {
                log.Error(excp);
                Thread.ResetAbort();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // A postback in a session created on this very request carries no earlier session
            // data, for example after the session timed out. The request is therefore transferred
            // instead of processed.
            if (this.IsPostBack && this.Session.IsNewSession)
            {
                // Server.Transfer ends processing of the current page by throwing a
                // ThreadAbortException.
                this.Server.Transfer(ResourceData.OwnMessage);
            }
        }

        private static readonly ILog log =
           LogManager.GetLogger(typeof(SiteMaster));
        /// <summary>
        /// Options calls this after closing a project, and it leads to the projects page.
        /// </summary>
        internal void RedirectToHome()
        {
            RedirecTo(Constants.ProjectsPagePath);
        }

   
    }
}
