/*
 * Gives the tests direct SQL access to the PostgreSQL databases behind the site, for seeding rows
 * and checking results. Every call goes through Run, which opens its own connection, binds the
 * values as @p0, @p1 and so on in order, and closes the connection when the work is done. The
 * assembly attribute turns off parallel test runs, because the tests share these databases and the
 * site's configuration.
 */
using System;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemWebApp.Tests
{
    /// <summary>
    /// Reads and writes the site's databases to set up and check the tests.
    /// </summary>
    public static class Db
    {
        public const String Main = "Server=127.0.0.1;Port=5432;Database=xfsystem;User Id=xfuser;Password=xfpass";
        public const String Second = "Server=127.0.0.1;Port=5432;Database=xfsystem2;User Id=xfuser;Password=xfpass";

        public static object Scalar(String sql, params object[] values)
        {
            // Scalar always targets Main. It returns the first column of the first row, or null
            // when there is no row.
            return Run(Main, sql, values, command => command.ExecuteScalar());
        }

        public static void Execute(String connectionString, String sql, params object[] values)
        {
            Run(connectionString, sql, values, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Adds a user of this type, password "pw", and returns its id.
        /// </summary>
        public static int AddUser(String loginName, String typeCode)
        {
            // The same @p0 fills both LoginName and FullName. The returning clause makes the
            // insert yield the new UserID, which is then cast to int.
            return (int)Scalar("insert into SYS_User (LoginName, LoginPassword, FullName, TypeCode, StatusCode) values (@p0, 'pw', @p0, @p1, 'NORMAL') returning UserID", loginName, typeCode);
        }

        private static object Run(String connectionString, String sql, object[] values, Func<NpgsqlCommand, object> work)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                NpgsqlCommand command = new NpgsqlCommand(sql, connection);
                // Parameter names p0, p1 and so on match the values by position, so the SQL must
                // refer to them as @p0, @p1 in that order.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
                return work(command);
            }
        }
    }
}
