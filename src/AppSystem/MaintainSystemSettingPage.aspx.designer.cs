namespace BRATALOR.SystemWebApp.AppSystem
{
    public partial class System_MaintainSystemSettingPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblModuleTitle;
        protected System.Web.UI.WebControls.Label lblSettingCode;
        protected System.Web.UI.WebControls.TextBox txtSearchSettingCode;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList ddlSearchSwitchCode;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.GridView gvSystemSettings;
        protected System.Web.UI.WebControls.CustomValidator cvPage;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel pnDetail;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label lblSystemSettingCode;
        protected System.Web.UI.WebControls.TextBox txtSystemSettingCode;
        protected System.Web.UI.WebControls.CustomValidator cvSystemSettingCode;
        protected System.Web.UI.WebControls.Label lblSystemSettingValue;
        protected System.Web.UI.WebControls.TextBox txtSystemSettingValue;
        protected System.Web.UI.WebControls.CustomValidator cvSystemSettingValue;
        protected System.Web.UI.WebControls.Label lblLargeSystemSettingValue;
        protected System.Web.UI.WebControls.TextBox txtLargeSystemSettingValue;
        protected System.Web.UI.WebControls.Label lblSwitchCode;
        protected System.Web.UI.WebControls.DropDownList ddlSwitchCode;
        protected System.Web.UI.WebControls.CustomValidator cvSwitchCode;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnCancel;
    }
}
