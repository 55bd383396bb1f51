/*
 * Manages user accounts from an admin view. A tree lists every user except the guest, and the
 * buttons switch a MultiView between a default view and child controls for creating a user,
 * renaming one or changing a password, whose confirm and cancel events come back to the handlers
 * here. Selecting a node stores the user name in the session; rename and change password later act
 * on that stored name, and delete acts on the current tree selection. Between requests,
 * OnPreRender writes the active view ID to a cookie that Page_Load reads back, and the tree's
 * expanded state is saved on unload and restored on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.Controls.UserManagementUCs.Admin
{
    /// <summary>
    /// This Controller realize the admin view of the User Management
    /// -> Admin View give the admin the possibility to create an
    /// -> new user, delete an existing user, change the password
    /// -> of a user and rename exisint users
    /// </summary>
    public class AdminUC : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set again on every Page_Load, which runs before the postback event handlers below that
        /// use it.
        /// </summary>
        private UserRepository users;

        protected System.Web.UI.WebControls.Button BtnCreateUser;
        protected System.Web.UI.WebControls.Button BtnDeleteUser;
        protected AjaxControlToolkit.ConfirmButtonExtender BtnDeleteUser_ConfirmButtonExtender;
        protected System.Web.UI.WebControls.Button BtnRenameUser;
        protected System.Web.UI.WebControls.Button BtnChangePassword;
        protected System.Web.UI.WebControls.MultiView MultiViewAdmin;
        protected System.Web.UI.WebControls.View ViewDefault;
        protected System.Web.UI.WebControls.TreeView TreeViewUsers;
        protected System.Web.UI.WebControls.View ViewCreateUser;
        protected CreateUserUC CreateUserUC;
        protected System.Web.UI.WebControls.View ViewRenameUser;
        protected RenameUserUC RenameUserUC;
        protected System.Web.UI.WebControls.View ViewChangePassword;
        protected ChangePasswordUC changePassword;

        #region "Defaults"

        /// <summary>
        /// constructor
        /// </summary>
        public AdminUC()
        {

        }

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventsArgs e</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            users = ApplicationHost.GetInstance().GetUserRepository();

            // The tree is filled only on the first request; on postbacks the existing nodes and
            // selection are kept from the control's own state.
            if (!IsPostBack)
            {
                OnLoadAdminView();
            }

            // CONFIGURE DELETE USER CONFIRM BUTTON
            if (TreeViewUsers.SelectedNode != null)
            {
                // The confirmation text is set on every load; a new selection sets it again in
                // TreeViewUsers_SelectedNodeChanged.
                BtnDeleteUser_ConfirmButtonExtender.ConfirmText = string.Format(StringResources.DeleteUserConfirmation(), TreeViewUsers.SelectedNode.Value);
            }

            // reload/restore last visible view
            if (!string.IsNullOrEmpty(SessionState2.GetExportName()) && Request.Cookies["activeviewname"] != null)
            {
                // The cookie is written in OnPreRender, so this restores the view that was shown
                // on the previous response, as long as a user name is stored in the session.
                string activeViewName = Request.Cookies["activeviewname"].Value;
                // An ID that matches no view falls back to ViewDefault in the string overload.
                ActivateView(activeViewName);
            }

            // restore select TreeView node, if username has been changed
            if (!string.IsNullOrEmpty(SessionState2.GetExportName()))
            {
                // Restores the tree's expanded state saved in OnUnload, passing the remembered
                // user name as well.
                TreeViewStateStore.RestoreExpandedState(TreeViewUsers, SessionState2.GetExportName());
            }

            // Change password, delete and rename need a selected node; create user stays enabled
            // either way.
            ShowOnButtonsOfAdminView();
        }
        #endregion

        #region "Eventhandler"
        protected void BtnCreateUser_Click(object sender, System.EventArgs e)
        {
            ActivateView(this.ViewCreateUser);
            // Empties the name box so a name from an earlier create attempt is not shown again.
            CreateUserUC.ClearUserName(string.Empty);
        }

        protected void BtnDeleteUser_Click(object sender, System.EventArgs e)
        {
            if (TreeViewUsers.SelectedNode != null)
            {
                string name = TreeViewUsers.SelectedNode.Value;
                // Deletes the user named by the tree selection itself, not by the name stored in
                // the session.
                users.Delete(name);
            }

            // Rebuilds the list even if nothing was deleted, and clearing the nodes also drops the
            // selection.
            OnLoadAdminView();
        }

        protected void BtnRenameUser_Click(object sender, System.EventArgs e)
        {
            ActivateView(this.ViewRenameUser);
            // The old name comes from the session, which is only updated when the tree selection
            // changes.
            RenameUserUC.SetOldUserName(SessionState2.GetExportName());
        }

        protected void BtnChangePassword_Click(object sender, System.EventArgs e)
        {
            ActivateView(this.ViewChangePassword);
            changePassword.SetUserName(SessionState2.GetExportName());
        }

        protected void Admin_OnCancelClick(object sender, System.EventArgs e)
        {
            ActivateView(this.ViewDefault);
        }

        /// <summary>
        /// Handles the rename confirmation. If Rename returns false, the rename view stays open and
        /// shows the error.
        /// </summary>
        protected void CreateUser_OnRenameClick(object sender, System.EventArgs e)
        {
            string oldName = SessionState2.GetExportName();

            // The old name is the one stored in the session and the new name is read from the
            // rename control.
            if (users.Rename(oldName, this.RenameUserUC.GetNewUserName()))
            {
                ActivateView(this.ViewDefault);
                OnLoadAdminView();

                // RESET TEXTBOX
                this.RenameUserUC.ClearNewUserName(string.Empty);
            }
            else
            {
                this.RenameUserUC.ShowError(StringResources.UserExists());
            }
        }

        protected void CreateUser_OnCreateClick(object sender, System.EventArgs e)
        {
            // A false result means the name already exists, and the create view stays open with
            // the error.
            if (users.CreateAndSaveUser(this.CreateUserUC.GetUserName()))
            {
                // The account is created first and then loaded again by name, so that its password
                // hash can be saved.
                var user = users.LoadUser(this.CreateUserUC.GetUserName());
                user.SavePasswordHash(UserAccount.ComputeHash(this.CreateUserUC.GetPassword()));

                ActivateView(this.ViewDefault);
                OnLoadAdminView();
            }
            else
            {
                this.CreateUserUC.ShowError(StringResources.UserAlreadyExists());
            }
        }

        protected void ChangePassword_OnChangeClick(object sender, System.EventArgs e)
        {
            // Acts on the user name stored in the session when the tree selection last changed.
            var user = users.LoadUser(SessionState2.GetExportName());
            user.SavePasswordHash(UserAccount.ComputeHash(this.changePassword.GetNewPassword()));

            ActivateView(this.ViewDefault);
            OnLoadAdminView();
        }

        /// <summary>
        /// set cookie before save on server
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            // ====== SET COOKIE ======
            // set cookie last active view 
            HttpCookie cookie = new HttpCookie("activeviewname");
            // Stores the ID of the view being rendered so that the next Page_Load can reactivate
            // it. The cookie lasts one hour.
            cookie.Value = MultiViewAdmin.GetActiveView().ID;
            cookie.Expires = System.DateTime.Now.AddHours(1);
            Response.SetCookie(cookie);

            // configure buttons
            UpdateButtonStatesOfActiveView();

            // dont delete himself
            if (TreeViewUsers.SelectedNode != null)
            {
                var name = TreeViewUsers.SelectedNode.Value;
                // The administrator account can be neither deleted nor renamed, so both buttons
                // are switched to their disabled state for that node.
                if (name == AppPaths.NameAdministrator)
                {
                    ButtonStyles.ApplyButtonState(BtnDeleteUser, ButtonStyles.ButtonCommand.DeleteUserDisabled, false);
                    ButtonStyles.ApplyButtonState(BtnRenameUser, ButtonStyles.ButtonCommand.RenameUserDisabled, false);
                }
            }
            else
            {
                // With no selected node, every action that needs a user is shown as disabled.
                ButtonStyles.ApplyButtonKind(BtnChangePassword, ButtonStyles.ButtonCommand.ChangePasswordDisabled);
                ButtonStyles.ApplyButtonKind(BtnDeleteUser, ButtonStyles.ButtonCommand.DeleteUserDisabled);
                ButtonStyles.ApplyButtonKind(BtnRenameUser, ButtonStyles.ButtonCommand.RenameUserDisabled);
            }

            base.OnPreRender(e);

        }

        // remember the name of the selected user
        protected void TreeViewUsers_SelectedNodeChanged(object sender, EventArgs e)
        {
            // Later rename and change password requests read this stored name, not the tree
            // selection.
            SessionState2.SetExportName(TreeViewUsers.SelectedNode.Value);
            // The page renders after this event: without the text of the new selection, the next
            // delete would post without asking.
            BtnDeleteUser_ConfirmButtonExtender.ConfirmText = string.Format(StringResources.DeleteUserConfirmation(), TreeViewUsers.SelectedNode.Value);
        }

        // Save selected TreeView nodes
        protected override void OnUnload(EventArgs e)
        {
            // Saved on every unload, so that the next Page_Load can restore it.
            TreeViewStateStore.SaveExpandedState(TreeViewUsers);
            base.OnUnload(e);
        }

        #endregion


        #region "helper"

        /// <summary>
        /// Only sets Enabled. OnPreRender applies the visual button styles afterwards.
        /// </summary>
        private void ShowOnButtonsOfAdminView()
        {
            bool nodeSelected = TreeViewUsers.SelectedNode != null;

            this.BtnChangePassword.Enabled = nodeSelected;
            this.BtnDeleteUser.Enabled = nodeSelected;
            this.BtnRenameUser.Enabled = nodeSelected;
        }

        /// <summary>
        /// OnLoad Admin View
        /// </summary>
        private void OnLoadAdminView()
        {
            // List
            TreeViewUsers.Nodes.Clear();
            var userList = new System.Collections.Generic.List<string>();
            // Reads the repository directly rather than the users field, then leaves out the guest
            // account.
            foreach (var user in ApplicationHost.GetInstance().GetUserRepository())
            {
                if (user.GetUserName() != AppPaths.NameGuest)
                {
                    userList.Add(user.GetUserName());
                }
            }
            // Sorts with the default string comparer. For example, the names "bob", "Admin" and
            // "guest" become the nodes "Admin", "bob".
            userList.Sort();

            foreach (var item in userList)
            {
                TreeViewUsers.Nodes.Add(new TreeNode(item));
            }

            // Buttons
            ShowOnButtonsOfAdminView();
        }

        /// <summary>
        /// Maps a view ID, such as the one restored from the cookie, to a View. Any unknown or
        /// empty ID selects ViewDefault.
        /// </summary>
        private void ActivateView(string algoTag)
        {
            View view = null;

            if (this.ViewChangePassword.ID == algoTag)
            {
                view = ViewChangePassword;
            }
            else if (this.ViewCreateUser.ID == algoTag)
            {
                view = ViewCreateUser;
            }
            else if (this.ViewRenameUser.ID == algoTag)
            {
                view = ViewRenameUser;
            }
            else
            {
                view = ViewDefault;
            }
            
            ActivateView(view);
        }


        private void ActivateView(View aView)
        {
            MultiViewAdmin.SetActiveView(aView);
        }

        /// <summary>
        /// Resets all four buttons to inactive. UpdateButtonStatesOfActiveView then marks at most
        /// one of them active.
        /// </summary>
        private void CreateButtonStates()
        {
            ButtonStyles.ApplyButtonState(BtnChangePassword, ButtonStyles.ButtonCommand.ChangePasswordInactive, false);
            ButtonStyles.ApplyButtonState(BtnCreateUser, ButtonStyles.ButtonCommand.CreateUserInactive, false);
            ButtonStyles.ApplyButtonState(BtnRenameUser, ButtonStyles.ButtonCommand.RenameUserInactive, false);
            ButtonStyles.ApplyButtonState(BtnDeleteUser, ButtonStyles.ButtonCommand.DeleteUserInactive, false);
        }
        private void UpdateButtonStatesOfActiveView()
        {
            View activeView = MultiViewAdmin.GetActiveView();

            CreateButtonStates();

            // For ViewDefault no branch matches, so all buttons stay inactive.
            if (ViewChangePassword == activeView)
            {
                ButtonStyles.ApplyButtonState(BtnChangePassword, ButtonStyles.ButtonCommand.ChangePasswordActive, true);
                return;
            }

            if (ViewCreateUser== activeView)
            {
                ButtonStyles.ApplyButtonState(BtnCreateUser, ButtonStyles.ButtonCommand.CreateUserActive, true);
                return;
            }

            if (ViewRenameUser == activeView)
            {
                ButtonStyles.ApplyButtonState(BtnRenameUser, ButtonStyles.ButtonCommand.RenameUserActive, true);
                return;
            }
        }

#endregion
    }
}
