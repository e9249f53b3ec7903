/*
 * Maintains per-user module privilege records. The search dropdowns build a where clause for
 * UserModulePrivilegeDao. Selecting a grid row loads that record into the detail panel and keeps
 * its ID in view state. Add and update validate the panel through PrepareForSubmit before saving.
 * The privilege picker's choices come from the selected module, so SetPrivilegeList runs whenever
 * the module changes or a row is loaded. After a save the page redirects to itself with type=add
 * or type=update, which Page_Load turns into a one-time message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;

using BRATALOR.SystemWebComponent.DataAccess;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent;

//引入公共类，API
using BRATALOR.SystemBase;
using BRATALOR.Utility.Web;

namespace BRATALOR.SystemWebApp.AppSystem
{
    public partial class System_MaintainUserModulePrivilegePage : WebPageBase
    {
        public System_MaintainUserModulePrivilegePage()
        {
            //提供相关父类的变量设置
            this.moduleCode = "XFCONF";//模块号设置
            this.doSwitchTree = true;
            this.showTree = false;//不显示左侧树
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The dropdowns are filled only on the first request; postbacks keep their items
                // through view state.
                BindDataList();

                if (Request.QueryString["type"] == "add")
                {
                    ShowMessage("新增成功");
                }
                else if (Request.QueryString["type"] == "update")
                {
                    ShowMessage("修改成功");
                }
            }
            else
            {
                lblMessage.Visible = false;
            }
        }

        private void SetPrivilegePickList(BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl ctl)
        {
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            SYS_ModulePrivilege modl = PrepareForSubmit();
            // Null means a validator was marked invalid, so nothing is inserted and the validator
            // messages are shown.
            if (modl == null) return;

            UserModulePrivilegeDao dao = new UserModulePrivilegeDao(XFMainApplication.Instance.HibSessions);
            dao.InsertUserModulePrivilege(modl);

            Page.Response.Redirect("MaintainUserModulePrivilegePage.aspx?type=add");//为了避免刷新重复的情况,采用相对路径返回 
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            // Update depends on the PrivilegeId that gvUserModulePrivilege_SelectedIndexChanged
            // stored in view state; the model carries only the fields PrepareForSubmit fills plus
            // that ID.
            SYS_ModulePrivilege modl = PrepareForSubmit();
            if (modl == null) return;

            //获得修改的记录的编码,并设置RI
            modl.PrivilegeId = Int32.Parse(ViewState["PrivilegeId"].ToString());

            UserModulePrivilegeDao dao = new UserModulePrivilegeDao(XFMainApplication.Instance.HibSessions);
            dao.UpdateUserModulePrivilege(modl);

            Page.Response.Redirect("MaintainUserModulePrivilegePage.aspx?type=update");
        }

        private SYS_ModulePrivilege PrepareForSubmit()
        {
            SYS_ModulePrivilege modl = new SYS_ModulePrivilege();
            // Index 0 is the blank item BindDataList inserts, so any index below 1 means no user
            // chosen; a chosen item's value is a numeric UserId.
            if (ddlUserId.SelectedIndex < 1)
            {
                cvUserId.IsValid = false;
            }
            else
            {
                modl.UserId = Int32.Parse(ddlUserId.SelectedValue);
            }

            if (ddlModuleCode.SelectedIndex < 1)
            {
                cvModuleCode.IsValid = false;
            }
            else
            {
                modl.ModuleCode = ddlModuleCode.SelectedValue;
            }

            if (ucPrivilegeData.Text.Trim() == "")
            {
                cvPrivilegeCode.IsValid = false;
            }
            else
            {
                modl.PrivilegeData = ucPrivilegeData.Text.Trim();
            }


            if (Page.IsValid)
                return modl;
            else
                return null;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            pnDetail.Visible = false;
        }


        private void ShowMessage(string message)
        {
            lblMessage.Text = message;
            lblMessage.Visible = true;
        }

        private void BindDataList()
        {
            UserDao userDao = new UserDao(XFMainApplication.Instance.HibSessions);
            IList l = userDao.GetUserList("where 1=1");

            // Whether this blank item survives depends on BindListControl; the Insert after
            // binding puts a blank at index 0, which PrepareForSubmit's SelectedIndex < 1 check
            // relies on.
            ddlUserId.Items.Add("");
            WebsysUtility.BindListControl(ddlUserId, l, "LoginName", "UserId");
            ddlUserId.Items.Insert(0, "");

            //查询条件中的下拉列表设置
            WebsysUtility.BindListControl(ddlSearchUserId, l, "LoginName", "UserId");
            // The search lists get the same data, and their blank first item means no filter in
            // btnSearch_Click.
            ddlSearchUserId.Items.Insert(0, "");

            AppModuleDao appModuleDao = new AppModuleDao();
            IList modules = appModuleDao.GetAllModuleList();

            ddlModuleCode.Items.Add("");
            WebsysUtility.BindListControl(ddlModuleCode, modules, "ModuleName", "ModuleCode");
            ddlModuleCode.Items.Insert(0, "");

            //查询条件中的下拉列表设置
            WebsysUtility.BindListControl(ddlSearchModuleCode, modules, "ModuleName", "ModuleCode");
            ddlSearchModuleCode.Items.Insert(0, "");
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            UserModulePrivilegeDao dao = new UserModulePrivilegeDao(XFMainApplication.Instance.HibSessions);

            String strWhere = "where 1=1";
            // The blank item's value is empty, so only a chosen user or module adds a filter. The
            // user ID goes through Int32.Parse, so only a number reaches the clause: choosing user
            // 12 gives where 1=1 and UserId = 12.
            if (ddlSearchUserId.SelectedValue != "")
                strWhere = strWhere + " and UserId = " + Int32.Parse(ddlSearchUserId.SelectedValue).ToString();
            if (ddlSearchModuleCode.SelectedValue != "")
                strWhere = strWhere + " and ModuleCode = '" + ddlSearchModuleCode.SelectedValue.Replace("'", "''") + "'";

            IList l = dao.GetUserModulePrivilegeList(strWhere);
            gvUserModulePrivilege.DataSource = l;
            gvUserModulePrivilege.DataBind();
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            pnDetail.Visible = true;
            btnAdd.Visible = true;
            btnUpdate.Visible = false;
        }

        protected void gvUserModulePrivilege_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cell 0 of the selected row must hold the privilege ID; the full record is then
            // reloaded through the DAO rather than read from the grid.
            int privilegeId = Int32.Parse(gvUserModulePrivilege.SelectedRow.Cells[0].Text);

            UserModulePrivilegeDao dao = new UserModulePrivilegeDao(XFMainApplication.Instance.HibSessions);
            SYS_ModulePrivilege modl = dao.GetUserModulePrivilegeById(privilegeId);

            //绑定数据
            WebsysUtility.SetListControlIndex(ddlUserId, modl.UserId.ToString());
            WebsysUtility.SetListControlIndex(ddlModuleCode, modl.ModuleCode);

            // Must run after the module dropdown is set, so the picker gets the selected module's
            // privilege list before its Text is given the stored privileges.
            SetPrivilegeList();
            ucPrivilegeData.Text = modl.PrivilegeData;

            ViewState["PrivilegeId"] = modl.PrivilegeId;//保存SelectValue和DataKeyField列值
            btnAdd.Visible = false;
            btnUpdate.Visible = true;
            pnDetail.Visible = true;
        }

        /// <summary>
        /// Rebuilds the privilege choices whenever a different module is picked in the detail
        /// panel.
        /// </summary>
        protected void ddlModuleCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPrivilegeList();
        }

        private void SetPrivilegeList()
        {
            // With no module chosen the picker is left as it was.
            if (ddlModuleCode.SelectedValue != "")
            {
                AppModuleDao appModuleDao = new AppModuleDao();
                // The picker's values come from this module's PrivilegeList with no display texts,
                // and Init is called only after both lists are set.
                AppModuleMdl appModule = appModuleDao.GetModuleByCode(ddlModuleCode.SelectedValue);

                //初始化“选中”列表中的简易选择器
                ucPrivilegeData.ValueList = appModule.PrivilegeList;
                ucPrivilegeData.TextList = "";
                ucPrivilegeData.Init();
            }
        }
    }
}
