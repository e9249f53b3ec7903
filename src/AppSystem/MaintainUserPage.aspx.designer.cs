namespace BRATALOR.SystemWebApp.AppSystem
{
    public partial class System_MaintainUserPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox tbSearchLoginName;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.DetailsView dvUser;
        protected System.Web.UI.WebControls.GridView gvUser;
    }
}
