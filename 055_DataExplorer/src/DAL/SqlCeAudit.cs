using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;

namespace DataExplorer.DAL
{
    /// <summary>
    /// SQL Compact Edition data access methods for the audit-related tables.
    /// </summary>
    class SqlCeAudit
    {
        /// <summary>The SQL Compact Edition connection used by this object.</summary>
        readonly SqlCeConnection sqlCeConnection_;

        /// <summary>Names of the additional columns of the intervals table.</summary>
        readonly List<string> extraQuantitiesList_;

        /// <summary>Create a SqlCeAudit that uses a specified SQL Compact Edition connection and names for additional columns.</summary>
        /// <param name="sqlCeConnection">The SQL Compact Edition connection to use.</param>
        /// <param name="extraQuantities">Names of additional columns to append to the intervals table.</param>
        internal SqlCeAudit(SqlCeConnection sqlCeConnection, List<string> extraQuantities)
        {
            this.sqlCeConnection_ = sqlCeConnection;
            extraQuantitiesList_ = extraQuantities;
        }

        #region Create Table Methods

        /// <summary>Creates the AuditIntervalsTable.</summary>
        internal void CreateAuditIntervalsTable()
        {
            // The extra quantity names go straight into the SQL inside brackets without escaping,
            // so a name containing "]" breaks the statement.
            var createTableCommand = new StringBuilder((string.Format(@"CREATE TABLE [{0}] ( [StartDate] datetime NOT NULL PRIMARY KEY, [IntervalDuration] bigint NOT NULL, [Duration] bigint NOT NULL",
                "AuditIntervalsTable")));

            // Add in extra columns
            foreach (string s in extraQuantitiesList_)
            {
                // Each extra quantity becomes a nullable real column, in list order; the insert
                // and read commands depend on that same order.
                createTableCommand.AppendFormat(@", [{0}] {1} NULL", s, "real");
            }

            createTableCommand.Append(");");
            var create = new SqlCeCommand(createTableCommand.ToString(), this.sqlCeConnection_);
            create.ExecuteNonQuery();
        }
        #endregion/

        #region Insert Data Methods

        private SqlCeCommand? insertIntervalCommand;

