using System;
using System.Configuration;

namespace BRATALOR.SystemBase
{
    /// <summary>
    /// Web application settings read from web.config.
    /// </summary>
    public class XFWebApplication
    {
        public static readonly XFWebApplication Instance = new XFWebApplication();

        /// <summary>
        /// The connection string the application uses; it starts as the ConnectionString setting.
        /// </summary>
        public String ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>
        /// Footer text of the sign-in page.
        /// </summary>
        public String Powerby
        {
            get { return ConfigurationManager.AppSettings["Powerby"]; }
        }
    }
}
