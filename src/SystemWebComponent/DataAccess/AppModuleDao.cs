/*
 * Reads and writes SYS_AppModule rows through DbUtility with positional parameters, and turns the
 * result rows into AppModuleMdl objects. Every query selects the same Columns list, which ToList
 * depends on. Both write methods share one value array from Values, whose positions must match the
 * @p numbers in their SQL. Each call opens its own connection on the connection string fixed at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.Utility.Classes;

namespace BRATALOR.SystemWebComponent.DataAccess
{
    /// <summary>
    /// Application modules (SYS_AppModule) with plain ADO.NET.
    /// </summary>
    public class AppModuleDao
    {
        /// <summary>
        /// ToList reads each of these columns by name, so removing one here makes ToList throw.
        /// </summary>
        private const String Columns = "ModuleId, ModuleCode, ModuleName, ModuleDesc, SortId, LogoFileName, StartPageUrl, PrivilegeList, StatusCode";
        private String connectionString;

        /// <summary>
        /// Works on the application's connection string.
        /// </summary>
        public AppModuleDao() : this(XFWebApplication.Instance.ConnectionString)
        {
        }

        public AppModuleDao(String connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// The modules whose name contains the keyword; an empty keyword lists them all.
        /// </summary>
        public DataTable GetModuleListByName(String keyword)
        {
            // The keyword is wrapped as %keyword%, so 'onfigur' matches 'Configuration'. A null
            // keyword concatenates to '%%' and matches every non-null name. PostgreSQL's like is
            // case-sensitive.
            return DbUtility.Query(connectionString, "select " + Columns + " from SYS_AppModule where ModuleName like @p0 order by SortId, ModuleId", "%" + keyword + "%");
        }

        public AppModuleMdl GetModuleById(int moduleId)
        {
            // Returns null when no row has this id.
            return First(ToList(DbUtility.Query(connectionString, "select " + Columns + " from SYS_AppModule where ModuleId = @p0", moduleId)));
        }

        public AppModuleMdl GetModuleByCode(String moduleCode)
        {
            // Returns null when no row has this code; when several rows do, the first one returned
            // is used.
            return First(ToList(DbUtility.Query(connectionString, "select " + Columns + " from SYS_AppModule where ModuleCode = @p0", moduleCode)));
        }

        public List<AppModuleMdl> GetAllModuleList()
        {
            return ToList(DbUtility.Query(connectionString, "select " + Columns + " from SYS_AppModule order by SortId, ModuleId"));
        }

        /// <summary>
        /// The modules granted to a login name in SYS_ModulePrivilege.
        /// </summary>
        public List<AppModuleMdl> GetUserModuleList(String loginName)
        {
            // The in-subquery lists a module once even when the user has several privilege rows
            // for it. An unknown login name gives an empty list.
            return ToList(DbUtility.Query(connectionString, "select " + Columns + " from SYS_AppModule where ModuleCode in "
                + "(select p.ModuleCode from SYS_ModulePrivilege p join SYS_User u on u.UserID = p.UserId where u.LoginName = @p0) order by SortId, ModuleId", loginName));
        }

        public void InsertAppModule(AppModuleMdl module)
        {
            // Values also binds ModuleId as @p8, which this statement does not reference.
            DbUtility.Execute(connectionString, "insert into SYS_AppModule (ModuleCode, ModuleName, ModuleDesc, SortId, LogoFileName, StartPageUrl, PrivilegeList, StatusCode) "
                + "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", Values(module));
        }

        public void UpdateAppModule(AppModuleMdl module)
        {
            DbUtility.Execute(connectionString, "update SYS_AppModule set ModuleCode = @p0, ModuleName = @p1, ModuleDesc = @p2, SortId = @p3, LogoFileName = @p4, "
                + "StartPageUrl = @p5, PrivilegeList = @p6, StatusCode = @p7 where ModuleId = @p8", Values(module));
        }

        private static object[] Values(AppModuleMdl module)
        {
            return new object[] { module.ModuleCode, module.ModuleName, module.ModuleDesc, module.SortId, module.LogoFileName,
                module.StartPageUrl, module.PrivilegeList, module.StatusCode, module.ModuleId };
        }

        private static AppModuleMdl First(List<AppModuleMdl> modules)
        {
            return modules.Count > 0 ? modules[0] : null;
        }

        private static List<AppModuleMdl> ToList(DataTable table)
        {
            List<AppModuleMdl> modules = new List<AppModuleMdl>();
            foreach (DataRow row in table.Rows)
            {
                AppModuleMdl module = new AppModuleMdl();
                // ModuleId and SortId are cast to int and throw on NULL, while the text columns
                // use as and become null on NULL.
                module.ModuleId = (int)row["ModuleId"];
                module.ModuleCode = row["ModuleCode"] as String;
                module.ModuleName = row["ModuleName"] as String;
                module.ModuleDesc = row["ModuleDesc"] as String;
                module.SortId = (int)row["SortId"];
                module.LogoFileName = row["LogoFileName"] as String;
                module.StartPageUrl = row["StartPageUrl"] as String;
                module.PrivilegeList = row["PrivilegeList"] as String;
                module.StatusCode = row["StatusCode"] as String;
                modules.Add(module);
            }
            return modules;
        }
    }
}
