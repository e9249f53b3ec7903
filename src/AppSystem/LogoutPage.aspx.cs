/*
 * Logs the user out: the session's WebSessionState is replaced, the forms authentication ticket is
 * removed and the browser is sent to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent;
using BRATALOR.SystemWebComponent.DataAccess;
using BRATALOR.SystemWebComponent.Util;

namespace BRATALOR.SystemWebApp.AppSystem
{
	/// <summary>
	/// Summary description for WebForm1.
	/// </summary>
    public class LogoutPage : System.Web.UI.Page
    {
        #region Controls Declaration
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        #region Web Events
        /// <summary>
        /// Page_Load event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A fresh object drops the login flag, user data and module list in one step while the
            // ASP.NET session itself stays alive; Global's Session_Start builds the same kind of
            // object.
            WebSessionState sessionState = new WebSessionState();
            Session["SessionState"] = sessionState;                     
                           
            // SignOut removes the forms authentication ticket, so the next request to a protected
            // page goes back to login.
            FormsAuthentication.SignOut();

            // Redirect ends the response here, so nothing after it runs.
            Response.Redirect("LoginPage.aspx");
        }
        #endregion
	}
}
