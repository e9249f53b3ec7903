using System;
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
            Db.Execute(Db.Second, "insert into SYS_User (LoginName, LoginPassword, FullName, TypeCode) values ('seconduser', 'pw', 'Second User', 'XFADMIN')");
            Assert.Contains("ConnectionString_1 ConnectionString_2", Switch("ConnectionString_2").Text);
            try
            {
                Assert.EndsWith("/MainPage.aspx", new Browser().SignIn("seconduser", "pw").Url.AbsolutePath);
            }
            finally
            {
                Switch("ConnectionString_1");
            }
            Assert.Contains("Wrong user name or password.", new Browser().SignIn("seconduser", "pw").Text);
        }
    }
}
