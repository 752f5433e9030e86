/*
 * Reports, per requested table, how many rows have a Version above a given value and how many rows
 * are not deleted. All requested tables are folded into a single SELECT of scalar subqueries.
 * GetCount returns the plain row count of one table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;


namespace ElneRel.SmartDispo.DBLogic
{
    partial class BOReader : IDisposable
    {
        /// <summary>
        /// The result keeps the order of the input list. Names outside Common.TableNamesWithVersion
        /// get zero counts and add nothing to the query. If the query row cannot be read, Counts
        /// stays empty.
        /// </summary>
        public BusinessObjects.VersionCounts2 GetVersionCounts2(List<BusinessObjects.TableVersion> tables)
        {
            BusinessObjects.VersionCounts2 v = new BusinessObjects.VersionCounts2();
            v.Counts = new List<BusinessObjects.TableVersionCounts>();

            DbCommand cmd = _db.CreateCommand();

            string s = "";
            List<string> listNames = Common.TableNamesWithVersion();
            foreach (BusinessObjects.TableVersion tv in tables)
            {
                // Names are matched case-insensitively.
                if (listNames.Contains(tv.Name, StringComparer.InvariantCultureIgnoreCase))
                {
                    if (s != "") s += ", ";
                    // Each recognised table adds exactly two columns, its changed count and then
                    // its non-deleted total, along with one parameter named after the table plus
                    // "Version".
                    s += "(SELECT COUNT(*) FROM " + EscapeName(tv.Name) + " WHERE Version > @" + tv.Name + "Version) as " + tv.Name + "Count" +
                        ", (SELECT COUNT(*) FROM " + EscapeName(tv.Name) + " WHERE Status <> " + ((int)BusinessObjects.StatusValues.svDeleted) + ") as " + tv.Name + "TotalCount";
                    _db.AddParameter(cmd, tv.Name + "Version", tv.Version);
                }
            }
            // When no name is recognised, s stays empty and every table is reported as zero without a query.
            if (s == "")
            {
                foreach (BusinessObjects.TableVersion tv in tables)
                    v.Counts.Add(new BusinessObjects.TableVersionCounts { Name = tv.Name, Count = 0, TotalCount = 0 });
                return v;
            }
            cmd.CommandText = "SELECT " + s;

            _reader = cmd.ExecuteReader();
            if (_reader.Read())
            {
                // i walks the result columns in pairs, skipping unrecognised names. For example,
                // with tables [A, X, B] and X unrecognised, A reads columns 0 and 1 and B reads
                // columns 2 and 3.
                int i = 0;
                foreach (BusinessObjects.TableVersion tv in tables)
                {
                    BusinessObjects.TableVersionCounts t = new BusinessObjects.TableVersionCounts();
                    t.Name = tv.Name;
                    if (listNames.Contains(tv.Name, StringComparer.InvariantCultureIgnoreCase))
                    {
                        // The count is read as a decimal and then converted to Int64.
                        t.Count = Convert.ToInt64(_reader.GetDecimal(i));
                        i++;
                        t.TotalCount = Convert.ToInt64(_reader.GetDecimal(i));
                        i++;
                    }
                    else
                    {
                        t.Count = 0;
                        t.TotalCount = 0;
                    }

                    v.Counts.Add(t);
                }
            }
            _reader.Close();
            return v;
        }

        /// <summary>
        /// Counts all rows of the table, including deleted ones; returns 0 if no row comes back.
        /// </summary>
        public int GetCount(string tableName)
        {
            int count = 0;
            DbCommand cmd = _db.CreateCommand("SELECT COUNT(*) FROM " + EscapeName(tableName));

            _reader = cmd.ExecuteReader();
            if (_reader.Read())
            {
                count = Convert.ToInt32(_reader.GetDecimal(0));
            }
            _reader.Close();
            return count;
        }
    }
}
