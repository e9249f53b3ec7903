/*
 * Drives the user maintenance page, whose list pickers build semicolon lists in text boxes, and
 * checks the SYS_User rows afterwards. Pick looks up the rendered name of a picker's drop-down and
 * posts a change event on it. Search opens a fresh admin session each time, so a test that
 * searches twice works in two sessions.
 */
using System;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// MaintainUserPage with its list pickers: search, insert and update users.
    /// </summary>
    public class UserTests
    {
        private static Browser Pick(Browser browser, String picker, String value)
        {
            // Name maps the short id to the field's full name in the page, which is the name Post
            // must send.
            String name = browser.Name(picker + "$drPicker");
            return browser.Post(name, value, "__EVENTTARGET", name);
        }

        private static Browser Search(String text)
        {
            return new Browser().SignIn("admin", "admin").Get("MaintainUserPage.aspx").Post("tbSearchLoginName", text, "btnSearch", "Search");
        }

        [Fact]
        public void SearchListsMatchingUsersOfTheXFTypes()
        {
            Db.AddUser("searchable", "XFLIMITEDUSER");
            Db.AddUser("searchother", "OTHER");
            // The search matches part of the login name: earchab finds searchable.
            Browser browser = Search("earchab");
            Assert.Contains("searchable searchable XFLIMITEDUSER", browser.Text);
            // Users of type OTHER stay out of the list even when the name matches.
            Assert.DoesNotContain("searchother", Search("searcho").Text);
            // Administ is not part of the login admin, yet the administrator is listed, so the
            // search also matches text beyond the login.
            Assert.Contains("Administrator", Search("Administ").Text);
        }

        [Fact]
        public void InsertStoresTheUserWithThePickedRightsAndChannels()
        {
            Browser browser = new Browser().SignIn("admin", "admin").Get("MaintainUserPage.aspx").Post("btnAddNew", "Add New");
            Pick(Pick(browser, "lpRightInsert", "NEW"), "lpRightInsert", "VERIFY");
            Assert.Equal("NEW;VERIFY;", browser.Field("lpRightInsert$tbContent"));
            // lbClear empties the channel list, so the later SPORTS pick starts from nothing.
            Pick(browser, "lpChnlInsert", "NEWS").PostBack("lpChnlInsert$lbClear");
            Assert.Equal("", browser.Field("lpChnlInsert$tbContent"));
            // The Insert link is a postback that carries the form fields under their full names.
            Pick(browser, "lpChnlInsert", "SPORTS").PostBack(">Insert", browser.Name("tbLoginNameInsert"), "inserted", browser.Name("tbPasswordInsert"), "secret",
                browser.Name("tbFullNameInsert"), "Inserted User", browser.Name("drTypeCodeInsert"), "XFNORMALUSER", browser.Name("tbEmailInsert"), "i@example.org");
            // Attribute01 holds the rights list and Attribute02 the channel list, each exactly as
            // picked.
            Assert.Equal("Inserted User|XFNORMALUSER|i@example.org|NEW;VERIFY;|SPORTS;", Db.Scalar(
                "select FullName || '|' || TypeCode || '|' || Email || '|' || Attribute01 || '|' || Attribute02 from SYS_User where LoginName = 'inserted'"));
            Assert.EndsWith("/MainPage.aspx", new Browser().SignIn("inserted", "secret").Url.AbsolutePath);
        }

        [Fact]
        public void UpdateKeepsABlankPasswordAndTakesANewOne()
        {
            Db.AddUser("editable", "XFNORMALUSER");
            Browser browser = Search("editable").PostBack("Select$0");
            Assert.Equal("editable", browser.Field("tbFullName"));
            Assert.Contains("UPDATE PUBLISH IMPORT", browser.Text);
            browser.PostBack(">Update", browser.Name("tbFullName"), "Edited User");
            // The password box was left blank, so the stored pw stays unchanged.
            Assert.Equal("Edited User|pw", Db.Scalar("select FullName || '|' || LoginPassword from SYS_User where LoginName = 'editable'"));
            browser = Search("editable").PostBack("Select$0");
            // A fresh selection types a new password into the box, and the new password replaces
            // the stored one.
            browser.PostBack(">Update", browser.Name("tbPassword"), "changed");
            Assert.Equal("changed", Db.Scalar("select LoginPassword from SYS_User where LoginName = 'editable'"));
        }
    }
}
