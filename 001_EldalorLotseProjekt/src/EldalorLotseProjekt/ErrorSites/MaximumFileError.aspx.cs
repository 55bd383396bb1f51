/*
 * An error page whose refresh button redirects to the same StringTable target as Error;
 * ErrorMessageKey is an internal static string from StringTable.
 */
using EldalorLotseProjekt.App_Code.App.Controller;
using System;

namespace EldalorLotseProjekt.ErrorSites
{
    public partial class MaximumFileError : EldalorNaviPage
    {
        internal static string ErrorMessageKey = StringTable.ajh(-731834069);
        protected void Page_Load(object sender, EventArgs e)
        {}

        protected void refreshBtn_Click(object sender, EventArgs e)
        {
            EldalorNaviPage.RedirectSafely(Response, StringTable.ajh(-731830465));
        }
    }
}
