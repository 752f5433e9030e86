/*
 * Stores period definitions, each with a period key, an enabled flag, a start time and a penalty,
 * in a table named DenTable. Save creates the table and then hands the rows to Update, which
 * replaces the whole table contents. Load returns them as an array sorted by period.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL
{
    class DenPeriodsContextHelper
    {
        private readonly SqlCeConnection connection;

        internal DenPeriodsContextHelper(SqlCeConnection connection)
        {
            this.connection = connection;
        }

        internal void Save(IEnumerable<PeriodDefinition> periods)
        {
            // Period is the primary key, so each period may appear only once in the rows given to
            // Save or Update.
            var command = new SqlCeCommand("CREATE TABLE [DenTable] ([Period] INT NOT NULL PRIMARY KEY, [Enabled] bit NOT NULL, [From] bigint NOT NULL, [Penalty] float NOT NULL)", this.connection);
            command.ExecuteNonQuery();
            this.Update(periods);
        }

        internal void Update(IEnumerable<PeriodDefinition> periods)
        {
            // All rows are deleted first, so the stored set becomes exactly the periods passed in.
            var command = new SqlCeCommand("DELETE FROM [DenTable]", this.connection);
            command.ExecuteNonQuery();

            // One command is built and its four parameters are reused for every row.
            command = new SqlCeCommand("INSERT INTO [DenTable] ([Period], [Enabled], [From], [Penalty]) VALUES (@p1, @p2, @p3, @p4)", this.connection);
            command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Bit));
            command.Parameters.Add(new SqlCeParameter("@p3", System.Data.SqlDbType.BigInt));
            command.Parameters.Add(new SqlCeParameter("@p4", System.Data.SqlDbType.Float));

            foreach (var periodDefinition in periods)
            {

                command.Parameters["@p1"].Value = periodDefinition.Period;
                command.Parameters["@p2"].Value = periodDefinition.Enabled;
                // The start time is stored as ticks: 07:00 becomes 252,000,000,000, and Load
                // rebuilds the TimeSpan from that number.
                command.Parameters["@p3"].Value = periodDefinition.From.Ticks;
                command.Parameters["@p4"].Value = periodDefinition.Penalty;
                command.ExecuteNonQuery();
            }
        }

        internal IEnumerable<PeriodDefinition> Load()
        { 
            var command = new SqlCeCommand("SELECT [Period], [Enabled], [From], [Penalty] FROM [DenTable] ORDER BY [Period]", this.connection);

            var periods = new List<PeriodDefinition>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    periods.Add(new PeriodDefinition(
                        (Period)reader["Period"],
                        (bool)reader["Enabled"],
                        new TimeSpan((long)reader["From"]),
                        (double)reader["Penalty"]));
                }
                return periods.ToArray();
            }
        }
    }
}
