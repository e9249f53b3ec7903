/*
 * Searches, edits and adds users through a GridView list and a DetailsView form. A search stores
 * its result list in the session under "Data". Later postbacks reload it from there, since the
 * userList field starts out null on each request. The grid's selected index doubles as the
 * DetailsView page index, so both point at the same list entry. Form fields are read by fixed row
 * position, and the pickers in rows 9 and 10 are filled after DataBind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;

using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.DataAccess;
using BRATALOR.Utility.Classes;
using BRATALOR.Utility.Web;

namespace BRATALOR.SystemWebApp.AppSystem
{
    public partial class System_MaintainUserPage : WebPageBase
    {
        /// <summary>
        /// Holds the latest search result; it is null on each new page instance until a search or
        /// LoadSessionData sets it.
        /// </summary>
        protected IList userList = null;

        public System_MaintainUserPage()
        {
            this.moduleCode = "XFCONF";
            this.doSwitchTree = true;
            this.showTree = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
            }
        }

        protected void SaveSessionData()
        {
            // Only this page keeps a list in the session, under "Data".
            Session["Data"] = userList;
        }

        protected void LoadSessionData()
        {
            // Is null when no search has stored a list in this session.
            userList = (IList)Session["Data"];
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            UserDao userDao = new UserDao(XFMainApplication.Instance.HibSessions);
            // The search text fills both {0} placeholders, so it matches login name or full name
            // as a substring among users whose TypeCode starts with XF; an empty box gives '%%'
            // and lists all of them.
            string condi = string.Format("where TypeCode like 'XF%' and (LoginName like '%{0}%' or FullName like '%{0}%')  ", tbSearchLoginName.Text.Trim().Replace("'", "''"));

            userList = userDao.GetUserList(condi);//显示系统所有用户，无分页
            SaveSessionData();

            gvUser.DataSource = userList;
            gvUser.DataBind();

            dvUser.Visible = false;
        }

        protected void gvUser_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

        protected void dvUser_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
        {
            LoadSessionData();
            dvUser.DataSource = userList;
            gvUser.DataSource = userList;

            // dvUser.PageIndex was set to the grid's selected index, so this picks the chosen
            // record, which is changed in place before UpdateUser saves it.
            SYS_User user = (SYS_User)userList[dvUser.PageIndex];
            // Rows follow the DetailsView field order: 1 login name, 2 password, 3 full name, 4
            // email, 5 description, 6 type, 7 groups, 8 status, 9 rights, 10 channels; changing
            // that order breaks this handler and dvUser_ItemInserting alike.
            user.LoginName = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[1].Cells[1]);
            string pw = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[2].Cells[1]);
            // A blank password box keeps the stored password; any other text replaces it.
            if ( pw.Trim() != "" )
                user.LoginPassword = pw;
            user.FullName = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[3].Cells[1]);
            user.Email = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[4].Cells[1]);
            user.Description = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[5].Cells[1]);
            user.TypeCode = WebsysUtility.GetCellItemDropListValue(dvUser.Rows[6].Cells[1]);
            user.Groups = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[7].Cells[1]);
            user.StatusCode = WebsysUtility.GetCellItemDropListValue(dvUser.Rows[8].Cells[1]);

            //权限
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl rightctl = WebsysUtility.GetCellItemWebControl(dvUser.Rows[9].Cells[1], "lpRightEdit") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            // The picker's Text, the chosen rights, goes into Attribute01, and the chosen channels
            // go into Attribute02.
            user.Attribute01 = rightctl.Text;
            //栏目
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl chnlctl = WebsysUtility.GetCellItemWebControl(dvUser.Rows[10].Cells[1], "lpChnlEdit") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            user.Attribute02 = chnlctl.Text;

            UserDao userDao = new UserDao(XFMainApplication.Instance.HibSessions);
            userDao.UpdateUser(user);


            Response.Redirect("MaintainUserPage.aspx");
        }

        protected void dvUser_ItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
        {

        }

        protected void gvUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSessionData();

            dvUser.Visible = true;
            dvUser.DataSource = userList;
            gvUser.DataSource = userList;
            // Assumes the grid shows userList unpaged and in the same order, so the grid row index
            // is also the list index.
            dvUser.PageIndex = gvUser.SelectedIndex;

            dvUser.ChangeMode(DetailsViewMode.Edit);
            dvUser.DataBind();//这行代码必须放在设置子pick列表控件之前，否则子控件无法得到设置。几经波折才终于解决了这个难题。

            ////权限
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl rightctl = WebsysUtility.GetCellItemWebControl(dvUser.Rows[9].Cells[1], "lpRightEdit") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            // The edit picker also offers PUBLISH, which the insert picker in btnAddNew_Click
            // leaves out; Init is called after ValueList is set.
            rightctl.ValueList = "NEW;VERIFY;MARK;DELETE;UPDATE;PUBLISH;IMPORT;EXPORT;WORD";
            rightctl.Init();
            ////栏目
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl chnlctl = WebsysUtility.GetCellItemWebControl(dvUser.Rows[10].Cells[1], "lpChnlEdit") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            SetChnelPickList(chnlctl);
        }


        protected void dvUser_ModeChanging(object sender, DetailsViewModeEventArgs e)
        {
            // Only a switch to Edit mode requested through the DetailsView hides it; other mode
            // changes leave it visible.
            if (e.NewMode == DetailsViewMode.Edit)
            {
                dvUser.Visible = false;
            }
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            dvUser.Visible = true;
            // Insert mode renders the insert templates, so the pickers here are found by their
            // Insert IDs rather than the Edit IDs used for updates.
            dvUser.ChangeMode(DetailsViewMode.Insert);
            dvUser.DataBind();//这行代码必须放在设置子pick列表控件之前，否则子控件无法得到设置。几经波折才终于解决了这个难题。
            //对权限及栏目进行特殊处理
            //权限
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl rightctl = WebsysUtility.GetCellItemWebControl(dvUser.Rows[9].Cells[1], "lpRightInsert") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            rightctl.ValueList = "NEW;VERIFY;MARK;DELETE;UPDATE;IMPORT;EXPORT;WORD";
            rightctl.Init();
            //栏目
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl chnlctl = WebsysUtility.GetCellItemWebControl(dvUser.Rows[10].Cells[1], "lpChnlInsert") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            SetChnelPickList(chnlctl);

        }

        protected void dvUser_ItemInserting(object sender, DetailsViewInsertEventArgs e)
        {
            SYS_User modl = new SYS_User();
            modl.LoginName = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[1].Cells[1]);
            // The password is stored as entered, even when empty, unlike an update, which skips a
            // blank one.
            modl.LoginPassword = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[2].Cells[1]);
            modl.FullName = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[3].Cells[1]);
            modl.Email = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[4].Cells[1]);
            modl.Description = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[5].Cells[1]);
            modl.TypeCode = WebsysUtility.GetCellItemDropListValue(dvUser.Rows[6].Cells[1]);
            modl.Groups = WebsysUtility.GetCellItemTextBoxValue(dvUser.Rows[7].Cells[1]);
            modl.StatusCode = WebsysUtility.GetCellItemDropListValue(dvUser.Rows[8].Cells[1]);
            //权限
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl rightlist = WebsysUtility.GetCellItemWebControl(dvUser.Rows[9].Cells[1], "lpRightInsert") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            modl.Attribute01 = rightlist.Text;
            //栏目
            BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl chnllist = WebsysUtility.GetCellItemWebControl(dvUser.Rows[10].Cells[1], "lpChnlInsert") as BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl;
            modl.Attribute02 = chnllist.Text;

            UserDao userDao = new UserDao(XFMainApplication.Instance.HibSessions);
            userDao.InsertUser(modl);

            Response.Redirect("MaintainUserPage.aspx");
        }

        //设置栏目列表
        private void SetChnelPickList(BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl ctl)
        {
            ResourceTreeDao resourcetreedao = new ResourceTreeDao(XFMainApplication.Instance.HibSessions);
            //从CMS_CHANNEL节点中搜索下一级节点
            IList domainlist = resourcetreedao.GetResourceTreeNodes("Where ParentID in (select r1.ResourceTreeID from SYS_ResourceTree r1 where r1.TypeCode='CMS_CHANNEL' and  r1.StatusCode='NORMAL')");

            string domainname = "";
            string domaincode = "";
            // Names and codes are appended in the same order with a trailing semicolon each, so
            // the nth code pairs with the nth name; nodes A (code a) and B (code b) give "a;b;"
            // and "A;B;", and no nodes give two empty lists.
            foreach (SYS_ResourceTree dom in domainlist)
            {
                domainname += dom.Name + ";";
                domaincode += dom.Code + ";";
            }
            ctl.ValueList = domaincode;
            ctl.TextList = domainname;
            ctl.Init();
        }

    }
}
