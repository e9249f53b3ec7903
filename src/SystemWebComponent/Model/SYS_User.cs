using System;

namespace BRATALOR.SystemWebComponent.Model
{
    /// <summary>
    /// A user of the system (SYS_User).
    /// </summary>
    public class SYS_User
    {
        public virtual int UserID { get; set; }
        public virtual String LoginName { get; set; }
        public virtual String LoginPassword { get; set; }
        public virtual String FullName { get; set; }
        public virtual String Email { get; set; }
        public virtual String Description { get; set; }
        public virtual String TypeCode { get; set; }
        public virtual String Groups { get; set; }
        public virtual String StatusCode { get; set; }
        /// <summary>The user's rights, separated by ";".</summary>
        public virtual String Attribute01 { get; set; }
        /// <summary>The user's channels, separated by ";".</summary>
        public virtual String Attribute02 { get; set; }
    }
}
