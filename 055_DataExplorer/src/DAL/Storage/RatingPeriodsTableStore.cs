/*
 * Saves and loads rating periods in RatingPeriodsTable, one row per period holding a name, a day
 * range, a start time, a duration and a Subperiod value. Start time and duration are kept as
 * TimeSpan tick counts in BIGINT columns and the days as INT. Read converts them back to TimeSpan
 * and DayOfWeek. Save replaces all rows, and CreateTable builds the table and then calls Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL.Storage
{

	internal class RatingPeriodsTableStore
	{
		private readonly SqlCeConnection connection;

		internal RatingPeriodsTableStore(SqlCeConnection connection)
		{
			this.connection = connection;
		}

		internal void CreateTable(IEnumerable<RatingPeriod> periods)
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("CREATE TABLE [RatingPeriodsTable] ([Name] NVARCHAR(255) NOT NULL, [FromDay] INT NOT NULL, [ToDay] INT NOT NULL, [FromTime] BIGINT NOT NULL, [Duration] BIGINT NOT NULL, [Subperiod] BIGINT NOT NULL)", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			this.Save(periods);
		}

		internal void Save(IEnumerable<RatingPeriod> periods)
		{
			// Clears every row first, so afterwards the table holds exactly the given periods. An
			// empty sequence leaves the table empty.
			SqlCeCommand sqlCeCommand = new SqlCeCommand("DELETE FROM [RatingPeriodsTable]", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			// The parameters are created once with their SQL types, and only their values change
			// for each period.
			SqlCeCommand sqlCeCommand2 = new SqlCeCommand("INSERT INTO [RatingPeriodsTable] ([Name], [FromDay], [ToDay], [FromTime], [Duration], [Subperiod]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)", this.connection);
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar));
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Int));
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.BigInt));
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.BigInt));
			sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.BigInt));
			// Times are stored in 100-nanosecond ticks. For example, a FromTime of 08:00 is stored
			// as 8 × 3600 × 10,000,000 = 288,000,000,000.
			foreach (RatingPeriod ratingPeriod in periods)
			{
				((DbParameter)sqlCeCommand2.Parameters["@p1"]).Value = ratingPeriod.Name;
				((DbParameter)sqlCeCommand2.Parameters["@p2"]).Value = ratingPeriod.FromDay;
				((DbParameter)sqlCeCommand2.Parameters["@p3"]).Value = ratingPeriod.ToDay;
				((DbParameter)sqlCeCommand2.Parameters["@p4"]).Value = ratingPeriod.FromTime.Ticks;
				((DbParameter)sqlCeCommand2.Parameters["@p5"]).Value = ratingPeriod.Duration.Ticks;
				((DbParameter)sqlCeCommand2.Parameters["@p6"]).Value = ratingPeriod.Subperiod;
				sqlCeCommand2.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns an empty list when the table has no rows; the order of periods is whatever the
		/// SELECT yields.
		/// </summary>
		internal List<RatingPeriod> Read()
		{
			SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT [Name], [FromDay], [ToDay], [FromTime], [Duration], [Subperiod] FROM [RatingPeriodsTable]", this.connection);
			List<RatingPeriod> list = new List<RatingPeriod>();
			using (SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader())
			{
				while (sqlCeDataReader.Read())
				{
					// Each day INT is cast to DayOfWeek, so 1 becomes Monday. Subperiod comes from
					// a BIGINT column, so it is unboxed as long before the cast to Audit.
					list.Add(new RatingPeriod((string)sqlCeDataReader["Name"], (DayOfWeek)sqlCeDataReader["FromDay"], (DayOfWeek)sqlCeDataReader["ToDay"], TimeSpan.FromTicks((long)sqlCeDataReader["FromTime"]), TimeSpan.FromTicks((long)sqlCeDataReader["Duration"]), (Audit)(long)sqlCeDataReader["Subperiod"]));
				}
			}
			return list;
		}
	}
}
