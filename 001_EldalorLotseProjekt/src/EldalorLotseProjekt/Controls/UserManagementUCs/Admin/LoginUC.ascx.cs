/*
 * Shows a login line that names the current user, or a guest notice with a login link, and
 * switches to a login form on request. A login hashes the entered password, compares it with the
 * stored hash and puts the matching user in the session. Logout puts the guest account in the
 * session instead. Both paths clear the open project and template project from the session and
 * redirect to the same URL, so the whole page is built again for the new user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.Controls.UserManagementUCs.Admin
{
    /// <summary>
    /// This Controller invoke the login
    /// </summary>
    public class LoginUC : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.MultiView MultiViewLogin;
        protected System.Web.UI.WebControls.View ViewLoginInfo;
        protected System.Web.UI.WebControls.Label LabelLoginInfo;
        protected System.Web.UI.WebControls.LinkButton LinkBtnLogout;
        protected System.Web.UI.WebControls.LinkButton LinkBtnLogin;
        protected System.Web.UI.WebControls.View ViewLogin;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label UserNameLabel;
        protected System.Web.UI.WebControls.TextBox UserName;
        protected System.Web.UI.WebControls.RequiredFieldValidator UserNameRequired;
        protected System.Web.UI.WebControls.Label PasswordLabel;
        protected System.Web.UI.WebControls.TextBox Password;
        protected System.Web.UI.WebControls.CheckBox RememberMe;
        protected System.Web.UI.WebControls.Literal FailureText;
        protected System.Web.UI.WebControls.Button LoginButton;


        #region "Default"

        /// <summary>
        /// constructor
        /// </summary>
        public LoginUC()
        {

        }

        /// <summary>
        /// Page Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs before the click handlers, so every request starts on the info view. A handler
            // then switches to the login form only when it is needed.
            OffLoginState();
            MultiViewLogin.SetActiveView(ViewLoginInfo);
        }

        /// <summary>
        /// LoginButton Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LoginButton_Click(object sender, System.EventArgs e)
        {
            // HasLogin also sets the session user when the name and password match.
            if (HasLogin(UserName.Text, Password.Text))
            {
                MultiViewLogin.SetActiveView(ViewLoginInfo);
                // Projects opened by the previous user are cleared before the page is reloaded.
                ResetActiveProject();
                // Redirects to the current URL, so the page is requested again and rendered for
                // the user who is now logged in.
                this.Context.Response.Redirect(this.Context.Request.Url.ToString());
            }
            else
            {
                // An unknown name and a wrong password give the same message, and the form is
                // shown again.
                FailureText.Text = StringResources.FailureText();
                MultiViewLogin.SetActiveView(ViewLogin);
            }
        }

        /// <summary>
        /// LoginButton Event
        /// set view login active
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkBtnLogin_Click(object sender, System.EventArgs e)
        {
            MultiViewLogin.SetActiveView(ViewLogin);
        }

        /// <summary>
        /// Logoutbutton Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkBtnLogout_Click(object sender, System.EventArgs e)
        {
            // Login as Guest
            var manager = ApplicationHost.GetInstance().GetUserRepository();
            // Logging out means switching to the guest account loaded from the repository.
            var user = manager.LoadUser(AppPaths.NameGuest);

            SessionState2.SetUser(user);

            ResetActiveProject();
            this.Context.Response.Redirect(this.Context.Request.Url.ToString());
        }

        #endregion


        #region "helper"

        /// <summary>
        /// view login button or logout button
        /// </summary>
        private void OffLoginState()
        {
            string status = string.Empty;

            // Guest status is decided by comparing the name with the guest account name.
            if (SessionState2.GetUser().GetUserName() == AppPaths.NameGuest)
            {
                // not login
                status = StringResources.LoginFromGuest();
                LinkBtnLogout.Visible = false;
                LinkBtnLogin.Visible = true;               
            }
            else
            {
                status = SessionState2.GetUser().GetUserName();
                LinkBtnLogout.Visible = true;
                LinkBtnLogin.Visible = false;
            }

            // The label shows the login info text, then "; ", then either the guest notice or the
            // user's name.
            LabelLoginInfo.Text = StringResources.LoginInfo() + "; " + status;
        }

        /// <summary>
        /// check login with username and password
        /// </summary>
        /// <param name="name">String-Value</param>
        /// <param name="password">String-Value</param>
        /// <returns>TRUE if login exist</returns>
        private bool HasLogin(string name, string password)
        {
            var users = ApplicationHost.GetInstance().GetUserRepository();
            // The result is checked against null below, so a name with no stored account fails the
            // login.
            var userLogin = users.LoadUser(name);
            // The password is hashed before the lookup result is checked, and only the hashes are
            // compared.
            var hashPassword = UserAccount.ComputeHash(password);
            
            if( userLogin != null && userLogin.MatchesPasswordHash(hashPassword) ) 
            {
                // login is secured
                SessionState2.SetUser(userLogin);

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// forget the projects opened before the user changed
        /// </summary>
        private void ResetActiveProject()
        {
            // Both the template project and the project are cleared whenever the user changes.
            SessionState2.SetTemplateProject(null);
            SessionState2.SetProject(null);
        }



        #endregion

    }
}
