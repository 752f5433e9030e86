/*
 * Maps asset timestamp rows, asset types, asset-type/service-type links and attributes between
 * business objects and parameterized SQL commands created through _db. Most write paths fork on
 * Database.IsCacheDB: on the cache database, primary keys and audit fields come from the caller
 * and asset timestamp rows and asset types are removed physically. Otherwise the database assigns
 * keys, which are read back through getIdentity, audit fields are stamped with DateTime.UtcNow and
 * CurrentUserID, and those deletes only mark the row as deleted. Read methods share the instance
 * field _reader: each opens a reader, maps every row through a load helper that uses column
 * offsets, then closes it, so two reads must not overlap on one instance.
 */
#nullable disable
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
#define TRACE
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Data;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace ElneRel.SmartDispo.DBLogic
{
  /// <summary>
  /// Reader Klasse für Geschäftsobjekte
  /// Enthält alle Methoden zum Erstellen, Bearbeiten, Löschen,....
  /// von Geschäftsobjekten
  /// </summary>
  public partial class BOReader : IDisposable
  {
    #region AssetTimestamp
    #region INSERT

    /// <summary>
    /// Returns true when at least one row was inserted; the object passed by ref is updated in
    /// place with audit values and, outside the cache database, the generated key.
    /// </summary>
    public bool InsertAssetTimestampRow(ref AssetTimestampRow assetTimestampRow)
    {
      #region Get UTC timestamp
      // On the cache database the caller's audit values are kept unchanged instead of being
      // restamped.
      if (Database.IsCacheDB == false)
      {
        assetTimestampRow.CreatedAt = DateTime.UtcNow;
        assetTimestampRow.CreatedBy = CurrentUserID;
        // A new row gets ModifiedAt and ModifiedBy equal to its creation values, so both describe
        // the same instant and user.
        assetTimestampRow.ModifiedAt = assetTimestampRow.CreatedAt;
        assetTimestampRow.ModifiedBy = assetTimestampRow.CreatedBy;
      }

      #endregion
      string strSQL = BuildInsert(AssetTimestampRow.TableName, AssetTimestampRow.PrimaryKey, AssetTimestampRow.Columns);

      var command = _db.CreateCommand(strSQL);
      // Only the cache database receives the key as a parameter; otherwise the key is generated by
      // the database and read back after the insert.
      if (Database.IsCacheDB == true)
        _db.AddParameter(command, "AssetTimestampRowID", assetTimestampRow.AssetTimestampRowID);
      _db.AddParameter(command, "AssetID", assetTimestampRow.AssetID);
      // A null ImportKey is stored as an empty string, not as NULL.
      _db.AddParameter(command, "ImportKey", assetTimestampRow.ImportKey == null ? "" : assetTimestampRow.ImportKey);
      // The Status enum is written as its byte value.
      _db.AddParameter(command, "Status", (byte)assetTimestampRow.Status);
      _db.AddParameter(command, "Version", assetTimestampRow.Version);
      _db.AddParameter(command, "CreatedAt", assetTimestampRow.CreatedAt);
      _db.AddParameter(command, "CreatedBy", assetTimestampRow.CreatedBy);
      _db.AddParameter(command, "ModifiedAt", assetTimestampRow.ModifiedAt);
      _db.AddParameter(command, "ModifiedBy", assetTimestampRow.ModifiedBy);

      // When no row was affected, false is returned and the object's key stays unchanged.
      if (command.ExecuteNonQuery() > 0)
      {
        if (Database.IsCacheDB == false)
          assetTimestampRow.AssetTimestampRowID = _db.getIdentity(command, AssetTimestampRow.PrimaryKey, AssetTimestampRow.TableName);

        return true;
      }

      return false;
    }

    #endregion
    #region UPDATE

    /// <summary>
    /// CreatedAt and CreatedBy are not bound here, and a null DeletedAt or DeletedBy is written as
    /// DBNull. Outside the cache database, the new modification values are copied to the object
    /// only after a successful update.
    /// </summary>
    public bool UpdateAssetTimestampRow(ref AssetTimestampRow assetTimestampRow)
    {
      #region Get UTC timestamp
      // One timestamp is captured up front, so the value written to the row and the value copied
      // back to the object are identical.
      DateTime timestamp = DateTime.UtcNow;

      #endregion
      string strSQL = BuildUpdate(AssetTimestampRow.TableName, AssetTimestampRow.PrimaryKey, AssetTimestampRow.Columns);

      var command = _db.CreateCommand(strSQL);

      _db.AddParameter(command, "AssetID", assetTimestampRow.AssetID);
      _db.AddParameter(command, "ImportKey", assetTimestampRow.ImportKey == null ? "" : assetTimestampRow.ImportKey);
      _db.AddParameter(command, "Status", (byte)assetTimestampRow.Status);
      _db.AddParameter(command, "Version", assetTimestampRow.Version);
      _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB == true ? assetTimestampRow.ModifiedAt : timestamp);
      _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB == true ? assetTimestampRow.ModifiedBy : CurrentUserID);
      // A row whose DeletedAt has no value gets NULL written to the column, which overwrites any
      // deletion time already stored there.
      if (assetTimestampRow.DeletedAt.HasValue)
        _db.AddParameter(command, "DeletedAt", assetTimestampRow.DeletedAt.Value);
      else
        _db.AddParameter(command, "DeletedAt", DBNull.Value);
      if (assetTimestampRow.DeletedBy.HasValue)
        _db.AddParameter(command, "DeletedBy", assetTimestampRow.DeletedBy.Value);
      else
        _db.AddParameter(command, "DeletedBy", DBNull.Value);
      // The parameter named id carries the row's key, which selects the row to update.
      _db.AddParameter(command, "id", assetTimestampRow.AssetTimestampRowID);

      if (command.ExecuteNonQuery() > 0)
      {
        // The cache database keeps the caller's values, so nothing is copied back there.
        if (Database.IsCacheDB == false)
        {
          assetTimestampRow.ModifiedAt = timestamp;
          assetTimestampRow.ModifiedBy = CurrentUserID;
        }
        return true;
      }
      return false;

    }

    #endregion
    #region DELETE

    /// <summary>
    /// Only the cache database is cleared, and every row is deleted. Any exception is swallowed and
    /// reported as false, and on any other database nothing runs and false is returned.
    /// </summary>
    public bool ClearAssetTimestampRows()
    {
      if (Database.IsCacheDB)
      {
        try
        {
          IDbCommand command = _db.CreateCommand("DELETE FROM " + AssetTimestampRow.TableName);
          command.ExecuteNonQuery();

        }
        catch (Exception)
        {
          return false;
        }

        return true;
      }

      return false;

    }

    /// <summary>
    /// On the cache database the row is deleted physically and exceptions become false. Otherwise
    /// the row is marked deleted with the current time and user, and true means a row matched.
    /// </summary>
    public bool DeleteAssetTimestampRow(ref AssetTimestampRow assetTimestampRow)
    {
      if (Database.IsCacheDB)
      {
        try
        {
          var command = _db.CreateCommand("DELETE FROM " + AssetTimestampRow.TableName + " WHERE AssetTimestampRowID = @id");
          _db.AddParameter(command, "id", assetTimestampRow.AssetTimestampRowID);
          // The affected-row count is ignored, so an unknown key still returns true.
          command.ExecuteNonQuery();

        }
        catch (Exception)
        {
          return false;
        }

        return true;
      }

      #region Get UTC timestamp
      // One timestamp is used both for the row and for the object, so they match after success.
      DateTime timestamp = DateTime.UtcNow;

      #endregion
      // The deleted status is inlined as an integer literal, and Version is written back as the
      // object currently holds it, without any increment here.
      var command2 = _db.CreateCommand("UPDATE " + AssetTimestampRow.TableName + " SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version" + ",Status=" + ((int)StatusValues.svDeleted) + " WHERE " + AssetTimestampRow.PrimaryKey + " = @id");
      _db.AddParameter(command2, "DeletedAt", timestamp);
      _db.AddParameter(command2, "DeletedBy", CurrentUserID);
      _db.AddParameter(command2, "Version", assetTimestampRow.Version);
      _db.AddParameter(command2, "id", assetTimestampRow.AssetTimestampRowID);

      // Exceptions on this path are not caught, unlike the cache path, so they reach the caller.
      if (command2.ExecuteNonQuery() > 0)
      {
        assetTimestampRow.DeletedAt = timestamp;
        assetTimestampRow.DeletedBy = CurrentUserID;
        return true;
      }

      return false;
    }

    #endregion
    #endregion
    #region AssetType

    /// <summary>
    /// Reads seven fields starting at offset, then hands offset + 7 to ReadEntityBase. The column
    /// order must match the SELECT in GetAssetTypes, where ImportKey, Status, Version and the audit
    /// columns follow ShowInInfo.
    /// </summary>
    private AssetType loadAssetType(int offset)
    {
      AssetType assetType = new AssetType();
      assetType.AssetTypeID = _reader.GetInt64(offset);
      assetType.Name = _reader.GetString(offset + 1);
      assetType.Manufacturer = _reader.GetString(offset + 2);
      assetType.Symbol = _reader.GetString(offset + 3);
      assetType.MaintenanceIntervall = _reader.GetInt32(offset + 4);
      // AttributeGroupID is the only field here checked for NULL; when it is NULL the property
      // keeps its default.
      if (_reader.IsDBNull(offset + 5) == false)
        assetType.AttributeGroupID = _reader.GetInt64(offset + 5);
      // ShowInInfo is true only when the stored byte is exactly 1, and any other value reads as
      // false.
      assetType.ShowInInfo = _reader.GetByte(offset + 6) == 1;

      this.ReadEntityBase(assetType, offset + 7);
      return assetType;
    }

    /// <summary>
    /// Deleted asset types are excluded, so a deleted ID yields null, as does an ID that does not
    /// exist.
    /// </summary>
    public AssetType GetAssetType(long assTypeID)
    {
      List<AssetType> assetTypes = this.GetAssetTypes(assTypeID, null, null, false, null, null);

      if (assetTypes.Count > 0)
        return assetTypes[0];

      return null;
    }

    /// <summary>
    /// An empty or null key returns null without running a query. If several rows share the key,
    /// only the first returned is used.
    /// </summary>
    public AssetType GetAssetType(string importKey)
    {
      if (string.IsNullOrEmpty(importKey))
        return null;
      List<AssetType> assetTypes = this.GetAssetTypes(null, null, importKey, false, null, null);
      if (assetTypes.Count > 0)
        return assetTypes[0];

      return null;
    }

    /// <summary>
    /// The three filters are exclusive, with priority assTypeID, then version, then importKey, and
    /// the lower ones are ignored once one applies. For example, assTypeID = 5 with version = 3
    /// filters only on AssetTypeID = 5. The version filter returns rows whose Version is greater
    /// than the given value.
    /// </summary>
    public List<AssetType> GetAssetTypes(long? assTypeID, long? version, string importKey, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
    {
      List<AssetType> liste = new List<AssetType>();

      // The trailing space lets "WHERE" be appended directly, and the column order here fixes the
      // offsets used by loadAssetType.
      string strSQL = "SELECT AssetTypeID,Name,Manufacturer,Symbol,MaintenanceIntervall,AttributeGroupID,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM AssetType ";

      // Unless deleted rows are wanted, the clause starts with the status exclusion, and each
      // further condition is joined with AND.
      string where = !includeDeleted ? "Status <> " + ((int)StatusValues.svDeleted).ToString() + " " : "";

      var command = _db.CreateCommand(strSQL);

      if (assTypeID != null)
      {
        where += (where != "" ? " AND " : "") + "AssetTypeID = @id";
        _db.AddParameter(command, "id", assTypeID.Value);
      }
      else if (version != null)
      {
        where += (where != "" ? " AND " : "") + "Version > @version";
        _db.AddParameter(command, "version", version.Value);
      }
      else if (!string.IsNullOrEmpty(importKey))
      {
        where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
        _db.AddParameter(command, "importKey", importKey);
      }

      // With includeDeleted true and no filter, where stays empty and all rows are returned.
      if (where != "")
      {
        command.CommandText += "WHERE " + where;
      }

      // ORDER BY and the limit are appended after the WHERE clause, and limit.SQL is added
      // verbatim.
      command.CommandText += BuildOrderBy(orderBy, null);

      if (limit != null)
        command.CommandText += limit.SQL;

      // The reader goes into the shared field because loadAssetType reads from _reader rather than
      // taking it as a parameter.
      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        // Offset 0 is passed because the SELECT starts with the asset type columns.
        liste.Add(this.loadAssetType(0));
      }
      _reader.Close();

      return liste;
    }

    #region INSERT

    /// <summary>
    /// On the cache database the AssetTypeID column and parameter are both added, so the column
    /// list and the value list stay the same length. Otherwise the key is read back after a
    /// successful insert.
    /// </summary>
    public bool InsertAssetType(ref AssetType assetType)
    {
      #region Get UTC timestamp
      // Audit values are stamped only outside the cache database; there the caller's values pass
      // through.
      if (Database.IsCacheDB == false)
      {
        assetType.CreatedAt = DateTime.UtcNow;
        assetType.ModifiedAt = assetType.CreatedAt;
        assetType.CreatedBy = CurrentUserID;
        assetType.ModifiedBy = CurrentUserID;
      }

      #endregion
      var command = _db.CreateCommand("INSERT INTO " + AssetType.TableName + " (" + (Database.IsCacheDB == true ? "AssetTypeID," : "") + "Name,Manufacturer,Symbol,MaintenanceIntervall,AttributeGroupID,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES (" + (Database.IsCacheDB == true ? "@AssetTypeID," : "") + "@Name,@Manufacturer,@Symbol,@MaintenanceIntervall,@AttributeGroupID,@ShowInInfo,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
      if (Database.IsCacheDB == true)
        _db.AddParameter(command, "AssetTypeID", assetType.AssetTypeID);
      _db.AddParameter(command, "Name", assetType.Name);
      _db.AddParameter(command, "Manufacturer", assetType.Manufacturer);
      _db.AddParameter(command, "Symbol", assetType.Symbol);
      _db.AddParameter(command, "MaintenanceIntervall", assetType.MaintenanceIntervall);
      // A missing AttributeGroupID is written as DBNull, matching the NULL check in loadAssetType.
      if (assetType.AttributeGroupID.HasValue)
        _db.AddParameter(command, "AttributeGroupID", assetType.AttributeGroupID.Value);
      else
        _db.AddParameter(command, "AttributeGroupID", DBNull.Value);
      // ShowInInfo is stored as 1 or 0, the same encoding loadAssetType compares against.
      _db.AddParameter(command, "ShowInInfo", assetType.ShowInInfo == true ? 1 : 0);
      // A null ImportKey becomes an empty string, as in the timestamp-row insert.
      _db.AddParameter(command, "ImportKey", assetType.ImportKey == null ? "" : assetType.ImportKey);
      _db.AddParameter(command, "Status", (byte)assetType.Status);
      _db.AddParameter(command, "Version", assetType.Version);
      _db.AddParameter(command, "CreatedAt", assetType.CreatedAt);
      _db.AddParameter(command, "CreatedBy", assetType.CreatedBy);
      _db.AddParameter(command, "ModifiedAt", assetType.ModifiedAt);
      _db.AddParameter(command, "ModifiedBy", assetType.ModifiedBy);

      if (command.ExecuteNonQuery() > 0)
      {
        if (Database.IsCacheDB == false)
          assetType.AssetTypeID = _db.getIdentity(command, AssetType.PrimaryKey, AssetType.TableName);

        return true;
      }

      return false;
    }

    #endregion
    #region UPDATE

    /// <summary>
    /// Rewrites every editable column, but neither the creation fields nor DeletedAt and DeletedBy,
    /// so deletion is only changed through DeleteAssetType.
    /// </summary>
    public bool UpdateAssetType(ref AssetType assetType)
    {
      #region Get UTC timestamp
      // One timestamp serves both the SQL value and the copy back to the object.
      DateTime timestamp = DateTime.UtcNow;

      #endregion
      var command = _db.CreateCommand("UPDATE " + AssetType.TableName + " SET Name=@Name,Manufacturer=@Manufacturer,Symbol=@Symbol,MaintenanceIntervall=@MaintenanceIntervall,AttributeGroupID=@AttributeGroupID,ShowInInfo=@ShowInInfo,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE " + AssetType.PrimaryKey + " = @id");
      _db.AddParameter(command, "Name", assetType.Name);
      _db.AddParameter(command, "Manufacturer", assetType.Manufacturer);
      _db.AddParameter(command, "Symbol", assetType.Symbol);
      _db.AddParameter(command, "MaintenanceIntervall", assetType.MaintenanceIntervall);
      if (assetType.AttributeGroupID.HasValue)
        _db.AddParameter(command, "AttributeGroupID", assetType.AttributeGroupID.Value);
      else
        _db.AddParameter(command, "AttributeGroupID", DBNull.Value);

      _db.AddParameter(command, "ShowInInfo", assetType.ShowInInfo == true ? 1 : 0);
      _db.AddParameter(command, "ImportKey", assetType.ImportKey == null ? "" : assetType.ImportKey);
      _db.AddParameter(command, "Status", (byte)assetType.Status);
      _db.AddParameter(command, "Version", assetType.Version);
      // The cache database keeps the caller's modification values; otherwise the current time and
      // user are written.
      _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB == true ? assetType.ModifiedAt : timestamp);
      _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB == true ? assetType.ModifiedBy : CurrentUserID);
      _db.AddParameter(command, "id", assetType.AssetTypeID);

      if (command.ExecuteNonQuery() > 0)
      {
        // The object receives the new modification values only when a row was actually updated.
        if (Database.IsCacheDB == false)
        {
          assetType.ModifiedAt = timestamp;
          assetType.ModifiedBy = CurrentUserID;
        }
        return true;
      }
      return false;
    }

    #endregion
    #region DELETE

    /// <summary>
    /// Only on the cache database, deletes every asset type, then the attributes whose entity type
    /// is asset type, then the file references used by asset-type documents, then those documents.
    /// Service-plan links are not removed here. Any exception yields false.
    /// </summary>
    public bool ClearAssetTypes()
    {
      if (Database.IsCacheDB)
      {
        try
        {
          IDbCommand command = _db.CreateCommand("DELETE FROM " + AssetType.TableName);
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM " + Attribute.TableName + " WHERE EntityType = " + ((int)EntityTypes.etAssetType).ToString();
          command.ExecuteNonQuery();
          // This has to run before the Document delete, because its subquery selects the file
          // references from Document.
          command.CommandText = "DELETE FROM " + FileReference.TableName + " WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etAssetType + ")";
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM " + Document.TableName + " WHERE EntityType = " + ((int)EntityTypes.etAssetType).ToString();
          command.ExecuteNonQuery();
        }
        catch (Exception)
        {
          return false;
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// The cache path physically removes the asset type, its service-plan links, its attributes,
    /// its documents' file references and the documents, all keyed by the same ID. The other path
    /// only marks the asset type row deleted and leaves the dependent rows in place.
    /// </summary>
    public bool DeleteAssetType(ref AssetType assetType)
    {
      if (Database.IsCacheDB)
      {
        try
        {
          var command = _db.CreateCommand("DELETE FROM " + AssetType.TableName + " WHERE AssetTypeID = @id");
          _db.AddParameter(command, "id", assetType.AssetTypeID);
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM " + AssetType_Serviceplan.TableName + " WHERE " + AssetType.PrimaryKey + " = @id";
          // The command object is reused, so its parameters are cleared before id is bound again
          // for the next statement.
          command.Parameters.Clear();
          _db.AddParameter(command, "id", assetType.AssetTypeID);
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM " + Attribute.TableName + " WHERE EntityType = " + ((int)EntityTypes.etAssetType).ToString() + " AND EntityID = @id";
          command.Parameters.Clear();
          _db.AddParameter(command, "id", assetType.AssetTypeID);
          command.ExecuteNonQuery();
          // File references are removed before the documents, because the subquery finds them
          // through Document.
          command.CommandText = "DELETE FROM " + FileReference.TableName + " WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etAssetType + " AND EntityID = @id)";
          command.Parameters.Clear();
          _db.AddParameter(command, "id", assetType.AssetTypeID);
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM " + Document.TableName + " WHERE EntityType = " + ((int)EntityTypes.etAssetType).ToString() + " AND EntityID = @id";
          command.Parameters.Clear();
          _db.AddParameter(command, "id", assetType.AssetTypeID);
          command.ExecuteNonQuery();
        }
        catch (Exception)
        {
          return false;
        }

        return true;
      }

      #region Get UTC timestamp
      DateTime timestamp = DateTime.UtcNow;

      #endregion
      // Same soft-delete pattern as for timestamp rows: Version is written unchanged, and the
      // status is set to the deleted literal.
      var command2 = _db.CreateCommand("UPDATE " + AssetType.TableName + " SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version" + ",Status=" + ((int)StatusValues.svDeleted) + " WHERE AssetTypeID = @id");
      _db.AddParameter(command2, "DeletedAt", timestamp);
      _db.AddParameter(command2, "DeletedBy", CurrentUserID);
      _db.AddParameter(command2, "Version", assetType.Version);
      _db.AddParameter(command2, "id", assetType.AssetTypeID);

      // Exceptions here propagate to the caller, while false means no row had this key.
      if (command2.ExecuteNonQuery() > 0)
      {
        assetType.DeletedAt = timestamp;
        assetType.DeletedBy = CurrentUserID;
        return true;
      }

      return false;

    }

    #endregion
    #endregion
    #region AssetType_Serviceplan
    #region GET ---
    /// <summary>
    /// Reads three columns from offset, in the order link key, asset type, service type.
    /// </summary>
    private AssetType_Serviceplan loadAssetType_Serviceplan(int offset)
    {
      return new AssetType_Serviceplan
      {
        AssetTypeServicePlanID = _reader.GetInt64(offset),
        AssetTypeID = _reader.GetInt64(offset + 1),
        ServiceTypeID = _reader.GetInt64(offset + 2),
      };

    }

    /// <summary>
    /// Returns every link of the asset type, because this table has no status filter, and an empty
    /// list when there are none.
    /// </summary>
    public List<AssetType_Serviceplan> GetAssetType_Serviceplan(long assetTypeID)
    {
      List<AssetType_Serviceplan> liste = new List<AssetType_Serviceplan>();

      var command = _db.CreateCommand("SELECT " + CombColumns(AssetType_Serviceplan.Columns, null) + " FROM " + AssetType_Serviceplan.TableName + " WHERE AssetTypeID = @id");
      _db.AddParameter(command, "id", assetTypeID);
      // The shared _reader is used and closed again before returning, like the other read methods.
      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        liste.Add(this.loadAssetType_Serviceplan(0));
      }
      _reader.Close();

      return liste;
    }

    /// <summary>
    /// Same query as GetAssetType_Serviceplan, but filtered by service type, so it lists the asset
    /// types linked to it.
    /// </summary>
    public List<AssetType_Serviceplan> GetAssetType_ServiceplanByServiceType(long serviceTypeID)
    {
      List<AssetType_Serviceplan> liste = new List<AssetType_Serviceplan>();

      var command = _db.CreateCommand("SELECT " + CombColumns(AssetType_Serviceplan.Columns, null) + " FROM " + AssetType_Serviceplan.TableName + " WHERE ServiceTypeID = @id");
      _db.AddParameter(command, "id", serviceTypeID);
      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        liste.Add(this.loadAssetType_Serviceplan(0));
      }
      _reader.Close();

      return liste;
    }
    #endregion
    #region INSERT

    /// <summary>
    /// Links carry no audit fields. The cache database receives the key explicitly; otherwise it is
    /// read back through getIdentity after a successful insert.
    /// </summary>
    public bool InsertAssetType_Serviceplan(ref AssetType_Serviceplan ac)
    {
      var command = _db.CreateCommand("INSERT INTO " + AssetType_Serviceplan.TableName + " (" + (Database.IsCacheDB == true ? "AssetTypeServicePlanID," : "") + "AssetTypeID, ServiceTypeID) ");
      command.CommandText += "VALUES (" + (Database.IsCacheDB == true ? "@AssetTypeServicePlanID," : "") + "@AssetTypeID, @ServiceTypeID)";
      if (Database.IsCacheDB == true)
        _db.AddParameter(command, "AssetTypeServicePlanID", ac.AssetTypeServicePlanID);

      _db.AddParameter(command, "AssetTypeID", ac.AssetTypeID);
      _db.AddParameter(command, "ServiceTypeID", ac.ServiceTypeID);

      if (command.ExecuteNonQuery() > 0)
      {
        if (Database.IsCacheDB == false)
          ac.AssetTypeServicePlanID = _db.getIdentity(command, AssetType_Serviceplan.PrimaryKey, AssetType_Serviceplan.TableName);

        return true;
      }

      return false;
    }

    #endregion
    #region UPDATE

    /// <summary>
    /// Only the service type can change; the asset type of an existing link stays fixed. True means
    /// a row matched the key.
    /// </summary>
    public bool UpdateAssetType_Serviceplan(ref AssetType_Serviceplan ac)
    {
      var command = _db.CreateCommand("UPDATE " + AssetType_Serviceplan.TableName + " SET ServiceTypeID=@ServiceTypeID WHERE AssetTypeServicePlanID = @id");
      _db.AddParameter(command, "ServiceTypeID", ac.ServiceTypeID);
      _db.AddParameter(command, "id", ac.AssetTypeServicePlanID);

      if (command.ExecuteNonQuery() > 0)
      {
        return true;
      }

      return false;
    }

    #endregion
    #region DELETE

    /// <summary>
    /// Removes the link physically on every database, and the affected-row count is ignored.
    /// </summary>
    public void DeleteAssetType_Serviceplan(long id)
    {
      var command = _db.CreateCommand("DELETE FROM " + AssetType_Serviceplan.TableName + " WHERE AssetTypeServicePlanID = @id");
      _db.AddParameter(command, "id", id);
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Removes all links of one asset type in a single statement, and does nothing when none exist.
    /// </summary>
    public void DeleteAssetType_ServiceplanByAssetTypeID(long id)
    {
      var command = _db.CreateCommand("DELETE FROM " + AssetType_Serviceplan.TableName + " WHERE AssetTypeID = @id");
      _db.AddParameter(command, "id", id);
      command.ExecuteNonQuery();
    }

    #endregion
    #endregion
    #region Attribute

    /// <summary>
    /// Columns 4 to 10 are optional and stay unset when NULL. Column 11 is read only on the cache
    /// database, matching GetAttributes, which selects CryptedAttribute only there. That read has
    /// no NULL check.
    /// </summary>
    private Attribute loadAttribute(int offset)
    {
      Attribute attribute = new Attribute();
      attribute.AttributeID = _reader.GetInt64(offset);
      attribute.EntityID = _reader.GetInt64(offset + 1);
      // EntityType and EntityTypeAttribute are stored as integers and cast to the EntityTypes enum
      // without validation.
      attribute.EntityType = (EntityTypes)_reader.GetInt32(offset + 2);
      attribute.AttributeTypeID = _reader.GetInt64(offset + 3);
      if (_reader.IsDBNull(offset + 4) == false)
        attribute.ModifiedAt = _reader.GetDateTimeUTC(offset + 4);
      if (_reader.IsDBNull(offset + 5) == false)
        attribute.TextAttribute = _reader.GetString(offset + 5);
      if (_reader.IsDBNull(offset + 6) == false)
        attribute.DoubleAttribute = _reader.GetDouble(offset + 6);
      if (_reader.IsDBNull(offset + 7) == false)
        attribute.DateTimeAttribute = _reader.GetDateTimeUTC(offset + 7);
      if (_reader.IsDBNull(offset + 8) == false)
        attribute.IntAttribute = _reader.GetInt32(offset + 8);
      if (_reader.IsDBNull(offset + 9) == false)
        attribute.EntityIDAttribute = _reader.GetInt64(offset + 9);
      if (_reader.IsDBNull(offset + 10) == false)
        attribute.EntityTypeAttribute = (EntityTypes)_reader.GetInt32(offset + 10);

      if (Database.IsCacheDB == true)
        attribute.CryptedAttribute = _reader.GetString(offset + 11);
      return attribute;
    }

    /// <summary>
    /// Casts the enum to its integer value and delegates to the integer overload.
    /// </summary>
    public List<Attribute> GetAttributes(long entityID, EntityTypes entityType)
    {
      return GetAttributes(entityID, (int)entityType);
    }

    /// <summary>
    /// Returns the attributes of one entity. A row is kept only if it holds an int, double, date or
    /// text value, or both an entity ID and an entity type. For example, a row with only
    /// EntityIDAttribute set is dropped, and so is a row with only CryptedAttribute.
    /// </summary>
    public List<Attribute> GetAttributes(long entityID, int entityType)
    {
      List<Attribute> attributes = new List<Attribute>();

      // CryptedAttribute is appended only on the cache database, which keeps column 11 in step
      // with loadAttribute.
      var command = _db.CreateCommand("SELECT AttributeID,EntityID,EntityType,AttributeTypeID,ModifiedAt,TextAttribute,DoubleAttribute,DateTimeAttribute,IntAttribute,EntityIDAttribute,EntityTypeAttribute" + (Database.IsCacheDB == true ? ",CryptedAttribute" : "") + " FROM Attribute WHERE EntityID = @id AND EntityType = @type");
      _db.AddParameter(command, "id", entityID);
      _db.AddParameter(command, "type", entityType);
      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        var attr = this.loadAttribute(0);
        if (attr.IntAttribute != null || attr.DoubleAttribute != null || attr.DateTimeAttribute != null || attr.TextAttribute != null || (attr.EntityIDAttribute != null && attr.EntityTypeAttribute != null))
        {
          attributes.Add(attr);
        }
      }
      _reader.Close();

      // Runs as a second pass after _reader is closed, so no further query is started while that
      // reader is still open.
      foreach (var atttr in attributes)
      {
        if (atttr.EntityTypeAttribute != null)
        {
          if (atttr.EntityTypeAttribute.Value == EntityTypes.etFileReference)
          {
            if (atttr.EntityIDAttribute != null)
            {
              // Each file-reference attribute with an ID costs one extra GetFileReference query.
              atttr.FileReference = GetFileReference(atttr.EntityIDAttribute.Value);
            }
          }
        }
      }
      return attributes;
    }
    #endregion
  }
}
