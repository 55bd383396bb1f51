using System;
using EldalorLotseProjekt.App_Code.App.Controller;

namespace EldalorLotseProjekt
{
    /// <summary>
    /// Shown instead of a page that was posted back from an outdated state of the session
    /// (EldalorNaviPage.OnPreLoad). The button loads that page, named in the "target" query value,
    /// afresh.
    /// </summary>
    public class SessionError : EldalorNaviPage
    {
        protected void refreshBtn_Click(object sender, EventArgs e)
        {
            // The target is the raw URL of a page on this site; anything else leads to the start
            // page.
            string target = Request.QueryString["target"];
            if (string.IsNullOrEmpty(target) || !target.StartsWith("/") || target.StartsWith("//") || target.StartsWith("/\\"))
            {
                target = _Default.PageUrl;
            }
            RedirectSafely(Response, target);
        }
    }
}
