/*
 * Sends every request for this page straight on to MainPage.aspx, so it shows no content of its
 * own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// Default page, redirect to Mainpage
    /// </summary>
    public class Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The one-argument Redirect also ends the response, so nothing in the page runs after
            // it.
            Response.Redirect("MainPage.aspx");
        }
    }
}
