using System;

namespace BRATALOR.SystemWebComponent.Model
{
    /// <summary>
    /// A module granted to a user with its privileges (SYS_ModulePrivilege).
    /// </summary>
    public class SYS_ModulePrivilege
    {
        public virtual int PrivilegeId { get; set; }
        public virtual int UserId { get; set; }
        public virtual String ModuleCode { get; set; }
        /// <summary>The privileges, separated by ";".</summary>
        public virtual String PrivilegeData { get; set; }
    }
}
