/*
 * Stores statistical distributions flattened into StatisticalDistributionsTable. Each row holds
 * one value-and-counter pair, tagged with the mid's Order, the marker type's ID and a start date.
 * Insert writes the rows, OpenReader returns a live reader over every row for the caller to
 * regroup, and DeleteAll or DeleteForMids remove rows. The command that deletes by mid is built on
 * first use and kept for later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using DataExplorer.DAL;

namespace DataExplorer.DAL.Storage
{

	internal class StatisticalDistributionsTableStore
	{
		private readonly SqlCeConnection connection;

		/// <summary>
		/// Built lazily by DeleteForMids, then reused on every later call; it stays bound to the
		/// constructor's connection.
		/// </summary>
		private SqlCeCommand deleteByMidCommand;

		internal StatisticalDistributionsTableStore(SqlCeConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Creates the table only. Rows are added later through Insert.
		/// </summary>
		internal void CreateTable()
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("CREATE TABLE [StatisticalDistributionsTable] ([MidOrder] INT NOT NULL, [MarkerTypeID] INT NOT NULL, [StartDate] datetime NULL, [Value] real NULL, [Counter] int NULL)", this.connection);
			sqlCeCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// A distribution with three pairs in Data becomes three rows sharing the same MidOrder,
		/// MarkerTypeID and StartDate. A distribution with no pairs still writes one row with Value
		/// and Counter NULL, so its mid and marker type stay recorded.
		/// </summary>
		internal void Insert(IEnumerable<StatisticalDistribution> distributions)
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("INSERT INTO [StatisticalDistributionsTable] ([MidOrder], [MarkerTypeID], [StartDate], [Value], [Counter]) VALUES (@p1, @p2, @p3, @p4, @p5)", this.connection);
			sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
			sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));
			sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.DateTime));
			sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Real));
			sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Int));
			foreach (StatisticalDistribution statisticalDistribution in distributions)
			{
				((DbParameter)sqlCeCommand.Parameters["@p1"]).Value = statisticalDistribution.Mid.Order;
				((DbParameter)sqlCeCommand.Parameters["@p2"]).Value = statisticalDistribution.MarkerType.ID;
				DbParameter dbParameter = sqlCeCommand.Parameters["@p3"];
				// A missing start date is written as SQL NULL.
				if (statisticalDistribution.StartDate != null)
				{
					dbParameter.Value = statisticalDistribution.StartDate;
				}
				else
				{
					dbParameter.Value = DBNull.Value;
				}
				if (statisticalDistribution.Data.Any<KeyValuePair<float, int>>())
				{
					foreach (KeyValuePair<float, int> keyValuePair in statisticalDistribution.Data)
					{
						((DbParameter)sqlCeCommand.Parameters["@p4"]).Value = keyValuePair.Key;
						((DbParameter)sqlCeCommand.Parameters["@p5"]).Value = keyValuePair.Value;
						sqlCeCommand.ExecuteNonQuery();
					}
					// Skips the NULL-value row below, which is written only when Data is empty.
					continue;
				}
				((DbParameter)sqlCeCommand.Parameters["@p4"]).Value = DBNull.Value;
				((DbParameter)sqlCeCommand.Parameters["@p5"]).Value = DBNull.Value;
				sqlCeCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns an open reader that the caller must dispose. With no ORDER BY, a caller
		/// regrouping rows by MidOrder cannot rely on their order.
		/// </summary>
		internal IDataReader OpenReader()
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT [MidOrder], [MarkerTypeID], [StartDate], [Value], [Counter] FROM [StatisticalDistributionsTable]", this.connection);
			return sqlCeCommand.ExecuteReader();
		}

		internal void DeleteAll()
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE FROM [StatisticalDistributionsTable]", this.connection);
			sqlCeCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs one DELETE per mid, matching on its Order, so an empty list deletes nothing.
		/// </summary>
		internal void DeleteForMids(List<MidRow> mids)
		{
			if (this.deleteByMidCommand == null)
			{
				this.deleteByMidCommand = new SqlCeCommand("DELETE FROM [StatisticalDistributionsTable] WHERE [MidOrder]=@midOrder", this.connection);
				this.deleteByMidCommand.Parameters.Add(new SqlCeParameter("@midOrder", SqlDbType.Int));
			}
			foreach (MidRow midRow in mids)
			{
				((DbParameter)this.deleteByMidCommand.Parameters["@midOrder"]).Value = midRow.Order;
				this.deleteByMidCommand.ExecuteNonQuery();
			}
		}
	}
}
