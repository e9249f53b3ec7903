/*
 * Page class with an empty Page_Load; its output comes only from its markup.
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
	/// Summary description for WebForm1.
	/// </summary>
	public class MaintainNodeTypePage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            

        }

     
    }
}
