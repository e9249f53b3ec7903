using System;
using BRATALOR.SystemWebComponent;

namespace BRATALOR.SystemBase
{
    /// <summary>
    /// Base page of the system pages: it hands the page the session state of the current user.
    /// </summary>
    public class WebPageBase : System.Web.UI.Page
    {
        protected String moduleCode;
        protected String codeFilter;
        protected bool showTree;
        protected bool doSwitchTree;
        protected bool doTreeFilter;

        /// <summary>
        /// The session state that Global.Session_Start keeps in Session["SessionState"].
        /// </summary>
        protected WebSessionState sessionState;

        protected override void OnInit(EventArgs e)
        {
            sessionState = (WebSessionState)Session["SessionState"];
            base.OnInit(e);
        }
    }
}
