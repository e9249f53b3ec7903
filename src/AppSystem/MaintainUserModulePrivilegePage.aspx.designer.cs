namespace BRATALOR.SystemWebApp.AppSystem
{
    public partial class System_MaintainUserModulePrivilegePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblModuleTitle;
        protected System.Web.UI.WebControls.Label lblLoginName;
        protected System.Web.UI.WebControls.DropDownList ddlSearchUserId;
        protected System.Web.UI.WebControls.Label lblSearchModuleName;
        protected System.Web.UI.WebControls.DropDownList ddlSearchModuleCode;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.GridView gvUserModulePrivilege;
        protected System.Web.UI.WebControls.CustomValidator cvPage;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel pnDetail;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label lblUserId;
        protected System.Web.UI.WebControls.DropDownList ddlUserId;
        protected System.Web.UI.WebControls.CustomValidator cvUserId;
        protected System.Web.UI.WebControls.Label lblModuleCode;
        protected System.Web.UI.WebControls.DropDownList ddlModuleCode;
        protected System.Web.UI.WebControls.CustomValidator cvModuleCode;
        protected System.Web.UI.WebControls.Label lblPrivilegeData;
        protected BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl ucPrivilegeData;
        protected System.Web.UI.WebControls.CustomValidator cvPrivilegeCode;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnCancel;
    }
}
