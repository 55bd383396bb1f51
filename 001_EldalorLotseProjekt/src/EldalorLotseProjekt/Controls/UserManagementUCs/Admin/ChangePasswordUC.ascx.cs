using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EldalorLotseProjekt.Controls.UserManagementUCs.Admin
{
    /// <summary>
    /// This Controller change the password of an user
    /// </summary>
    public class ChangePasswordUC : System.Web.UI.UserControl
    {

        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label UserNameLabel;
        protected System.Web.UI.WebControls.TextBox TxtUserName;
        protected System.Web.UI.WebControls.Label NewPasswordLabel;
        protected System.Web.UI.WebControls.TextBox TxtNewPassword;
        protected System.Web.UI.WebControls.Label ConfirmNewPasswordLabel;
        protected System.Web.UI.WebControls.TextBox TxtConfirmNewPassword;
        protected System.Web.UI.WebControls.Literal FailureText;
        protected System.Web.UI.WebControls.Button CancelPushButton;
        protected System.Web.UI.WebControls.Button ChangePasswordPushButton;

        /// <summary>
        /// CancelClick Event 
        /// user can cancel the password change
        /// </summary>
        public event EventHandler CancelClick;

        /// <summary>
        /// ChangeClick Event 
        /// user can confirm the new password
        /// </summary>
        public event EventHandler ChangeClick;

        /// <summary>
        /// public constructor for ChangePasswordUC
        /// </summary>
        public ChangePasswordUC()
        {

        }

        #region "properties"
        /// <summary>
        /// set the old username to locked
        /// </summary>
        /// <param name="name"></param>
        internal void SetUserName(string name)
        {
            // Shows which user's password is being changed; the parent saves for the session's
            // user, not for this text.
            TxtUserName.Text = name;
        }

        /// <summary>
        /// get the new passwort from password textbox
        /// </summary>
        internal string GetNewPassword()
        {
            return TxtNewPassword.Text;
        }

        /// <summary>
        /// get passwo0rd from confirmpassword textbox
        /// </summary>
        internal string GetConfirmPassword()
        {
            return TxtConfirmNewPassword.Text;
        }

        /// <summary>
        /// setter for failureTextbox
        /// </summary>
        internal void ShowFailure(string text)
        {
            this.FailureText.Text = text;
        }
        #endregion

        #region "eventhandler"

        /// <summary>
        /// Page Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Button Event 
        /// passwort button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ChangePasswordPushButton_Click(object sender, System.EventArgs e)
        {
            // if password is wrong, error-message
            if (GetNewPassword() != GetConfirmPassword())
            {
                // Nothing is raised on a mismatch, so the parent never saves a password that was
                // not confirmed.
                this.ShowFailure(StringResources.PasswordMatch());
                return;
            }

            // new passwort confirmed
            if (ChangeClick != null)
            {
                // The parent reads the new password itself through GetNewPassword when it handles
                // this event.
                ChangeClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Button Event
        /// cancel button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CancelPushButton_Click(object sender, System.EventArgs e)
        {
            // cancel button click
            if (CancelClick != null)
            {
                // Raised only if a listener is attached; with none, the click does nothing.
                CancelClick(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
