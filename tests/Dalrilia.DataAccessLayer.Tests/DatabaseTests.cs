/*
 * Checks how database connection details become a SQL Server connection string, and what
 * initialisation keeps when the server cannot be reached.
 */
using System.Data.SqlClient;
using Dalrilia.DataAccessLayer;
using Xunit;

namespace Dalrilia.DataAccessLayer.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void ConnectionString_SignsInWithTheLoginOnlyForSqlAuthentication()
        {
            // Each builder parses the generated string back, so the assertions compare parsed
            // keywords rather than raw text.
            var sql = new SqlConnectionStringBuilder(new DatabaseDetails("srv\\SQL", "Forecasts", true, "fc", "secret").ConnectionString);
            var windows = new SqlConnectionStringBuilder(new DatabaseDetails("srv", "Forecasts", false, "fc", "secret").ConnectionString);

            Assert.Equal(new object[] { "srv\\SQL", "Forecasts", false, "fc", "secret" }, new object[] { sql.DataSource, sql.InitialCatalog, sql.IntegratedSecurity, sql.UserID, sql.Password });
            // With the flag false, Windows sign-in is used and the login and password given are
            // left out, so they read back empty.
            Assert.Equal(new object[] { true, "", "" }, new object[] { windows.IntegratedSecurity, windows.UserID, windows.Password });
        }

        [Fact]
        public void Init_OnAServerThatDoesNotAnswer_KeepsTheDetailsAndIsNotValid()
        {
            // Nothing listens on this port of this machine.
            var details = new DatabaseDetails("127.0.0.1,1", "Forecasts", true, "fc", "secret");
            // The provider class is set up first; the details-taking Init below then runs against
            // it.
            DalriliaDb.Init(typeof(DalriliaDb_SQL2008));

            DalriliaDb.Init(details, false);

            Assert.Same(details, DalriliaDb.DatabaseDetails);
            Assert.False(DalriliaDb.IsValid);
        }
    }
}
