/*
 * Runs parameterised SQL against PostgreSQL through Npgsql, opening and disposing one connection
 * per call. Query and Execute both bind their values through CreateCommand.
 */
using System;
using System.Data;
using Npgsql;

namespace BRATALOR.Utility.Classes
{
    /// <summary>
    /// Plain ADO.NET access; the values stand in the SQL as @p0, @p1, ...
    /// </summary>
    public static class DbUtility
    {
        public static DataTable Query(String connectionString, String sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(CreateCommand(connection, sql, values)))
            {
                // Fill opens the closed connection itself and closes it again, so Query needs no
                // Open call.
                adapter.Fill(table);
            }
            return table;
        }

        public static int Execute(String connectionString, String sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                // ExecuteNonQuery needs an open connection; it returns the number of affected
                // rows.
                connection.Open();
                return CreateCommand(connection, sql, values).ExecuteNonQuery();
            }
        }

        private static NpgsqlCommand CreateCommand(NpgsqlConnection connection, String sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Position i becomes parameter pi, and null is sent as SQL NULL: values {"MADD",
                // null} bind @p0 to MADD and @p1 to NULL.
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }
    }
}
