/*
 * Opens MySQL connections from the "PELDEZA" connection string and runs parameterized queries that
 * map rows into lists. Query opens its own connection, builds the command through Command, and
 * disposes the reader and the connection once every row is read; a caller of Open owns and must
 * dispose what it gets.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using MySqlConnector;

namespace NORTATRO.PELDEZA.Client.BFL
{
    /// <summary>
    /// Connections to the queue database named by the connection string "PELDEZA" in App.config.
    /// </summary>
    internal static class Db
    {
        public static MySqlConnection Open()
        {
            var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["PELDEZA"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static MySqlCommand Command(MySqlConnection conn, string sql, params object[] values)
        {
            var cmd = new MySqlCommand(sql, conn);
            // Values bind by position, so the first goes to @p0 and the second to @p1, and the SQL
            // must name its placeholders that way.
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        /// <summary>
        /// Runs a query and maps each row it reads.
        /// </summary>
        public static List<T> Query<T>(string sql, Func<MySqlDataReader, T> map, params object[] values)
        {
            var list = new List<T>();
            using (var conn = Open())
            using (var reader = Command(conn, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(map(reader));
                }
            }
            return list;
        }

        public static string Text(MySqlDataReader reader, string column)
        {
            object value = reader[column];
            // A database NULL becomes a C# null, not an empty string.
            return value == DBNull.Value ? null : Convert.ToString(value);
        }
    }
}
