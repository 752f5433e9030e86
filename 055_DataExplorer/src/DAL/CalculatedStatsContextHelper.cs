/*
 * Stores one audit interval and a single-marker flag in a one-row table named
 * CalculatedStatsTable. Save creates the table and inserts that row, so it runs once for a
 * database; later changes go through Update, and Load reads the row back.
 */
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL
{
    class CalculatedStatsContextHelper
    {
        private readonly SqlCeConnection connection;

        internal CalculatedStatsContextHelper(SqlCeConnection connection)
        {
            this.connection = connection;
        }

        internal void Save(CalculatedStatsRow row)
        {
            var command = new SqlCeCommand("CREATE TABLE [CalculatedStatsTable] ([AuditInterval] bigint NOT NULL, [SingleMarker] BIT NULL)", this.connection);
            command.ExecuteNonQuery();

            command = new SqlCeCommand("INSERT INTO [CalculatedStatsTable] ([AuditInterval], [SingleMarker]) VALUES (@p1, @p2)", this.connection);
            // The interval is stored as a bigint by casting it to long, and Load casts the value
            // back through long to Audit.
            command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.BigInt)).Value = (long)row.AuditInterval;
            command.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Bit)).Value = row.SingleMarker;
            command.ExecuteNonQuery();
        }

        internal void Update(CalculatedStatsRow row)
        {
            // There is no WHERE clause, so every row is overwritten, which is the single row Save
            // inserted.
            var command = new SqlCeCommand("UPDATE [CalculatedStatsTable] SET [AuditInterval]=@p1, [SingleMarker]=@p2", connection);
            command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.BigInt)).Value = (long)row.AuditInterval;
            command.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Bit)).Value = row.SingleMarker;
            command.ExecuteNonQuery();
        }

        internal CalculatedStatsRow Load()
        {
            var interval = Audit.None;
            var singleMarker = false;

            var command = new SqlCeCommand("SELECT [AuditInterval], [SingleMarker] FROM [CalculatedStatsTable]", this.connection);
            using (var reader = command.ExecuteReader())
            {
                // Only the first row is read, and with no row the defaults Audit.None and false
                // are returned.
                if (reader.Read())
                {
                    interval = (Audit)(long)reader["AuditInterval"];
                    singleMarker = (bool)reader["SingleMarker"];
                }
            }
            return new CalculatedStatsRow(interval, singleMarker);
        }
    }
}
