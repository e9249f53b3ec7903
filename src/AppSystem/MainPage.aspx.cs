using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// Summary description for MainPage.
    /// </summary>
    public class MainPage : System.Web.UI.Page
    {
        #region Web Events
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
