/*
 * Reads and writes the stored impulse, penalty and marker settings through one SqlCeConnection
 * that the caller supplies and must have opened before any method runs. SaveImpulseAndPenalty and
 * InitializeImpulseAndMarkers each run a parameterless query and then a second query with two Int
 * parameters. These are two separate commands with no transaction, so if the second throws, the
 * first one's effect stays in place. UpdateImpulseAndMarkers runs only a parameterized step, and
 * GetImpulseAndMarkers reads back the first row the query returns.
 */
using System;
using System.Data.SqlServerCe;

namespace ConfigurationStorage
{
    // Handles the database interaction with the configuration.
    internal class ConfigurationTable
    {
        /// <summary>
        /// Every command this class builds uses this connection; the class never opens, closes or
        /// disposes it.
        /// </summary>
        private readonly SqlCeConnection connection;

        
        internal ConfigurationTable(SqlCeConnection c)
        {
            connection = c;
        }

        // Update the Impulse and Penalty Settings in the DB.
        internal void SaveImpulseAndPenalty(DataExplorer.DAL.ImpulsePenalty impulse, int penalty)
        {
            // Initialize the configuration row first.
            string query = TDXX.UDXD.zDXx(unchecked(-1519913746 + 407627460) ^ -1112329062);
            // No transaction is attached, so this command runs in the connection's autocommit mode
            // and its effect persists on its own.
            SqlCeCommand sqlCommand = new SqlCeCommand(query, connection);
            sqlCommand.ExecuteNonQuery();

            // Now populate it.
            query = TDXX.UDXD.zDXx(~-1224669690 ^ 1224611349);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            // The enum value is boxed and assigned as the value of an Int parameter; the second
            // parameter takes the plain int penalty.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408630071), System.Data.SqlDbType.Int)).Value = impulse;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1934109035 >> 4 ^ 120868416), System.Data.SqlDbType.Int)).Value = penalty;
            command.ExecuteNonQuery();
        }

        internal void InitializeImpulseAndMarkers(DataExplorer.DAL.ImpulsePenalty impulse, DataExplorer.DAL.MarkersFeature markers)
        {
            // Initialize the configuration row first.
            string query = TDXX.UDXD.zDXx(1627078436 ^ -494639914 ^ -2105562260);
            SqlCeCommand sqlCommand = new SqlCeCommand(query, connection);
            sqlCommand.ExecuteNonQuery();

            // Now populate it.
            query = TDXX.UDXD.zDXx(unchecked(-1519913746 + 407627460) ^ -1112331544);
            // Built only after the first command has finished, so the two run in a fixed order:
            // preparatory query, then the parameterized one.
            SqlCeCommand command = new SqlCeCommand(query, connection);
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1346382162 ^ 1346430366), System.Data.SqlDbType.Int)).Value = impulse;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-164791913 ^ -164776639), System.Data.SqlDbType.Int)).Value = markers;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Unlike the two methods above, this one runs a single parameterized command with no
        /// preparatory query before it.
        /// </summary>
        internal void UpdateImpulseAndMarkers(DataExplorer.DAL.ImpulsePenalty impulse, DataExplorer.DAL.MarkersFeature markers)
        {
            string query = TDXX.UDXD.zDXx(-1137990529 ^ -325222599 ^ 1354115402);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-7033669 ^ -7053193), System.Data.SqlDbType.Int)).Value = impulse;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1665160283 - -1525589108) ^ -139551537), System.Data.SqlDbType.Int)).Value = markers;
            command.ExecuteNonQuery();
        }

        internal Tuple<DataExplorer.DAL.ImpulsePenalty, DataExplorer.DAL.MarkersFeature> GetImpulseAndMarkers()
        {
            // These None defaults are returned unchanged when the query yields no row, so callers
            // cannot tell an empty table from stored None values.
            DataExplorer.DAL.ImpulsePenalty impulse = DataExplorer.DAL.ImpulsePenalty.None;
            DataExplorer.DAL.MarkersFeature markers = DataExplorer.DAL.MarkersFeature.None;
            string query = TDXX.UDXD.zDXx(-1000691919 >> 5 ^ -31316067);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            using (SqlCeDataReader rdr = command.ExecuteReader())
            {
                // Only the first row is read; any further rows are ignored.
                if (rdr.Read())
                {
                    // The cast unboxes the column value, so a NULL (DBNull) or a value boxed as a
                    // type other than the enum's underlying integer type throws
                    // InvalidCastException.
                    impulse = (DataExplorer.DAL.ImpulsePenalty)rdr[TDXX.UDXD.zDXx(-1421936826 >> 5 ^ -44440462)];
                    markers = (DataExplorer.DAL.MarkersFeature)rdr[TDXX.UDXD.zDXx(1605700822 << 2 ^ 2127831216)];
                }
            }
            // The tuple carries the impulse first and the markers second.
            return new Tuple<DataExplorer.DAL.ImpulsePenalty, DataExplorer.DAL.MarkersFeature>(impulse, markers);
        }
    }
}
