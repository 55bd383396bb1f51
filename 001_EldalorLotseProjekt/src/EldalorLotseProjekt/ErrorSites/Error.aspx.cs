/*
 * An error page whose refresh button sends the user, through RedirectSafely, to a fixed target
 * read from StringTable.
 */
using System;
using EldalorLotseProjekt.App_Code.App.Controller;

namespace EldalorLotseProjekt.ErrorSites
{
    public partial class Error : EldalorNaviPage
    {
        public const string PagePath = "~/ErrorSites/Error.aspx";
        protected void Page_Load(object sender, EventArgs e)
        { }

        protected void refreshBtn_Click(object sender, EventArgs e)
        {
            EldalorNaviPage.RedirectSafely(Response, StringTable.ajh(-731830465));
        }
    }
}
