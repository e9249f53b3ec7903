/*
 * Stores and reads SYS_ModulePrivilege records through NHibernate, all from one session factory
 * given at construction. Inserts, updates and filtered lists go through HibernateUtil helpers,
 * while the lookup by id opens its own session.
 */
using System;
using System.Collections;
using NHibernate;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.Util;

namespace BRATALOR.SystemWebComponent.DataAccess
{
    /// <summary>
    /// Modules granted to users (SYS_ModulePrivilege) with NHibernate.
    /// </summary>
    public class UserModulePrivilegeDao
    {
        private ISessionFactory sessions;

        public UserModulePrivilegeDao(ISessionFactory sessions)
        {
            this.sessions = sessions;
        }

        public void InsertUserModulePrivilege(SYS_ModulePrivilege privilege)
        {
            // Save is for a new privilege that has not been persisted yet.
            HibernateUtil.Execute(sessions, session => session.Save(privilege));
        }

        public void UpdateUserModulePrivilege(SYS_ModulePrivilege privilege)
        {
            // Update is for a privilege that was already persisted and is held outside a session.
            HibernateUtil.Execute(sessions, session => session.Update(privilege));
        }

        public IList GetUserModulePrivilegeList(String where)
        {
            // The where text is handed to HibernateUtil.Query unchanged.
            return HibernateUtil.Query(sessions, typeof(SYS_ModulePrivilege), "SYS_ModulePrivilege", where);
        }

        public SYS_ModulePrivilege GetUserModulePrivilegeById(int privilegeId)
        {
            using (ISession session = sessions.OpenSession())
            {
                // Get returns null when no row has this id.
                return session.Get<SYS_ModulePrivilege>(privilegeId);
            }
        }
    }
}
