/*
 * Creates a new project from the entered name. SaveBtn_Click trims the name and checks it in
 * order: empty, allowed characters, then an existing project or directory. It then adds the
 * project to the user's collection, makes it the current document path, refills the projects tree
 * when the host is the projects page, and raises SaveClick. Each failed step stops with a message
 * through ShowError, which also sets the caption's error marker.
 */
#region

using System;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.App.Controller;
using log4net;

#endregion

namespace EldalorLotseProjekt.Controls.PageProject
{
    /// <summary>
    /// Creates a new, empty project under the entered name in the logged-in user's project
    /// collection. On success the new project becomes the current document path and SaveClick is
    /// raised; CancelClick returns to the host without a change.
    /// </summary>
    public class GenerateProjectUC : System.Web.UI.UserControl
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(GenerateProjectUC));

        protected Label projectNameLabel;
        protected JSALabelUC ProjectNameJSALabelUC;
        protected TextBox EldalorProjectNameTextBox;
        protected Literal ErrorInfo;
        protected Button CancelBtn;
        protected Button SaveBtn;

        public event EventHandler SaveClick;
        public event EventHandler CancelClick;

        /// <summary>
        /// Read from the session on every access. It is null when no user is logged in, and then a
        /// save does nothing.
        /// </summary>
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
        /// Empties the form; the host calls it each time the generator view is opened.
        /// </summary>
        public void JSAInit()
        {
            EldalorProjectNameTextBox.Text = String.Empty;
            ShowError(String.Empty);
        }

        protected void SaveBtn_Click( object sender, EventArgs e )
        {
            string name = EldalorProjectNameTextBox.Text.Trim();
            // The trimmed name is written back, so the box shows exactly the name that was
            // checked.
            EldalorProjectNameTextBox.Text = name;
            if ( ProjectTreeModel == null )
            {
                // Without a user the click returns silently, with no message.
                return;
            }
            if ( String.IsNullOrEmpty( name ) )
            {
                ShowError( StringResources.getProjectNameEmptyError() );
                return;
            }
            if ( !NameValidator.IsValidShortName( name ) )
            {
                ShowError( StringResources.getNotAllowedCharsDesc() );
                return;
            }
            // A directory of the user with the same name blocks the name as well, even when the
            // collection has no such project.
            if ( ProjectTreeModel.GetProject( name ) != null || SessionState2.GetUser().GetDirectories().Exists( name ) )
            {
                ShowError( StringResources.getProjectNameExistsError() );
                return;
            }
            // Adding can still fail after the checks above. The failure is logged and shown with
            // the same "name exists" text.
            if ( !ProjectTreeModel.TryAddProject( name ) )
            {
                _Logger.Warn( "Creating project " + name + " failed" );
                ShowError( StringResources.getProjectNameExistsError() );
                return;
            }
            ShowError( String.Empty );
            // The path is set before the tree is refilled and SaveClick is raised, so both see the
            // new project as the current document.
            SessionState2.SetDocPath( name );
            // Only the projects page has a tree to refill; the new name is passed along with the
            // collection.
            if ( Page is _Default )
            {
                ProjectTreeBuilder.FillProjectTree( ( (_Default) Page ).ProjectTreeView, ProjectTreeModel, name );
            }
            if ( SaveClick != null )
            {
                SaveClick( this, EventArgs.Empty );
            }
        }

        protected void CancelBtn_Click( object sender, EventArgs e )
        {
            // Cancel clears the message and the marker, so the next view starts clean.
            ShowError( String.Empty );
            if ( CancelClick != null )
            {
                CancelClick( this, EventArgs.Empty );
            }
        }

        private void ShowError( string message )
        {
            ErrorInfo.Text = message;
            // An empty message hides the marker, so ShowError(String.Empty) clears both.
            ProjectNameJSALabelUC.ShowError = !String.IsNullOrEmpty( message );
        }
    }
}
