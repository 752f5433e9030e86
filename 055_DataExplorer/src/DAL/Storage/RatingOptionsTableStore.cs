/*
 * Stores an ImpulsePenalty and one further integer setting in a one-row table named
 * RatingOptionsTable, writing each enum through an SqlDbType.Int parameter.
 * CreateTableWithRatingMarker builds the table with an INT NOT NULL RatingMarkerId column.
 * CreateTable builds it with a nullable MarkersFeature column instead. Update and Read name
 * MarkersFeature, so they address the layout CreateTable builds.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL.Storage
{

	internal class RatingOptionsTableStore
	{
		private readonly SqlCeConnection connection;

		internal RatingOptionsTableStore(SqlCeConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Creates the table and inserts its single row holding the penalty and the marker id, both
		/// as INT.
		/// </summary>
		internal void CreateTableWithRatingMarker(global::DataExplorer.DAL.ImpulsePenalty impulsePenalty, int ratingMarkerId)
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("CREATE TABLE [RatingOptionsTable] ([ImpulsePenalty] INT NOT NULL, [RatingMarkerId] INT NOT NULL)", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			SqlCeCommand sqlCeCommand2 = new SqlCeCommand("INSERT INTO [RatingOptionsTable] ([ImpulsePenalty], [RatingMarkerId]) VALUES (@p1, @p2)", this.connection);
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int))).Value = impulsePenalty;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int))).Value = ratingMarkerId;
			sqlCeCommand2.ExecuteNonQuery();
		}

		/// <summary>
		/// Creates the table and inserts one row holding the penalty and the markers feature.
		/// </summary>
		internal void CreateTable(global::DataExplorer.DAL.ImpulsePenalty impulsePenalty, global::DataExplorer.DAL.MarkersFeature markersFeature)
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("CREATE TABLE [RatingOptionsTable] ([ImpulsePenalty] INT NOT NULL, [MarkersFeature] INT NULL)", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			SqlCeCommand sqlCeCommand2 = new SqlCeCommand("INSERT INTO [RatingOptionsTable] ([ImpulsePenalty], [MarkersFeature]) VALUES (@p1, @p2)", this.connection);
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int))).Value = impulsePenalty;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int))).Value = markersFeature;
			sqlCeCommand2.ExecuteNonQuery();
		}

		/// <summary>
		/// With no WHERE clause, the statement sets both columns on every row in the table.
		/// </summary>
		internal void Update(global::DataExplorer.DAL.ImpulsePenalty impulsePenalty, global::DataExplorer.DAL.MarkersFeature markersFeature)
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("UPDATE [RatingOptionsTable] SET [ImpulsePenalty]=@p1, [MarkersFeature]=@p2", this.connection);
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int))).Value = impulsePenalty;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int))).Value = markersFeature;

			sqlCeCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns (None, None) when the table has no row. Otherwise it returns the first row's two
		/// INT values cast back to their enums.
		/// </summary>
		internal Tuple<DataExplorer.DAL.ImpulsePenalty, DataExplorer.DAL.MarkersFeature> Read()
		{
			DataExplorer.DAL.ImpulsePenalty impulsePenalty = DataExplorer.DAL.ImpulsePenalty.None;
			DataExplorer.DAL.MarkersFeature markersFeature = DataExplorer.DAL.MarkersFeature.None;
			SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT [ImpulsePenalty], [MarkersFeature] FROM [RatingOptionsTable]", this.connection);
			using (SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader())
			{
				if (sqlCeDataReader.Read())
				{
					impulsePenalty = (DataExplorer.DAL.ImpulsePenalty)sqlCeDataReader["ImpulsePenalty"];
					markersFeature = (DataExplorer.DAL.MarkersFeature)sqlCeDataReader["MarkersFeature"];
				}
				// The tuple is built whether or not a row was read, so the defaults above pass
				// straight through on an empty table.
				return new Tuple<DataExplorer.DAL.ImpulsePenalty, DataExplorer.DAL.MarkersFeature>(impulsePenalty, markersFeature);
			}
		}
	}
}
