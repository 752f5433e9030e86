/*
 * Saves and restores one StatsRow: a header made of a mid order, an auto flag and three manual
 * limits, plus float levels stored one row per level. SaveOrder and Save each run a parameterless
 * command before writing the header and another before writing the levels. Append writes the
 * header first and only then runs a parameterless command before the levels. Load reads at most
 * one header row, falling back to defaults, and reads every level row into an array before
 * rebuilding the StatsRow. All work goes through the caller's open SQL Server Compact connection.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
namespace DataExplorer.DAL.Storage
{
    internal class StatsTable
    {
        private readonly SqlCeConnection connection;
        internal StatsTable(SqlCeConnection c)
        {
            cDpj.TDpy.pDhF();
            connection = c;
        }
        /// <summary>
        /// Only MidOrder comes from c, with a constant 0 written as the second integer; Auto and
        /// the manual limits are not written by this method.
        /// </summary>
        internal void SaveOrder(DataExplorer.DAL.StatsRow c)
        {
            string sql = TDXX.UDXD.zDXx(unchecked(1078460190 + -1291593635) ^ -213177121);
            SqlCeCommand statement = new SqlCeCommand(sql, connection);
            statement.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(-323622529 ^ -323676883);
            SqlCeCommand insert = new SqlCeCommand(sql, connection);
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1357096325 ^ 1357080905), SqlDbType.Int)).Value = c.MidOrder;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1494672831 ^ -1494624617), SqlDbType.Int)).Value = 0;
            insert.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(-1944632054 ^ -1944602140);
            statement = new SqlCeCommand(sql, connection);
            statement.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965738595);
            insert = new SqlCeCommand(sql, connection);
            // The Real parameter starts at 0.0 only so that it exists. Each loop pass overwrites
            // it by index with the next level, and an empty Ln runs no insert.
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1059443360 - 1739782007) ^ 1495791909), SqlDbType.Real)).Value = 0.0;
            foreach (float level in c.Ln)
            {
                insert.Parameters[0].Value = level;
                insert.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Follows the same sequence as SaveOrder, but the header carries Auto as a bit and the
        /// three manual limits as 8-byte floats.
        /// </summary>
        internal void Save(DataExplorer.DAL.StatsRow c)
        {
            string sql = TDXX.UDXD.zDXx(-2014799148 ^ -2014812414);
            SqlCeCommand statement = new SqlCeCommand(sql, connection);
            statement.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(570688271 ^ 570752503);
            SqlCeCommand insert = new SqlCeCommand(sql, connection);
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1426240146 ^ -1426226782), SqlDbType.Int)).Value = c.MidOrder;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1966692219 ^ -1966709677), SqlDbType.Bit)).Value = c.Auto;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(574603273 ^ 574557417), SqlDbType.Float)).Value = c.XManualMin;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1808863976 ^ -1808915982), SqlDbType.Float)).Value = c.XManualMax;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1919562453 ^ 1919608914), SqlDbType.Float)).Value = c.YManualMax;
            insert.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(-1966692219 ^ -1966713749);
            statement = new SqlCeCommand(sql, connection);
            statement.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040258948);
            insert = new SqlCeCommand(sql, connection);
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1264169212 ^ -1264155704), SqlDbType.Real)).Value = 0.0;
            // Levels are inserted in Ln order with one execution each, so five levels give five
            // executions of the same command.
            foreach (float level in c.Ln)
            {
                insert.Parameters[0].Value = level;
                insert.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Unlike Save, the header insert runs first with no command before it, and the
        /// parameterless command sits between the header and the level inserts.
        /// </summary>
        internal void Append(DataExplorer.DAL.StatsRow c)
        {
            string sql = TDXX.UDXD.zDXx(-1262298409 >> 6 ^ -19663739);
            SqlCeCommand command = new SqlCeCommand(sql, connection);
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~13337011 ^ -13323648), SqlDbType.Int)).Value = c.MidOrder;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx((1200346110 + 208231933) ^ 1408630061), SqlDbType.Bit)).Value = c.Auto;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx((1442292642 + -512317359) ^ 929990419), SqlDbType.Float)).Value = c.XManualMin;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1944632054 ^ -1944614432), SqlDbType.Float)).Value = c.XManualMax;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~13337011 ^ -13327158), SqlDbType.Float)).Value = c.YManualMax;
            command.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(2077556884 ^ 2077491286);
            command = new SqlCeCommand(sql, connection);
            command.ExecuteNonQuery();
            sql = TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17773816);
            command = new SqlCeCommand(sql, connection);
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx((-1519913746 + 407627460) ^ -1112336514), SqlDbType.Real)).Value = 0.0;
            foreach (float level in c.Ln)
            {
                command.Parameters[0].Value = level;
                command.ExecuteNonQuery();
            }
        }
        internal DataExplorer.DAL.StatsRow Load()
        {
            // These defaults are returned when the first query yields no row: MidOrder 0, Auto
            // true and all limits 0.0.
            int midOrder = 0;
            bool auto = true;
            double xManualMin = 0.0;
            double xManualMax = 0.0;
            double yManualMax = 0.0;
            SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(411675990 ^ 411610540), connection);
            using (SqlCeDataReader reader = command.ExecuteReader())
                if (reader.Read())
                {
                    midOrder = (int)reader[TDXX.UDXD.zDXx(-1508916935 << 3 ^ 813631584)];
                    auto = (bool)reader[TDXX.UDXD.zDXx(-1586906765 ^ -1586891215)];
                    xManualMin = (double)reader[TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443510523)];
                    xManualMax = (double)reader[TDXX.UDXD.zDXx((1666252665 + -1093638537) ^ 572548132)];
                    yManualMax = (double)reader[TDXX.UDXD.zDXx(unchecked(-(646266588)) ^ -646262542)];
                }
            command = new SqlCeCommand(TDXX.UDXD.zDXx(691077631 ^ 691011603), connection);
            List<float> levels = new List<float>();
            // Every row of the second query becomes a level in reader order; an empty result gives
            // an empty array, not null.
            using (SqlCeDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    levels.Add((float)reader[TDXX.UDXD.zDXx(-1516449513 ^ -1516476583)]);
            var ln = levels.ToArray();
            // StatsRow takes the levels second, before auto, which differs from the order in which
            // the header values are read above.
            return new DataExplorer.DAL.StatsRow(midOrder, ln, auto, xManualMin, xManualMax, yManualMax);
        }
    }
}
