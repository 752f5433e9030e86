/*
 * Holds the server, database and sign-in choice for one SQL Server database, all fixed by the
 * constructor, and builds a connection string from them each time ConnectionString is read.
 */
namespace Dalrilia.DataAccessLayer
{
    using System.Data.SqlClient;

    /// <summary>The SQL Server database that Dalrilia works on, and how to sign in to it.</summary>
    public class DatabaseDetails
    {
        public DatabaseDetails(string serverName, string databaseName, bool isSqlAuthentication, string login, string password)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            IsSqlAuthentication = isSqlAuthentication;
            Login = login;
            Password = password;
        }

        public string ServerName { get; private set; }

        public string DatabaseName { get; private set; }

        /// <summary>True to sign in with Login and Password, false for Windows authentication.</summary>
        public bool IsSqlAuthentication { get; private set; }

        public string Login { get; private set; }

        public string Password { get; private set; }

        public string ConnectionString
        {
            get
            {
                // Integrated security is the reverse of IsSqlAuthentication, so the connection
                // uses Windows authentication unless SQL sign-in is chosen; opening gives up after
                // 15 seconds.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName,
                    InitialCatalog = DatabaseName,
                    IntegratedSecurity = !IsSqlAuthentication,
                    ConnectTimeout = 15,
                };
                // Login and Password go into the string only for SQL authentication and are
                // otherwise left out, even when set.
                if (IsSqlAuthentication)
                {
                    builder.UserID = Login;
                    builder.Password = Password;
                }

                return builder.ConnectionString;
            }
        }
    }
}
