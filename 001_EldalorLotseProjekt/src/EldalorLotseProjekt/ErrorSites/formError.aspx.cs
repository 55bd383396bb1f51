/*
 * An error page whose refresh button returns to the URL given in a query-string parameter when
 * IsLocalUrl accepts it, and otherwise to the default StringTable target.
 */
using System;
using EldalorLotseProjekt.App_Code.App.Controller;

namespace EldalorLotseProjekt.ErrorSites
{
    public partial class formError : EldalorNaviPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {}

        protected void refreshBtn_Click(object sender, EventArgs e)
        {
            String UploadReturlURL = Request.QueryString[StringTable.ajh(-731834093)];
            if (IsLocalUrl(UploadReturlURL))
            {
                Response.Redirect(UploadReturlURL);
            }
            else
            {
                EldalorNaviPage.RedirectSafely(Response, StringTable.ajh(-731830465));
            }
        }

        private bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    && String.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            return !url.StartsWith("//") && !url.StartsWith("/\\") && !url.StartsWith("\\");
        }
    }
}
