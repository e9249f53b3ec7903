/*
 * Sends every request for the default page on to the AppSystem folder, a path relative to this
 * page, and renders nothing of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BRATALOR.SystemBase;

using BRATALOR.Utility.Web;
using BRATALOR.SystemWebComponent.DataAccess;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.Utility.Classes;
using BRATALOR.SystemWebComponent;

namespace BRATALOR.SystemWebApp
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("AppSystem");
        }

    }

}
