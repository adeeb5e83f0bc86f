using System;
using System.Data;
using System.Data.SQLite;

namespace SettingsStorage
{
    /// <summary>
    /// The program's SQLite helper. The connection string is the appSettings entry
    /// "ConnectionString", read through AppSettingsReader.
    /// </summary>
    internal static class DatabaseHelper
    {
        internal static SQLiteConnection OpenConnection()
        {
            SQLiteConnection connection = new SQLiteConnection(ConfigLookup.AppSettingsReader.ResolveSetting("ConnectionString"));
            connection.Open();
            return connection;
        }

        internal static SQLiteCommand CreateCommand(SQLiteConnection connection, string sql, SQLiteParameter[] parameters)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }

        /// <summary>
        /// The largest value of the field in the table, plus 1; 1 for an empty table.
        /// </summary>
        public static int GetMaxId(string field, string table)
        {
            object max = DataConverter.GetSingle("select max(" + field + ") from " + table);
            return max == null ? 1 : Convert.ToInt32(max) + 1;
        }

        /// <summary>
        /// Whether the query's first value is a count above zero.
        /// </summary>
        public static bool Exists(string sql, SQLiteParameter[] parameters)
        {
            object count = DataConverter.GetSingle(sql, parameters);
            return count != null && Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// Runs the statement and returns the number of rows it changed.
        /// </summary>
        public static int ExecuteSql(string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = OpenConnection())
            using (SQLiteCommand command = CreateCommand(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static int ExecuteSql(string sql)
        {
            return ExecuteSql(sql, null);
        }

        public static DataSet Query(string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = OpenConnection())
            using (SQLiteCommand command = CreateCommand(connection, sql, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        public static DataSet Query(string sql)
        {
            return Query(sql, null);
        }
    }

    internal static class DataConverter
    {
        /// <summary>
        /// The query's first value, or null where there is none.
        /// </summary>
        public static object GetSingle(string sql)
        {
            return GetSingle(sql, null);
        }

        internal static object GetSingle(string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = DatabaseHelper.OpenConnection())
            using (SQLiteCommand command = DatabaseHelper.CreateCommand(connection, sql, parameters))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }
    }
}
