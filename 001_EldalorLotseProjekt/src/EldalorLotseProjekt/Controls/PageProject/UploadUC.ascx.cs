/*
 * Imports a project archive in two steps: first a ".fapzip" upload is saved into a folder for the
 * current session, then the user picks a project name and the archive is extracted into a new
 * project directory and registered. All fields are rebuilt in Page_Load on each request from the
 * session user and from Txt_OldPrjName, which carries the uploaded file's base name from the
 * upload postback to the save postback. AddProjectToProjectTree registers the extracted project
 * and exports it, and undoes both when the export fails. Both the save and cancel paths delete the
 * session folder, except when saving throws.
 */
#region

using System;
using System.IO;
using System.Web.UI.WebControls;
using BelviVel;
using Ionic.Zip;
using log4net;


#endregion

namespace EldalorLotseProjekt.Controls.PageProject
{
    public class UploadUC : System.Web.UI.UserControl
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(UploadUC));

        protected MultiView MultiView1;
        protected View View_UploadProject;
        protected Label Label1;
        protected FileUpload FileUpload_project;
        protected Literal FileImportError;
        protected Button Btn_cancel;
        protected Button Btn_upload;
        protected View View_SaveImportedProject;
        protected Label Label3;
        protected Label Label_oldPrjName;
        protected TextBox Txt_OldPrjName;
        protected Label Label_newPrjName;
        protected TextBox Txt_newPrjName;
        protected Literal SaveImportedProjectError;
        protected Button Btn_CancelSave;
        protected Button Btn_Save;

        private UserAccount _UserAccount;
        private ProjectCollection _ProjectTreeModel;
        private string _OriginalProjectName = String.Empty;
        private string _OriginalVirtualFileName = String.Empty;
        private string _ProjectPathString = String.Empty;

        public event EventHandler CancelClick;
        public event EventHandler SaveClick;

        protected void Page_Load( object sender, EventArgs e )
        {
            _UserAccount = SessionState2.GetUser();
            _ProjectTreeModel = _UserAccount.GetProjects();
            // Path.GetFileName drops any directory part; for "Alpha" this gives "Alpha" and so
            // "Alpha.fapzip", the name under which Btn_upload_Click stored the file.
            _OriginalProjectName = Path.GetFileName( Txt_OldPrjName.Text );
            _OriginalVirtualFileName = _OriginalProjectName + ".fapzip";
            _ProjectPathString = _UserAccount.GetDirectories().GetRootPath();
        }

        protected void Btn_cancel_Click( object sender, EventArgs e )
        {
            if ( CancelClick != null )
            {
                CancelClick( this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Only an extension of exactly ".fapzip" is accepted, compared case-sensitively, so
        /// "plan.FAPZIP" is rejected; this keeps the saved file name equal to the one Page_Load
        /// rebuilds.
        /// </summary>
        protected void Btn_upload_Click( object sender, EventArgs e )
        {
            var messages = String.Empty;
            if ( FileUpload_project.HasFile )
            {
                var extension = Path.GetExtension( FileUpload_project.FileName );
                messages += ( extension != ".fapzip" ? StringResources.getInvalidExtensionMessage() + @"<br>" : String.Empty );
                if ( messages.Length > 0 )
                {
                    FileImportError.Text = messages;
                    return;
                }
                MultiView1.SetActiveView( View_SaveImportedProject );
                // Both name boxes start as the upload's base name; the old-name box is what later
                // postbacks use to find the file.
                Txt_newPrjName.Text = Path.GetFileNameWithoutExtension( FileUpload_project.FileName );
                Txt_OldPrjName.Text = Path.GetFileNameWithoutExtension( FileUpload_project.FileName );
                string destinationString = Path.Combine( AppPaths.GetSessionPath(_ProjectPathString, Session.SessionID), FileUpload_project.FileName );
                FileUpload_project.SaveAs( destinationString );
            }
            else
            {
                FileImportError.Text = StringResources.getImportError();
            }
        }

        protected void Btn_CancelSave_Click( object sender, EventArgs e )
        {
            DeleteTemporaryExtractedFolder();
            MultiView1.SetActiveView( View_UploadProject );
        }

        /// <summary>
        /// Checks the new name's characters against NameValidator and checks uniqueness against the
        /// project collection. It then extracts the archive only if it holds the project file, and
        /// each entry is extracted only when it resolves inside the new project directory.
        /// </summary>
        protected void Btn_Save_Click( object sender, EventArgs e )
        {
            string newProjectName = Txt_newPrjName.Text;
            if ( !NameValidator.IsValidShortName( newProjectName ) )
            {
                SaveImportedProjectError.Text = StringResources.getProjectNameEmptyError();
                return;
            }
            // AddProjectToProjectTree strips this extension again to get the project name.
            string saveFolder = newProjectName + ".fapzip";
            string sourceLocation = Path.Combine( AppPaths.GetSessionPath(_ProjectPathString, Session.SessionID), _OriginalVirtualFileName );
            bool containsProject = _ProjectTreeModel.GetProject( newProjectName ) != null;
            if ( !containsProject )
            {
                try
                {
                    using ( ZipFile archive = ZipFile.Read( sourceLocation ) )
                    {
                        if ( archive.ContainsEntry( StringResources.getProjectFile() ) )
                        {
                            ExportTarget currProject = _UserAccount.GetDirectories().Create( newProjectName );
                            String projectPath = currProject.GetProjectDirectory();
                            foreach ( ZipEntry entry in archive )
                            {
                                if ( !IsInsideFolder( projectPath, entry.FileName ) )
                                {
                                    _Logger.Warn( "Skipping archive entry outside of project folder: " + entry.FileName );
                                    continue;
                                }
                                // Existing files in the project directory are overwritten without
                                // a prompt.
                                entry.Extract( projectPath, ExtractExistingFileAction.OverwriteSilently );
                            }
                            AddProjectToProjectTree( _UserAccount.GetDirectories(), _ProjectTreeModel, saveFolder );
                            if ( SaveClick != null )
                            {
                                SaveClick( this, EventArgs.Empty );
                            }
                        }
                        else
                        {
                            FileImportError.Text = StringResources.getInvalidExtensionMessage();
                        }
                        archive.Dispose();
                    }
                    MultiView1.SetActiveView( View_UploadProject );
                }
                catch ( Exception ex )
                {
                    // On any exception the error is recorded and the method returns before the
                    // session folder is deleted.
                    SessionState2.SetLastError( ex );
                    _Logger.Error( ex.Message );
                    return;
                }
                DeleteTemporaryExtractedFolder();
            }
            else
            {
                SaveImportedProjectError.Text = StringResources.getProjectNameExistsError();
            }
        }

        /// <summary>
        /// Resolves the entry against the folder and tests the prefix after adding a trailing
        /// separator, so with the folder "/w/p" the entry "../x" resolves to "/w/x" and fails, and
        /// "/w/p2/a" does not pass as being under "/w/p". The test ignores case.
        /// </summary>
        private static bool IsInsideFolder( string folder, string entryName )
        {
            string basePath = Path.GetFullPath( folder );
            if ( !basePath.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string targetPath = Path.GetFullPath( Path.Combine( basePath, entryName ) );
            return targetPath.StartsWith( basePath, StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Any error, such as a folder that is already gone, is ignored.
        /// </summary>
        private void DeleteTemporaryExtractedFolder()
        {
            try
            {
                Directory.Delete( AppPaths.GetSessionPath(_ProjectPathString, Session.SessionID), true );
            }
            catch ( Exception ) {}
        }

        /// <summary>
        /// Reads the extracted project's info; when none is found nothing is registered. Otherwise
        /// the project is added, selected and exported, and a failed export removes it and clears
        /// the selection.
        /// </summary>
        private void AddProjectToProjectTree( WorkspaceDirectories documentSession, ProjectCollection projectTreeModel,
                                              string docName )
        {
            string projectName = Path.GetFileNameWithoutExtension( docName );
            try
            {
                var projectInfo = projectTreeModel.getProjectInfo( projectName, true );
                if ( projectInfo != null )
                {
                    projectInfo.Name = projectName;
                    var newProject = new ProjectEntry( projectName, projectInfo, documentSession.Open( projectName ) );
                    projectTreeModel.AddProject( newProject );
                    EldalorDocProject projectDoc = projectTreeModel.GetDocProject( newProject );
                    projectDoc.Info = projectInfo;
                    SessionState2.SetDocPath( projectName );
                    bool exportResult = ProjectExporter.Export( documentSession, projectDoc );
                    if ( !exportResult )
                    {
                        projectTreeModel.RemoveProject( projectName );
                        SessionState2.SetDocPath( String.Empty );
                    }
                }
            }
            catch ( Exception )
            {
                // Any exception deletes the new project directory and is rethrown to
                // Btn_Save_Click.
                _UserAccount.GetDirectories().Delete( projectName );
                throw;
            }
        }       
    }
}
