/*
 * Web page class whose own code only sets inherited values in the constructor; Page_Load is empty,
 * so all behaviour comes from WebPageBase and the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BRATALOR.SystemBase;
 
 
namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// Main page of config copy from main frame
    /// </summary>
    public class ConfigPage : WebPageBase
    {
        #region Controls Declaration
        /// <summary>
        /// ASP.NET assigns these protected fields the markup's server controls with the same IDs;
        /// no code in this class reads or writes them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected System.Web.UI.WebControls.Label lbHeader;

    
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lbDescription;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.HyperLink HyperLink3;
        protected System.Web.UI.WebControls.HyperLink HyperLink4;
        protected System.Web.UI.WebControls.HyperLink HyperLink5;
        protected System.Web.UI.WebControls.HyperLink HyperLink6;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigPage()
        {
            // The constructor runs before any page event, so these inherited values are set for
            // the whole request; XFCONF is the same module code that System_MaintainAppModulePage
            // uses.
            this.moduleCode = "XFCONF";
            this.doSwitchTree = true;
            this.showTree = false;
            this.codeFilter = "";
            this.doTreeFilter = true;
        }

        #region Web Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
        #endregion
	}
}
