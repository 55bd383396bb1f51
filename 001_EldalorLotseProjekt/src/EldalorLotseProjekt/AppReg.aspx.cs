using System;
using EldalorLotseProjekt.App_Code.App.Controller;

namespace EldalorLotseProjekt
{
    /// <summary>
    /// Registration page, the only page the locked state allows. It offers no way to unlock: only
    /// Application_Start sets the unlocked state, from a stored registration that matches this
    /// machine.
    /// </summary>
    public class AppReg : EldalorNaviPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // In any other state the guard sends the visitor to the page that state allows.
            WebPageGuard.RedirectIfNotAllowed(this.Context, this, SessionState2.GetProject());
        }
    }
}
