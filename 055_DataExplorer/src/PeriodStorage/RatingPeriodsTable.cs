/*
 * Persists rating periods, each with a name, a start and end day of the week, a start time, a
 * duration and a subperiod value. ReplacePeriods begins a transaction, runs its delete query under
 * it, stores the transaction in currentTransaction and calls InsertPeriods, whose commands pick up
 * that field. It commits on success and rolls back and rethrows on failure. TimeSpan values are
 * stored as BigInt tick counts and days as Int, and GetPeriods converts them back when it rebuilds
 * each RatingPeriod.
 */
using DataExplorer.DAL;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace PeriodStorage
{
    // Handles the database interaction with the rating periods.
    internal class RatingPeriodsTable
    {
        private readonly SqlCeConnection connection;

        // Transaction that InsertPeriods commands join while ReplacePeriods runs; null otherwise.
        private SqlCeTransaction currentTransaction;

        
        internal RatingPeriodsTable(SqlCeConnection c)
        {
            connection = c;
        }

        // Update the Rating Periods in the DB.

        internal void ReplacePeriods(IEnumerable<RatingPeriod> periods)
        {
            // Delete current periods.
            string query = TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221402190);
            // The delete and the inserts run in one transaction, so if an insert fails, the
            // old periods are kept.
            SqlCeTransaction tx = connection.BeginTransaction();
            // The transaction is created outside the try so that both the catch and the finally
            // can reach it.
            try
            {
                SqlCeCommand sqlCommand = new SqlCeCommand(query, connection);
                sqlCommand.Transaction = tx;
                sqlCommand.ExecuteNonQuery();
                // This is set only after the delete has run; InsertPeriods reads the field to join
                // the same transaction.
                currentTransaction = tx;
                InsertPeriods(periods);
                tx.Commit();
            }
            catch
            {
                // The rollback happens explicitly before the bare throw, which rethrows the
                // original exception with its stack trace intact.
                tx.Rollback();
                throw;
            }
            finally
            {
                // Reset before disposal so that no later InsertPeriods call attaches a disposed
                // transaction.
                currentTransaction = null;
                tx.Dispose();
            }
        }

        internal void InsertPeriods(IEnumerable<RatingPeriod> periods)
        {
            string query = TDXX.UDXD.zDXx(862028365 ^ 862024885);
            SqlCeCommand sqlCommand = new SqlCeCommand(query, connection);
            sqlCommand.Transaction = currentTransaction;
            // This runs before the loop, so it executes even when periods is empty.
            sqlCommand.ExecuteNonQuery();
            query = TDXX.UDXD.zDXx(1346382162 ^ 1346428526);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            command.Transaction = currentTransaction;
            // There are six parameters, created once and reused; only their values change per
            // period inside the loop.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1108225255)) ^ -1108271147), System.Data.SqlDbType.NVarChar));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(411675990 ^ 411656576), System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1287561890 ^ 1287548481), System.Data.SqlDbType.Int));
            // Tick counts are 100-nanosecond units: a FromTime of 08:30 is 8.5 × 36,000,000,000 =
            // 306,000,000,000 ticks.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-323622529 ^ -323672683), System.Data.SqlDbType.BigInt));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040265334), System.Data.SqlDbType.BigInt));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(575332074 ^ 575276154), System.Data.SqlDbType.BigInt));

            foreach (RatingPeriod p in periods)
            {
                command.Parameters[TDXX.UDXD.zDXx(1835810751 ^ 1835856755)].Value = p.Name;
                // DayOfWeek is stored as its integer value, with Sunday as 0 and Saturday as 6.
                command.Parameters[TDXX.UDXD.zDXx(-1808863976 ^ -1808916018)].Value = p.FromDay;
                command.Parameters[TDXX.UDXD.zDXx(-1740192736 ^ -1740240704)].Value = p.ToDay;
                command.Parameters[TDXX.UDXD.zDXx(-1264169212 ^ -1264155666)].Value = p.FromTime.Ticks;
                command.Parameters[TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408625533)].Value = p.Duration.Ticks;
                command.Parameters[TDXX.UDXD.zDXx(1673994187 ^ 1674036571)].Value = p.Subperiod;
                // Each period is a separate execution under currentTransaction, which is null when
                // InsertPeriods is called on its own.
                command.ExecuteNonQuery();
            }
        }

        internal List<RatingPeriod> GetPeriods()
        {
            string query = TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443610903);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            var rtn = new List<RatingPeriod>();
            using (SqlCeDataReader rdr = command.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // The arguments are positional, so the reads must stay in the order of the
                    // constructor's parameters.
                    rtn.Add(new RatingPeriod(
                      (string)rdr[TDXX.UDXD.zDXx(-900927989 ^ -900929215)],
                      (DayOfWeek)rdr[TDXX.UDXD.zDXx(-1165403790 ^ -1165366086)],
                      (DayOfWeek)rdr[TDXX.UDXD.zDXx(-1543712430 ^ -1543740280)],
                      new TimeSpan((long)rdr[TDXX.UDXD.zDXx(568416891 >> 5 ^ 17809211)]),
                      new TimeSpan((long)rdr[TDXX.UDXD.zDXx(-1665160283 - -1525589108 ^ -139569419)]),
                      (Audit)(long)rdr[TDXX.UDXD.zDXx(-1543712430 ^ -1543739554)]));
                }
            }
            // An empty table returns an empty list rather than null.
            return rtn;
        }
    }
}
