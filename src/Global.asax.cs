using System;
using System.Web;
using System.Web.SessionState;
using System.Globalization;
using System.Threading;
using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent;

namespace BRATALOR.SystemWebApp
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
    public class Global : System.Web.HttpApplication
    {    
        /// <summary>
        /// Application start.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected void Application_Start(Object sender, EventArgs e)
        {     
        }

        /// <summary>
        /// Application end.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected void Application_End(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Session start.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        private void Session_Start(Object sender, EventArgs e)
        {
            // Every new session starts with an empty session state object under the key
            // "SessionState", which pages read as their session state.
            WebSessionState sessionState = new WebSessionState();
            Session["SessionState"] = sessionState;

        }

        /// <summary>
        /// Application acquiring request state.
        /// Properly set the Thread locale, by which we can make the application
        /// support multi-culture in future.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected void Application_AcquireRequestState(object sender, EventArgs e)
        {
            // A missing language cookie is added to the response, and this first request reads
            // its language from that response cookie.
            if (Request.Cookies["XF_LANGUAGE"] == null) Response.Cookies.Add(new HttpCookie("XF_LANGUAGE", "en-us"));
            String XFLang = (Request.Cookies["XF_LANGUAGE"] ?? Response.Cookies["XF_LANGUAGE"]).Value;
            // An unknown culture name in the cookie falls back to the default en-us.
            CultureInfo culture;
            try { culture = new CultureInfo(XFLang); } catch (CultureNotFoundException) { culture = new CultureInfo("en-us"); }
            // Only the UI culture changes; number and date formatting still follow the thread's
            // CurrentCulture.
            Thread.CurrentThread.CurrentUICulture = culture;
        }	
	}
}
