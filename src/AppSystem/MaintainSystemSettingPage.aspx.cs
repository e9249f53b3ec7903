/*
 * Lets a user search, add and edit system setting records. A search builds a where clause for
 * SystemSettingDao. Selecting a grid row loads that record into the detail panel and keeps its ID
 * and creation data in view state. The add and update buttons validate the panel through
 * PrepareForSubmit, save, then redirect back with type=add or type=update, which Page_Load turns
 * into a one-time message.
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
    public partial class System_MaintainSystemSettingPage : WebPageBase
    {
        public System_MaintainSystemSettingPage()
        {
            //提供相关父类的变量设置
            this.moduleCode = "XFCONF";//模块号设置
            this.doSwitchTree = true;
            this.showTree = false;//不显示左侧树
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET shows the result message and fills the dropdowns; on a postback
            // the dropdowns keep their items through view state and the message label is hidden
            // again.
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["type"] == "add")
                {
                    ShowMessage("新增成功");
                }
                else if (Request.QueryString["type"] == "update")
                {
                    ShowMessage("修改成功");
                }

                BindList();
            }
            else
            {
                lblMessage.Visible = false;
            }
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The clause starts with 1=1 so each optional filter can be appended with " and"
            // whether or not an earlier one was added; with code A'B and no module chosen it
            // becomes where 1=1 and SystemSettingCode='A''B'.
            String strWhere = "where 1=1";

            if (txtSearchSettingCode.Text.Trim() != "")
                strWhere = strWhere + " and SystemSettingCode='" + txtSearchSettingCode.Text.Trim().Replace("'", "''") + "'";
            // Index 0 is the blank item BindList inserts, so only a real module selection adds the
            // SwitchCode filter.
            if (ddlSearchSwitchCode.SelectedIndex > 0)
                strWhere = strWhere + " and SwitchCode='" + ddlSearchSwitchCode.SelectedValue.Replace("'", "''") + "'";

            SystemSettingDao systemSettingDao = new SystemSettingDao(XFMainApplication.Instance.HibSessions);
            IList l = systemSettingDao.GetSystemSettings(strWhere);
            gvSystemSettings.DataSource = l;
            gvSystemSettings.DataBind();
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            pnDetail.Visible = true;
            btnAdd.Visible = true;
            btnUpdate.Visible = false;
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // A null result means PrepareForSubmit marked at least one validator invalid, so
            // nothing is saved and the page re-renders showing the validator messages.
            SYS_SystemSetting modl = PrepareForSubmit();
            if (modl == null) return;
            modl.CreatedBy = sessionState.UserName;
            modl.CreatedDate = DateTime.Now;
            modl.UpdatedBy =  sessionState.UserName;
            modl.UpdatedDate = DateTime.Now;

            SystemSettingDao systemSettingDao = new SystemSettingDao(XFMainApplication.Instance.HibSessions);
            systemSettingDao.InsertSystemSetting(modl);

            Page.Response.Redirect("MaintainSystemSettingPage.aspx?type=add");//为了避免刷新重复的情况,采用相对路径返回
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            SYS_SystemSetting modl = PrepareForSubmit();
            if (modl == null) return;

            //在更新时,防止管理ID和创建时间等信息时发生变化,设定为和选中的记录一致
            // Kept in view state when the row was selected, so a later search or another page
            // cannot change which record they come from.
            modl.CreatedBy = (String)ViewState["CreatedBy"];
            // Requires that a grid row was selected earlier, since
            // gvSystemSettings_SelectedIndexChanged is what fills these three view state entries.
            modl.CreatedDate = (DateTime)ViewState["CreatedDate"];
            modl.UpdatedBy = sessionState.UserName;
            modl.UpdatedDate = DateTime.Now;

            //获得修改的记录的编码,并设置RI
            modl.SystemSettingID = Int32.Parse(ViewState["SystemSettingId"].ToString());

            SystemSettingDao systemSettingDao = new SystemSettingDao(XFMainApplication.Instance.HibSessions);
            systemSettingDao.UpdateSystemSetting(modl);

            Page.Response.Redirect("MaintainSystemSettingPage.aspx?type=update");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            pnDetail.Visible = false;
        }

        /// <summary>
        /// Fills the search and detail dropdowns from one module list, showing ModuleName and
        /// submitting ModuleCode, with a blank item at index 0 that means no module chosen.
        /// </summary>
        private void BindList()
        {
            //得到模块的列表
            AppModuleDao appModuleDao = new AppModuleDao();
            IList modules = appModuleDao.GetAllModuleList();
            WebsysUtility.BindListControl(ddlSearchSwitchCode, modules, "ModuleName", "ModuleCode");
            ddlSearchSwitchCode.Items.Insert(0, ""); //综合查询状态下，需要显示状态为空的记录            
            WebsysUtility.BindListControl(ddlSwitchCode, modules, "ModuleName", "ModuleCode");
            ddlSwitchCode.Items.Insert(0, "");                        
        }

        protected void gvSystemSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUpdate.Visible = true;
            btnAdd.Visible = false;
            pnDetail.Visible = true;

            // Reads the grid by column position: cell 1 must hold the setting code used for the
            // lookup and cell 0 the record ID, so reordering the grid's columns changes what is
            // loaded and updated.
            string code = gvSystemSettings.SelectedRow.Cells[1].Text;
            SystemSettingDao systemSettingDao = new SystemSettingDao(XFMainApplication.Instance.HibSessions);
            SYS_SystemSetting modl = systemSettingDao.GetSystemSettingByCode(code);//获取了相关的记录

            txtSystemSettingCode.Text = modl.SystemSettingCode;
            txtSystemSettingValue.Text = modl.SystemSettingValue;
            txtLargeSystemSettingValue.Text = modl.LargeSystemSettingValue;
            WebsysUtility.SetListControlIndex(ddlSwitchCode, modl.SwitchCode);            
            // Kept for btnUpdate_Click, which copies these back so an update leaves the creator
            // and creation time unchanged.
            ViewState["CreatedBy"] = modl.CreatedBy;
            ViewState["CreatedDate"] = modl.CreatedDate;

            //为了简化流程,采用存放记录ID到ViewStae的方式,而没有采用Getkey方式,因为只有在这里需要用到ID
            ViewState["SystemSettingId"] = Int32.Parse(gvSystemSettings.SelectedRow.Cells[0].Text);
        }

        private SYS_SystemSetting PrepareForSubmit()
        {
            SYS_SystemSetting modl = new SYS_SystemSetting();
            // Each required field is checked without returning early, so every empty field marks
            // its own validator and all messages show at once; an empty field is simply not set on
            // the model.
            if (txtSystemSettingCode.Text.Trim() == "")
            {
                cvSystemSettingCode.IsValid = false;
            }
            else
            {
                modl.SystemSettingCode = txtSystemSettingCode.Text.Trim();
            }

            if (txtSystemSettingValue.Text.Trim() == "")
            {
                cvSystemSettingValue.IsValid = false;
            }
            else
            {
                modl.SystemSettingValue = txtSystemSettingValue.Text.Trim();
            }

            if (ddlSwitchCode.SelectedIndex < 1)
            {
                cvSwitchCode.IsValid = false;
            }
            else
            {
                modl.SwitchCode = ddlSwitchCode.SelectedValue;
            }

            modl.LargeSystemSettingValue = txtLargeSystemSettingValue.Text.Trim();

            // Page.IsValid combines every validator on the page, including the three set above, so
            // any failure returns null to the caller.
            if (Page.IsValid)
                return modl;
            else
                return null;
        }


        /// <summary>
        /// The message shows only for the current response, because Page_Load hides the label on
        /// every postback.
        /// </summary>
        private void ShowMessage(string message)
        {
            lblMessage.Text = message;
            lblMessage.Visible = true;
        }
    }
}
