using System;
using System.Collections;
using NHibernate;
using NHibernate.Cfg;

namespace BRATALOR.SystemWebComponent.Util
{
    /// <summary>
    /// Builds the NHibernate session factory and runs the work of the NHibernate DAOs.
    /// </summary>
    public static class HibernateUtil
    {
        /// <summary>
        /// Session factory for PostgreSQL over the given connection string, with the mappings
        /// embedded in this assembly.
        /// </summary>
        public static ISessionFactory BuildSessionFactory(String connectionString)
        {
            Configuration cfg = new Configuration();
            cfg.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.PostgreSQL83Dialect).AssemblyQualifiedName);
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.NpgsqlDriver).AssemblyQualifiedName);
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);
            cfg.AddAssembly(typeof(HibernateUtil).Assembly);
            return cfg.BuildSessionFactory();
        }

        /// <summary>
        /// The entities of a table that match a SQL where-clause, such as "where Code='XFROOT'".
        /// </summary>
        public static IList Query(ISessionFactory sessions, Type entityType, String table, String where)
        {
            using (ISession session = sessions.OpenSession())
            {
                return session.CreateSQLQuery("select * from " + table + " " + where).AddEntity(entityType).List();
            }
        }

        /// <summary>
        /// Runs the work in a session and commits it.
        /// </summary>
        public static void Execute(ISessionFactory sessions, Action<ISession> work)
        {
            using (ISession session = sessions.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                work(session);
                transaction.Commit();
            }
        }
    }
}
