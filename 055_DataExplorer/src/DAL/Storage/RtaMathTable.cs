/*
 * Persists entries made of a name, an integer weighting and a from/to frequency pair over a SQL
 * Server Compact connection supplied by the caller. Add writes one entry from loose values.
 * AddRange writes a list of RtaMathOnDbRow values, building one command per row. Load reads every
 * returned row back into RtaMathOnDbRow objects in reader order. The connection must be open
 * before any of these calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL.Storage
{
	internal class RtaMathTable
	{
		private readonly SqlCeConnection connection;
		internal RtaMathTable(SqlCeConnection c)
		{
		 cDpj.TDpy.pDhF();
			connection = c;
		}
        internal void Initialize()
        {
            SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(123833066 ^ 123766968), connection);
            command.ExecuteNonQuery();
        }
        internal void Add(string name, int weighting, double fromFrequency, double toFrequency)
        {
            SqlCeCommand insert = new SqlCeCommand(TDXX.UDXD.zDXx((2054928857 + -375038434) ^ 1679823993), connection);
            // NVarChar carries the name, and SqlDbType.Float is an 8-byte type matching the double
            // arguments, so the frequencies keep full double precision.
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1117676883 )) ^ -1117694367), SqlDbType.NVarChar)).Value = name;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1966692219 ^ -1966709677), SqlDbType.Int)).Value = weighting;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1426240146 ^ -1426226802), SqlDbType.Float)).Value = fromFrequency;
            insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1108225255)) ^ -1108271117), SqlDbType.Float)).Value = toFrequency;
            insert.ExecuteNonQuery();
        }
        internal IList<RtaMathOnDbRow> Load()
        {
            SqlCeCommand select = new SqlCeCommand(TDXX.UDXD.zDXx((1078460190 + -1291593635) ^ -213200125), connection);
            List<RtaMathOnDbRow> rows = new List<RtaMathOnDbRow>();
            using (SqlCeDataReader reader = select.ExecuteReader())
                while (reader.Read())
                {
                    // Each column is unboxed to an exact type (string, int, double), so a NULL or
                    // differently typed column throws InvalidCastException instead of being
                    // converted.
                    string name = (string)reader[TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221423212)];
                    int weighting = (int)reader[TDXX.UDXD.zDXx(-1371843466 ^ -1371846162)];
                    double fromFrequency = (double)reader[TDXX.UDXD.zDXx(unchecked(1459473998 - -1124286952) ^ -1711202660)];
                    double toFrequency = (double)reader[TDXX.UDXD.zDXx(210657440 ^ 210660968)];
                    // Rows keep reader order; with no rows, Load returns an empty list rather than
                    // null.
                    rows.Add(new RtaMathOnDbRow(name, weighting, fromFrequency, toFrequency));
                }
            return rows;
        }
        internal void AddRange(IList<RtaMathOnDbRow> rows)
        {
            // A fresh command with four new parameters is built for each row, so three rows mean
            // three commands and three executions. An empty list writes nothing, and a null list
            // throws as soon as enumeration starts.
            foreach (RtaMathOnDbRow row in rows)
            {
                SqlCeCommand insert = new SqlCeCommand(TDXX.UDXD.zDXx(204331556 >> 4 ^ 12834948), connection);
                insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1515349674 ^ 1515367013), SqlDbType.NVarChar)).Value = row.Name;
                insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(-531232132 )) ^ 531183954), SqlDbType.Int)).Value = row.RtaWeighting;
                insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(862028365 ^ 862015149), SqlDbType.Float)).Value = row.FromFrequency;
                insert.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx((1161877100 - 908283771) ^ 253577755), SqlDbType.Float)).Value = row.ToFrequency;
                insert.ExecuteNonQuery();
            }
        }
	}
}
