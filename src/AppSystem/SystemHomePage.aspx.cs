using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BRATALOR.SystemBase;
namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// Summary description for Templates.
    /// </summary>
    public class SystemHomePage : WebPageBase
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Default
        /// </summary>
        public SystemHomePage()
        {
            this.moduleCode = "XFHOME";
            this.showTree = false;
            this.doSwitchTree = true;
            
        }

        #region Events

        /// <summary>
        /// Page load event handling
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event param</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Unless DefaultModule is HOME, the user goes straight to that module's start page.
            if (ConfigurationManager.AppSettings["DefaultModule"] != "HOME")
            {
                String defaultModuleCode = ConfigurationManager.AppSettings["DefaultModule"];

                // The module is looked up in the user's own module list; with no setting, or a code
                // the user may not use, the home page itself is shown.
                BRATALOR.SystemWebComponent.Model.AppModuleMdl mdl;
                if (defaultModuleCode != null && sessionState.UserAppModuleSortedList.TryGetValue(defaultModuleCode, out mdl))
                    Response.Redirect(mdl.StartPageUrl);
            }

           
        }
        #endregion
    }
}
