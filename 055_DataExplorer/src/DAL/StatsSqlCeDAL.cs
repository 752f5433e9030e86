/*
 * Persists one statistics settings record and its list of float values in a SQL Server Compact
 * database through a connection supplied by the caller. Scalar settings go to a single row of
 * StatsTable, and each value of the row's Ln array becomes its own row of StatsLnTable. The Create
 * methods build both tables and fill them, so they need a database where neither table exists yet.
 * Update then overwrites the settings and replaces the whole value list, and Read assembles a
 * StatsRow from both tables.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    internal class StatsSqlCeDAL
    {
        /// <summary>
        /// The class never opens or closes this connection; every command runs on it, so it must
        /// already be open before any method is called.
        /// </summary>
        private readonly SqlCeConnection connection;

        internal StatsSqlCeDAL(SqlCeConnection conn)
        {
            connection = conn;
        }

        /// <summary>
        /// Builds a smaller StatsTable holding only MidOrder and MarkerTypeTotalID, then the same
        /// StatsLnTable that Create builds.
        /// </summary>
        internal void CreateWithMarkerType(DataExplorer.DAL.StatsRow row)
        {
            new SqlCeCommand("CREATE TABLE [StatsTable] ([MidOrder] INT NOT NULL, [MarkerTypeTotalID] INT NOT NULL)", connection).ExecuteNonQuery();
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO [StatsTable] ([MidOrder], [MarkerTypeTotalID]) VALUES (@p1, @p2)", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Int)).Value = row.MidOrder;
            // MarkerTypeTotalID is not taken from the row; it is always written as 0.
            cmd.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Int)).Value = 0;
            cmd.ExecuteNonQuery();
            // Value is the primary key, so StatsLnTable can hold each value only once.
            new SqlCeCommand("CREATE TABLE [StatsLnTable] ([Value] REAL NOT NULL PRIMARY KEY)", connection).ExecuteNonQuery();
            cmd = new SqlCeCommand("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", connection);
            // The 0.0 only sets up the parameter; the loop replaces it before every execute, so
            // one prepared command serves all values.
            cmd.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Real)).Value = 0.0;
            // A duplicate in row.Ln breaks the primary key and makes that insert throw; no
            // transaction is used, so the values inserted before it remain. An empty Ln leaves the
            // table empty.
            foreach (float value in row.Ln)
            {
                cmd.Parameters[0].Value = value;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates StatsTable with every settings column and inserts the row's settings, then
        /// creates StatsLnTable and inserts one row per Ln value.
        /// </summary>
        internal void Create(DataExplorer.DAL.StatsRow row)
        {
            // Every column except MidOrder allows NULL, but the values written here come straight
            // from the row.
            new SqlCeCommand("CREATE TABLE [StatsTable] ([MidOrder] INT NOT NULL, [Auto] BIT NULL, [XManualMin] FLOAT NULL, [XManualMax] FLOAT NULL, [YManualMax] FLOAT NULL, [SingleMarker] BIT NULL, [ShowStatsInChart] BIT NULL, [ShowStatsInResult] BIT NULL, [ShowRtaStatsInResult] BIT NULL, [FromFrequency] FLOAT NULL, [ToFrequency] FLOAT NULL)", connection).ExecuteNonQuery();
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO [StatsTable] ([MidOrder], [Auto], [XManualMin], [XManualMax], [YManualMax], [SingleMarker], [ShowStatsInChart], [ShowStatsInResult], [ShowRtaStatsInResult], [FromFrequency], [ToFrequency] ) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Int)).Value = row.MidOrder;
            cmd.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Bit)).Value = row.Auto;
            cmd.Parameters.Add(new SqlCeParameter("@p3", System.Data.SqlDbType.Float)).Value = row.XManualMin;
            cmd.Parameters.Add(new SqlCeParameter("@p4", System.Data.SqlDbType.Float)).Value = row.XManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p5", System.Data.SqlDbType.Float)).Value = row.YManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p6", System.Data.SqlDbType.Bit)).Value = row.SingleMarker;
            cmd.Parameters.Add(new SqlCeParameter("@p7", System.Data.SqlDbType.Bit)).Value = row.ShowStatsInChart;
            cmd.Parameters.Add(new SqlCeParameter("@p8", System.Data.SqlDbType.Bit)).Value = row.ShowStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p9", System.Data.SqlDbType.Bit)).Value = row.ShowRtaStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p10", System.Data.SqlDbType.Float)).Value = row.FromFrequency;
            cmd.Parameters.Add(new SqlCeParameter("@p11", System.Data.SqlDbType.Float)).Value = row.ToFrequency;
            cmd.ExecuteNonQuery();
            // Same value table, key rule and fill loop as in CreateWithMarkerType.
            new SqlCeCommand("CREATE TABLE [StatsLnTable] ([Value] REAL NOT NULL PRIMARY KEY)", connection).ExecuteNonQuery();
            cmd = new SqlCeCommand("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Real)).Value = 0.0;
            foreach (float value in row.Ln)
            {
                cmd.Parameters[0].Value = value;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites the stored settings and swaps the stored Ln list for row.Ln, keeping the
        /// tables that Create made.
        /// </summary>
        internal void Update(DataExplorer.DAL.StatsRow row)
        {
            // There is no WHERE clause, so every row of StatsTable gets these values; the class
            // keeps a single row there.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [StatsTable] SET [MidOrder]=@p1, [Auto]=@p2, [XManualMin]=@p3, [XManualMax]=@p4, [YManualMax]=@p5, [SingleMarker]=@p6, [ShowStatsInChart]=@p7, [ShowStatsInResult]=@p8, [ShowRtaStatsInResult]=@p9, [FromFrequency]=@p10, [ToFrequency]=@p11", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Int)).Value = row.MidOrder;
            cmd.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Bit)).Value = row.Auto;
            cmd.Parameters.Add(new SqlCeParameter("@p3", System.Data.SqlDbType.Float)).Value = row.XManualMin;
            cmd.Parameters.Add(new SqlCeParameter("@p4", System.Data.SqlDbType.Float)).Value = row.XManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p5", System.Data.SqlDbType.Float)).Value = row.YManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p6", System.Data.SqlDbType.Bit)).Value = row.SingleMarker;
            cmd.Parameters.Add(new SqlCeParameter("@p7", System.Data.SqlDbType.Bit)).Value = row.ShowStatsInChart;
            cmd.Parameters.Add(new SqlCeParameter("@p8", System.Data.SqlDbType.Bit)).Value = row.ShowStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p9", System.Data.SqlDbType.Bit)).Value = row.ShowRtaStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p10", System.Data.SqlDbType.Float)).Value = row.FromFrequency;
            cmd.Parameters.Add(new SqlCeParameter("@p11", System.Data.SqlDbType.Float)).Value = row.ToFrequency;
            cmd.ExecuteNonQuery();
            // Clearing the table before reinserting means values that are no longer in row.Ln are
            // dropped, and values that are still there do not collide with their old copies on the
            // primary key.
            cmd = new SqlCeCommand("DELETE FROM [StatsLnTable]", connection);
            cmd.ExecuteNonQuery();
            cmd = new SqlCeCommand("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Real)).Value = 0.0;
            foreach (float value in row.Ln)
            {
                cmd.Parameters[0].Value = value;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the first settings row and all stored values and builds a StatsRow from them.
        /// </summary>
        internal DataExplorer.DAL.StatsRow Read()
        {
            DataExplorer.DAL.StatsRow result;
            // These defaults are returned when StatsTable has no row: Auto true, every other flag
            // false, and every number 0.
            int midOrder = 0;
            bool auto = true;
            double xManualMin = 0;
            double xManualMax = 0;
            double yManualMax = 0;
            bool singleMarker = false;
            bool showStatsInChart = false;
            bool showStatsInResult = false;
            bool showRtaStatsInResult = false;
            SqlCeCommand statsCmd = new SqlCeCommand("SELECT [MidOrder], [Auto], [XManualMin], [XManualMax], [YManualMax], [SingleMarker], [ShowStatsInChart], [ShowStatsInResult], [ShowRtaStatsInResult], [FromFrequency], [ToFrequency] FROM [StatsTable]", connection);
            double fromFrequency = 0;
            double toFrequency = 0;
            using (SqlCeDataReader reader = statsCmd.ExecuteReader())
            {
                // Only the first row is read; any later rows are ignored.
                if (reader.Read())
                {
                    // Each cast expects the column's CLR type, int for INT, bool for BIT and
                    // double for FLOAT, so every column needs a value.
                    midOrder = (int)reader["MidOrder"];
                    auto = (bool)reader["Auto"];
                    xManualMin = (double)reader["XManualMin"];
                    xManualMax = (double)reader["XManualMax"];
                    yManualMax = (double)reader["YManualMax"];
                    singleMarker = (bool)reader["SingleMarker"];
                    showStatsInChart = (bool)reader["ShowStatsInChart"];
                    showStatsInResult = (bool)reader["ShowStatsInResult"];
                    showRtaStatsInResult = (bool)reader["ShowRtaStatsInResult"];
                    fromFrequency = (double)reader["FromFrequency"];
                    toFrequency = (double)reader["ToFrequency"];
                }
            }
            // ORDER BY returns the values in ascending order rather than insertion order, so an Ln
            // of {3, 1, 2} that was written comes back as {1, 2, 3}.
            SqlCeCommand lnCmd = new SqlCeCommand("SELECT [Value] FROM [StatsLnTable] ORDER BY Value", connection);
            List<float> lnList = new List<float>();
            using (SqlCeDataReader lnReader = lnCmd.ExecuteReader())
            {
                while (lnReader.Read())
                {
                    // REAL is single precision and maps to float, which is why this cast uses
                    // float while the FLOAT columns above are read as double.
                    lnList.Add((float)lnReader["Value"]);
                }
            }
            float[] ln = lnList.ToArray();
            // The arguments follow the StatsRow constructor's parameter order, with the Ln array
            // second and the frequencies last.
            result = new DataExplorer.DAL.StatsRow(midOrder, ln, auto, xManualMin, xManualMax, yManualMax, singleMarker, showStatsInChart, showStatsInResult, showRtaStatsInResult, fromFrequency, toFrequency);
            return result;
        }
    }
}
