/*
 * Manages a table whose set of Real value columns comes from a list of column names given at
 * construction. CreateTable, Insert, Update and GetAll build their SQL from that list. The data
 * commands pair an int id, a time stored as a BigInt tick count and an exclude bit with one value
 * per column. Insert, Update, UpdateExclude, Delete and GetAll each build their command on first
 * use, cache it in a field, and only reset parameter values on later calls. Values are passed as a
 * List<float?> in column-list order, and null is written and read as DBNull.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    class MarkerTypeTotalRepository
    {
        private readonly SqlCeConnection connection;
        /// <summary>
        /// Held by reference and read on every call. Each cached command takes its shape from the
        /// column count at the time it is first built, so the list must keep the same columns
        /// afterwards.
        /// </summary>
        private readonly List<string> columns;

        /// <summary>
        /// Each of these command fields starts as null, is built by the first call of its method
        /// and is then reused. All of them are bound to the connection given to the constructor.
        /// </summary>
        private SqlCeCommand insertCommand;
        private SqlCeCommand updateCommand;
        private SqlCeCommand updateExcludeCommand;
        private SqlCeCommand deleteCommand;
        private SqlCeCommand selectCommand;

        internal MarkerTypeTotalRepository(SqlCeConnection connection, List<string> columns)
        {
            this.connection = connection;
            this.columns = columns;
        }

        internal void CreateTable()
        {
            // The statement is put together from a prefix, one fragment per column name and a
            // closing part. Column names go into the SQL text as they are, not as parameters.
            StringBuilder builder = new StringBuilder(string.Format(TDXX.UDXD.zDXx(944966980 ^ 945020470), TDXX.UDXD.zDXx(-1000691919 >> 5 ^ -31325839)));
            foreach (string column in this.columns)
            {
                builder.AppendFormat(TDXX.UDXD.zDXx(1259247475 << 2 ^ 742037110), column, TDXX.UDXD.zDXx(927287722 ^ 927302260));
            }
            builder.Append(TDXX.UDXD.zDXx(483122100 ^ 483070046));

            SqlCeCommand command = new SqlCeCommand(builder.ToString(), this.connection);
            command.ExecuteNonQuery();
        }

        internal void Insert(int id, TimeSpan time, bool exclude, List<float?> values)
        {
            // Built only once. The text lists each column, then adds one entry per column
            // formatted with index + 4. For two columns these are 4 and 5.
            if (this.insertCommand == null)
            {
                StringBuilder builder = new StringBuilder(string.Format(TDXX.UDXD.zDXx(-534055625 >> 4 ^ -33391835), TDXX.UDXD.zDXx(1835810751 ^ 1835854839)));
                foreach (string column in this.columns)
                {
                    builder.AppendFormat(TDXX.UDXD.zDXx(-2107082729 ^ -2107067289), column);
                }
                builder.Append(TDXX.UDXD.zDXx(567048042 >> 4 ^ 35394474));
                for (int index = 0; index < this.columns.Count; index++)
                {
                    builder.AppendFormat(TDXX.UDXD.zDXx(722803040 ^ 722851292), index + 4);
                }
                builder.Append(TDXX.UDXD.zDXx(-1685809000 ^ -1357762137 ^ 882287015));

                this.insertCommand = new SqlCeCommand(builder.ToString(), this.connection);
                this.insertCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-164791913 ^ -164776613), System.Data.SqlDbType.Int));
                this.insertCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(607850267 + -1383383076) ^ -775519711), System.Data.SqlDbType.BigInt));
                this.insertCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1720281321 ^ 1720296457), System.Data.SqlDbType.Bit));
                for (int index = 0; index < this.columns.Count; index++)
                {
                    // Each value parameter is declared as Real so a float maps onto it directly,
                    // and it starts out as DBNull.
                    this.insertCommand.Parameters.Add(new SqlCeParameter(string.Format(TDXX.UDXD.zDXx(-1371843466 ^ -1371826046), index + 4), System.Data.SqlDbType.Real)).Value = DBNull.Value;
                }
            }

            // The three fixed parameters are set by name, while the value parameters below are set
            // by position.
            this.insertCommand.Parameters[TDXX.UDXD.zDXx(1259247475 << 2 ^ 742035712)].Value = id;
            // A TimeSpan is stored as its tick count. GetAll rebuilds it with new TimeSpan(ticks),
            // so 1.5 seconds round-trips as 15,000,000 ticks.
            this.insertCommand.Parameters[TDXX.UDXD.zDXx(-1516449513 ^ -1516495423)].Value = time.Ticks;
            this.insertCommand.Parameters[TDXX.UDXD.zDXx(570688271 ^ 570740719)].Value = exclude;
            
            for (int index = 0; index < this.columns.Count; index++)
            {
                // Position index + 3 skips the three fixed parameters added first. With columns A
                // and B, values[0] goes to parameter 3 and values[1] to parameter 4. A null entry
                // becomes DBNull. If values has fewer than columns.Count entries, this throws
                // ArgumentOutOfRangeException.
                this.insertCommand.Parameters[index + 3].Value = (object)values[index] ?? DBNull.Value;
            }

            this.insertCommand.ExecuteNonQuery();
        }

        internal void Update(int id, TimeSpan time, bool exclude, List<float?> values)
        {
            if (this.updateCommand == null)
            {
                // Unlike Insert, time and exclude come first here and the id parameter is added
                // last. So the value parameters sit at positions 2 onward and their formatted
                // numbers start at 3.
                StringBuilder builder = new StringBuilder(string.Format(TDXX.UDXD.zDXx(567048042 >> 4 ^ 35394168), TDXX.UDXD.zDXx(208424703 ^ 208444087)));
                for (int index = 0; index < this.columns.Count; index++)
                {
                    builder.AppendFormat(TDXX.UDXD.zDXx(-1116673827 ^ -1116723815), this.columns[index], index + 3);
                }
                builder.Append(TDXX.UDXD.zDXx(unchecked(-(900927989)) ^ -900973697));

                this.updateCommand = new SqlCeCommand(builder.ToString(), this.connection);
                this.updateCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(342458253 ^ 342471489), System.Data.SqlDbType.BigInt));
                this.updateCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-536908810 ^ -536893664), System.Data.SqlDbType.Bit));
                for (int index = 0; index < this.columns.Count; index++)
                {
                    this.updateCommand.Parameters.Add(new SqlCeParameter(string.Format(TDXX.UDXD.zDXx(-1740192736 ^ -1740240684), index + 3), System.Data.SqlDbType.Real)).Value = DBNull.Value;
                }
                // Added after the value parameters, so it does not shift the positions used in the
                // loop below.
                this.updateCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1740683877 ^ 1740662972), System.Data.SqlDbType.Int));
            }

            this.updateCommand.Parameters[TDXX.UDXD.zDXx(944966980 ^ 945013128)].Value = time.Ticks;
            this.updateCommand.Parameters[TDXX.UDXD.zDXx(722803040 ^ 722851254)].Value = exclude;
            for (int index = 0; index < this.columns.Count; index++)
            {
                // Same position rule as Insert, shifted down by one. With two columns, values[0]
                // goes to parameter 2 and values[1] to parameter 3.
                this.updateCommand.Parameters[index + 2].Value = (object)values[index] ?? DBNull.Value;
            }
            this.updateCommand.Parameters[TDXX.UDXD.zDXx(567048042 >> 4 ^ 35394990)].Value = id;

            this.updateCommand.ExecuteNonQuery();
        }

        internal void UpdateExclude(int id, bool exclude)
        {
            if (this.updateExcludeCommand == null)
            {
                // A fixed statement with two parameters that does not depend on the column list.
                this.updateExcludeCommand = new SqlCeCommand(TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040269154), this.connection);
                this.updateExcludeCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(646266588)) ^ -646312472), System.Data.SqlDbType.BigInt));
                this.updateExcludeCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(646266588)) ^ -646310916), System.Data.SqlDbType.Int));
            }
            // Parameters are matched by name here, so the order in which exclude and id are set
            // does not matter.
            this.updateExcludeCommand.Parameters[TDXX.UDXD.zDXx(-978702638 ^ -978656738)].Value = exclude;
            this.updateExcludeCommand.Parameters[TDXX.UDXD.zDXx(unchecked(-(-531232132)) ^ 531179356)].Value = id;

            this.updateExcludeCommand.ExecuteNonQuery();
        }

        internal void Delete(int id)
        {
            if (this.deleteCommand == null)
            {
                // A fixed single-parameter command keyed on the int id, built once and reused.
                this.deleteCommand = new SqlCeCommand(TDXX.UDXD.zDXx(411675990 ^ 411663168), this.connection);
                this.deleteCommand.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(862028365 ^ 862015637), System.Data.SqlDbType.Int));
            }
            this.deleteCommand.Parameters[TDXX.UDXD.zDXx(unchecked(-553810345 - -284153468) ^ -269644277)].Value = id;

            this.deleteCommand.ExecuteNonQuery();
        }

        internal IList<MarkerTypeTotalRow> GetAll()
        {
            if (this.selectCommand == null)
            {
                // The select list is made from a fixed start, one fragment per column and a
                // closing part formatted with a further string. Its column order must match the
                // ordinals read below.
                StringBuilder builder = new StringBuilder(TDXX.UDXD.zDXx(-1262298409 >> 6 ^ -19669743));
                foreach (string column in this.columns)
                {
                    builder.AppendFormat(TDXX.UDXD.zDXx(1544545088 ^ -1986250204 ^ -711780484), column);
                }
                unchecked {
                    builder.AppendFormat(TDXX.UDXD.zDXx(-233359390 + -2095907023 ^ 1965744603), TDXX.UDXD.zDXx(-1665160283 - -1525589108 ^ -139557807));
                }
                this.selectCommand = new SqlCeCommand(builder.ToString(), this.connection);
            }

            var rows = new List<MarkerTypeTotalRow>();
            // Every call runs the cached command again and builds a new list. An empty result
            // gives an empty list, not null.
            using (var reader = this.selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new List<float?>();
                    for (int index = 0; index < this.columns.Count; index++)
                    {
                        // Value columns are read by ordinal starting at 3, which requires exactly
                        // three fields before them in the result. DBNull becomes null; any other
                        // value is unboxed from the Real column as float?.
                        values.Add(reader[index + 3] is DBNull ? null : (float?)reader[index + 3]);
                    }
 
                    // The id, ticks and exclude fields are read by name and cast directly, so a
                    // NULL in any of them throws InvalidCastException.
                    rows.Add(new MarkerTypeTotalRow((int)reader[TDXX.UDXD.zDXx(unchecked(607850267 + -1383383076) ^ -775549775)],
                        new TimeSpan((long)reader[TDXX.UDXD.zDXx(1649277276 ^ 957083459 ^ 1531318515)]),
                        (bool)reader[TDXX.UDXD.zDXx(1259247475 << 2 ^ 742005968)],
                        values));

                }
            }

            return rows;
        }
    }
}
