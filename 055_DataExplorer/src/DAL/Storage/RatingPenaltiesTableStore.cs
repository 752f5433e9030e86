/*
 * Keeps per-marker-type penalty values in RatingPenaltiesTable, one row per entry with an INT
 * MarkerTypeId and a FLOAT Penalty. Save replaces the whole table rather than merging into it, and
 * CreateTable calls Save to fill a newly created table. Read rebuilds the rows as RatingPenalty
 * objects.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL.Storage
{
	internal class RatingPenaltiesTableStore
	{
		private readonly SqlCeConnection connection;

		internal RatingPenaltiesTableStore(SqlCeConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// The table must not already exist, or the CREATE TABLE throws before Save runs.
		/// </summary>
		internal void CreateTable(IEnumerable<RatingPenalty> penalties)
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("CREATE TABLE [RatingPenaltiesTable] ([MarkerTypeId] INT NOT NULL, [Penalty] FLOAT NOT NULL)", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			this.Save(penalties);
		}

		internal void Save(IEnumerable<RatingPenalty> penalties)
		{
			// Deleting first makes Save a full replacement, so passing an empty sequence leaves
			// the table empty.
			SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE FROM [RatingPenaltiesTable]", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			// One command is prepared with typed parameters and reused, with only the values
			// changing per penalty. Saving n penalties therefore runs n INSERTs.
			SqlCeCommand sqlCeCommand2 = new SqlCeCommand("INSERT INTO [RatingPenaltiesTable] ([MarkerTypeId], [Penalty]) VALUES (@p1, @p2)", this.connection);
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Float));
			foreach (RatingPenalty ratingPenalty in penalties)
			{
				((DbParameter)sqlCeCommand2.Parameters["@p1"]).Value = ratingPenalty.MarkerType;
				((DbParameter)sqlCeCommand2.Parameters["@p2"]).Value = ratingPenalty.Penalty;
				sqlCeCommand2.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns an empty list when the table has no rows. With no ORDER BY, the order of rows is
		/// whatever the SELECT yields.
		/// </summary>
		internal List<RatingPenalty> Read()
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT [MarkerTypeId], [Penalty] FROM [RatingPenaltiesTable]", this.connection);
			List<RatingPenalty> list = new List<RatingPenalty>();
			using (SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader())
			{
				while (sqlCeDataReader.Read())
				{
					list.Add(new RatingPenalty
					{
						MarkerType = (int)sqlCeDataReader["MarkerTypeId"],
						Penalty = (double)sqlCeDataReader["Penalty"]
					});
				}
			}
			return list;
		}
	}
}
