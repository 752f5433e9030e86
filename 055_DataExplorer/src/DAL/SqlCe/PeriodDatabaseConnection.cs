/*
 * Persists period definitions in the PeriodDefinition table through a caller-supplied open
 * connection. ClearAndSave and Save both replace the table's entire contents, since Save itself
 * starts with a delete. Get reads every row back into PeriodDefinition objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL.SqlCe
{
	internal class PeriodDatabaseConnection
	{
        private readonly SqlCeConnection _connection;

        internal PeriodDatabaseConnection(SqlCeConnection connection)
        {
            this._connection = connection;
        }
        internal void ClearAndSave(IEnumerable<PeriodDefinition> definitions)
        {
            string sql = @"delete from PeriodDefinition";
            SqlCeCommand delCmd = new SqlCeCommand(sql, this._connection);
            delCmd.ExecuteNonQuery();

            this.Save(definitions);
        }
        /// <summary>
        /// An empty sequence leaves the table empty. One insert command is prepared, and its four
        /// parameter values are overwritten for each definition, with one ExecuteNonQuery per row.
        /// </summary>
        internal void Save(IEnumerable<PeriodDefinition> definitions)
        {
            String sql = "delete from PeriodDefinition";
            SqlCeCommand delCmd = new SqlCeCommand(sql, this._connection);
            delCmd.ExecuteNonQuery();

            sql = @"insert into PeriodDefinition (PDEF_ID, PDEF_ENABLED, PDEF_FROM, PDEF_PENALTY) values (@id, @enabled, @from, @penalty)";
            SqlCeCommand command = new SqlCeCommand(sql, this._connection);

            command.Parameters.Add(new SqlCeParameter("@id", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@enabled", SqlDbType.Bit));
            command.Parameters.Add(new SqlCeParameter("@from", SqlDbType.BigInt));
            command.Parameters.Add(new SqlCeParameter("@penalty", SqlDbType.Float));

            foreach (PeriodDefinition def in definitions)
            {
                command.Parameters["@id"].Value = def.Period;
                command.Parameters["@enabled"].Value = def.Enabled;
                // From is stored as its tick count: one hour becomes 36,000,000,000, and Get turns
                // it back with new TimeSpan(ticks).
                command.Parameters["@from"].Value = def.From.Ticks;
                command.Parameters["@penalty"].Value = def.Penalty;

                command.ExecuteNonQuery();
            }

        }

        internal IEnumerable<PeriodDefinition> Get()
        {
            string sql = @"select PDEF_ID, PDEF_ENABLED, PDEF_FROM, PDEF_PENALTY from PeriodDefinition";
            SqlCeCommand command = new SqlCeCommand(sql, this._connection);

            List<PeriodDefinition> toRet = new List<PeriodDefinition>();

            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The id is unboxed straight to the Period enum and the penalty to double, so
                    // the stored column types must match exactly or the cast throws.
                    toRet.Add(new PeriodDefinition((Period)reader["PDEF_ID"], (bool)reader["PDEF_ENABLED"], new TimeSpan((long)reader["PDEF_FROM"]), (double)reader["PDEF_PENALTY"]));
                }
            }

            // The rows are copied into an array before returning, so the reader is already closed
            // when the caller enumerates the result.
            return toRet.ToArray();
        }


	}
}
