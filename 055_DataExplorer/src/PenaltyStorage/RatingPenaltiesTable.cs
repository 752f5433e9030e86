/*
 * Stores a list of rating penalties, each a marker type with a double penalty value, through a
 * SqlCeConnection the caller owns. ReplacePenalties opens a transaction and records it in a field.
 * It then runs its delete query under that transaction and calls InsertPenalties, whose commands
 * attach the same field, so everything commits together. The field is cleared afterwards, so
 * InsertPenalties called directly finds it null and runs without a transaction. GetPenalties reads
 * every row back into a new list.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace PenaltyStorage
{
    // Handles the database interaction with the rating penalties.
    internal class RatingPenaltiesTable
    {
        private readonly SqlCeConnection connection;

        // Transaction that InsertPenalties commands join while ReplacePenalties runs; null otherwise.
        private SqlCeTransaction transaction;

        
        internal RatingPenaltiesTable(SqlCeConnection c)
        {
            connection = c;
        }

        // Update the Rating Penalties in the DB.
        internal void ReplacePenalties(IEnumerable<DataExplorer.DAL.RatingPenalty> penalties)
        {
            // Delete current penalties.
            string query = TDXX.UDXD.zDXx(-164791913 ^ -164787527);
            // The delete and the inserts run in one transaction, so if an
            // insert fails, the old penalties are kept.
            SqlCeCommand command = new SqlCeCommand(query, connection);
            using (SqlCeTransaction tx = connection.BeginTransaction())
            {
                // This must be set before InsertPenalties runs, because that method reads the
                // field rather than taking the transaction as an argument.
                transaction = tx;
                try
                {
                    command.Transaction = tx;
                    command.ExecuteNonQuery();
                    InsertPenalties(penalties);
                    // If anything above throws, Commit is skipped and the using block disposes the
                    // transaction uncommitted.
                    tx.Commit();
                }
                finally
                {
                    // The field is cleared even on failure, so a later direct InsertPenalties call
                    // does not pick up a finished transaction.
                    transaction = null;
                }
            }
        }

        internal void InsertPenalties(IEnumerable<DataExplorer.DAL.RatingPenalty> penalties)
        {
            string query = TDXX.UDXD.zDXx(unchecked(607850267 + -1383383076) ^ -775504609);
            SqlCeCommand sqlCommand = new SqlCeCommand(query, connection);
            sqlCommand.Transaction = transaction;
            // This runs before the loop, so it executes even when the penalties sequence is empty.
            sqlCommand.ExecuteNonQuery();

            // Now populate them.
            query = TDXX.UDXD.zDXx(944966980 ^ 945027444);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            command.Transaction = transaction;
            // The parameters are created once and only their values change for each item, so one
            // command serves the whole loop.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-167704616 >> 5 ^ -5192462), System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(177663112 << 3 ^ 1421322390), System.Data.SqlDbType.Float));

            foreach (DataExplorer.DAL.RatingPenalty p in penalties)
            {
                command.Parameters[TDXX.UDXD.zDXx(-2112961735 ^ -2113007627)].Value = p.MarkerType;
                command.Parameters[TDXX.UDXD.zDXx(unchecked(650317807 + 2045653739) ^ -1598976500)].Value = p.Penalty;
                // Each penalty is a separate execution. Without a surrounding transaction, a
                // failure partway through leaves the earlier rows written.
                command.ExecuteNonQuery();
            }
        }

        internal List<DataExplorer.DAL.RatingPenalty> GetPenalties()
        {
            string query = TDXX.UDXD.zDXx(323256318 ^ 323259178);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            var rtn = new List<DataExplorer.DAL.RatingPenalty>();
            using (SqlCeDataReader rdr = command.ExecuteReader())
            {
                // An empty table gives an empty list, never null. A NULL column value makes the
                // unboxing casts to int or double throw InvalidCastException.
                while (rdr.Read())
                {
                    rtn.Add(new DataExplorer.DAL.RatingPenalty()
                    {
                        MarkerType = (int)rdr[TDXX.UDXD.zDXx(-1944632054 ^ -1944604582)],
                        Penalty = (double)rdr[TDXX.UDXD.zDXx(-1540675866 ^ -1540648774)]
                    });
                }
            }
            return rtn;
        }
    }
}
