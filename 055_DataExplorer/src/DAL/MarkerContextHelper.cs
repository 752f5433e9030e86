/*
 * Stores named markers in a table named FileMarkersTable, where each row holds a name, start and
 * end dates, a duration and one nullable real value per layer name. CreateTable must run before
 * the other methods. Save inserts one marker, Update rewrites the duration and layer values of the
 * markers with a given start date, and Load returns every marker sorted by start date. The insert,
 * update and select commands are each built on first use and cached in fields, so the layer
 * columns they name are fixed at that point.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using DataExplorer.DAL;

namespace DataExplorer.DAL
{
    class MarkerContextHelper
    {
        private readonly SqlCeConnection connection;
        private readonly List<string> layerNames;
        private SqlCeCommand insertCommand;
        private SqlCeCommand updateCommand;

        private SqlCeCommand selectCommand;

        internal MarkerContextHelper(SqlCeConnection connection, List<string> layerNames)
        {
            this.connection = connection;
            this.layerNames = layerNames;
        }

        internal void CreateTable()
        {
            // structure for new table
            var createStructureCommand = new StringBuilder(string.Format("CREATE TABLE [{0}] (" +
                "[Name] NTEXT NULL, " +
                "[StartDate] datetime NOT NULL, " +
                "[EndDate] datetime NOT NULL, " +
                "[Duration] bigint NOT NULL", "FileMarkersTable"));

            // Each layer gets a nullable real column, the single-precision type that matches the
            // float? values used by Save, Update and Load.
            foreach (var layerName in layerNames)
            {
                createStructureCommand.AppendFormat(", [{0}] {1} NULL", layerName, "real");
            }
            createStructureCommand.Append(");");

            var command = new SqlCeCommand(createStructureCommand.ToString(), connection);
            command.ExecuteNonQuery();
        }

        internal void Save(string name, DateTime startDate, DateTime endDate, TimeSpan duration, List<float?> layerData)
        {
            // create insert command
            if (insertCommand == null)
            {
                var commandSb = new StringBuilder(
                    string.Format("INSERT INTO [{0}] ([Name], [StartDate], [EndDate], [Duration]", "FileMarkersTable"));

                foreach (var layerName in layerNames)
                {
                    commandSb.AppendFormat(",[{0}]", layerName);
                }
                commandSb.Append(") VALUES (@p1, @p2, @p3, @p4");

                // add values
                for (var i = 0; i < layerNames.Count; i++)
                {
                    // Layer placeholders start at @p5 because @p1 to @p4 hold the name, start, end
                    // and duration; with layers A and B they are @p5 and @p6.
                    commandSb.AppendFormat(",@p{0}", i + 5);
                }
                commandSb.Append(")");

                insertCommand = new SqlCeCommand(commandSb.ToString(), connection);

                // create parameters
                insertCommand.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.NText));
                insertCommand.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.DateTime));
                insertCommand.Parameters.Add(new SqlCeParameter("@p3", System.Data.SqlDbType.DateTime));
                insertCommand.Parameters.Add(new SqlCeParameter("@p4", System.Data.SqlDbType.BigInt));

                for (var i = 0; i < layerNames.Count; i++)
                {
                    insertCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", i + 5), System.Data.SqlDbType.Real)).Value = System.DBNull.Value;
                }
            }

            insertCommand.Parameters["@p1"].Value = name;
            insertCommand.Parameters["@p2"].Value = startDate;
            insertCommand.Parameters["@p3"].Value = endDate;
            // Duration is stored as its tick count in the bigint column.
            insertCommand.Parameters["@p4"].Value = duration.Ticks;

            for (var i = 0; i < layerNames.Count; i++)
            {
                // Layer i is parameter index i + 4, so layer 0 fills @p5. layerData needs at least
                // one entry per layer name, and nulls are sent as DBNull.
                insertCommand.Parameters[i + 4].Value = layerData[i] ?? (object)System.DBNull.Value;
            }

            insertCommand.ExecuteNonQuery();
        }

        internal void Update(DateTime startDate, TimeSpan duration, List<float?> layerData)
        {
            // create update command
            if (updateCommand == null)
            {
                var commandSb =
                    new StringBuilder(string.Format("UPDATE [{0}] SET [Duration]=@p1", "FileMarkersTable"));

                for (var i = 0; i < layerNames.Count; i++)
                {
                    // With layers A and B this builds SET [Duration]=@p1,[A]=@p2,[B]=@p3, so layer
                    // i uses @p(i + 2).
                    commandSb.AppendFormat(",[{0}]=@p{1}", layerNames[i], i + 2);
                }

                // Rows are matched on StartDate alone, so every marker with that exact start date
                // is updated, while Name and EndDate stay unchanged.
                commandSb.Append(" WHERE StartDate=@StartDate");

                updateCommand = new SqlCeCommand(commandSb.ToString(), connection);

                // parameters
                updateCommand.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.BigInt));

                for (var i = 0; i < layerNames.Count; i++)
                {
                    updateCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", i + 2), System.Data.SqlDbType.Real)).Value = System.DBNull.Value;
                }
                // @StartDate is added last, after the layer parameters, so the positional indexes
                // used below still line up with @p2 onward.
                updateCommand.Parameters.Add(new SqlCeParameter("@StartDate", System.Data.SqlDbType.DateTime));
            }

            updateCommand.Parameters["@p1"].Value = duration.Ticks;
            updateCommand.Parameters["@StartDate"].Value = startDate;

            for (var i = 0; i < layerNames.Count; i++)
            {
                // Parameter index 0 is @p1, so layer i sits at index i + 1.
                updateCommand.Parameters[i + 1].Value = layerData[i] ?? (object)System.DBNull.Value;
            }

            updateCommand.ExecuteNonQuery();
        }

        internal IList<MarkerRow> Load()
        {
            // SELECT command
            if (selectCommand == null)
            {
                var selectSb = new StringBuilder("SELECT [Name], [StartDate], [EndDate], [Duration]");
                foreach (var layerName in layerNames)
                {
                    selectSb.AppendFormat(", [{0}]", layerName);
                }
                selectSb.AppendFormat(" FROM [{0}] ORDER BY [StartDate]", "FileMarkersTable");

                selectCommand = new SqlCeCommand(selectSb.ToString(), connection);
            }

            // insert into collection
            var markers = new List<MarkerRow>();

            using (var reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    var list = new List<float?>();
                    for (var i = 0; i < layerNames.Count; i++)
                    {
                        // The first four reader columns are the name, dates and duration, so layer
                        // i is column i + 4; a real column reads back as float, and DBNull becomes
                        // null.
                        list.Add(reader[i + 4] is System.DBNull ? null : (float?)reader[i + 4]);
                    }
                    // The constructor takes the name after the dates and duration, unlike the
                    // column order.
                    var marker = new MarkerRow(
                        (DateTime)reader["StartDate"],
                        (DateTime)reader["EndDate"],
                        new TimeSpan((long)reader["Duration"]),
                        (string)reader["Name"], list);

                    markers.Add(marker);
                }

                return markers;
            }
        }
    }
}
