using System;
using System.Collections;
using System.Collections.Generic;
using BRATALOR.SystemWebComponent.Model;

namespace BRATALOR.SystemWebComponent
{
    /// <summary>
    /// What the session keeps of the signed-in user.
    /// </summary>
    public class WebSessionState
    {
        public String UserName { get; set; }
        public String FullName { get; set; }
        public String UserTypeCode { get; set; }
        public int UserID { get; set; }
        public bool IsLogin { get; set; }

        /// <summary>
        /// Further data of the user, such as USER_RIGHT and ALLOWED_CHANNEL.
        /// </summary>
        public Hashtable ExtSessionData { get; } = new Hashtable();

        /// <summary>
        /// The modules the user may use.
        /// </summary>
        public List<AppModuleMdl> UserModuleList { get; set; } = new List<AppModuleMdl>();

        /// <summary>
        /// The user's modules keyed by ModuleCode.
        /// </summary>
        public SortedList<String, AppModuleMdl> UserAppModuleSortedList
        {
            get
            {
                SortedList<String, AppModuleMdl> modules = new SortedList<String, AppModuleMdl>();
                foreach (AppModuleMdl module in UserModuleList)
                {
                    modules[module.ModuleCode] = module;
                }
                return modules;
            }
        }
    }
}
