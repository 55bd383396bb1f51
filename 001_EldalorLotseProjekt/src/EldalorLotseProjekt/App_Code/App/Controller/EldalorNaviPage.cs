using System;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.App_Code.App.Controller
{
    /// <summary>
    /// The foundation page of the eldalor navi applikation.
    /// </summary>
    public class EldalorNaviPage : System.Web.UI.Page
    {
        #region Members
        private static readonly ILog log = LogManager.GetLogger(typeof(EldalorNaviPage));
        internal DocProject Project;
        #endregion //Members

        #region Methods
        /// <summary>
        /// Culture is taken from the request once per session and then reused, so every later
        /// request of the session uses the same language.
        /// </summary>
        protected override void InitializeCulture()
        {
            if (SessionState2.GetCulture() == null || SessionState2.GetUICulture() == null)
            {                
                CultureInfo ci = ApplicationHost.GetRequestCulture(Request);
                SessionState2.SetCulture(ci);
                SessionState2.SetUICulture(ci);
            }

            Thread.CurrentThread.CurrentCulture = SessionState2.GetCulture();
            Thread.CurrentThread.CurrentUICulture = SessionState2.GetUICulture();
        }

        protected void RefreshPage()
        {
            try
            {
                // Passing false lets the current request finish instead of aborting the thread.
                this.Response.Redirect(this.Request.Url.ToString(), false);
            }
            catch (System.Threading.ThreadAbortException) //try to reset the interupt
            {
                System.Threading.Thread.ResetAbort();
            }
        }

        /// <summary>
        /// Searches the control with specified id in the control list.
        /// </summary>
        /// <param name="control">The control to search</param>
        /// <param name="id">The control id which should be found.</param>
        /// <returns>The control with specified id or null if no control was found.</returns>
        internal static Control FindControlRecursive(Control control, string id)
        {
            if (control.ID == id)
            {
                return control;
            }

            foreach (Control ctl in control.Controls)
            {
                Control foundCtl = FindControlRecursive(ctl, id);

                if (foundCtl != null)
                {
                    return foundCtl;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the caller's subtree, then each parent's subtree in turn, so the nearest match
        /// wins; returns null once the page root has been searched.
        /// </summary>
        internal static Control FindControlUpwards(Control callerControl, string searchControlID)
        {
            Control searchControl = null;
            // Search control within page
            while (callerControl != null)
            {
                searchControl = FindControlRecursive(callerControl, searchControlID);
                if (searchControl == null)
                {
                    callerControl = callerControl.Parent;
                }
                else
                {
                    callerControl = null;
                }
            }
            return searchControl;
        }

        /// <summary>
        /// Response.Redirect(url) throws ThreadAbortException to end the request; resetting the
        /// abort lets the caller go on without that exception propagating.
        /// </summary>
        internal static void RedirectSafely(HttpResponse response, String url)
        {
            try
            {
                response.Redirect(url);
            }
            catch (System.Threading.ThreadAbortException) //intentionally ignore ThreadAbort exception
            {
                System.Threading.Thread.ResetAbort();
            }
        }

        /// <summary>
        /// Set the time of the page.
        /// 
        /// There is a hidden label on the master page.
        /// This can be find by searching recursivly through the control hierarchie.
        /// The label needs a specific id.
        /// </summary>
        internal static void UpdateTimestampLabel(Control control)
        {
            // The same timestamp goes to the session and the hidden label, so OnPreLoad can later
            // tell whether the posted page belongs to the current session state.
            DateTime now = DateTime.Now;
            SessionState2.SetPageTimestamp(
                        now.ToString(CultureInfo.InvariantCulture));
            Label label = (Label)FindControlUpwards(control, Settings.TimestampLabelId);
            
            if (label == null)
            {
                return;
            }
            
            // Save the current time as string in the label
            label.Text = now.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        /// <summary>
        /// Guards against stale pages: if the timestamp posted back in the hidden label differs
        /// from the one stored in the session, the request is transferred to the session error
        /// page.
        /// </summary>
        protected override void OnPreLoad(EventArgs e)
        {
            base.OnPreLoad(e);
            Label pageLabel = FindControlUpwards(this, Settings.TimestampLabelId) as Label;

            if (pageLabel == null)
            {
                return;
            }

            // Reload page, if session for this page was renewed.
            // This means that this page keeps content from session before
            // renewing it.
            if (SessionState2.GetIsValid() == true)
            {
                pageLabel.Text = SessionState2.GetPageTimestamp();
                SessionState2.SetIsValid(false);
            }

            // The check runs only when both timestamps are present; a page without either is let
            // through.
            if (!String.IsNullOrEmpty(SessionState2.GetPageTimestamp()) && !String.IsNullOrEmpty(pageLabel.Text))
            {
                String targetUrl = this.Request.RawUrl;

                // redirect when time of master page is empty
                if (String.IsNullOrEmpty(SessionState2.GetPageTimestamp()) || String.IsNullOrEmpty(pageLabel.Text))
                {
                    Server.Transfer("SessionError.aspx?target=" + Server.UrlEncode(targetUrl));
                    return;
                }

                String expectedTime = SessionState2.GetPageTimestamp();
                bool differentSessiontime = false;

                // Both values were written with the invariant culture, so parsing with it
                // round-trips them exactly; a parse failure counts as a mismatch.
                try
                {
                    DateTime expectedTimeInDateTime = DateTime.Parse(expectedTime, CultureInfo.InvariantCulture);
                    DateTime labelTime = DateTime.Parse(pageLabel.Text, CultureInfo.InvariantCulture);

                    if (DateTime.Compare(labelTime, expectedTimeInDateTime) != 0)
                    {
                        differentSessiontime = true;
                    }
                }
                catch (Exception)
                {
                    differentSessiontime = true;
                    log.Error("Error while parsing datetime value in DetailsPage: " + this.Page.GetType().ToString());
                }

                if (differentSessiontime)
                {
                    Server.Transfer("SessionError.aspx?target=" + Server.UrlEncode(targetUrl));
                }
            }
        }

        /// <summary>
        /// Builds the alert script text; soft hyphens and a fixed phrase are replaced in the
        /// message first, and the result is passed with addScript set to true by the caller.
        /// </summary>
        internal String BuildAlertScript(String text)
        {            
            String escapeExpression = @text.Replace(StringConstants.SOFT_HYPHEN, StringConstants.REPLACE_STRING);
            String energiesparhausStr = StringResources.GetEnergiesparhausText();
            escapeExpression = escapeExpression.Replace(StringConstants.APOSTROPHE, StringConstants.ESCAPED_APOSTROPHE);
            String returnString;
            returnString = StringConstants.START_TAG + energiesparhausStr
                           + StringConstants.ESCAPE_TAG + escapeExpression + StringConstants.CLOSURE_TAG;
            return returnString;
        }
        
    }
}
