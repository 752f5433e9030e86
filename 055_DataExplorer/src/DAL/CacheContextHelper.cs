/*
 * Persists a time-interval cache in an SQL Server Compact table named CacheTable, with a start
 * date, an end date and one nullable float column per layer name. CreateTable must run once before
 * Save, Clear or Load touch the table. Save, Clear and Load each build their SQL command on first
 * use and keep it in a field. The column list in those cached commands is therefore fixed by the
 * layer names present at that first call.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using DataExplorer.DAL;

namespace DataExplorer.DAL
{
	internal class CacheContextHelper
	{
		private readonly SqlCeConnection connection;
		private readonly List<string> layerNames;
		private SqlCeCommand insertCommand;
		private SqlCeCommand updateCommand;

		private SqlCeCommand selectCommand;

		internal CacheContextHelper(SqlCeConnection connection, List<string> layerNames)
		{
			this.connection = connection;
			this.layerNames = layerNames;
		}

		internal void CreateTable()
		{
			// structure for new table
			var createStructureCommand = new StringBuilder("CREATE TABLE [CacheTable] (" +
				"[StartDate] datetime NOT NULL, " +
				"[EndDate] datetime NOT NULL");

			foreach (var layerName in layerNames)
			{
				// Layer names go into the SQL text as bracketed column names, not as parameters,
				// and Save and Load list them in the same order.
				createStructureCommand.Append(", [" + layerName + "] float NULL");
			}
			createStructureCommand.Append(");");

			var command = new SqlCeCommand(createStructureCommand.ToString(), connection);
			command.ExecuteNonQuery();

			// intervals index
			command = new SqlCeCommand(string.Format("CREATE INDEX [idxIntervals] ON [{0}] ([StartDate] ASC, [EndDate] ASC);", "CacheTable"), connection);
			command.ExecuteNonQuery();
		}

		internal void Save(IList<CacheRow> cache)
		{
			// create insert command
			if (insertCommand == null)
			{
				var commandSb = new StringBuilder(
					string.Format("INSERT INTO [{0}] ([StartDate], [EndDate]", "CacheTable"));

				foreach (var layerName in layerNames)
				{
					commandSb.AppendFormat(",[{0}]", layerName);
				}
				commandSb.Append(") VALUES (@p1, @p2");

				// add values
				for (var i = 0; i < layerNames.Count; i++)
				{
					// Layer placeholders start at @p3 because @p1 and @p2 hold the dates; with
					// layers A and B the text ends VALUES (@p1, @p2,@p3,@p4).
					commandSb.AppendFormat(",@p{0}", i + 3);
				}
				commandSb.Append(")");

				insertCommand = new SqlCeCommand(commandSb.ToString(), connection);

				// create parameters
				insertCommand.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.DateTime));
				insertCommand.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.DateTime));

				for (var i = 0; i < layerNames.Count; i++)
				{
					insertCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", i + 3), System.Data.SqlDbType.Float)).Value = System.DBNull.Value;
				}
			}

			// insert rows into table
			foreach (var cacheRow in cache)
			{
				insertCommand.Parameters["@p1"].Value = cacheRow.StartDate;
				insertCommand.Parameters["@p2"].Value = cacheRow.EndDate;

				for (var i = 0; i < layerNames.Count; i++)
				{
					// Parameters are addressed by position: layer i sits at index i + 2, so layer
					// 0 fills @p3, and a null layer value is written as DBNull.
					insertCommand.Parameters[i + 2].Value = cacheRow.LayerData()[i] ?? (object)System.DBNull.Value;
				}

				insertCommand.ExecuteNonQuery();
			}
		}

		internal void Clear()
		{
			// delete all rows
			if (updateCommand == null)
			{
				updateCommand = new SqlCeCommand(string.Format("DELETE FROM [{0}]", "CacheTable"), connection);
			}

			// Removes every row but keeps the table and its index.
			updateCommand.ExecuteNonQuery();
		}

		internal IList<CacheRow> Load()
		{
			// SELECT command
			if (selectCommand == null)
			{
				var selectSb = new StringBuilder("SELECT [StartDate], [EndDate]");
				foreach (var layerName in layerNames)
				{
					selectSb.AppendFormat(", [{0}]", layerName);
				}
				selectSb.AppendFormat(" FROM [{0}] ORDER BY [StartDate]", "CacheTable");
				selectCommand = new SqlCeCommand(selectSb.ToString(), connection);
			}

			// insert into collection
			var cache = new List<CacheRow>();
			using (var reader = selectCommand.ExecuteReader())
			{
				while (reader.Read())
				{
					var list = new List<double?>();
					for (var i = 0; i < layerNames.Count; i++)
					{
						// Reader columns 0 and 1 are the dates, so layer i is read from column i +
						// 2, and DBNull becomes null.
						list.Add(reader[i + 2] is System.DBNull ? null : (double?)reader[i + 2]);
					}

					cache.Add(new CacheRow(
						(System.DateTime)reader["StartDate"],
						(System.DateTime)reader["EndDate"],
						list));
				}
				return cache;
			}
		}
	}
}
