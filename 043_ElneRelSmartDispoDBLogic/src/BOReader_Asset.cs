/*
 * Writes Asset rows back to the database and removes them, with behaviour that depends on
 * Database.IsCacheDB. UpdateAsset copies every column of the asset into one parameterised UPDATE
 * keyed on AssetID. Outside the cache database it also stamps the modification time and user into
 * both the row and the object. In the cache database, ClearAssets and DeleteAsset physically
 * delete asset rows together with their costs, locations, tracker links, custom attributes and
 * documents. Elsewhere DeleteAsset only marks the row deleted, and ClearAssets does nothing and
 * returns false.
 */
using System;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	partial class BOReader
	{
		/// <summary>
		/// Returns true only if a row with asset.AssetID was affected; on false the object is left
		/// as it was. The asset is passed by ref, and after a successful write outside the cache
		/// database its ModifiedAt and ModifiedBy hold what was written.
		/// </summary>
		public bool UpdateAsset(ref Asset asset)
		{
			// Taken once so the time written to the row and the time copied back to the object are
			// identical.
			DateTime curTime = DateTime.UtcNow;
			DbCommand dbcmd = _db.CreateCommand("UPDATE Asset SET ErpID=@ErpID,Name=@Name,Amount=@Amount,AssetTypeID=@AssetTypeID,CategoryID=@CategoryID,OrgUnitID=@OrgUnitID,NotPlanable=@NotPlanable,EnableAutoLocationMode=@EnableAutoLocationMode,State=@State,Identifier=@Identifier,Origin=@Origin,LastMaintenance=@LastMaintenance,Notes=@Notes,LastPositionLongitude=@LastPositionLongitude,LastPositionLatitude=@LastPositionLatitude,LastPositionID=@LastPositionID,LastPositionAt=@LastPositionAt,LastPositionBy=@LastPositionBy,LastTimestampID=@LastTimestampID,LastTimestamp=@LastTimestamp,LastTimestampBy=@LastTimestampBy,ServiceState=@ServiceState,CostCenter=@CostCenter,DefaultLocationID=@DefaultLocationID,RentalEquipment=@RentalEquipment,RentalPeriodStart=@RentalPeriodStart,RentalPeriodEnd=@RentalPeriodEnd,ShowInInfo=@ShowInInfo,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy,DeletedAt=@DeletedAt,DeletedBy=@DeletedBy WHERE AssetID = @id");
			_db.AddParameter(dbcmd, "ErpID", asset.ErpID);
			_db.AddParameter(dbcmd, "Name", asset.Name);
			_db.AddParameter(dbcmd, "Amount", asset.Amount);
			// Foreign keys that are unset, zero or negative are stored as NULL; for example
			// AssetTypeID 0 writes NULL and 7 writes 7.
			if (asset.AssetTypeID.HasValue && (asset.AssetTypeID.Value > 0))
				_db.AddParameter(dbcmd, "AssetTypeID", asset.AssetTypeID.Value);
			else
				_db.AddParameter(dbcmd, "AssetTypeID", DBNull.Value);
			if (asset.CategoryID.HasValue && (asset.CategoryID.Value > 0))
				_db.AddParameter(dbcmd, "CategoryID", asset.CategoryID.Value);
			else
				_db.AddParameter(dbcmd, "CategoryID", DBNull.Value);
			if (asset.OrgUnitID.HasValue && (asset.OrgUnitID.Value > 0))
				_db.AddParameter(dbcmd, "OrgUnitID", asset.OrgUnitID.Value);
			else
				_db.AddParameter(dbcmd, "OrgUnitID", DBNull.Value);
			_db.AddParameter(dbcmd, "NotPlanable", asset.NotPlanable.HasValue ? asset.NotPlanable.Value : false);
			// Stored as 1 or 0 rather than as a bool, as ShowInInfo is further down, while
			// NotPlanable above is passed as a bool with null turned into false.
			_db.AddParameter(dbcmd, "EnableAutoLocationMode", asset.EnableAutoLocationMode ? 1 : 0);
			_db.AddParameter(dbcmd, "State", asset.State);
			_db.AddParameter(dbcmd, "Identifier", asset.Identifier);
			_db.AddParameter(dbcmd, "Origin", asset.Origin);
			if (asset.LastMaintenance.HasValue)
			{
				_db.AddParameter(dbcmd, "LastMaintenance", asset.LastMaintenance.Value);
			}
			else
			{
				_db.AddParameter(dbcmd, "LastMaintenance", DBNull.Value);
			}
			// Notes, CostCenter and ImportKey turn null into an empty string, whereas Name,
			// Identifier, Origin and ErpID are passed as they are.
			_db.AddParameter(dbcmd, "Notes", (asset.Notes == null) ? "" : asset.Notes);
			_db.AddParameter(dbcmd, "LastPositionLongitude", asset.LastPositionLongitude);
			_db.AddParameter(dbcmd, "LastPositionLatitude", asset.LastPositionLatitude);
			if (asset.LastPositionID.HasValue)
				_db.AddParameter(dbcmd, "LastPositionID", asset.LastPositionID.Value);
			else
				_db.AddParameter(dbcmd, "LastPositionID", DBNull.Value);
			if (asset.LastPositionAt.HasValue)
				_db.AddParameter(dbcmd, "LastPositionAt", asset.LastPositionAt.Value);
			else
				_db.AddParameter(dbcmd, "LastPositionAt", DBNull.Value);
			if (asset.LastPositionBy.HasValue)
				_db.AddParameter(dbcmd, "LastPositionBy", asset.LastPositionBy.Value);
			else
				_db.AddParameter(dbcmd, "LastPositionBy", DBNull.Value);
			if (asset.LastTimestampID.HasValue)
				_db.AddParameter(dbcmd, "LastTimestampID", asset.LastTimestampID.Value);
			else
				_db.AddParameter(dbcmd, "LastTimestampID", DBNull.Value);
			if (asset.LastTimestamp.HasValue)
				_db.AddParameter(dbcmd, "LastTimestamp", asset.LastTimestamp.Value);
			else
				_db.AddParameter(dbcmd, "LastTimestamp", DBNull.Value);
			if (asset.LastTimestampBy.HasValue)
				_db.AddParameter(dbcmd, "LastTimestampBy", asset.LastTimestampBy.Value);
			else
				_db.AddParameter(dbcmd, "LastTimestampBy", DBNull.Value);
			// Enums are stored as numbers: ServiceState as int here, and Status as byte further
			// down.
			_db.AddParameter(dbcmd, "ServiceState", (int)asset.ServiceState);
			_db.AddParameter(dbcmd, "CostCenter", ((asset.CostCenter != null) ? asset.CostCenter : ""));
			if (asset.DefaultLocationID.HasValue)
				_db.AddParameter(dbcmd, "DefaultLocationID", asset.DefaultLocationID.Value);
			else
				_db.AddParameter(dbcmd, "DefaultLocationID", DBNull.Value);
			_db.AddParameter(dbcmd, "RentalEquipment", asset.RentalEquipment);
			if (asset.RentalPeriodStart.HasValue)
				_db.AddParameter(dbcmd, "RentalPeriodStart", asset.RentalPeriodStart.Value);
			else
				_db.AddParameter(dbcmd, "RentalPeriodStart", DBNull.Value);
			if (asset.RentalPeriodEnd.HasValue)
				_db.AddParameter(dbcmd, "RentalPeriodEnd", asset.RentalPeriodEnd.Value);
			else
				_db.AddParameter(dbcmd, "RentalPeriodEnd", DBNull.Value);
			_db.AddParameter(dbcmd, "ShowInInfo", asset.ShowInInfo ? 1 : 0);
			_db.AddParameter(dbcmd, "ImportKey", (asset.ImportKey == null) ? "" : asset.ImportKey);
			_db.AddParameter(dbcmd, "Status", (byte)asset.Status);
			// Version is written as the object holds it; this method does not change it.
			_db.AddParameter(dbcmd, "Version", asset.Version);
			// The cache database keeps the modification stamp carried by the object, while any
			// other database records the current UTC time and CurrentUserID.
			_db.AddParameter(dbcmd, "ModifiedAt", Database.IsCacheDB ? asset.ModifiedAt : curTime);
			_db.AddParameter(dbcmd, "ModifiedBy", Database.IsCacheDB ? asset.ModifiedBy : CurrentUserID);
			// Deletion fields come from the object, so an ordinary update can also set or clear a
			// deletion.
			if (asset.DeletedAt.HasValue)
			{
				_db.AddParameter(dbcmd, "DeletedAt", asset.DeletedAt.Value);
			}
			else
			{
				_db.AddParameter(dbcmd, "DeletedAt", DBNull.Value);
			}
			if (asset.DeletedBy.HasValue)
			{
				_db.AddParameter(dbcmd, "DeletedBy", asset.DeletedBy.Value);
			}
			else
			{
				_db.AddParameter(dbcmd, "DeletedBy", DBNull.Value);
			}
			_db.AddParameter(dbcmd, "id", asset.AssetID);
			if (dbcmd.ExecuteNonQuery() > 0)
			{
				// Only outside the cache database does the object differ from what was written, so
				// only there are the new stamp values copied back.
				if (!Database.IsCacheDB)
				{
					asset.ModifiedAt = curTime;
					asset.ModifiedBy = CurrentUserID;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false on any other database without deleting anything. An exception from any of
		/// the deletes is caught and also gives false.
		/// </summary>
		public bool ClearAssets()
		{
			if (Database.IsCacheDB)
			{
				try
				{
					// One command object serves every statement by swapping its CommandText; none
					// of these statements take parameters.
					DbCommand dbcmd = _db.CreateCommand("DELETE FROM Asset");
					dbcmd.ExecuteNonQuery();

					dbcmd.CommandText = "DELETE FROM AssetCosts";
					dbcmd.ExecuteNonQuery();

					dbcmd.CommandText = "DELETE FROM AssetLocations";
					dbcmd.ExecuteNonQuery();

					dbcmd.CommandText = "DELETE FROM TrackerAsset";
					dbcmd.ExecuteNonQuery();

					// delete all custom attributes
					dbcmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etAsset).ToString();
					dbcmd.ExecuteNonQuery();

					// delete all documents
					dbcmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etAsset).ToString() + ")";
					dbcmd.ExecuteNonQuery();
					dbcmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etAsset).ToString();
					dbcmd.ExecuteNonQuery();
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// In the cache database a delete returns true even when no row carried this AssetID, and
		/// false only if a statement throws. Elsewhere the result is false when the soft-delete
		/// UPDATE matches no row.
		/// </summary>
		public bool DeleteAsset(ref Asset asset)
		{
			if (Database.IsCacheDB)
			{
				try
				{
					DbCommand dbcmd = _db.CreateCommand("DELETE FROM Asset WHERE AssetID = @id");
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();

					dbcmd.CommandText = "DELETE FROM AssetCosts WHERE AssetID = @id";
					// Parameters are cleared and re-added before each statement, so every command
					// carries exactly one @id.
					dbcmd.Parameters.Clear();
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();

					dbcmd.CommandText = "DELETE FROM AssetLocations WHERE AssetID = @id";
					dbcmd.Parameters.Clear();
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();

					dbcmd.CommandText = "DELETE FROM TrackerAsset WHERE AssetID = @id";
					dbcmd.Parameters.Clear();
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();

					// delete all custom attributes
					dbcmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etAsset).ToString() + " AND EntityID = @id";
					dbcmd.Parameters.Clear();
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();

					// delete all documents
					dbcmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etAsset).ToString() + " AND EntityID = @id)";
					dbcmd.Parameters.Clear();
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();
					dbcmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etAsset).ToString() + " AND EntityID = @id";
					dbcmd.Parameters.Clear();
					_db.AddParameter(dbcmd, "id", asset.AssetID);
					dbcmd.ExecuteNonQuery();

				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}
			else
			{
				DateTime curTime = DateTime.UtcNow;

				// The deleted status code is written into the SQL text, while the time, user and
				// Version are parameters; the other columns of the row are left unchanged.
				DbCommand dbcmd = _db.CreateCommand("UPDATE Asset SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status="+((int)StatusValues.svDeleted).ToString()+" WHERE AssetID = @id");
				_db.AddParameter(dbcmd, "DeletedAt", curTime);
				_db.AddParameter(dbcmd, "DeletedBy", CurrentUserID);

				_db.AddParameter(dbcmd, "Version", asset.Version);

				_db.AddParameter(dbcmd, "id", asset.AssetID);
				if (dbcmd.ExecuteNonQuery() > 0)
				{
					// The object gets the same deletion stamp as the row, but its Status property
					// is not changed here.
					asset.DeletedAt = curTime;
					asset.DeletedBy = CurrentUserID;

					return true;
				}
				return false;
			}
		}
	}
}