        /// <summary>Inserts a row of audit interval data into the AuditIntervalsTable.</summary>
        internal void InsertAuditInterval(System.DateTime startDate, System.TimeSpan intervalDuration, System.TimeSpan duration, List<float?> extraQuantities)
        {
            // The command is built once and reused, so extraQuantitiesList_ must not change after
            // the first insert.
            if (this.insertIntervalCommand == null)
            {
                var str = new StringBuilder((string.Format(@"INSERT INTO [{0}] ([StartDate], [IntervalDuration], [Duration]",
                    "AuditIntervalsTable")));

                // Add in extra columns
                foreach (string s in extraQuantitiesList_)
                {
                    str.AppendFormat(@",[{0}]", s);
                }

                str.Append(") VALUES (@p1, @p2, @p3");

                for (int i = 0; i < extraQuantitiesList_.Count; i++)
                {
                    str.AppendFormat(",@p{0}", i + 4);
                }

                str.Append(")");

                this.insertIntervalCommand = new SqlCeCommand(str.ToString(), this.sqlCeConnection_);

                // Add parameters
                this.insertIntervalCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.DateTime));
                this.insertIntervalCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.BigInt));
                this.insertIntervalCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.BigInt));

                for (int i = 0; i < extraQuantitiesList_.Count; i++)
                {
                    // Extra parameters are named @p4 upward; for example, with two extras they are
                    // @p4 and @p5 at indexes 3 and 4.
                    this.insertIntervalCommand.Parameters.Add(new SqlCeParameter(string.Format(@"@p{0}", i + 4), SqlDbType.Real))
                        .Value = System.DBNull.Value;
                }
            }

            this.insertIntervalCommand.Parameters["@p1"].Value = startDate;
            // Durations are stored as TimeSpan ticks, which are 100 ns units; for example, 1 s is
            // stored as 10,000,000.
            this.insertIntervalCommand.Parameters["@p2"].Value = intervalDuration.Ticks;
            this.insertIntervalCommand.Parameters["@p3"].Value = duration.Ticks;

            // Add extra column data
            for (int i = 0; i < extraQuantitiesList_.Count; i++)
            {
                // Parameters are addressed by index, with i + 3 skipping the three fixed ones;
                // extraQuantities must have at least as many entries as there are extra columns,
                // or this throws.
                this.insertIntervalCommand.Parameters[i + 3].Value = extraQuantities[i] != null ? (dynamic)extraQuantities[i]! : System.DBNull.Value;
            }

            this.insertIntervalCommand.Transaction = this.replaceTransaction_;
            this.insertIntervalCommand.ExecuteNonQuery();
        }
        #endregion

        #region Delete Data Methods
        private SqlCeCommand? deleteAuditIntervalsCommand;

        /// <summary>The transaction in use while intervals are being replaced, otherwise null.</summary>
        private SqlCeTransaction? replaceTransaction_;

        /// <summary>
        /// Removes all the rows from the AuditIntervalsTable and adds new intervals.
        /// </summary>
        /// <param name="intervals">
        /// The intervals to replace all the current intervals.
        /// </param>
        internal void ReplaceAuditIntervals(List<MarkerRow>? intervals)
        {
            if (this.deleteAuditIntervalsCommand == null)
            {
                // The rows are deleted and the new ones inserted in one transaction, so a
                // failed insert leaves the previous rows in place.
                this.deleteAuditIntervalsCommand = new SqlCeCommand("DELETE FROM [AuditIntervalsTable]", this.sqlCeConnection_);
            }
            using (var transaction = this.sqlCeConnection_.BeginTransaction())
            {
                this.replaceTransaction_ = transaction;
                try
                {
                    this.deleteAuditIntervalsCommand.Transaction = transaction;
                    this.deleteAuditIntervalsCommand.ExecuteNonQuery();

                    // A null list just empties the table.
                    if (intervals is null)
                    {
                        transaction.Commit();
                        return;
                    }

                    foreach (var interval in intervals)
                    {
                        // Each StartDate is the primary key, so duplicate start dates in the list make the
                        // insert throw.
                        this.InsertAuditInterval(interval.StartDate, interval.IntervalDuration, interval.Duration, interval.Values.ToList());
                    }

                    transaction.Commit();
                }
                finally
                {
                    this.replaceTransaction_ = null;
                    this.deleteAuditIntervalsCommand.Transaction = null;
                }
            }
        }
        #endregion

        #region Read Data Methods
        private SqlCeCommand? readCommand;

        /// <summary>Gets the data from the AuditIntervalsTable.</summary>
        /// <returns>The list of rows of data from the AuditIntervalsTable.</returns>
        internal IList<MarkerRow> GetAudit()
        {
            if (this.readCommand == null)
            {
                var str = new StringBuilder(("SELECT [StartDate], [IntervalDuration], [Duration]"));

                // Add in extra columns to SELECT from
                foreach (string s in extraQuantitiesList_)
                {
                    str.AppendFormat(@", [{0}]", s);
                }

                str.AppendFormat(" FROM [{0}] ORDER BY [StartDate]", "AuditIntervalsTable");

                this.readCommand = new SqlCeCommand(str.ToString(), this.sqlCeConnection_);
            }

            IList<MarkerRow> result = new List<MarkerRow>();

            using (var r = this.readCommand.ExecuteReader())
            {
                while (r.Read())
                {
                    List<float?> additionalValues = new List<float?>();

                    for (int i = 0; i < extraQuantitiesList_.Count; i++)
                    {
                        // Extra values start at column 3, after the three fixed columns; the
                        // dynamic conversion assumes a real column, which is read as float.
                        additionalValues.Add(r[i + 3] is System.DBNull ? null : (dynamic)r[i + 3]);
                    }

                    result.Add(new MarkerRow((System.DateTime)r["StartDate"],
                        new System.TimeSpan((long)r["IntervalDuration"]),
                        new System.TimeSpan((long)r["Duration"]),
                        additionalValues));
                }
            }

            return result;
        }
        #endregion
    }
}
