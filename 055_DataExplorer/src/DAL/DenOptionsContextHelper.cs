/*
 * Keeps a single split-night flag in a one-row table named DenOptionsTable. Save creates the table
 * and inserts the flag, Update overwrites it, and Load reads it back.
 */
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL
{
    class DenOptionsContextHelper
    {
        private readonly SqlCeConnection connection;

        internal DenOptionsContextHelper(SqlCeConnection connection)
        {
            this.connection = connection;
        }

        internal void Save(bool splitNight)
        {
            var command = new SqlCeCommand("CREATE TABLE [DenOptionsTable] ([SplitNight] BIT NOT NULL)", this.connection);
            command.ExecuteNonQuery();

            command = new SqlCeCommand("INSERT INTO [DenOptionsTable] ([SplitNight]) VALUES (@p1)", this.connection);
            command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Bit)).Value = splitNight;
            command.ExecuteNonQuery();
        }

        internal void Update(bool splitNight)
        {
            // Without a WHERE clause this sets every row, which after Save is the one row.
            var command = new SqlCeCommand("UPDATE [DenOptionsTable] SET [SplitNight]=@p1", connection);
            command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Bit)).Value = splitNight;
            command.ExecuteNonQuery();
        }

        internal bool Load()
        {
            bool splitNight = false;

            var command = new SqlCeCommand("SELECT [SplitNight] FROM [DenOptionsTable]", this.connection);
            using (var reader = command.ExecuteReader())
            {
                // An empty table yields false.
                if (reader.Read())
                {
                    splitNight = (bool)reader["SplitNight"];
                }
                // The return sits inside the using block, and the reader is still disposed when
                // the method leaves.
                return splitNight;
            }
        }
    }
}
