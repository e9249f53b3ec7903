/*
 * Checks the sign-in flow end to end. It covers the redirect for anonymous visits, the frame page
 * after a good sign-in, the refusal messages, the modules each user gets, sign-out, and a set of
 * plain pages. Most tests start a new Browser so that each has its own session. One test rewrites
 * the site's web.config to change DefaultModule and restores it in a finally block, polling with
 * WaitFor until the restarted site answers as expected. Because that change affects the whole
 * site, the assembly-wide ban on parallel runs matters here.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// Start, sign-in, sign-out, home frame and the static pages.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void FirstVisitEndsOnTheSignInPage()
        {
            Browser browser = new Browser().Get("/");
            // An anonymous request for the root is sent to the sign-in page, with ReturnUrl
            // holding the escaped MainPage path.
            Assert.Equal("/AppSystem/LoginPage.aspx?ReturnUrl=%2fAppSystem%2fMainPage.aspx", browser.Url.PathAndQuery);
            Assert.True(browser.Has("tbUserName"));
        }

        [Fact]
        public void AdministratorSignsInToTheHomeFrameWithAllModules()
        {
            Browser browser = new Browser().SignIn("admin", "admin");
            Assert.EndsWith("/AppSystem/MainPage.aspx", browser.Url.AbsolutePath);
            Assert.Contains("src=\"SystemHomePage.aspx\"", browser.Html);
            Assert.Contains("src=\"FooterPage.aspx\"", browser.Html);
            // The home page stays with DefaultModule=HOME and shows what the session holds.
            browser.Get("SystemHomePage.aspx");
            Assert.EndsWith("/SystemHomePage.aspx", browser.Url.AbsolutePath);
            Assert.Contains("Signed in as Administrator (admin, XFADMIN)", browser.Text);
            Assert.Contains("Modules: XFHOME XFCONF", browser.Text);
        }

        [Fact]
        public void RefusedSignInsStayOnTheSignInPageWithTheirMessage()
        {
            // The OTHER user has a valid password, so the third attempt fails on its type, not its
            // credentials.
            Db.AddUser("outsider", "OTHER");
            Browser browser = new Browser().SignIn("admin", "wrong");
            Assert.Contains("Wrong user name or password.", browser.Text);
            // The same browser is reused, and each SignIn is checked only by the message it leaves
            // on the page.
            browser.SignIn("", "admin");
            Assert.Contains("Enter the user name.", browser.Text);
            browser.SignIn("outsider", "pw");
            Assert.Contains("This user may not sign in here.", browser.Text);
            Assert.EndsWith("/LoginPage.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void NormalUserGetsOnlyTheGrantedModules()
        {
            int userId = Db.AddUser("normal1", "XFNORMALUSER");
            Db.Scalar("insert into SYS_ModulePrivilege (UserId, ModuleCode, PrivilegeData) values (@p0, 'XFHOME', 'VIEW;')", userId);
            Browser browser = new Browser().SignIn("normal1", "pw").Get("SystemHomePage.aspx");
            // Only XFHOME was granted, so the list holds no XFCONF, unlike the administrator's
            // "XFHOME XFCONF".
            Assert.Contains("Modules: XFHOME Configuration", browser.Text);
        }

        [Fact]
        public void DefaultModuleOpensOnlyForTheUsersWhoHaveIt()
        {
            Db.AddUser("nodefault", "XFNORMALUSER");
            // Walks five folders up from the test binaries to reach src/web.config.
            String config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/web.config");
            String original = File.ReadAllText(config);
            Func<String> adminHome = () => new Browser().SignIn("admin", "admin").Get("SystemHomePage.aspx").Url.AbsolutePath;
            try
            {
                // The site restarts when its web.config changes.
                File.WriteAllText(config, original.Replace("key=\"DefaultModule\" value=\"HOME\"", "key=\"DefaultModule\" value=\"XFCONF\""));
                // The restart takes time, so the check is retried. The next assertion fails the
                // test if the wait ran out.
                WaitFor(() => adminHome().EndsWith("/ConfigMainPage.aspx"));
                Assert.EndsWith("/ConfigMainPage.aspx", adminHome());
                // nodefault has no XFCONF grant, so this user still gets the home page.
                Assert.Contains("Signed in as nodefault", new Browser().SignIn("nodefault", "pw").Get("SystemHomePage.aspx").Text);
            }
            finally
            {
                // Restoring the file and waiting for the old home page keeps later tests from
                // seeing the changed default.
                File.WriteAllText(config, original);
                WaitFor(() => adminHome().EndsWith("/SystemHomePage.aspx"));
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls up to 60 times and sleeps one second after each try, so the wait lasts about a
            // minute. On timeout it returns quietly and leaves the failure to the caller's
            // assertion.
            for (int i = 0; i < 60; i++, Thread.Sleep(1000))
            {
                // Errors thrown while the site restarts count as not ready yet.
                try { if (condition()) return; } catch (Exception) { }
            }
        }

        [Fact]
        public void SignOutReturnsToTheSignInPage()
        {
            Browser browser = new Browser().SignIn("admin", "admin").Get("LogoutPage.aspx");
            Assert.EndsWith("/LoginPage.aspx", browser.Url.AbsolutePath);
            // After sign-out, MainPage redirects to the sign-in page again.
            browser.Get("MainPage.aspx");
            Assert.EndsWith("/LoginPage.aspx", browser.Url.AbsolutePath);
        }

        [Theory]
        [InlineData("ConfigMainPage.aspx", "Application modules")]
        [InlineData("HelpPage.aspx", "Help")]
        [InlineData("FooterPage.aspx", "Administration site")]
        [InlineData("ContainerNodePage.aspx", "Container node")]
        [InlineData("MantainNodeType.aspx", "Node types")]
        [InlineData("ExtSystem/Dummy/TestPage.aspx", "Test page")]
        public void StaticPagesOpenForASignedInUser(String page, String text)
        {
            Browser browser = new Browser().SignIn("admin", "admin").Get(page);
            // EndsWith on the path checks that no redirect to the sign-in page took place.
            Assert.EndsWith(page, browser.Url.AbsolutePath);
            Assert.Contains(text, browser.Text);
        }
    }
}
