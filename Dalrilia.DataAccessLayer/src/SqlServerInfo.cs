namespace Dalrilia.DataAccessLayer
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Linq;

    /// <summary>Lists the SQL Server instances on the network and the databases of one server.</summary>
    public class SqlServerInfo
    {
        private readonly string server;

        public SqlServerInfo(string server, bool integratedSecurity, string userId)
        {
            this.server = server;
            IntegratedSecurity = integratedSecurity;
            UserId = userId;
        }

        public string UserId { get; set; }

        public string Password { get; set; }

        public bool IntegratedSecurity { get; set; }

        /// <summary>The instances that answer the SQL Browser broadcast, as server\instance names.</summary>
        public static IEnumerable<object> GetDataSources()
        {
            List<object> servers = new List<object>();
            foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
            {
                string instance = row["InstanceName"] as string;
                servers.Add(string.IsNullOrEmpty(instance) ? row["ServerName"] : row["ServerName"] + "\\" + instance);
            }

            return servers;
        }

        /// <summary>The names of the server's databases.</summary>
        public IEnumerable<object> GetCatalogs()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = "master", IntegratedSecurity = IntegratedSecurity };
            if (!IntegratedSecurity)
            {
                builder.UserID = UserId;
                builder.Password = Password;
            }

            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
                return GetDatabaseNames(connection, 0).Cast<object>().ToList();
            }
        }

        /// <summary>The names of the databases on the open connection's server whose id is above the given one (above 4: no system database).</summary>
        public static List<string> GetDatabaseNames(SqlConnection connection, int aboveId)
        {
            List<string> names = new List<string>();
            using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE database_id > @aboveId ORDER BY name", connection))
            {
                command.Parameters.AddWithValue("@aboveId", aboveId);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        names.Add(reader.GetString(0));
                    }
                }
            }

            return names;
        }
    }
}
