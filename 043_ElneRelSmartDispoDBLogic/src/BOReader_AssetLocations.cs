/*
 * Reads and writes AssetLocations rows, each giving an amount of an asset at a location,
 * optionally linked to a tracker timestamp. Reading joins TrackerTimestamp so the tracker position
 * arrives with each row. The loader fills those tracker fields only when a timestamp is linked.
 * Inserting uses the same cache-database ID handling as AssetCosts.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	partial class BOReader
	{
		/// <summary>
		/// The first five columns come from AssetLocations and the next nine from the joined
		/// TrackerTimestamp, in the order of the SELECT in GetAssetLocations.
		/// </summary>
		private AssetLocations loadAssetLocations(int offset)
		{
			AssetLocations assetlocations = new AssetLocations();
			assetlocations.AssetLocationsID = _reader.GetInt64(offset);
			assetlocations.AssetID = _reader.GetInt64(offset + 1);
			assetlocations.LocationID = _reader.GetInt64(offset + 2);
			assetlocations.Amount = _reader.GetInt32(offset + 3);
			// A NULL TrackerTimestampID means there is no tracker data, so all TTS fields keep
			// their defaults and offsets 5 to 13 are not read.
			if (!_reader.IsDBNull(offset + 4))
			{
				assetlocations.TrackerTimestampID = _reader.GetInt64(offset + 4);
				assetlocations.TTSTimestamp = _reader.GetDateTimeUTC(offset + 5);
				assetlocations.TTSTrackerID = _reader.GetInt64(offset + 6);
				assetlocations.TTSLongitude = _reader.GetDouble(offset + 7);
				assetlocations.TTSLatitude = _reader.GetDouble(offset + 8);
				assetlocations.TTSElevation = _reader.GetDouble(offset + 9);
				assetlocations.TTSCreatedAt = _reader.GetDateTimeUTC(offset + 10);
				assetlocations.TTSCreatedBy = _reader.GetInt64(offset + 11);
				assetlocations.TTSModifiedAt = _reader.GetDateTimeUTC(offset + 12);
				assetlocations.TTSModifiedBy = _reader.GetInt64(offset + 13);
			}
			return assetlocations;
		}
		public List<AssetLocations> GetAssetLocations(long assetID)
		{
			List<AssetLocations> locations = new List<AssetLocations>();
			// The LEFT JOIN keeps location rows without a tracker timestamp; for those rows the tt
			// columns come back NULL.
			DbCommand dbcmd = _db.CreateCommand("\r\n" +
				"SELECT al.AssetLocationsID,al.AssetID,al.LocationID,al.Amount,al.TrackerTimestampID, \r\n" +
				"tt.Timestamp,tt.TrackerID,tt.Longitude,tt.Latitude,tt.Elevation,tt.CreatedAt,tt.CreatedBy,tt.ModifiedAt,tt.ModifiedBy \r\n" +
				"FROM AssetLocations al \r\n" +
				"LEFT JOIN TrackerTimestamp tt ON al.TrackerTimestampID = tt.TrackerTimestampID\r\n" +
				"WHERE al.AssetID = @id");
			_db.AddParameter(dbcmd, "id", assetID);
			_reader = dbcmd.ExecuteReader();
			while (_reader.Read())
			{
				locations.Add(loadAssetLocations(0));
			}
			_reader.Close();
			return locations;
		}

		public bool InsertAssetLocations(ref AssetLocations al)
		{
			// In the cache database the row keeps the ID already in al; otherwise the database
			// assigns the ID, and getIdentity copies it back into al.
			DbCommand dbcmd = _db.CreateCommand("INSERT INTO AssetLocations (" + (Database.IsCacheDB ? "AssetLocationsID," : "") + "AssetID, LocationID, Amount, TrackerTimestampID) VALUES (" + (Database.IsCacheDB ? "@AssetLocationsID," : "") + "@AssetID, @LocationID, @Amount, @TrackerTimestampID)");
			if (Database.IsCacheDB)
				_db.AddParameter(dbcmd, "AssetLocationsID", al.AssetLocationsID);
			_db.AddParameter(dbcmd, "AssetID", al.AssetID);
			_db.AddParameter(dbcmd, "LocationID", al.LocationID);
			_db.AddParameter(dbcmd, "Amount", al.Amount);
			// An unset TrackerTimestampID is stored as NULL, both here and in
			// UpdateAssetLocations.
			if(al.TrackerTimestampID != null)
				_db.AddParameter(dbcmd, "TrackerTimestampID", al.TrackerTimestampID.Value);
			else
				_db.AddParameter(dbcmd, "TrackerTimestampID", DBNull.Value);

			if (dbcmd.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
					al.AssetLocationsID = _db.getIdentity(dbcmd, "AssetLocationsID", "AssetLocations");

				return true;
			}
			else
				return false;
		}

		public bool UpdateAssetLocations(ref AssetLocations al)
		{
			// AssetID stays as stored, and only location, amount and tracker link change; the
			// result is true when at least one row was affected.
			DbCommand dbcmd = _db.CreateCommand("UPDATE AssetLocations SET LocationID=@LocationID, Amount=@Amount, TrackerTimestampID = @TrackerTimestampID WHERE AssetLocationsID = @id");
			_db.AddParameter(dbcmd, "LocationID", al.LocationID);
			_db.AddParameter(dbcmd, "Amount", al.Amount);
			if (al.TrackerTimestampID != null)
				_db.AddParameter(dbcmd, "TrackerTimestampID", al.TrackerTimestampID.Value);
			else
				_db.AddParameter(dbcmd, "TrackerTimestampID", DBNull.Value);
			_db.AddParameter(dbcmd, "id", al.AssetLocationsID);
			if (dbcmd.ExecuteNonQuery() > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Nothing is reported back; an unknown ID simply deletes no row.
		/// </summary>
		public void DeleteAssetLocations(long id)
		{
			DbCommand dbcmd = _db.CreateCommand("DELETE FROM AssetLocations WHERE AssetLocationsID = @id");
			_db.AddParameter(dbcmd, "id", id);
			dbcmd.ExecuteNonQuery();
		}
	}
}
