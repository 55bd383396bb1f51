/*
 * Code-behind of the start page, where a user picks, creates or imports a project. A MultiView
 * switches between the start, generator, options and upload views. Selecting a project node in the
 * tree makes that project current by storing its name as the session doc path. While the generator
 * is open, the create link, the import link and the tree are disabled until cancel or save turns
 * them back on. OnPreRender settles the final view, styles the two link buttons, sets the master
 * page info text for the active view and shows any error left in the session as a one-time client
 * alert.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.App.Controller;
using EldalorLotseProjekt.App_Code.App.UI;
using EldalorLotseProjekt.Controls.PageProject;
using log4net;

namespace EldalorLotseProjekt
{
    public class _Default :EldalorNaviPage
    {
        #region Members
        public const string PageUrl = "~/Default.aspx";
        private static readonly ILog log = LogManager.GetLogger(typeof(_Default));
        #endregion

        #region ChildControls
        protected Label ProjectsLabel;
        protected LinkButton CreateProjectLinkBtnID;
        protected LinkButton LinkBtnImport;
        protected TreeView ProjectTreeViewID;
        protected MultiView MultiViewID;
        protected View ViewStart;
        protected View ViewProjectGenerator;
        protected GenerateProjectUC ProjectGenerator;
        protected View ViewProjectOptions;
        protected ProjectOptionsUC ProjectOptionsID;
        protected View ViewUploadFile;
        protected UploadUC ProjectUploadUC;
        #endregion

        #region Properties
        public SiteMaster Master
        {
            get { return (SiteMaster)base.Master; }
        }
        public MultiView MultiView
        {
            get { return MultiViewID; }
        }
        public View StartView
        {
            get { return ViewStart; }
        }
        public TreeView ProjectTreeView
        {
            get { return ProjectTreeViewID; }
        }
        public LinkButton CreateProjectLinkBtn
        {
            get { return CreateProjectLinkBtnID; }
        }
        public string InfoText
        {
            set { Master.InfoText = value; }
        }
        private ProjectCollection Projects;
        #endregion
        
        #region EventHandler
        protected void Page_Load(object sender, EventArgs e)
        {
            log.Debug("_Default.aspx.cs [start] Page_Load");

            // The user's projects are loaded on every request, postbacks included, because later
            // event handlers refill the tree from this field.
            WebPageGuard.RedirectIfNotAllowed(Context, this, SessionState2.GetProject());

            Projects = SessionState2.GetUser().GetProjects();
            
            if (!IsPostBack)
            {
                // Without a license the first load stops here, leaving the view and the project
                // tree as they are.
                if (Global.GetLicense() == null)
                {
                    return;
                }
                
                if (StartView != null)
                {
                    this.MultiViewID.SetActiveView(this.StartView);
                }
                
                if (SessionState2.GetUser() != null)
                {
                    // The tree is filled only on the first load; postbacks do not refill it here.
                    ProjectTreeBuilder.FillProjectTree(ProjectTreeViewID, Projects, SessionState2.GetDocPath());
                }
            }
            else if (Session.IsNewSession)
            {
                // When session already exists, check if session is new
                RedirectSafely(Response, _Default.PageUrl);
            }
        }
        
        protected void GenerateProject_Click(object sender, EventArgs e)
        {
            // Opening the generator disables the create link, the tree and the import link, so
            // nothing else can be picked until cancel or save enables them again.
            MultiViewID.SetActiveView(ViewProjectGenerator);
            CreateProjectLinkBtn.Enabled = false;
            ProjectTreeView.Enabled = false;
            LinkBtnImport.Enabled = false;
            ProjectGenerator.JSAInit();
        }

        protected void OnNodeSelected(object sender, EventArgs e)
        {
            TreeView tv = (TreeView)sender;

            // Only nodes whose Target holds the DocProject type name are projects; selecting any
            // other node changes nothing. Mono also raises this event when code clears the selection.
            if (tv.SelectedNode != null && typeof(EldalorLotseProjekt.App_Code.Project.Model.DocProject).Name == tv.SelectedNode.Target)
            {
                // The node's display text is used as the project name and stored as the session
                // doc path, which the other handlers test to see whether a project is chosen.
                String name = tv.SelectedNode.Text;
                SessionState2.SetDocPath(name);
                log.Debug("OnNodeSelected: name: '" + name + "' selected.");
                ProjectOptionsID.ShowProjectView();
                    
                MultiViewID.SetActiveView(ViewProjectOptions);
            }
        }

        protected void onCancelClick(object sender, EventArgs e)
        {
            // Cancel returns to the options view when a project is chosen (non-empty doc path),
            // and to the start view otherwise.
            View view = string.IsNullOrEmpty(SessionState2.GetDocPath()) ? ViewStart : ViewProjectOptions;
            MultiViewID.SetActiveView(view);
            CreateProjectLinkBtn.Enabled = true;
            this.ProjectTreeView.Enabled = true;
            LinkBtnImport.Enabled = true;
        }

        protected void ProjectGen_SaveClick(object sender, EventArgs e)
        {
            MultiViewID.SetActiveView(ViewProjectOptions);
            ProjectOptionsID.ShowProjectView();
            CreateProjectLinkBtn.Enabled = true;
            ProjectTreeView.Enabled = true;
            LinkBtnImport.Enabled = true;
        }

        protected void onOpenProject_Failed(object sender, EventArgs e)
        {
            MultiViewID.SetActiveView(ViewStart);
            // After a failed open the start view is shown and the tree is refilled, with the
            // current doc path passed for the selection.
            ProjectTreeBuilder.FillProjectTree(ProjectTreeViewID, Projects, SessionState2.GetDocPath());
        }
        #endregion
        
        protected override void OnPreRender(EventArgs e)
        {
            // A selected tree node while the start view is active forces the options view, so a
            // chosen project is never left behind the start view.
            if (MultiViewID.GetActiveView() == this.ViewStart && ProjectTreeView.SelectedNode != null)
            {
                ProjectOptionsID.ShowProjectView();
                this.MultiViewID.SetActiveView(ViewProjectOptions);
            }

            View aview = MultiViewID.GetActiveView();
            // Each link button is styled according to whether its own view is the active one.
            ButtonStyles.SetLinkStyleByState(CreateProjectLinkBtnID, aview == ViewProjectGenerator);
            ButtonStyles.SetLinkStyleByState(LinkBtnImport, aview == ViewUploadFile);

            //change the information text based on the page non load
            if (aview == ViewProjectOptions)
            {
                this.InfoText = StringResources.GetProjectOptionsText();
            }
            else if (aview == ViewStart)
            {
                this.InfoText = StringResources.GetProjectText();
            }
            else if (aview == ViewUploadFile)
            {
                this.InfoText = StringResources.GetImportText();
            }
            else if (aview == ViewProjectGenerator)
            {
                this.InfoText = StringResources.GetProjectGeneratorText();
            }

            // Check if exception must be shown in GUI
            Exception ex = SessionState2.GetLastError();
            // A session error is shown only once: it is turned into an alert script, registered to
            // run at startup and then cleared. XML parse errors get a fixed message instead of the
            // exception text.
            if (ex != null)
            {
                // Show other error text when it is a xml exception
                String message = ex.Message;
                if (ex is System.Xml.XmlException)
                {
                    message = StringResources.GetOpenProjectXmlErrorText();
                }

                String script = BuildAlertScript(message);
                ClientScript.RegisterStartupScript(GetType(), "notifyMessage", script, true);
                SessionState2.SetLastError(null);
            }
            
            base.OnPreRender(e);
        }

        protected void LinkBtnImport_Click(object sender, EventArgs e)
        {
            this.MultiView.SetActiveView(ViewUploadFile);
        }

        protected void ImportSaveBtn_Click(object sender, EventArgs e)
        {
            View view = ViewProjectOptions;

            // An empty doc path after an import means no project resulted, so the start view is
            // shown; otherwise the options view is. The tree is refilled in both cases.
            if (string.IsNullOrEmpty(SessionState2.GetDocPath()))//nothing has been uploaded
            {
                view = this.StartView;
            }

            this.MultiView.SetActiveView(view);
            ProjectTreeBuilder.FillProjectTree(this.ProjectTreeView, Projects, SessionState2.GetDocPath());
            ProjectOptionsID.ShowProjectView();
        }

        protected void ImportCancelBtn_Click(object sender, EventArgs e)
        {
            View view = this.StartView;

            // Cancelling an import goes to the options view only when a node is selected and a
            // project is set.
            if (this.ProjectTreeView.SelectedNode != null && !string.IsNullOrEmpty(SessionState2.GetDocPath()))
            {
                view = this.ViewProjectOptions;
            }
            //if a node is selected but nothing has been chosen try to import, henceforth set the selection to none
            else if (this.ProjectTreeView.SelectedNode != null && string.IsNullOrEmpty(SessionState2.GetDocPath()))
            {
                this.ProjectTreeView.SelectedNode.Selected = false;
            }

            this.MultiView.SetActiveView(view);
        }
    }
}
