using System;
using System.Collections;
using NHibernate;
using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.Util;

namespace BRATALOR.SystemWebComponent.DataAccess
{
    /// <summary>
    /// Users (SYS_User) with NHibernate.
    /// </summary>
    public class UserDao
    {
        private ISessionFactory sessions;

        public UserDao(ISessionFactory sessions)
        {
            this.sessions = sessions;
        }

        /// <summary>
        /// The user with this login name and password whose type is one of the allowed type codes,
        /// separated by ";;"; otherwise an XFException says why the user is refused.
        /// </summary>
        public SYS_User CheckUser(String loginName, String password, String allowedTypeCodes)
        {
            SYS_User user;
            using (ISession session = sessions.OpenSession())
            {
                user = session.CreateQuery("from SYS_User u where u.LoginName = :loginName")
                    .SetString("loginName", loginName).UniqueResult<SYS_User>();
            }
            if (user == null || user.LoginPassword != password)
            {
                throw new XFException("Wrong user name or password.");
            }
            if (Array.IndexOf(allowedTypeCodes.Split(new String[] { ";;" }, StringSplitOptions.None), user.TypeCode.Trim()) < 0)
            {
                throw new XFException("This user may not sign in here.");
            }
            return user;
        }

        public IList GetUserList(String where)
        {
            return HibernateUtil.Query(sessions, typeof(SYS_User), "SYS_User", where);
        }

        public void InsertUser(SYS_User user)
        {
            HibernateUtil.Execute(sessions, session => session.Save(user));
        }

        public void UpdateUser(SYS_User user)
        {
            HibernateUtil.Execute(sessions, session => session.Update(user));
        }
    }
}
