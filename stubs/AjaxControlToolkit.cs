// Stand-in for the AjaxControlToolkit library, which no package registry here serves. Only the
// members the site uses: ToolkitScriptManager (a plain ScriptManager) and ConfirmButtonExtender,
// which makes its target button ask for a confirmation in the browser before it posts back.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }

    public class ConfirmButtonExtender : Control
    {
        /// <summary>ID of the button, in the same naming container, that asks for confirmation.</summary>
        public string TargetControlID { get; set; }

        public string ConfirmText { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (string.IsNullOrEmpty(TargetControlID) || string.IsNullOrEmpty(ConfirmText))
                return;
            Control target = NamingContainer != null ? NamingContainer.FindControl(TargetControlID) : null;
            string script = "if (!confirm('" + HttpUtility.JavaScriptStringEncode(ConfirmText) + "')) return false;";
            // The target keeps its client click in view state, so the script added on an earlier
            // request is taken off before the current one is put in front.
            string previous = ViewState["Applied"] as string;
            Button button = target as Button;
            LinkButton linkButton = target as LinkButton;
            if (button != null)
                button.OnClientClick = script + Strip(button.OnClientClick, previous);
            else if (linkButton != null)
                linkButton.OnClientClick = script + Strip(linkButton.OnClientClick, previous);
            else if (target is WebControl)
                ((WebControl)target).Attributes["onclick"] = script + Strip(((WebControl)target).Attributes["onclick"], previous);
            else
                return;
            ViewState["Applied"] = script;
        }

        private static string Strip(string clientClick, string previous)
        {
            if (clientClick == null)
                return string.Empty;
            if (!string.IsNullOrEmpty(previous) && clientClick.StartsWith(previous, StringComparison.Ordinal))
                return clientClick.Substring(previous.Length);
            return clientClick;
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
