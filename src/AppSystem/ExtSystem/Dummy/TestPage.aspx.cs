/*
 * Empty test page that derives from WebPageBase and only sets inherited values in its constructor;
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BRATALOR.SystemBase;

namespace BRATALOR.SystemWebApp.AppSystem.ExtSystem.Dummy
{
    public class TestPage : WebPageBase
    {     
        #region Controls Declaration
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public TestPage()
        {
            // These inherited fields are set before any page event runs; XFHOME is also the code
            // LoginPage and System_MaintainCategoryPage use.
            this.moduleCode = "XFHOME";
            this.showTree = true;
        }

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
