using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace QuabeLor.DataAccess
{
    /// <summary>
    /// Opens one SQL Server connection and keeps it open until disposed, so a reader it returns
    /// can be read to its end inside the caller's using block.
    /// </summary>
    public class DatabaseHelper : IDisposable
    {
        private readonly SqlConnection connection;

        public DatabaseHelper(string connectionString)
        {
            connection = new SqlConnection(connectionString);
            connection.Open();
        }

        /// <summary>
        /// No row or a NULL value gives default(T); any other value is converted to T.
        /// </summary>
        public T ExecuteScalar<T>(string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                object value = command.ExecuteScalar();
                if (value == null || value is DBNull)
                    return default(T);

                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, type);
            }
        }

        public DbDataReader ExecuteReader(string sql)
        {
            return new SqlCommand(sql, connection).ExecuteReader();
        }

        public int ExecuteNonQuery(string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                return command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
