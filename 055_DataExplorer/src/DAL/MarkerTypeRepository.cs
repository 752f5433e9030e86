/*
 * Stores and reads marker type rows over one SqlCeConnection supplied by the caller. Each method
 * builds a new SqlCeCommand and gets its SQL text and parameter names by calling TDXX.UDXD.zDXx
 * with an integer expression. ReplaceAll first runs a command with no parameters, then calls the
 * private Insert once per row. GetAll reads the rows back into MarkerTypeRow objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    class MarkerTypeRepository
    {
        /// <summary>
        /// Supplied by the caller and never opened or closed in this class, so it must already be
        /// open before any method runs.
        /// </summary>
        private readonly SqlCeConnection connection;

        internal MarkerTypeRepository(SqlCeConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// The first command takes no parameters and its result is ignored. The rows are then
        /// inserted, sorted by ID in ascending order. The ID itself is not passed on, so only
        /// Description, Exclude and Color reach the database. An empty sequence leaves only the
        /// first command's effect.
        /// </summary>
        internal void ReplaceAll(IEnumerable<MarkerTypeRow> rows)
        {
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-1519913746 + 407627460) ^ -1112339552), this.connection);
            command.ExecuteNonQuery();

            // The orderby makes the insert order independent of the input order. For example, rows
            // with IDs 3, 1, 2 are inserted as 1, 2, 3.
            foreach (var row in from x in rows orderby x.ID select x)
            {
                this.Insert(row.Description, row.Exclude, row.Color);
            }
        }

        private void Insert(string description, bool exclude, int color)
        {
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(1501369657 ^ 1501414483), this.connection);

            // Each parameter is first declared with its type, with the description limited to 100
            // characters. The next three lines fill them in by name.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1421936826 >> 5 ^ -44489300), System.Data.SqlDbType.NVarChar, 100));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1103456771 ^ -1103476765), System.Data.SqlDbType.Bit));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-838216150 ^ -838269940), System.Data.SqlDbType.Int));
            command.Parameters[TDXX.UDXD.zDXx(unchecked(1398401786 - 963052231) ^ 435304997)].Value = description;
            command.Parameters[TDXX.UDXD.zDXx(830976253 ^ 830956259)].Value = exclude;
            command.Parameters[TDXX.UDXD.zDXx(-536908810 ^ -536888880)].Value = color;

            command.ExecuteNonQuery();
        }

        internal void Update(int id, string description, bool exclude, int color )
        {
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(1316353794 ^ 1316300076), this.connection);

            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1665160283 - -1525589108) ^ -139558385), System.Data.SqlDbType.NVarChar, 100));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1507395832 ^ -1507449578), System.Data.SqlDbType.Bit));
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(691077631 ^ 691131353), System.Data.SqlDbType.Int));
            // This fourth, integer parameter receives the id argument. The other three receive the
            // new description, exclude and color values.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408623395), System.Data.SqlDbType.Int));
            command.Parameters[TDXX.UDXD.zDXx(unchecked(-(-540347130)) ^ 540399852)].Value = description;
            command.Parameters[TDXX.UDXD.zDXx(unchecked(1078460190 + -1291593635) ^ -213187227)].Value = exclude;
            command.Parameters[TDXX.UDXD.zDXx(2003391768 >> 3 ^ 250476677)].Value = color;
            command.Parameters[TDXX.UDXD.zDXx(1224742736 ^ 1224787336)].Value = id;

            command.ExecuteNonQuery();
        }

        internal IList<MarkerTypeRow> GetAll()
        {
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-(646266588)) ^ -646310970), this.connection);

            var rows = new List<MarkerTypeRow>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each column is read by name and cast directly, so a NULL in any of them
                    // throws InvalidCastException instead of giving a default value.
                    rows.Add(new MarkerTypeRow((int)reader[TDXX.UDXD.zDXx(1812928941 >> 2 ^ 453215277)],
                        (string)reader[TDXX.UDXD.zDXx(-1033559477 ^ -1033556207)],
                        (bool)reader[TDXX.UDXD.zDXx(1501369657 ^ 1501370535)],
                        (int)reader[TDXX.UDXD.zDXx(-1586906765 ^ -1586907965)]));
                }
            }

            return rows;
        }
    }
}
