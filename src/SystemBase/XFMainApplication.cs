/*
 * Serves the application-wide data through one shared instance. The NHibernate session factory is
 * cached and rebuilt whenever XFWebApplication's connection string differs from the one it was
 * built with. The module list and the node type dictionary are read from the database anew on
 * every access, so each read costs a query and returns a fresh object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NHibernate;
using BRATALOR.SystemBase.Model;
using BRATALOR.SystemWebComponent.DataAccess;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.Util;
using BRATALOR.Utility.Classes;

namespace BRATALOR.SystemBase
{
    /// <summary>
    /// Application-wide data: the NHibernate sessions, the modules and the resource node types.
    /// </summary>
    public class XFMainApplication
    {
        public static readonly XFMainApplication Instance = new XFMainApplication();

        private ISessionFactory hibSessions;
        private String hibConnectionString;

        /// <summary>
        /// Session factory over the application's current connection string; it is built anew
        /// when that connection string changes.
        /// </summary>
        public ISessionFactory HibSessions
        {
            get
            {
                // The lock makes the compare and the rebuild one step, so two requests that both
                // find the factory missing or stale do not each build one.
                lock (this)
                {
                    String connectionString = XFWebApplication.Instance.ConnectionString;
                    // The factory is built on first use. After that, only a connection string that
                    // differs by value triggers a rebuild, and the new factory replaces the old
                    // one in the field.
                    if (hibSessions == null || hibConnectionString != connectionString)
                    {
                        hibSessions = HibernateUtil.BuildSessionFactory(connectionString);
                        hibConnectionString = connectionString;
                    }
                    return hibSessions;
                }
            }
        }

        /// <summary>
        /// All application modules.
        /// </summary>
        public List<AppModuleMdl> ModuleList
        {
            // This is not cached: each access runs AppModuleDao.GetAllModuleList on the current
            // connection string.
            get { return new AppModuleDao().GetAllModuleList(); }
        }

        /// <summary>
        /// The resource node types keyed by their code.
        /// </summary>
        public Dictionary<String, ResourceNodeTypeMdl> ResourceNodeTypeList
        {
            get
            {
                Dictionary<String, ResourceNodeTypeMdl> list = new Dictionary<String, ResourceNodeTypeMdl>();
                DataTable table = DbUtility.Query(XFWebApplication.Instance.ConnectionString,
                    "select NodeTypeCode, NodeTypeName, NodeTypeUrl from SYS_ResourceNodeType order by NodeTypeCode");
                foreach (DataRow row in table.Rows)
                {
                    ResourceNodeTypeMdl mdl = new ResourceNodeTypeMdl();
                    // These casts throw when a column is NULL.
                    mdl.NodeTypeCode = (String)row["NodeTypeCode"];
                    mdl.NodeTypeName = (String)row["NodeTypeName"];
                    mdl.NodeTypeUrl = (String)row["NodeTypeUrl"];
                    // The key is trimmed while NodeTypeCode keeps any padding, so a code 'DOC  '
                    // is stored under 'DOC'. When two codes are equal after trimming, the later
                    // row in code order wins.
                    list[mdl.NodeTypeCode.Trim()] = mdl;
                }
                return list;
            }
        }
    }
}
