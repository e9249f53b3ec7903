/*
 * Checks that choosing another named connection on the sign-in page changes the database used by
 * all later sign-ins, even in new browsers. A user is seeded only in the second database. That
 * user signs in while the second database is active and is refused once the finally block switches
 * back to ConnectionString_1.
 */
using System;
using System.Text;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// Switching the application's database from the sign-in page.
    /// </summary>
    public class SwitchConnectionTests
    {
        private static Browser Switch(String connection)
        {
            return new Browser().Get("LoginPage.aspx").Post("drConnList", connection, "btnSwitch", "Switch");
        }

        [Fact]
        public void SwitchedDatabaseDecidesWhoSignsIn()
        {
            // This user exists only in the second database.
            Db.Execute(Db.Second, "insert into SYS_User (LoginName, LoginPassword, FullName, TypeCode) values ('seconduser', 'pw', 'Second User', 'XFADMIN')");
            Browser switched = Switch("ConnectionString_2");
            Assert.Contains("ConnectionString_1 ConnectionString_2", switched.Text);
            // The page names the connections only; their strings stay on the server.
            Assert.DoesNotContain("Password=", Encoding.UTF8.GetString(Convert.FromBase64String(switched.Field("__VIEWSTATE"))));
            try
            {
                Assert.EndsWith("/MainPage.aspx", new Browser().SignIn("seconduser", "pw").Url.AbsolutePath);
            }
            finally
            {
                // Switching back in finally keeps the other tests on the main database even when
                // the sign-in assertion fails.
                Switch("ConnectionString_1");
            }
            Assert.Contains("Wrong user name or password.", new Browser().SignIn("seconduser", "pw").Text);
        }
    }
}
