/*
 * Signs a user in and, when configuration allows, lets the database connection be switched first.
 * On the first request Page_Load fills a drop-down with the names of the defined connection
 * settings and keeps them in view state; btnSwitch_Click reads a name back and replaces the
 * application-wide connection string. btnLogin_Click checks the credentials through UserDao, fills
 * the shared sessionState with the user's data and allowed modules, then hands off to forms
 * authentication. An XFException from the check becomes a validation message instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NHibernate.Connection;
using BRATALOR.SystemBase;
using BRATALOR.SystemBase.Model;
using BRATALOR.SystemWebComponent;
using BRATALOR.SystemWebComponent.DataAccess;
using BRATALOR.SystemWebComponent.Model;

namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// Summary description for LoginPage.
    /// </summary>
    public class LoginPage : WebPageBase
    {
        #region Controls Declaration
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected System.Web.UI.WebControls.CustomValidator cvPage;
        protected System.Web.UI.WebControls.TextBox tbUserName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvUserName;
        protected System.Web.UI.WebControls.TextBox tbPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvPassword;
        protected System.Web.UI.WebControls.Button btnLogin;
        protected System.Web.UI.WebControls.Panel pnSwitchConn;
        protected System.Web.UI.WebControls.DropDownList drConnList;
        protected System.Web.UI.WebControls.Button btnSwitch;
        protected System.Web.UI.WebControls.Label lbCopyright;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public LoginPage()
        {
            this.moduleCode = "XFHOME";
        }

        #region Web Event
        /// <summary>
        /// Page_Load event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set on every request, postbacks included, so the label always shows the current
            // value.
            lbCopyright.Text = XFWebApplication.Instance.Powerby;

            // Runs only on the first request; on postbacks the panel, the drop-down items and
            // ViewState["ConnList"] come back from view state. A missing EnableSwitchConnection
            // setting leaves the panel as the markup has it.
            if (!Page.IsPostBack && ConfigurationManager.AppSettings["EnableSwitchConnection"] != null)
            {
                String enableSwitch = ConfigurationManager.AppSettings["EnableSwitchConnection"];
                // The comparison is lower-cased, so "True" or "TRUE" turn the switch on as well.
                if (enableSwitch.ToLower() == "true")
                {
                    SortedList ConnList = new SortedList();

                    pnSwitchConn.Visible = true;
                    // Only the keys ConnectionString_1 to ConnectionString_10 are checked and gaps
                    // are allowed: with just _2 and _5 defined the list holds those two names in
                    // that order.
                    for (int i = 1; i <= 10; i++)
                    {
                        String connKey = "ConnectionString_" + i;
                        if (ConfigurationManager.AppSettings[connKey] != null)
                        {
                            // Key and value are the same setting name; each key comes up once in
                            // the loop, so SortedList.Add never meets a duplicate.
                            ConnList.Add(connKey, connKey);
                            drConnList.Items.Add(new ListItem(connKey, connKey));
                        }
                    }
                    // The list is kept in view state, so it holds only the setting names; the
                    // connection strings themselves never leave the server.
                    ViewState["ConnList"] = ConnList;
                }
                else
                {
                    pnSwitchConn.Visible = false;
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Login button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnLogin_Click(object sender, System.EventArgs e)
        {                      
            // The user check goes through the NHibernate sessions, while the module lookup below
            // uses the connection string directly.
            UserDao userDao = new UserDao(XFMainApplication.Instance.HibSessions);
            try
            {
                // Both fields are trimmed, so spaces typed around the name or password are dropped
                // before the check.
                SYS_User user = userDao.CheckUser(tbUserName.Text.Trim(),
                                                  tbPassword.Text.Trim(),
                                                  "XFADMIN;;XFNORMALUSER;;XFLIMITEDUSER");

                // Login success
                sessionState.UserName = user.LoginName.Trim();
                // Names and type code are trimmed before they are stored, so later comparisons
                // such as the XFADMIN check below match without padding.
                sessionState.FullName = user.FullName.Trim();
                sessionState.UserTypeCode = user.TypeCode.Trim();
                sessionState.UserID = user.UserID;
                sessionState.IsLogin = true;

                // Attribute01 and Attribute02 are kept under these two keys in ExtSessionData for
                // use elsewhere.
                sessionState.ExtSessionData["USER_RIGHT"] = user.Attribute01.Trim();
                sessionState.ExtSessionData["ALLOWED_CHANNEL"] = user.Attribute02.Trim();

                // Get modules by user right
                AppModuleDao moduleDao = new AppModuleDao(XFWebApplication.Instance.ConnectionString);
                List<AppModuleMdl> modules;
                // Only XFADMIN users skip the per-user lookup and get every module the application
                // knows.
                if (sessionState.UserTypeCode != "XFADMIN")
                {
                    modules = moduleDao.GetUserModuleList(user.LoginName.Trim());
                    sessionState.UserModuleList = modules;
                }
                else
                {
                    modules = new List<AppModuleMdl>();
                    // AddRange copies the entries into a new list, so the session holds its own
                    // list object and changes to it leave XFMainApplication.Instance.ModuleList as
                    // it is.
                    modules.AddRange(XFMainApplication.Instance.ModuleList);
                    sessionState.UserModuleList = modules;
                }

                // do redirect
                FormsAuthentication.RedirectFromLoginPage("*", false);
            }
            catch (XFException ex)
            {
                // Only XFException is caught; other exceptions still propagate. Setting IsValid to
                // false puts the message in the page's ValidationSummary.
                cvPage.ErrorMessage = ex.Message;
                cvPage.IsValid = false;
            }
        }

        /// <summary>
        /// Switch connection button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnSwitch_Click(object sender, System.EventArgs e)
        {
            // The chosen connection string becomes the application's from now on; the DAOs and
            // XFMainApplication.Instance.HibSessions follow XFWebApplication's connection string.
            SortedList ConnList = (SortedList)ViewState["ConnList"];
            // Selecting "ConnectionString_3", for example, maps through ConnList to that same
            // name, and AppSettings["ConnectionString_3"] becomes the connection string.
            XFWebApplication.Instance.ConnectionString = ConfigurationManager.AppSettings[(String)ConnList[drConnList.SelectedValue]];
        }

        #endregion
    }
}
