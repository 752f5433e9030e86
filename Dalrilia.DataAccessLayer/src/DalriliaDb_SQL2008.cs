namespace Dalrilia.DataAccessLayer
{
    using System.Data.SqlClient;

    /// <summary>The SQL Server 2008 (and later) store: opens connections to the database.</summary>
    public class DalriliaDb_SQL2008
    {
        public SqlConnection Open(DatabaseDetails details)
        {
            SqlConnection connection = new SqlConnection(details.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>Creates the database on its server when it is not there yet.</summary>
        public void Create(DatabaseDetails details)
        {
            SqlConnectionStringBuilder master = new SqlConnectionStringBuilder(details.ConnectionString) { InitialCatalog = "master" };
            using (SqlConnection connection = new SqlConnection(master.ConnectionString))
            using (SqlCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "IF DB_ID(@name) IS NULL EXEC('CREATE DATABASE ' + QUOTENAME(@name))";
                command.Parameters.AddWithValue("@name", details.DatabaseName);
                command.ExecuteNonQuery();
            }
        }
    }
}
