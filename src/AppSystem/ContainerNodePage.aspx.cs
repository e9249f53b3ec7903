/*
 * Plain page class with only control fields and an empty Page_Load; everything it shows comes from
 * its markup.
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
    public class ContainerNodePage : System.Web.UI.Page
    {
        #region Controls Declaration
        /// <summary>
        /// ASP.NET fills these fields with the server controls that share their IDs; no code here
        /// sets their text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected System.Web.UI.WebControls.Label lbHeader;

    
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lbDescription;
        #endregion

        #region Web Event
        /// <summary>
        /// Page_Load event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void Page_Load(object sender, System.EventArgs e)
		{
		}	
		#endregion
	}
}
