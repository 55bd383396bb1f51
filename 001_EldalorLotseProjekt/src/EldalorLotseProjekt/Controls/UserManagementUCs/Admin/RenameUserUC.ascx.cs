using System;
using System.Web;

namespace EldalorLotseProjekt.Controls.UserManagementUCs.Admin
{
    /// <summary>
    /// This Controller realized the rename function for users
    /// </summary>
    public class RenameUserUC : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label LabelOldUserName;
        protected System.Web.UI.WebControls.TextBox TxtOldUserName;
        protected System.Web.UI.WebControls.Label LabelNewName;
        protected System.Web.UI.WebControls.TextBox TxtNewUserName;
        protected System.Web.UI.WebControls.RequiredFieldValidator ConfirmPasswordRequired;
        protected System.Web.UI.WebControls.Literal ErrorMessageID;
        protected System.Web.UI.WebControls.Button BtnCancel;
        protected System.Web.UI.WebControls.Button BtnRename;

        /// <summary>
        /// Eventhandler
        /// </summary>
        public event EventHandler CancelClick;

        /// <summary>
        /// RenameClick Event 
        /// user can confirm the renaming of the old usernamme
        /// </summary>
        public event EventHandler RenameClick;

        #region "Default"

        /// <summary>
        ///  constructor
        /// </summary>
        public RenameUserUC()
        {

        }

        /// <summary>
        /// set the old username to locked
        /// </summary>
        /// <param name="name"></param>
        internal void SetOldUserName(string name)
        {
            // Shows the name being renamed; the parent takes the old name from the session, not
            // from this box.
            TxtOldUserName.Text = name;
        }


        /// <summary>
        /// get the new username from TextBoxInput
        /// </summary>
        internal string GetNewUserName()
        {
            return TxtNewUserName.Text;
        }


        /// <summary>
        /// reset the new username
        /// </summary>
        internal void ClearNewUserName(string name)
        {
            // Callers pass string.Empty here to empty the box after a successful rename.
            TxtNewUserName.Text = name;
        }

        /// <summary>
        /// set a new errormessage for the userupdate
        /// </summary>
        internal void ShowError(string text)
        {
            ErrorMessageID.Text = text;
        }


        /// <summary>
        /// initial PageLoad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Cancel Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnCancel_Click(object sender, System.EventArgs e)
        {
            if (CancelClick != null)
            {
                CancelClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rename Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnRename_Click(object sender, System.EventArgs e)
        {
            // The event is raised only if the new name passes the name check; otherwise an error
            // is shown instead.
            if (RenameClick != null && NameValidator.IsValidPartName(TxtNewUserName.Text))
            {
                RenameClick(this, EventArgs.Empty);
            }
            else
            {
                // The same message is shown when no listener is attached, even if the name itself
                // is valid.
                ShowError(StringResources.UserNameRequired());
            }
        }


        #endregion

    }
}
