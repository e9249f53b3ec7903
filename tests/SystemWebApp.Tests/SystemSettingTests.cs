/*
 * Covers the system setting page through an admin session, checking the SYS_SystemSetting rows for
 * values, module code and audit columns. AddSetting opens the add form and submits all the fields
 * in one post, so callers choose only the code and the module. The stored value is always "value
 * of " followed by the code. The tests use distinct codes so their rows can be told apart.
 */
using System;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// MaintainSystemSettingPage: add, search, change and validate settings.
    /// </summary>
    public class SystemSettingTests
    {
        private static Browser AddSetting(String code, String module)
        {
            return new Browser().SignIn("admin", "admin").Get("MaintainSystemSettingPage.aspx").Post("btnAddNew", "Add New")
                .Post("txtSystemSettingCode", code, "txtSystemSettingValue", "value of " + code, "txtLargeSystemSettingValue", "large", "ddlSwitchCode", module, "btnAdd", "Add");
        }

        [Fact]
        public void AddStoresTheSettingWithItsCreator()
        {
            Assert.Contains("新增成功", AddSetting("SETADD", "XFCONF").Text);
            // The comparison turns into true in the concatenated text only if CreatedDate falls
            // within the last minute by the database clock.
            Assert.Equal("value of SETADD|large|XFCONF|admin|admin|true", Db.Scalar("select SystemSettingValue || '|' || LargeSystemSettingValue || '|' || SwitchCode || '|' || CreatedBy || '|' || UpdatedBy || '|' "
                + "|| (CreatedDate > now() - interval '1 minute') from SYS_SystemSetting where SystemSettingCode = 'SETADD'"));
        }

        [Fact]
        public void SearchFindsByCodeOrByModule()
        {
            Browser browser = AddSetting("SETHOME", "XFHOME");
            AddSetting("SETCONF", "XFCONF");
            // A search by code lists the code, value and module in the row text.
            Assert.Contains("SETHOME value of SETHOME XFHOME", browser.Post("txtSearchSettingCode", "SETHOME", "btnSearch", "Search").Text);
            // Clearing the code box leaves the module as the only filter.
            browser.Post("txtSearchSettingCode", "", "ddlSearchSwitchCode", "XFHOME", "btnSearch", "Search");
            Assert.Contains("SETHOME", browser.Text);
            Assert.DoesNotContain("SETCONF", browser.Text);
        }

        [Fact]
        public void UpdateStoresTheValueAndKeepsTheCreator()
        {
            // The rows are seeded with a creator and date the page did not set, so the test can
            // see the update leave them alone. SETOTHER gives the later search another row to
            // load.
            Db.Scalar("insert into SYS_SystemSetting (SystemSettingCode, SystemSettingValue, SwitchCode, CreatedBy, CreatedDate) values ('SETUPD', 'old', 'XFHOME', 'founder', '2020-01-02'), ('SETOTHER', 'other', 'XFHOME', 'someone', '2021-01-01')");
            Browser browser = new Browser().SignIn("admin", "admin").Get("MaintainSystemSettingPage.aspx").Post("txtSearchSettingCode", "SETUPD", "btnSearch", "Search").PostBack("Select$0");
            Assert.Equal("old", browser.Field("txtSystemSettingValue"));
            // A new search here, and one on the user page in the same session, leave the creator of the selected setting.
            browser.Post("txtSearchSettingCode", "SETOTHER", "btnSearch", "Search");
            // Tab opens another page in the same session, and the search there must not change the
            // setting selected on this one.
            browser.Tab().Get("MaintainUserPage.aspx").Post("btnSearch", "Search");
            Assert.Contains("修改成功", browser.Post("txtSystemSettingValue", "new", "btnUpdate", "Update").Text);
            // CreatedDate::date drops the time, so the seeded date compares as 2020-01-02, while
            // UpdatedBy becomes the signed-in admin.
            Assert.Equal("new|founder|2020-01-02|admin", Db.Scalar("select SystemSettingValue || '|' || CreatedBy || '|' || CreatedDate::date || '|' || UpdatedBy from SYS_SystemSetting where SystemSettingCode = 'SETUPD'"));
        }

        [Fact]
        public void AddWithMissingFieldsShowsTheMessagesAndStoresNothing()
        {
            Browser browser = AddSetting("", "");
            Assert.Contains("Enter the code.", browser.Text);
            Assert.Contains("Choose the module.", browser.Text);
            // An empty code gives the value "value of ", which matches any row this failed add
            // could have stored.
            Assert.Equal(0L, Db.Scalar("select count(*) from SYS_SystemSetting where SystemSettingValue = 'value of '"));
        }
    }
}
