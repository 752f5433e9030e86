/*
 * Stores one statistics settings record and a list of float values in two SQL Server Compact
 * tables, StatsTable and StatsLnTable, through a single connection that every method uses.
 * InsertTablesData or InsertTables creates both tables and fills them, so only one of them can run
 * against a given database, and only before either table exists. UpdateTables overwrites the
 * settings row and replaces the whole value list. GetWithData reads both tables back into a
 * StatsRow, using default values for the settings when StatsTable has no row.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    class StatisticsTable
    {
        /// <summary>
        /// Shared by every method, which creates commands on it without opening or closing it, so
        /// the caller must keep it open for the whole time this object is in use.
        /// </summary>
        readonly SqlCeConnection conn;

        internal StatisticsTable(SqlCeConnection conn)
        {
            LP7s.UP7K.SP8o();

            this.conn = conn;
        }

        /// <summary>
        /// Writes the short form of StatsTable, with only MidOrder and a MarkerTypeTotalID column
        /// that is always given 0, then writes the values of row.Ln to StatsLnTable.
        /// </summary>
        internal void InsertTablesData(StatsRow row)
        {
            SqlCeCommand cmd;
            // CREATE TABLE fails if StatsTable already exists, so this method can succeed only
            // once per database.
            cmd = new SqlCeCommand("CREATE TABLE [StatsTable] ([MidOrder] INT NOT NULL, [MarkerTypeTotalID] INT NOT NULL)", conn);
            cmd.ExecuteNonQuery();

            cmd = new SqlCeCommand("INSERT INTO [StatsTable] ([MidOrder], [MarkerTypeTotalID]) VALUES (@p1, @p2)", conn);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
            cmd.Parameters[0].Value = row.MidOrder;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));
            cmd.Parameters[1].Value = 0;
            cmd.ExecuteNonQuery();

            // Value is the primary key, so a value that appears twice in row.Ln makes the second
            // insert throw, leaving the earlier values already stored.
            cmd = new SqlCeCommand("CREATE TABLE [StatsLnTable] ([Value] REAL NOT NULL PRIMARY KEY)", conn);
            cmd.ExecuteNonQuery();

            cmd = new SqlCeCommand("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", conn);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Real));
            // This starting value is replaced before each execution; if row.Ln is empty the
            // command never runs and StatsLnTable stays empty.
            cmd.Parameters[0].Value = 0d;
            foreach (float v in row.Ln)
            {
                cmd.Parameters[0].Value = v;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates the full eleven-column StatsTable with a single row taken from row, then creates
        /// StatsLnTable and fills it, with the same one-time and duplicate-value rules as
        /// InsertTablesData.
        /// </summary>
        internal void InsertTables(StatsRow row)
        {
            SqlCeCommand cmd;
            cmd = new SqlCeCommand("CREATE TABLE [StatsTable] ([MidOrder] INT NOT NULL, [Auto] BIT NULL, [XManualMin] FLOAT NULL, [XManualMax] FLOAT NULL, [YManualMax] FLOAT NULL, [SingleMarker] BIT NULL, [ShowStatsInChart] BIT NULL, [ShowStatsInResult] BIT NULL, [ShowRtaStatsInResult] BIT NULL, [FromFrequency] FLOAT NULL, [ToFrequency] FLOAT NULL)", conn);
            cmd.ExecuteNonQuery();

            cmd = new SqlCeCommand("INSERT INTO [StatsTable] ([MidOrder], [Auto], [XManualMin], [XManualMax], [YManualMax], [SingleMarker], [ShowStatsInChart], [ShowStatsInResult], [ShowRtaStatsInResult], [FromFrequency], [ToFrequency] ) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)", conn);
            // Parameters are set by position, so each Parameters[i] index must follow the order of
            // the Add calls, which matches @p1 through @p11 in the SQL.
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
            cmd.Parameters[0].Value = row.MidOrder;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit));
            cmd.Parameters[1].Value = row.Auto;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float));
            cmd.Parameters[2].Value = row.XManualMin;
            cmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float));
            cmd.Parameters[3].Value = row.XManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Float));
            cmd.Parameters[4].Value = row.YManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit));
            cmd.Parameters[5].Value = row.SingleMarker;
            cmd.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Bit));
            cmd.Parameters[6].Value = row.ShowStatsInChart;
            cmd.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Bit));
            cmd.Parameters[7].Value = row.ShowStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Bit));
            cmd.Parameters[8].Value = row.ShowRtaStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Float));
            cmd.Parameters[9].Value = row.FromFrequency;
            cmd.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Float));
            cmd.Parameters[10].Value = row.ToFrequency;
            cmd.ExecuteNonQuery();

            cmd = new SqlCeCommand("CREATE TABLE [StatsLnTable] ([Value] REAL NOT NULL PRIMARY KEY)", conn);
            cmd.ExecuteNonQuery();

            cmd = new SqlCeCommand("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", conn);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Real));
            cmd.Parameters[0].Value = 0d;
            foreach (float v in row.Ln)
            {
                cmd.Parameters[0].Value = v;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Expects both tables to exist already, in the eleven-column form created by InsertTables.
        /// </summary>
        internal void UpdateTables(StatsRow row)
        {
            // With no WHERE clause this sets every row of StatsTable; InsertTables writes exactly
            // one row, so that single row is the one that gets replaced.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [StatsTable] SET [MidOrder]=@p1, [Auto]=@p2, [XManualMin]=@p3, [XManualMax]=@p4, [YManualMax]=@p5, [SingleMarker]=@p6, [ShowStatsInChart]=@p7, [ShowStatsInResult]=@p8, [ShowRtaStatsInResult]=@p9, [FromFrequency]=@p10, [ToFrequency]=@p11", conn);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
            cmd.Parameters[0].Value = row.MidOrder;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit));
            cmd.Parameters[1].Value = row.Auto;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float));
            cmd.Parameters[2].Value = row.XManualMin;
            cmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float));
            cmd.Parameters[3].Value = row.XManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Float));
            cmd.Parameters[4].Value = row.YManualMax;
            cmd.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit));
            cmd.Parameters[5].Value = row.SingleMarker;
            cmd.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Bit));
            cmd.Parameters[6].Value = row.ShowStatsInChart;
            cmd.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Bit));
            cmd.Parameters[7].Value = row.ShowStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Bit));
            cmd.Parameters[8].Value = row.ShowRtaStatsInResult;
            cmd.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Float));
            cmd.Parameters[9].Value = row.FromFrequency;
            cmd.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Float));
            cmd.Parameters[10].Value = row.ToFrequency;
            cmd.ExecuteNonQuery();

            // Clears all earlier values so the list afterwards matches row.Ln exactly, with no
            // leftovers from a longer earlier list.
            cmd = new SqlCeCommand("DELETE FROM [StatsLnTable]", conn);
            cmd.ExecuteNonQuery();

            cmd = new SqlCeCommand("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", conn);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Real));
            cmd.Parameters[0].Value = 0d;
            foreach (float v in row.Ln)
            {
                cmd.Parameters[0].Value = v;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads back one StatsRow; if StatsTable has no row, the settings take the defaults below,
        /// MidOrder 0, Auto true, and zeros or false for the rest, while the values are still read.
        /// </summary>
        internal StatsRow GetWithData()
        {
            // StatsRow
            int midOrder = 0;
            bool auto = true;
            double xManualMin = 0d, xManualMax = 0;
            double yManualMax = 0d;
            bool singleMarker = false;
            bool ShowStatsInChart = false;
            bool ShowStatsInResult = false;
            bool ShowRtaStatsInResult = false;

            SqlCeCommand cmd;
            cmd = new SqlCeCommand("SELECT [MidOrder], [Auto], [XManualMin], [XManualMax], [YManualMax], [SingleMarker], [ShowStatsInChart], [ShowStatsInResult], [ShowRtaStatsInResult], [FromFrequency], [ToFrequency] FROM [StatsTable]", conn);

            double fromFrequency = 0; double toFrequency = 0;

            using (SqlCeDataReader reader = cmd.ExecuteReader())
            {
                // Only the first row is read. A NULL in any of the nullable columns makes its cast
                // throw, because the reader returns DBNull rather than a bool or double.
                if (reader.Read())
                {
                    midOrder = (int)reader["MidOrder"];
                    auto = (bool)reader["Auto"];
                    // SQL FLOAT columns come back as double, so these casts match the Float
                    // parameters used when the row was written.
                    xManualMin = (double)reader["XManualMin"];
                    xManualMax = (double)reader["XManualMax"];
                    yManualMax = (double)reader["YManualMax"];
                    singleMarker = (bool)reader["SingleMarker"];
                    ShowStatsInChart = (bool)reader["ShowStatsInChart"];
                    ShowStatsInResult = (bool)reader["ShowStatsInResult"];
                    ShowRtaStatsInResult = (bool)reader["ShowRtaStatsInResult"];
                    fromFrequency = (double)reader["FromFrequency"];
                    toFrequency = (double)reader["ToFrequency"];
                }
            }
            // The values come back in ascending order rather than in the order they were inserted;
            // for example, a row.Ln of 3, 1, 2 is returned as 1, 2, 3.
            cmd = new SqlCeCommand("SELECT [Value] FROM [StatsLnTable] ORDER BY Value", conn); // MIND THE ORDER
            List<float> lnList = new List<float>();
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A REAL column comes back as float, which matches the Real parameter used by
                    // the insert loops.
                    lnList.Add((float)reader["Value"]);
                }
            }
            float[] lnArray = lnList.ToArray();

            // The argument order here has to match the StatsRow constructor, with the value array
            // second and the two frequencies last.
            return new StatsRow(midOrder, lnArray
                , auto, xManualMin, xManualMax, yManualMax, singleMarker
                , ShowStatsInChart, ShowStatsInResult, ShowRtaStatsInResult
                , fromFrequency, toFrequency
            );
        }
    }
}
