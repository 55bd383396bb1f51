using System;
using System.Web;

namespace EldalorLotseProjekt.Controls.UserManagementUCs.Admin
{
    /// <summary>
    /// This Controller create a new user
    /// </summary>
   public class CreateUserUC : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label LabelCreateUser;
        protected System.Web.UI.WebControls.Label UserNameLabel;
        protected System.Web.UI.WebControls.TextBox TxtUserName;
        protected System.Web.UI.WebControls.RequiredFieldValidator UserNameRequired;
        protected System.Web.UI.WebControls.Label PasswordLabel;
        protected System.Web.UI.WebControls.TextBox TxtPassword;
        protected System.Web.UI.WebControls.Label ConfirmPasswordLabel;
        protected System.Web.UI.WebControls.TextBox TxtConfirmPassword;
        protected System.Web.UI.WebControls.Literal ErrorMessageID;
        protected System.Web.UI.WebControls.Button BtnReset;
        protected System.Web.UI.WebControls.Button BtnCreateUser;

        /// <summary>
        /// CancelClick event handler
        /// </summary>
        public event EventHandler CancelClick;

        /// <summary>
        /// CreateClick event handler
        /// </summary>
        public event EventHandler CreateClick;

        #region "Default"

        /// <summary>
        /// constructor
        /// </summary>
        public CreateUserUC()
        {
        }

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// get name from textbox
        /// </summary>
        internal string GetUserName()
        {
            return TxtUserName.Text;
        }

        /// <summary>
        /// set the new name
        /// </summary>
        /// <param name="name"></param>
        internal void ClearUserName(string name)
        {
            // Callers pass string.Empty here, which empties the name box.
            TxtUserName.Text = name;
        }

        /// <summary>
        /// get Password from textbox
        /// </summary>
        internal string GetPassword()
        {
            return TxtPassword.Text;
        }

        /// <summary>
        /// get Passwort from confirmtextbox
        /// </summary>
        internal string GetConfirmPassword()
        {
            return TxtConfirmPassword.Text;
        }

        /// <summary>
        /// set errormessage
        /// </summary>
        internal void ShowError(string text)
        {
            this.ErrorMessageID.Text = text;
        }

        /// <summary>
        /// Create Button Evenrt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnCreateUser_Click(object sender, System.EventArgs e)
        {
            // An empty name, or one that fails the name check, marks the required validator
            // invalid and stops here.
            if (string.IsNullOrEmpty(GetUserName()) || !NameValidator.IsValidPartName(GetUserName()))
            {
                this.UserNameRequired.IsValid = false;
                this.ShowError(StringResources.UserNameRequired());
                return;
            }

            // A mismatch stops here before the parent is told, so no user is created with an
            // unconfirmed password.
            if (GetPassword() != GetConfirmPassword())
            {
                ShowError(StringResources.PasswordMatch());
                return;
            }

            // Page.IsValid also includes the result of the other validators on the page, not only
            // the name check.
            if (CreateClick != null && this.Page.IsValid)
            {
                CreateClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reset Button Eventhandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnCancel_Click(object sender, System.EventArgs e)
        {
            // Only the listener decides what cancel does; with none attached, the click does
            // nothing.
            if (CancelClick != null)
            {
                CancelClick(this, EventArgs.Empty);
            }
        }
        #endregion

    }
}
