/*
 * SystemSettingDao reads this entity by code or by where-clause and saves it; its members are
 * virtual so NHibernate can proxy it.
 */
using System;

namespace BRATALOR.SystemWebComponent.Model
{
    /// <summary>
    /// A system setting (SYS_SystemSetting) of the module named by SwitchCode.
    /// </summary>
    public class SYS_SystemSetting
    {
        public virtual int SystemSettingID { get; set; }
        public virtual String SystemSettingCode { get; set; }
        public virtual String SystemSettingValue { get; set; }
        public virtual String LargeSystemSettingValue { get; set; }
        public virtual String SwitchCode { get; set; }
        public virtual String CreatedBy { get; set; }
        /// <summary>
        /// The dates are non-nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public virtual DateTime CreatedDate { get; set; }
        public virtual String UpdatedBy { get; set; }
        public virtual DateTime UpdatedDate { get; set; }
    }
}
