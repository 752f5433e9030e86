using System;
using System.Data.Common;
using System.Collections.Generic;

namespace ElneRel.SmartDispo.DBLogic
{
    public class ReportService : ServiceBase
    {
		private AssetService _as;
		private PELLERIX.Trace.TraceChannel tracer = new PELLERIX.Trace.TraceChannel("ReportService");

		public ReportService() : base(true, true)
		{
		}

		public ReportService(ServiceBase sb) : base(sb)
		{
		}

		internal ReportService(Database db, BOReader reader) : base(db, reader)
		{
		}

		/// <summary>
		/// Asset service sharing this service's context, created on first use
		/// </summary>
		private AssetService AssetService
		{
			get
			{
				// Created lazily and passed this service so both share the same context; it is not
				// thread-safe on first access.
				if (_as == null)
					_as = new AssetService(this);
				return _as;
			}
		}

		/// <summary>
		/// Search assets with tracker log which has null location
		/// </summary>
		/// <param name="trackerTypeID">Filter by tracker type</param>
		/// <param name="startDate">Filter by start date of log</param>
		/// <param name="endDate">Filter by end date of log</param>
		/// <returns></returns>
		public List<long> SearchAssetsWithNullLocations(long? trackerTypeID, DateTime? startDate, DateTime? endDate)
		{
			DbCommand cmd = DB.CreateCommand();
			// Assets with status 99 or 4 are excluded, as are timestamps with status 99. Only rows
			// with non-zero coordinates but no LocationID count, and each optional filter adds a
			// clause ending in AND, so the fixed conditions always close the WHERE.
			cmd.CommandText = "SELECT a.AssetID FROM Asset a WHERE a.Status != 99 AND a.Status != 4 AND a.AssetID IN (\r\n" +
							"SELECT ts.AssetID FROM trackertimestamp ts\r\n"+
							"LEFT JOIN Tracker t ON ts.TrackerID = t.TrackerID\r\n" +
							"LEFT JOIN TrackerType tt ON tt.TrackerTypeID = t.TrackerTypeID\r\n" +
							"WHERE " + (trackerTypeID.HasValue ? "t.TrackerTypeID = @ttID AND " : "") +
										(startDate.HasValue ? "ts.Timestamp >= @startDate AND " : "") +
										(endDate.HasValue ? "ts.Timestamp <= @endDate AND " : "") +
										"ts.Longitude != 0 AND ts.Latitude != 0 AND ts.LocationID IS NULL AND ts.TrackerStatus IN (0,1) AND \r\n"+
										"ts.Status != 99 AND ts.Amount > 0 AND ts.Relation = 0)\r\n";

			// Parameters are added only for clauses that were written into the SQL, so names and
			// placeholders always match.
			if (trackerTypeID.HasValue)
				DB.AddParameter(cmd, "ttID", trackerTypeID.Value);
			if (startDate.HasValue)
				DB.AddParameter(cmd, "startDate", startDate.Value);
			if (endDate.HasValue)
				DB.AddParameter(cmd, "endDate", endDate.Value);

			List<long> ret = new List<long>();
			// An exception while reading leaves the reader open, because Close is not in a finally
			// block.
			DbDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
				ret.Add(dr.GetInt64(0));

			dr.Close();
			return ret;
		}
    }
}
