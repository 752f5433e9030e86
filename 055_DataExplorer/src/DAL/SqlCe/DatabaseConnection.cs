/*
 * Manages a table of calculated marker results whose channel columns are named at run time from
 * the channel list given to the constructor. CreateColumnsIfNeeable adds one REAL column per
 * channel, and DoBulkInsert writes one row holding a date, two durations and the per-channel
 * values. StoreResults replaces the whole table by deleting every row and then inserting each
 * MarkerRow, and GetResults reads every row back. The insert, delete and select commands are built
 * on first use and cached, so the channel list's contents at that moment fix their SQL and
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using DataExplorer.DAL;

namespace DataExplorer.DAL.SqlCe
{
	internal class DatabaseConnection
	{
        private readonly SqlCeConnection _connection;
        /// <summary>
        /// Order matters: the i-th name lines up with the i-th value of a row and with column i + 3
        /// in query results.
        /// </summary>
        private readonly List<String> _channelNames;

        private SqlCeCommand _bulkInsertCommand;
        private SqlCeCommand _deleteCommand;
        private SqlCeCommand _resultsCommand;

        internal DatabaseConnection (SqlCeConnection connection, List<String> channelNames)
        {
            this._connection = connection;
            this._channelNames = channelNames;
        }

        /// <summary>
        /// Doubles each closing bracket so a name stays inside [ ] quoting: "a]b" becomes "a]]b"
        /// and is emitted as [a]]b].
        /// </summary>
        private static String EscapeIdentifier (String name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }
        
        /// <summary>
        /// The channel columns are added only when the table lacks the metadata column, so calling
        /// it again does nothing. The engine runs no IF and one statement a command.
        /// </summary>
        internal void CreateColumnsIfNeeable ()
        {
            SqlCeCommand command = new SqlCeCommand(String.Format(@"
	                SELECT COUNT(*) 
		                FROM   INFORMATION_SCHEMA.COLUMNS 
		                WHERE  TABLE_NAME = '{0}' 
		                AND    COLUMN_NAME = '" + Constants.MARKERSMETADATACHANNELNAMECOLUMN + @"' 
	                ", Constants.MARKERSCALCULATEDTABLENAME), this._connection);
            if (Convert.ToInt32(command.ExecuteScalar()) != 0)
                return;
            foreach (String channelName in this._channelNames)
            {
                // Each channel name is escaped before being placed in brackets.
                command = new SqlCeCommand(String.Format(
                    @"
                    ALTER TABLE [{0}] ADD [{1}] REAL          
                    ", Constants.MARKERSCALCULATEDTABLENAME, EscapeIdentifier(channelName)), this._connection);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Expects values to hold at least one entry per channel, in channel order; a shorter list
        /// throws when a missing index is read, and extra entries are ignored. Both durations are
        /// stored as tick counts in BigInt columns.
        /// </summary>
        internal void DoBulkInsert (DateTime date, TimeSpan duration, TimeSpan intervalDuration, List<float?> values)
        {
            if (this._bulkInsertCommand == null)
            {
                StringBuilder sql = new StringBuilder(String.Format(@"INSERT INTO [{0}] ([" + Constants.DATECOLUMN + "],[" + Constants.DURATIONNAME + "],[" + Constants.INTERVALDURATIONNAME + "]",
                Constants.MARKERSCALCULATEDTABLENAME));

                foreach (string channelName in this._channelNames)
                {
                    sql.AppendFormat(@" ,[{0}]", EscapeIdentifier(channelName));
                }

                // With channels A and B the text becomes INSERT INTO [table]
                // ([DATECOLUMN],[DURATIONNAME],[INTERVALDURATIONNAME] ,[A] ,[B]) VALUES
                // (@cDate,@cInterval,@cduration,@p4,@p5), so @cInterval fills the duration column
                // and @cduration fills the interval column.
                sql.Append(") VALUES (@cDate,@cInterval,@cduration");
                for (int i = 0; i < this._channelNames.Count; i++)
                {
                    sql.AppendFormat(",@p{0}", i + 4);
                }
                sql.Append(")");

                this._bulkInsertCommand = new SqlCeCommand(sql.ToString(), this._connection);

                this._bulkInsertCommand.Parameters.Add(new SqlCeParameter("@cDate", SqlDbType.DateTime));
                this._bulkInsertCommand.Parameters.Add(new SqlCeParameter("@cInterval", SqlDbType.BigInt));
                this._bulkInsertCommand.Parameters.Add(new SqlCeParameter("@cduration", SqlDbType.BigInt));

                for (int i = 0; i < this._channelNames.Count; i++)
                {
                    this._bulkInsertCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", i + 4), SqlDbType.Real)).Value = DBNull.Value;
                }
            }
            this._bulkInsertCommand.Parameters[@"cDate"].Value = date;
            this._bulkInsertCommand.Parameters[@"cInterval"].Value = duration.Ticks;
            this._bulkInsertCommand.Parameters[@"cduration"].Value = intervalDuration.Ticks;
            for (int i = 0; i < this._channelNames.Count; i++)
            {
                // Index i + 3 skips the three fixed parameters, so channel 0's parameter @p4 sits
                // at index 3.
                SqlCeParameter param = this._bulkInsertCommand.Parameters[i + 3];
                Single? value = values[i];
                // A null value becomes DBNull so the column stores NULL; otherwise the float
                // itself is stored.
                param.Value = value != null ? (object)value.GetValueOrDefault() : DBNull.Value;
            }

            this._bulkInsertCommand.ExecuteNonQuery();
        }


        internal void StoreResults (List<MarkerRow> markerRows)
        {
            if (this._deleteCommand == null)
            {
                this._deleteCommand = new SqlCeCommand(String.Format(@"delete from [{0}]", Constants.MARKERSCALCULATEDTABLENAME), this._connection);
            }
            // All existing rows are removed before anything else, so a null or empty list leaves
            // the table empty.
            this._deleteCommand.ExecuteNonQuery();

            if (markerRows == null)
                return;
            foreach (MarkerRow markerRow in markerRows)
            {
                // Passes Duration into the duration slot and IntervalDuration into the interval
                // slot.
                this.DoBulkInsert (markerRow.StartDate, markerRow.Duration, markerRow.IntervalDuration, markerRow.Values);
            }
        }

        /// <summary>
        /// Column positions follow the SELECT: 0 is the date, 1 the interval duration, 2 the
        /// duration, and channel i sits at 3 + i. A NULL channel value becomes null in the row's
        /// list.
        /// </summary>
        internal IList<MarkerRow> GetResults ()
        {
            if (this._resultsCommand == null)
            {
                StringBuilder sql = new StringBuilder(@"SELECT " + Constants.DATECOLUMN + ", " + Constants.INTERVALDURATIONNAME + ", " + Constants.DURATIONNAME + " ");
                foreach (String column in this._channelNames)
                {
                    sql.AppendFormat(@", [{0}]", EscapeIdentifier(column));
                }
                sql.AppendFormat(@"FROM {0}", Constants.MARKERSCALCULATEDTABLENAME);

                this._resultsCommand = new SqlCeCommand(sql.ToString (), this._connection);
                
            }
            List<MarkerRow> toRet = new List<MarkerRow> ();
            using (SqlCeDataReader reader = this._resultsCommand.ExecuteReader())
            {
                while (reader.Read ())
                {
                    List<Single?> rowValues = new List<Single?> ();
                    for (int i = 0; i < this._channelNames.Count; i++)
                    {
                        rowValues.Add (reader [i  + 3] is DBNull ? null : (Single?)reader [i  + 3]);
                    }

                    // The tick counts are turned back into TimeSpans, and the interval column's
                    // value is passed before the duration column's.
                    toRet.Add (new MarkerRow ((DateTime)reader[Constants.DATECOLUMN], new TimeSpan((long)reader[Constants.INTERVALDURATIONNAME]), new TimeSpan((long)reader[Constants.DURATIONNAME]), rowValues));
                }
            }

            return toRet;
        }
	}
}
