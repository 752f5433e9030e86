/*
 * Reads AssetAvailability rows through one filter method that builds a SELECT with a WHERE clause
 * from whichever arguments are set. The lookups by ID, by asset, by location and by group are thin
 * wrappers over it that exclude deleted rows. Each row becomes an object through a positional
 * loader that reads the shared _reader field, which the query method opens before its read loop
 * and closes after it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	partial class BOReader
	{
		#region Private Loader

		/// <summary>
		/// Reads columns by position from offset, in this order: ID, asset, location, description,
		/// start, end and group. The common entity fields follow, and ReadEntityBase reads them
		/// from offset + 7. The selected columns must come in exactly this order.
		/// </summary>
		private AssetAvailability loadAssetAvailability(int offset)
		{
			AssetAvailability entity = new AssetAvailability();
			entity.AssetAvailabilityID = _reader.GetInt64(offset);
			entity.AssetID = _reader.GetInt64(offset + 1);
			entity.LocationID = _reader.GetInt64(offset + 2);
			entity.Description = _reader.GetString(offset + 3);
			entity.StartDate = _reader.GetDateTimeUTC(offset + 4);
			entity.EndDate = _reader.GetDateTimeUTC(offset + 5);
			// A NULL GroupID leaves the property at its default.
			if (!_reader.IsDBNull(offset + 6))
			{
				entity.GroupID = _reader.GetInt64(offset + 6);
			}
			ReadEntityBase(entity, offset + 7);
			return entity;
		}

		#endregion

		#region GetAssetAvailability(n)

		/// <summary>
		/// Deleted availabilities are excluded, so the ID of a deleted row gives null.
		/// </summary>
		public AssetAvailability GetAssetAvailability(long assetAvailabilityID)
		{
			List<AssetAvailability> assetAvailabilitys = GetAssetAvailabilities(assetAvailabilityID, null, null, null, null, null, null, null, null, false, null, null);
			if (assetAvailabilitys.Count > 0)
				return assetAvailabilitys[0];
			else
				return null;
		}
		/// <summary>
		/// An empty or null importKey matches no availability and gives null.
		/// </summary>
		public AssetAvailability GetAssetAvailability(string importKey)
		{
			if (string.IsNullOrEmpty(importKey))
				return null;
			List<AssetAvailability> assetAvailabilitys = GetAssetAvailabilities(null, null, null, null, null, null, null, importKey, null, false, null, null);
			if (assetAvailabilitys.Count > 0)
				return assetAvailabilitys[0];
			else
				return null;
		}
		public List<AssetAvailability> GetAssetAvailabilities(long assetID)
		{
			return GetAssetAvailabilities(null, assetID, null, null, null, null, null, null, null, false, null, null);
		}
		public List<AssetAvailability> GetAssetAvailabilitiesByLocation(long locationID)
		{
			return GetAssetAvailabilities(null, null, locationID, null, null, null, null, null, null, false, null, null);
		}
		public List<AssetAvailability> GetAssetAvailabilitiesByGroupID(long groupID)
		{
			return GetAssetAvailabilities(null, null, null, null, null, groupID, null, null, null, false, null, null);
		}

		/// <summary>
		/// Liefert die Verfügbarkeiten von Assets anhand der vergebenen Parameter
		/// </summary>
		/// <param name="assetAvailabilityID">erhält die mit dieser ID gespeicherte Verfügbarkeit</param>
		/// <param name="importKey">erhält die bezüglich dieses Imports gespeicherte Verfügbarkeit.</param>
		/// <param name="version">erhält alle Verfügbarkeiten, deren Version neuer ist.</param>
		/// <param name="includeDeleted">liefert auch gelöschte Verfügbarkeiten</param>
		/// <returns>eine Liste mit den gefundenen Verfügbarkeiten</returns>
		public List<AssetAvailability> GetAssetAvailabilities(long? assetAvailabilityID, long? assetID, long? locationID, DateTime? startDate, DateTime? endDate, long? groupID, bool? currentAvailable, string importKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			// Only one of assetAvailabilityID, importKey and version is used, in that order of
			// precedence, and all other filters are joined with AND. Null or false arguments add
			// no condition, so with everything unset and includeDeleted true, every row is
			// returned.
			List<AssetAvailability> assetAvailabilitys=new List<AssetAvailability>();

			DbCommand dbcmd = _db.CreateCommand(
				"SELECT " + CombColumns(AssetAvailability.Columns, null) + " FROM " + AssetAvailability.TableName + " ");
			
			string where = "";
			if (!includeDeleted)
			{
				where += "Status <> " + ((int)StatusValues.svDeleted).ToString() + " ";
			}

			// A clause gets an AND prefix only when where already holds text, so the first
			// condition stands alone.
			if (assetAvailabilityID.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "AssetAvailabilityID = @id";
				_db.AddParameter(dbcmd, "id", assetAvailabilityID.Value);
			}
			else if (!String.IsNullOrEmpty(importKey))
			{
				where += ((where != "") ? " AND " : "") + "ImportKey = @importKey";
				_db.AddParameter(dbcmd, "importKey", importKey);
			}
			else if (version.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "Version > @version";
				_db.AddParameter(dbcmd, "version", version.Value);
			}

			if (assetID.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "AssetID = @assetID";
				_db.AddParameter(dbcmd, "assetID", assetID.Value);
			}

			if (locationID.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "LocationID = @locationID";
				_db.AddParameter(dbcmd, "locationID", locationID.Value);
			}

			// currentAvailable overrides any date range. Both bounds are strict, so an
			// availability that starts or ends exactly now is not current.
			if (currentAvailable.HasValue && currentAvailable.Value)
			{
				where += ((where != "") ? " AND " : "") + "EndDate > @now AND StartDate < @now";
				_db.AddParameter(dbcmd, "now", DateTime.UtcNow);
			}
			else if (startDate.HasValue && endDate.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "(StartDate <= @endDate AND EndDate >= @startDate)";
				_db.AddParameter(dbcmd, "startDate", startDate.Value);
				_db.AddParameter(dbcmd, "endDate", endDate.Value);
			}
			else if (startDate.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "(StartDate >= @startDate OR EndDate >= @startDate)";
				_db.AddParameter(dbcmd, "startDate", startDate.Value);
			}
			else if (endDate.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "(EndDate <= @endDate OR StartDate <= @endDate)";
				_db.AddParameter(dbcmd, "endDate", endDate.Value);
			}

			if (groupID.HasValue)
			{
				where += ((where != "") ? " AND " : "") + "GroupID = @groupID";
				_db.AddParameter(dbcmd, "groupID", groupID.Value);
			}

			// The base SELECT ends with a space, so WHERE is appended directly; ORDER BY and then
			// the limit clause follow.
			if (where != "")
				dbcmd.CommandText += "WHERE " + where;

			dbcmd.CommandText += BuildOrderBy(orderBy, null);
			if (limit != null)
				dbcmd.CommandText += limit.SQL;

			// The reader goes into the shared _reader field because loadAssetAvailability reads
			// from it.
			_reader = dbcmd.ExecuteReader();
			while (_reader.Read())
			{
				assetAvailabilitys.Add(loadAssetAvailability(0));
			}
			_reader.Close();

			return assetAvailabilitys;
		}

		#endregion
	}
}
