/*
 * Loads and saves SYS_SystemSetting entities through the shared session factory. Each query opens
 * a short-lived session, and each write runs in its own committed transaction via
 * HibernateUtil.Execute.
 */
using System;
using System.Collections;
using NHibernate;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.Util;

namespace BRATALOR.SystemWebComponent.DataAccess
{
    /// <summary>
    /// System settings (SYS_SystemSetting) with NHibernate.
    /// </summary>
    public class SystemSettingDao
    {
        private ISessionFactory sessions;

        public SystemSettingDao(ISessionFactory sessions)
        {
            this.sessions = sessions;
        }

        public IList GetSystemSettings(String where)
        {
            return HibernateUtil.Query(sessions, typeof(SYS_SystemSetting), "SYS_SystemSetting", where);
        }

        public SYS_SystemSetting GetSystemSettingByCode(String code)
        {
            using (ISession session = sessions.OpenSession())
            {
                // SetMaxResults(1) keeps UniqueResult from throwing when several rows share a
                // code; it returns null when no row has the code.
                return session.CreateQuery("from SYS_SystemSetting s where s.SystemSettingCode = :code")
                    .SetString("code", code).SetMaxResults(1).UniqueResult<SYS_SystemSetting>();
            }
        }

        public void InsertSystemSetting(SYS_SystemSetting setting)
        {
            HibernateUtil.Execute(sessions, session => session.Save(setting));
        }

        public void UpdateSystemSetting(SYS_SystemSetting setting)
        {
            // Update, unlike Save, expects an entity that already has its identifier.
            HibernateUtil.Execute(sessions, session => session.Update(setting));
        }
    }
}
