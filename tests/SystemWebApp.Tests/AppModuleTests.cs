/*
 * Drives MaintainAppModulePage over HTTP as the admin user and checks both the rendered text and
 * the SYS_AppModule rows through Db.Scalar. Each test builds a new Browser in Open, so each test
 * has its own cookies and session.
 */
using System;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// MaintainAppModulePage: search, add, change and validate application modules.
    /// </summary>
    public class AppModuleTests
    {
        private static Browser Open()
        {
            // Signs in before loading the page, and the Browser's cookies carry that session into
            // the later posts.
            return new Browser().SignIn("admin", "admin").Get("MaintainAppModulePage.aspx");
        }

        private static Browser AddModule(String code, String name)
        {
            // Add New is posted first because the form fields only appear after it, as
            // CancelHidesTheForm checks. Every field gets a non-default value so that
            // AddStoresTheModule can check each column.
            return Open().Post("btnAddNew", "Add New").Post("txtModuleCode", code, "txtModuleName", name, "txtModuleDesc", "About " + name,
                "txtSortId", "7", "txtLogoFileName", "logo.gif", "txtStartPageUrl", "Start.aspx", "txtPrivilegeList", "NEW;VIEW", "ddlStatusCode", "DISABLED", "btnAdd", "Add");
        }

        [Fact]
        public void SearchListsTheModulesWhoseNameHoldsTheKeyword()
        {
            // 'onfigur' is part of XFCONF's name, Configuration, and not of XFHOME's name.
            Browser browser = Open().Post("txtSearchModuleName", "onfigur", "btnSearch", "Search");
            Assert.Contains("XFCONF", browser.Text);
            Assert.DoesNotContain("XFHOME", browser.Text);
        }

        [Fact]
        public void AddStoresTheModule()
        {
            Browser browser = AddModule("MADD", "Added module");
            Assert.Contains("新增成功", browser.Text);
            Assert.Equal("Added module|About Added module|7|logo.gif|Start.aspx|NEW;VIEW|DISABLED", Db.Scalar(
                "select ModuleName || '|' || ModuleDesc || '|' || SortId || '|' || LogoFileName || '|' || StartPageUrl || '|' || PrivilegeList || '|' || StatusCode from SYS_AppModule where ModuleCode = 'MADD'"));
        }

        [Fact]
        public void SelectFillsTheFormAndUpdateChangesThatModuleOnly()
        {
            AddModule("MUPD", "Changeable module");
            // Searching for the new module's name narrows the grid to it, so Select$0 picks that
            // row.
            Browser browser = Open().Post("txtSearchModuleName", "Changeable", "btnSearch", "Search").PostBack("Select$0");
            Assert.Equal("MUPD", browser.Field("txtModuleCode"));
            Assert.Equal("DISABLED", browser.Field("ddlStatusCode"));
            browser.Post("txtModuleName", "Changed module", "btnUpdate", "Update");
            Assert.Contains("修改成功", browser.Text);
            Assert.Equal("Changed module", Db.Scalar("select ModuleName from SYS_AppModule where ModuleCode = 'MUPD'"));
            // XFCONF's unchanged name shows that the update touched only the selected row.
            Assert.Equal("Configuration", Db.Scalar("select ModuleName from SYS_AppModule where ModuleCode = 'XFCONF'"));
        }

        [Fact]
        public void AddWithMissingFieldsShowsTheMessagesAndStoresNothing()
        {
            // The name is left empty, the sort id is not a whole number and no status is chosen,
            // so three messages are expected.
            Browser browser = Open().Post("btnAddNew", "Add New").Post("txtModuleCode", "MBAD", "txtSortId", "1a", "btnAdd", "Add");
            Assert.Contains("Enter the module name.", browser.Text);
            Assert.Contains("Enter the sort id as a whole number.", browser.Text);
            Assert.Contains("Choose the status.", browser.Text);
            // count(*) is a PostgreSQL bigint, hence 0L.
            Assert.Equal(0L, Db.Scalar("select count(*) from SYS_AppModule where ModuleCode = 'MBAD'"));
        }

        [Fact]
        public void CancelHidesTheForm()
        {
            Browser browser = Open().Post("btnAddNew", "Add New");
            Assert.True(browser.Has("txtModuleCode"));
            Assert.False(browser.Post("btnCancel", "Cancel").Has("txtModuleCode"));
        }
    }
}
