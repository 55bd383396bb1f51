/*
 * Edits, opens, deletes, duplicates and exports the project selected in the session, using one
 * MultiView with an options view, a duplicate view and an export view. The selected project is the
 * session doc path, and it is looked up again on every access in the session user's project
 * collection. The options view is read-only or in edit mode, and that mode is held only by the
 * visibility of UpdateBtn and SaveBtn, which EnableProjectForm toggles. Event handlers record
 * messages in _ErrorInfo, and OnPreRender later pushes them to the page, sets the session dirty
 * flag and picks the info text from it. The host page must be _Default, because several members
 * cast Page to it.
 */
#region

using System;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt.App_Code.App.Controller;
using EldalorLotseProjekt.App_Code.Project.Model;
using log4net;

#endregion

namespace EldalorLotseProjekt.Controls.PageProject
{
    public class ProjectOptionsUC : System.Web.UI.UserControl
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ProjectOptionsUC));

        protected MultiView MultiViewProjectOptions;
        protected View ViewProjectOptions;
        protected Label projectPropertiesLabel;
        protected JSALabelUC ProjectNameJSALabelUC;
        protected TextBox EldalorProjectNameTextBox2;
        protected CustomValidator ProjectNameCustomValidator2;
        protected Label AuthorNameLabel;
        protected TextBox EldalorProjectAuthorNameTextBox;
        protected Label CreationDateLabel;
        protected Label CreationDateValueLabel;
        protected Label RevisionDateLabel;
        protected Label RevisionDateValueLabel;
        protected Literal ErrorInfo;
        protected Button CancelBtn;
        protected Button DeleteBtn;
        protected AjaxControlToolkit.ConfirmButtonExtender DeleteBtn_ConfirmButtonExtender;
        protected Button SaveBtn;
        protected Button UpdateBtn;
        protected Button OpenBtn;
        protected Button BtnDuplicate;
        protected Button BtnExport;
        protected View ViewDuplicate;
        protected Label Label1;
        protected JSALabelUC Label_OriginalProjectName;
        protected TextBox TxtOriginalProjectName;
        protected JSALabelUC JSALabelUC_NewProjectName;
        protected TextBox TxtNewProjectName;
        protected Literal ErrorMessageID;
        protected Button BtnCancel;
        protected Button BtnOk;
        protected View ViewExport;
        protected Label Label2;
        protected Label lbl_projectNameLabel;
        protected Label lbl_projectName;
        protected RadioButtonList RadioBtnList_Export_Type;
        protected Button BtnExportCancel;
        protected Button BtnExportOK;

        /// <summary>
        /// Message collected during event handling; the validator and SaveBtn_Click set it,
        /// EnableProjectForm clears it, and OnPreRender shows it and derives the error marker and
        /// the session dirty flag from it.
        /// </summary>
        private string _ErrorInfo = String.Empty;

        /// <summary>
        /// Raised only when the user leaves a project that is not being edited, after the doc path
        /// has been cleared and the tree node deselected.
        /// </summary>
        public event EventHandler CancelClick;
        /// <summary>
        /// Raised when opening a project, saving its author, duplicating it or opening it for
        /// export fails.
        /// </summary>
        public event EventHandler OpenProjectFailed;

        #region Properties

        /// <summary>
        /// Reads the session user's workspace directories on every access; no copy is kept.
        /// </summary>
        private WorkspaceDirectories DocumentSession
        {
            get { return SessionState2.GetUser().GetDirectories(); }
        }

        /// <summary>
        /// Resolves the selected doc path in the project collection on each access, so it follows
        /// SetDocPath at once; null when there is no session user.
        /// </summary>
        private ProjectEntry Project
        {
            get
            {
                if (ProjectTreeModel != null)
                    return ProjectTreeModel.GetProject(SelectedProject);
                return null;
            }
        }

        private ProjectCollection ProjectTreeModel
        {
            get
            {
                if (SessionState2.GetUser() != null)
                    return SessionState2.GetUser().GetProjects();
                return null;
            }
        }

        /// <summary>
        /// Doc path in the session, used as the project name for lookups, renames and the export
        /// file name.
        /// </summary>
        private string SelectedProject
        {
            get { return SessionState2.GetDocPath(); }
        }

        /// <summary>
        /// Does nothing when the control is hosted on a page other than _Default.
        /// </summary>
        internal void SetInfoText(string text)
        {
            if (Page is _Default)
                ((_Default) Page).InfoText = text;
        }

        #endregion

        /// <summary>
        /// Unlike SetInfoText, this casts without a check, so it throws when the host page is not
        /// _Default.
        /// </summary>
        public System.Web.UI.WebControls.TreeView ProjectTreeView
        {
            get
            {
                return ( (_Default) Page ).ProjectTreeView;
            }
        }

        protected void Page_Load( object sender, EventArgs e )
        {
            // The first request starts read-only: Update is shown and Save is hidden, and
            // OnPreRender and CancelButton_Click read the mode from these two buttons.
            if ( !IsPostBack )
            {
                UpdateBtn.Visible = true;
                SaveBtn.Visible = false;
                RadioBtnList_Export_Type.CssClass = StringResources.CSS_STYLE_CLASS_RBTN_LIST;
            }
            _Logger.Debug( "Page Load " );
            // Refreshed on every request so the export view names the current selection.
            lbl_projectName.Text = SelectedProject;
        }

        /// <summary>
        /// Copies name, dates and author from the model into the form, overwriting unsaved edits;
        /// with no selection or no matching project the fields keep their values, and base.DataBind
        /// is not called.
        /// </summary>
        public override void DataBind()
        {
            if ( !String.IsNullOrEmpty( SelectedProject ) && Project != null )
            {
                EldalorProjectNameTextBox2.Text = SelectedProject;
                CreationDateValueLabel.Text = Project.GetInfo().CreationDate;
                RevisionDateValueLabel.Text = Project.GetInfo().RevisionDate;
                EldalorProjectAuthorNameTextBox.Text = Project.GetInfo().Author;
            }
        }

        protected void IsValidProjectName( object source, ServerValidateEventArgs args )
        {
            // Trims the text box itself so SaveBtn_Click compares the trimmed name against
            // SelectedProject.
            EldalorProjectNameTextBox2.Text = EldalorProjectNameTextBox2.Text.Trim();
            bool isValid = true;
            if ( !NameValidator.IsValidShortName( args.Value.Trim() ) )
            {
                _ErrorInfo = StringResources.getNotAllowedCharsDesc();
                isValid = false;
            }
            else if ( ( SelectedProject != EldalorProjectNameTextBox2.Text ) && ( DocumentSession != null ) &&
                      DocumentSession.Exists( EldalorProjectNameTextBox2.Text ) )
            {
                // Reached only when the name differs from the current one, so keeping the current
                // name never fails as a duplicate.
                _ErrorInfo = StringResources.getProjectNameExistsError();
                isValid = false;
            }
            args.IsValid = isValid;
        }

        /// <summary>
        /// In edit mode (Update hidden) the four action buttons get their active kinds, otherwise
        /// their plain state; then pending messages are rendered.
        /// </summary>
        protected override void OnPreRender( EventArgs e )
        {
            if ( !UpdateBtn.Visible )
            {
                // Project is in open mode
                ButtonStyles.ApplyButtonKind(OpenBtn, ButtonStyles.ButtonCommand.green_active);
                ButtonStyles.ApplyButtonKind(DeleteBtn, ButtonStyles.ButtonCommand.yellow_active);
                ButtonStyles.ApplyButtonKind(BtnDuplicate, ButtonStyles.ButtonCommand.blue_active);
                ButtonStyles.ApplyButtonKind(BtnExport, ButtonStyles.ButtonCommand.default_navi_active);
            }
            else
            {
                // Project READ ONLY ( DEFAULT )
                ButtonStyles.ApplyButtonState(OpenBtn, ButtonStyles.ButtonCommand.green,false);
                ButtonStyles.ApplyButtonState(DeleteBtn, ButtonStyles.ButtonCommand.yellow,false);
                ButtonStyles.ApplyButtonState(BtnDuplicate, ButtonStyles.ButtonCommand.blue,false);
                ButtonStyles.ApplyButtonState(BtnExport, ButtonStyles.ButtonCommand.default_navi,false);
            }
            ErrorInfo.Text = _ErrorInfo;
            ProjectNameJSALabelUC.ShowError = !String.IsNullOrEmpty( _ErrorInfo );
            // Must run before ShowCurrentInfoText, which reads this flag to choose between the
            // read and the mandatory-field message.
            SessionState2.SetIsDirty( !String.IsNullOrEmpty( _ErrorInfo ) );

            ShowExportOption();
            ShowCurrentInfoText();
            base.OnPreRender( e );
        }

        /// <summary>
        /// Applies the edit form: an author change is written to the project's info, and a name
        /// change renames the project through the collection. With the name "Alpha" changed to
        /// "Beta", a successful rename moves the doc path to "Beta" and the tree is rebuilt
        /// selecting "Beta"; a failed one rebinds the form from the model and the tree keeps
        /// "Alpha" selected.
        /// </summary>
        protected void SaveBtn_Click( object sender, EventArgs e )
        {
            // Without a user workspace nothing is saved and the form stays in edit mode.
            if ( DocumentSession == null || ProjectTreeModel == null )
            {
                return;
            }
            EldalorProjectNameTextBox2.Text = EldalorProjectNameTextBox2.Text.Trim();
            ProjectEntry old_project = ProjectTreeModel.GetProject( SelectedProject );
            // An empty name ends here, in edit mode, with its message set for OnPreRender.
            if ( String.IsNullOrEmpty( EldalorProjectNameTextBox2.Text ) )
            {
                _ErrorInfo = StringResources.getProjectNameEmptyError();
                return;
            }
            if ( Page.IsValid && old_project != null )
            {
                bool projectInfoChanged = false;
                if ( old_project.GetInfo().Author != EldalorProjectAuthorNameTextBox.Text )
                {
                    projectInfoChanged = true;
                    old_project.GetInfo().Author = EldalorProjectAuthorNameTextBox.Text;
                }
                if ( SelectedProject != EldalorProjectNameTextBox2.Text )
                {
                    _Logger.Debug( "SaveBtn_Click" );
                    // The revision label is set to the current time before the rename is tried.
                    RevisionDateValueLabel.Text = ProjectExporter.CurrentTimestamp();
                    bool updateResult = ProjectTreeModel.UpdateProject( old_project, EldalorProjectNameTextBox2.Text );
                    if ( !updateResult )
                    {
                        ShowProjectView();
                    }
                    else
                    {
                        SessionState2.SetDocPath( EldalorProjectNameTextBox2.Text );
                    }
                    ProjectTreeBuilder.FillProjectTree( ProjectTreeView, ProjectTreeModel, SelectedProject );
                }
                else
                {
                    // Es muss nur der Author aktualisiert werden
                    if ( projectInfoChanged )
                    {
                        // Runs only when the name is unchanged and the author differs; a failed
                        // save notifies the host.
                        if ( !ProjectTreeModel.SaveProject( old_project, true ) && OpenProjectFailed != null )
                        {
                            OpenProjectFailed( this, EventArgs.Empty );                            
                        }
                    }
                }
                // A valid save always returns to read-only mode, whether or not the rename
                // succeeded.
                EnableProjectForm( false );
                return;
            }
            // After a failed validation an unchanged name still leaves edit mode, while a changed
            // name stays editable so the user can correct it.
            if ( SelectedProject == EldalorProjectNameTextBox2.Text )
            {
                EnableProjectForm( false );
            }
        }

        /// <summary>
        /// In edit mode, Cancel discards edits and rebinds from the model; in read-only mode, it
        /// drops the selection and hands control back to the host.
        /// </summary>
        protected void CancelButton_Click( object sender, EventArgs e )
        {
            _Logger.Debug( "CancelButton_Click" );
            if ( ProjectTreeView == null )
            {
                return;
            }
            if ( SaveBtn.Visible )
            {
                EnableProjectForm( false );
                ProjectNameJSALabelUC.ShowError = false;
                ShowProjectView();
            }
            else
            {
                SessionState2.SetDocPath( String.Empty );
                if ( ProjectTreeView.SelectedNode != null )
                {
                    ProjectTreeView.SelectedNode.Selected = false;
                }
                if ( CancelClick != null )
                {
                    CancelClick( this, EventArgs.Empty );
                }
            }
        }

        protected void OpenButton_Click( object sender, EventArgs e )
        {
            if ( ProjectTreeModel != null )
            {
                // Loads the selected project's document into the session; a missing document
                // leaves GetProject null, and the else branch handles that.
                SessionState2.SetProject( (DocProject)ProjectTreeModel.GetDocProject( Project ) );
            }

            if ( SessionState2.GetProject() != null )
            {
                // Clears the five histories in the session before the floor plan page opens.
                SessionState2.GetStructureHistory().Reset();
                SessionState2.GetSheetConfigHistory().Reset();
                SessionState2.GetTimeSwitchHistory().Reset();
                SessionState2.GetChartHistory().Reset();
                SessionState2.GetStoreSceneHistory().Reset();

                _Logger.Debug( "Page.Response.Redirect( FloorPlan.PagePath )" );
                EldalorNaviPage.RedirectSafely(Response, FloorPlan.PagePath);
            }
            else
            {
                // Open Project Error
                SessionState2.SetDocPath( String.Empty );
                if ( OpenProjectFailed != null )
                {
                    OpenProjectFailed( this, EventArgs.Empty );
                }
                _Logger.Warn( "Open Project doc is null" );
            }
        }

        protected void DeleteBtn_Click( object sender, EventArgs e )
        {
            _Logger.Debug( "click DeleteBtn" );
            // A failed delete is stored as the session's last error instead of thrown, and the
            // start view is shown in any case.
            try
            {
                ProjectTreeModel.DeleteProject( Project );
            }
            catch ( Exception ex )
            {
                SessionState2.SetLastError( ex );
            }
            //StartView
            MultiView multiView = ( (_Default) Page ).MultiView;
            View startView = ( (_Default) Page ).StartView;
            // The tree is rebuilt with no selection and the doc path cleared, because the deleted
            // entry can no longer be selected.
            ProjectTreeBuilder.FillProjectTree( ProjectTreeView, ProjectTreeModel, string.Empty );
            multiView.SetActiveView( startView );
            SessionState2.SetDocPath( String.Empty );
        }

        protected void UpdateBtn_Click( object sender, EventArgs e )
        {
            EnableProjectForm( true );
        }

        protected void BtnDuplicate_Click( object sender, EventArgs e )
        {
            // Resets both name fields and the error marker before showing the duplicate view, so
            // nothing from an earlier attempt remains.
            InitDuplicateView();
            MultiViewProjectOptions.SetActiveView( ViewDuplicate );
        }

        protected void BtnExport_Click( object sender, EventArgs e )
        {
            MultiViewProjectOptions.SetActiveView( ViewExport );
        }

        protected void BtnCancel_Click( object sender, EventArgs e )
        {
            MultiViewProjectOptions.SetActiveView( ViewProjectOptions );
        }

        /// <summary>
        /// After a successful duplicate the doc path already names the copy, so the options view
        /// and the tree both show the copy.
        /// </summary>
        protected void BtnOk_Click( object sender, EventArgs e )
        {
            if ( CheckFormValue() )
            {
                if ( duplicateProject() )
                {
                    ShowProjectView();
                    ProjectTreeBuilder.FillProjectTree(ProjectTreeView, ProjectTreeModel, SelectedProject);
                }
                else
                {
                    OpenProjectFailed( this, EventArgs.Empty );
                }
            }
        }
       
        /// <summary>
        /// Downloads the selected project; a project whose folder cannot be opened is removed from
        /// the collection and the host is told.
        /// </summary>
        protected void BtnExportOK_Click( object sender, EventArgs e )
        {
            if ( DocumentSession.Open( SelectedProject ) == null )
            { 
                ProjectTreeModel.RemoveProject( SelectedProject );
                SessionState2.SetDocPath( String.Empty );
                if ( OpenProjectFailed != null )
                {
                    OpenProjectFailed( this, EventArgs.Empty );
                }
            }
            else
            {
                EldalorDocProject exportProject = ProjectTreeModel.GetDocProject( Project );
                // A project stored with a version other than StringResources.VERSION is saved and
                // reloaded first, so the CSV and archive use the current format.
                if ( exportProject.Version != StringResources.VERSION )
                {
                    ProjectTreeModel.SaveProject( Project, false );
                    exportProject = ProjectTreeModel.GetDocProject( Project );
                }

                CsvExporter.ExportProjectCsv( exportProject );

                string path_to_file = SelectedProject;
                // The selection controls the extension: the first item gives ".fapzip" and any
                // other gives ".zip". "My Plan" with the second item gives "My_Plan.zip", and the
                // redirect becomes
                // "Controllers/DownloadProjectController.ashx?.zip=true&filename=My_Plan.zip".
                path_to_file = path_to_file.Replace( ' ', '_' );
                string file_extention = ( RadioBtnList_Export_Type.SelectedIndex == 0 ? ".fapzip" : ".zip" );
                path_to_file = path_to_file + file_extention;
                path_to_file = Server.UrlEncode( path_to_file );
                SessionState2.SetIsValid( true );
                EldalorNaviPage.RedirectSafely(Response,"Controllers/DownloadProjectController.ashx?" + file_extention
                                            + "=true" + "&filename=" + path_to_file);
            }
        }

        protected void BtnExportCancel_Click( object sender, EventArgs e )
        {
            MultiViewProjectOptions.SetActiveView( ViewProjectOptions );
        }

        #region Internal Methods

        /// <summary>
        /// Edit mode disables the project tree and the create link so the selection cannot change
        /// while the form is open; leaving edit mode reverses this. In both directions any pending
        /// message is cleared.
        /// </summary>
        private void EnableProjectForm( bool enable )
        {
            LinkButton createProjectLinkBtn = ( (_Default) Page ).CreateProjectLinkBtn;

            ProjectTreeView.Enabled = !enable;
            createProjectLinkBtn.Enabled = !enable;
            UpdateBtn.Visible = !enable;
            SaveBtn.Visible = enable;
            EldalorProjectNameTextBox2.Enabled = enable;
            EldalorProjectAuthorNameTextBox.Enabled = enable;
            _ErrorInfo = String.Empty;
        }

        /// <summary>
        /// Rebinding from the model discards text the user has not saved.
        /// </summary>
        internal void ShowProjectView()
        {
            MultiViewProjectOptions.SetActiveView( ViewProjectOptions );
            DataBind();
        }

        /// <summary>
        /// Copies the selected project's document under the name in TxtNewProjectName, adds a new
        /// entry with that name to the collection, and writes the copy to the workspace with
        /// ProjectExporter.Export. The doc path moves to the new name whatever Export returns; when
        /// the source document is missing the path is cleared and false is returned.
        /// </summary>
        private bool duplicateProject()
        {
            string newProjectName = TxtNewProjectName.Text;
            EldalorDocProject oldDocument = ProjectTreeModel.GetDocProject( Project );            
            if ( oldDocument != null )
            {              
                EldalorDocProject projectClone = (EldalorDocProject)oldDocument.DeepClone();
                var projectInfo = new EldalorDocProjectInfo( newProjectName, projectClone );
                var new_Project = new ProjectEntry( newProjectName, projectInfo,null );              
                ProjectTreeModel.AddProject( new_Project );
                // The clone gets the info object that carries the new name before it is exported.
                projectClone.Info = projectInfo;
                bool saveResult = false;
                saveResult = ProjectExporter.Export( DocumentSession, projectClone );
                SessionState2.SetDocPath( projectInfo.Name );
                return saveResult;
            }
            else
            {
                SessionState2.SetDocPath( String.Empty );
                _Logger.Warn( "BtnCopy_Click doc is null" );
                return false;
            }
        }

        /// <summary>
        /// The error marker is set first and cleared only when both checks pass. Invalid characters
        /// and an empty name share the empty-name message, and uniqueness is checked against the
        /// workspace directories.
        /// </summary>
        private bool CheckFormValue()
        {
            JSALabelUC_NewProjectName.ShowError = true;
            string newProjectName = TxtNewProjectName.Text;
            bool isValid = NameValidator.IsValidShortName( newProjectName );
            if ( !isValid || String.IsNullOrEmpty( newProjectName ) )
            {
                ErrorMessageID.Text = StringResources.getProjectNameEmptyError();
                return false;
            }
            bool containsProject = DocumentSession != null && DocumentSession.Exists( newProjectName );
            if ( containsProject )
            {
                ErrorMessageID.Text = StringResources.getProjectNameExistsError();
                return false;
            }
            JSALabelUC_NewProjectName.ShowError = false;
            return true;
        }

        private void InitDuplicateView()
        {
            TxtOriginalProjectName.Text = SelectedProject;
            JSALabelUC_NewProjectName.ShowError = false;
            TxtNewProjectName.Text = string.Empty;
        }

        private void ShowExportOption()
        {
            // secured list items are disabled, when software is locked
            ListItem secured_item = null;
            // The second list item is the secured export type; if the list has fewer items, no
            // change is made.
            try { secured_item = RadioBtnList_Export_Type.Items[1]; }
            catch (IndexOutOfRangeException ioore) { _Logger.Error(ioore.Message,ioore); }
            if (secured_item != null)
            {
                string secureOption = StringResources.securedExportOption();
                // Unless the application is unlocked, the secured option shows a deactivated note
                // and is disabled.
                if(Global.EldalorNaviState != Global.ApplicationState.unlocked)
                    secureOption = secureOption + " - " + StringResources.getDeactivatedLJAMessage();
                secured_item.Text = secureOption;
                secured_item.Enabled = Global.EldalorNaviState == Global.ApplicationState.unlocked;
                // Mono's RadioButtonList renders a disabled item as enabled; its attributes are rendered.
                secured_item.Attributes.Remove("disabled");
                if (!secured_item.Enabled) secured_item.Attributes.Add("disabled", "disabled");
               
            }
        }

        /// <summary>
        /// Chooses the page's info text by the active view; in the options view it depends on the
        /// dirty flag that OnPreRender has just set.
        /// </summary>
        private void ShowCurrentInfoText()
        {
            View currentView = MultiViewProjectOptions.GetActiveView();
            if ( currentView == ViewProjectOptions )
            {
                if ( SessionState2.GetIsDirty() == false )
                {
                    SetInfoText( StringResources.getReadModiProjectMessage() );
                }
                else
                {
                    SetInfoText( StringResources.getMandatoryFieldMessage() );
                }
            }
            else if ( currentView == ViewDuplicate )
            {
                SetInfoText( StringResources.getProjectDuplicateMessage() );
            }
            else if ( currentView == ViewExport )
            {
                SetInfoText( StringResources.getExportProjectMessage() );
            }
        }
        #endregion
    }
}
