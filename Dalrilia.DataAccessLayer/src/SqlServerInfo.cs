namespace Dalrilia.DataAccessLayer
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;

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

            List<object> catalogs = new List<object>();
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases ORDER BY name", connection))
            {
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        catalogs.Add(reader.GetString(0));
                    }
                }
            }

            return catalogs;
        }
    }
}
