/*
 * Stores and reloads histograms of float keys to int counts, grouped by marker type, through a SQL
 * Server Compact connection supplied by the caller. Save turns each distribution into one row per
 * Data entry, tagged with its marker type ID. Load groups those rows by ID into lists of (float,
 * int) tuples. Initialize and the other methods run commands directly on the stored connection, so
 * it must already be open.
 */
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Data;
using DataExplorer.DAL;
using System;
namespace DataExplorer.DAL.Storage
{
    internal class DistributionTable
    {
        private readonly SqlCeConnection connection;
        /// <summary>
        /// The connection is kept as given, neither opened nor disposed here; the caller controls
        /// its lifetime.
        /// </summary>
        internal DistributionTable(SqlCeConnection c)
        {
            cDpj.TDpy.pDhF();
            connection = c;
        }
        internal void Initialize()
        {
            SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(-804847297 ^ -804784085), connection);
            command.ExecuteNonQuery();
        }
        internal void Save(IEnumerable<StatisticalDistribution> distributions)
        {
            // This first command runs before the null check, so it executes even when
            // distributions is null.
            string sql = TDXX.UDXD.zDXx(-7033669 ^ -7056055);
            SqlCeCommand clear = new SqlCeCommand(sql, connection);
            clear.ExecuteNonQuery();
            if (distributions == null)
                return;
            sql = TDXX.UDXD.zDXx(388390374 ^ 388409298);
            // One command is prepared with three parameters and reused, with only the values
            // changing per entry. For two distributions holding 3 and 2 entries, it executes 5
            // times.
            SqlCeCommand insert = new SqlCeCommand(sql, connection);
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1226478106 ^ -1226464982), SqlDbType.Int));
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1685809000 ^ -1357762137 ^ 882271721), SqlDbType.Real));
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx((-553810345 - -284153468) ^ -269643725), SqlDbType.Int));
            foreach (StatisticalDistribution distribution in distributions)
                foreach (KeyValuePair<float, int> entry in distribution.Data)
                {
                    insert.Parameters[TDXX.UDXD.zDXx(~-1940336946 ^ 1940389373)].Value = distribution.MarkerType.ID;
                    insert.Parameters[TDXX.UDXD.zDXx(-1966692219 ^ -1966709677)].Value = entry.Key;
                    insert.Parameters[TDXX.UDXD.zDXx(-1420189363 ^ -1420202579)].Value = entry.Value;
                    insert.ExecuteNonQuery();
                }
        }
        internal Dictionary<int, List<Tuple<float, int>>> Load()
        {
            SqlCeCommand select = new SqlCeCommand(TDXX.UDXD.zDXx(208424703 ^ 208450577), connection);
            Dictionary<int, List<Tuple<float, int>>> result = new Dictionary<int, List<Tuple<float, int>>>();
            using (SqlCeDataReader reader = select.ExecuteReader())
                while (reader.Read())
                {
                    // The first row for an ID creates its list, and later rows append in reader
                    // order. The unboxing casts need non-null columns of exactly int and real
                    // type.
                    int markerTypeId = (int)reader[TDXX.UDXD.zDXx(~-1940336946 ^ 1940376135)];
                    if (!result.ContainsKey(markerTypeId))
                    {
                        result[markerTypeId] = new List<Tuple<float, int>>();
                    }
                    result[markerTypeId].Add(new Tuple<float, int>((float)reader[TDXX.UDXD.zDXx(-1516449513 ^ -1516476583)], (int)reader[TDXX.UDXD.zDXx(-1540675866 ^ -1540629132)]));
                }
            return result;
        }
    }
}
