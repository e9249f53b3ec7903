/*
 * Exercises the user module privilege page in admin sessions, checking the page messages and the
 * rows in SYS_ModulePrivilege. Grant follows the order the page needs. It clicks Add New, then
 * picks the user and module with a postback on ddlModuleCode so the privilege picker lists that
 * module's privileges, then makes one postback per privilege, then clicks Add. Each test creates
 * its own user through Db.AddUser and filters its queries by that id, so rows from other tests do
 * not interfere.
 */
using System;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// MaintainUserModulePrivilegePage: grant users modules with privileges picked from the module.
    /// </summary>
    public class ModulePrivilegeTests
    {
        private static Browser Open()
        {
            return new Browser().SignIn("admin", "admin").Get("MaintainUserModulePrivilegePage.aspx");
        }

        private static Browser Grant(int userId, String module, params String[] privileges)
        {
            // __EVENTTARGET names the module drop-down, so the post acts as that drop-down's
            // change event; the privilege list is checked only after this postback.
            Browser browser = Open().Post("btnAddNew", "Add New").Post("ddlUserId", userId.ToString(), "ddlModuleCode", module, "__EVENTTARGET", "ddlModuleCode");
            // Each pick is a separate postback, and the picks add up: NEW then DELETE is stored as
            // NEW;DELETE;, with a semicolon after each one.
            foreach (String privilege in privileges) browser.Post("ucPrivilegeData$drPicker", privilege, "__EVENTTARGET", "ucPrivilegeData$drPicker");
            return browser.Post("btnAdd", "Add");
        }

        [Fact]
        public void AddStoresTheModuleWithThePickedPrivileges()
        {
            int userId = Db.AddUser("granted", "XFNORMALUSER");
            Browser browser = Open().Post("btnAddNew", "Add New").Post("ddlUserId", userId.ToString(), "ddlModuleCode", "XFCONF", "__EVENTTARGET", "ddlModuleCode");
            Assert.Contains("请选择 VIEW NEW UPDATE DELETE", browser.Text);
            Assert.Contains("新增成功", Grant(userId, "XFCONF", "NEW", "DELETE").Text);
            // Checks the stored format: the module code, then the picked privileges in pick order,
            // each ending in a semicolon.
            Assert.Equal("XFCONF|NEW;DELETE;", Db.Scalar("select ModuleCode || '|' || PrivilegeData from SYS_ModulePrivilege where UserId = @p0", userId));
        }

        [Fact]
        public void SearchListsTheRowsOfTheUserAndTheModule()
        {
            int userId = Db.AddUser("searched", "XFNORMALUSER");
            Grant(userId, "XFCONF", "VIEW");
            Grant(userId, "XFHOME", "VIEW");
            Browser browser = Open().Post("ddlSearchUserId", userId.ToString(), "btnSearch", "Search");
            Assert.Contains(userId + " XFCONF", browser.Text);
            Assert.Contains(userId + " XFHOME", browser.Text);
            browser.Post("ddlSearchModuleCode", "XFHOME", "btnSearch", "Search");
            Assert.Contains(userId + " XFHOME", browser.Text);
            // A fresh page that searches by module alone must not show this user's XFCONF row,
            // which checks the module filter on its own.
            Assert.DoesNotContain(userId + " XFCONF", Open().Post("ddlSearchModuleCode", "XFHOME", "btnSearch", "Search").Text);
        }

        [Fact]
        public void SelectFillsTheFormAndUpdateStoresThePrivileges()
        {
            int userId = Db.AddUser("changed", "XFNORMALUSER");
            Grant(userId, "XFCONF", "VIEW");
            // Select$0 picks the first grid row, which is the only row for this new user.
            Browser browser = Open().Post("ddlSearchUserId", userId.ToString(), "btnSearch", "Search").PostBack("Select$0");
            Assert.Equal(userId.ToString(), browser.Field("ddlUserId"));
            Assert.Equal("XFCONF", browser.Field("ddlModuleCode"));
            Assert.Equal("VIEW;", browser.Field("ucPrivilegeData$tbContent"));
            Assert.Contains("请选择 VIEW NEW UPDATE DELETE", browser.Text);
            // Typing straight into the picker's text box replaces the whole list, so VIEW; becomes
            // UPDATE;.
            Assert.Contains("修改成功", browser.Post("ucPrivilegeData$tbContent", "UPDATE;", "btnUpdate", "Update").Text);
            Assert.Equal("UPDATE;", Db.Scalar("select PrivilegeData from SYS_ModulePrivilege where UserId = @p0", userId));
        }

        [Fact]
        public void AddWithoutUserModuleOrPrivilegeShowsTheMessagesAndStoresNothing()
        {
            Browser browser = Open().Post("btnAddNew", "Add New").Post("btnAdd", "Add");
            Assert.Contains("Choose the user.", browser.Text);
            Assert.Contains("Choose the module.", browser.Text);
            Assert.Contains("Pick the privileges.", browser.Text);
            int userId = Db.AddUser("unpicked", "XFNORMALUSER");
            // With the user and module set but nothing picked, only the privilege message is
            // expected, and the user still has 0 rows.
            Assert.Contains("Pick the privileges.", Grant(userId, "XFCONF").Text);
            Assert.Equal(0L, Db.Scalar("select count(*) from SYS_ModulePrivilege where UserId = @p0", userId));
        }

        [Fact]
        public void GrantedModuleComesWithTheSignIn()
        {
            int userId = Db.AddUser("configurer", "XFNORMALUSER");
            Grant(userId, "XFCONF", "VIEW");
            // A new session for the granted user must list XFCONF on the home page.
            Assert.Contains("Modules: XFCONF Configuration", new Browser().SignIn("configurer", "pw").Get("SystemHomePage.aspx").Text);
        }
    }
}
