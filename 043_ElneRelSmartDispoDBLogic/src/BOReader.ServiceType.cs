/*
 * Persists service types, their conditions and the conditions attached to service tasks through
 * the shared _db helper, building parameterised SQL commands and mapping result rows onto business
 * objects. Every write method branches on Database.IsCacheDB. On the cache database the caller's
 * own IDs and audit values are written as given. Elsewhere the database assigns the ID, which is
 * read back after the insert, and the audit fields are stamped from DateTime.UtcNow and
 * CurrentUserID. Reads go through the shared _reader field: each query opens it, walks it with a
 * load method at column offset 0 and closes it before returning, so the load methods only work
 * while a query has _reader positioned on a row.
 */
namespace ElneRel.SmartDispo.DBLogic;
using System;
using System.Collections.Generic;
using System.Data.Common;
using ElneRel.SmartDispo.BusinessObjects;

public partial class BOReader : IDisposable
{
    #region ServiceTask_Condition

    /// <summary>
    /// Inserts one task condition and, on success outside the cache database, writes the generated
    /// ServiceTaskConditionID back into the caller's object through the ref parameter. Returns
    /// false when no row was affected.
    /// </summary>
    public bool InsertServiceTask_Condition(ref ServiceTask_Condition ac)
    {
        // The column list and the VALUES list are built with the same IsCacheDB test, so both
        // include or both omit the ID column and the placeholders stay aligned with the parameters
        // added below.
        DbCommand cmd = _db.CreateCommand("INSERT INTO " + ServiceTask_Condition.TableName + " (" +
            (Database.IsCacheDB ? "ServiceTaskConditionID," : "") +
            "ServiceTaskID,ServiceTypeConditionID,ConditionType,CurrentAttributeTypeID,BaseValue,BaseDate) ");

        cmd.CommandText += "VALUES (" +
            (Database.IsCacheDB ? "@ServiceTaskConditionID," : "") +
            "@ServiceTaskID,@ServiceTypeConditionID,@ConditionType,@CurrentAttributeTypeID,@BaseValue,@BaseDate)";

        // Only the cache database receives an explicit ID; elsewhere the ID column is left to the
        // database and fetched after the insert.
        if (Database.IsCacheDB)
        {
            _db.AddParameter(cmd, "ServiceTaskConditionID", ac.ServiceTaskConditionID);
        }
        _db.AddParameter(cmd, "ServiceTaskID", ac.ServiceTaskID);
        _db.AddParameter(cmd, "ServiceTypeConditionID", ac.ServiceTypeConditionID);
        _db.AddParameter(cmd, "ConditionType", (int)ac.ConditionType);
        // Empty nullable fields are sent as DBNull.Value so the column is stored as SQL NULL.
        if (ac.CurrentAttributeTypeID.HasValue)
        {
            _db.AddParameter(cmd, "CurrentAttributeTypeID", ac.CurrentAttributeTypeID.Value);
        }
        else
        {
            _db.AddParameter(cmd, "CurrentAttributeTypeID", DBNull.Value);
        }
        if (ac.BaseValue.HasValue)
        {
            _db.AddParameter(cmd, "BaseValue", ac.BaseValue.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseValue", DBNull.Value);
        }
        if (ac.BaseDate.HasValue)
        {
            _db.AddParameter(cmd, "BaseDate", ac.BaseDate.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseDate", DBNull.Value);
        }


        // The identity is read only after a row was actually inserted, so a failed insert never
        // overwrites the caller's ID.
        if (cmd.ExecuteNonQuery() > 0)
        {
            if (!Database.IsCacheDB)
            {
                ac.ServiceTaskConditionID = _db.getIdentity(cmd, "ServiceTaskConditionID", ServiceTask_Condition.TableName);
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Rewrites every editable column of the row matching ac.ServiceTaskConditionID. ServiceTaskID
    /// is not in the SET list, so a condition cannot be moved to another task here. Returns false
    /// when no row has that ID, for example after it was deleted.
    /// </summary>
    public bool UpdateServiceTask_Condition(ref ServiceTask_Condition ac)
    {
        DbCommand cmd = _db.CreateCommand("UPDATE " + ServiceTask_Condition.TableName +
            " SET " +
            "ServiceTypeConditionID=@ServiceTypeConditionID," +
            "ConditionType=@ConditionType," +
            "CurrentAttributeTypeID=@CurrentAttributeTypeID," +
            "BaseValue=@BaseValue, " +
            "BaseDate=@BaseDate " +
            "WHERE ServiceTaskConditionID = @id");
        
        _db.AddParameter(cmd, "ServiceTypeConditionID", ac.ServiceTypeConditionID);
        _db.AddParameter(cmd, "ConditionType", (int)ac.ConditionType);
        if (ac.CurrentAttributeTypeID.HasValue)
        {
            _db.AddParameter(cmd, "CurrentAttributeTypeID", ac.CurrentAttributeTypeID.Value);
        }
        else
        {
            _db.AddParameter(cmd, "CurrentAttributeTypeID", DBNull.Value);
        }
        if (ac.BaseValue.HasValue)
        {
            _db.AddParameter(cmd, "BaseValue", ac.BaseValue.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseValue", DBNull.Value);
        }
        if (ac.BaseDate.HasValue)
        {
            _db.AddParameter(cmd, "BaseDate", ac.BaseDate.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseDate", DBNull.Value);
        }

        _db.AddParameter(cmd, "id", ac.ServiceTaskConditionID);
        if (cmd.ExecuteNonQuery() > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Removes a single task condition by ID; a missing ID is a silent no-op because the affected
    /// row count is not checked.
    /// </summary>
    public void DeleteServiceTask_Condition(long id)
    {
        DbCommand cmd = _db.CreateCommand("DELETE FROM " + ServiceTask_Condition.TableName +
            " WHERE ServiceTaskConditionID = @id");

        _db.AddParameter(cmd, "id", id);
        cmd.ExecuteNonQuery();
    }
    /// <summary>
    /// Removes every condition whose ServiceTaskID equals the given ID, whether there are none, one
    /// or many.
    /// </summary>
    public void DeleteServiceTask_ConditionByServiceTaskID(long id)
    {
        DbCommand cmd = _db.CreateCommand("DELETE FROM " + ServiceTask_Condition.TableName +
            " WHERE ServiceTaskID = @id");

        _db.AddParameter(cmd, "id", id);
        cmd.ExecuteNonQuery();
    }

    #endregion

    #region ServiceType

    /// <summary>
    /// Maps the current _reader row onto a new ServiceType, reading columns at fixed positions
    /// relative to offset. The order must therefore match the column list that GetServiceTypes
    /// selects from ServiceType.Columns. The column at offset+4 is skipped, and the entity-base
    /// fields starting at offset+9 are filled by ReadEntityBase.
    /// </summary>
    private ServiceType loadServiceType(int offset)
    {
        ServiceType aac = new ServiceType();
        aac.ServiceTypeID = _reader.GetInt64(offset);
        aac.Name = _reader.GetString(offset + 1);
        aac.Description = _reader.GetString(offset + 2);
        aac.ServiceKind = (ServiceKinds)_reader.GetInt32(offset + 3);
        // SuccessorID is the only column checked for NULL here; it stays unset when the column is
        // NULL.
        if (!_reader.IsDBNull(offset + 5))
            aac.SuccessorID = _reader.GetInt64(offset + 5);
        aac.CreatePDF = _reader.GetBoolean(offset + 6);
        aac.DocumentVirtualPath = _reader.GetString(offset + 7);
        // LockAsset is stored as an integer, matching the 1 or 0 written by InsertServiceType and
        // UpdateServiceType, so any positive value counts as locked.
        aac.LockAsset = _reader.GetInt32(offset + 8) > 0;
        ReadEntityBase(aac, offset + 9);

        return aac;
    }

    /// <summary>
    /// Looks up by primary key through GetServiceTypes without deleted rows, so a soft-deleted type
    /// yields null just like a missing one.
    /// </summary>
    public ServiceType GetServiceType(long serviceTypeID)
    {
        List<ServiceType> servTypes = GetServiceTypes(serviceTypeID, null, null, null, false, null, null);

        if (servTypes.Count > 0)
        {
            return servTypes[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// With a null or empty name, GetServiceTypes adds no name filter, so the result is then the
    /// first non-deleted service type in query order rather than a match. If several non-deleted
    /// types share the name, the first row returned is used.
    /// </summary>
    public ServiceType GetServiceTypeByName(string name)
    {
        List<ServiceType> servTypes = GetServiceTypes(null, null, name, null, false, null, null);

        if (servTypes.Count > 0)
        {
            return servTypes[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The early return matters: passing an empty key on would drop the key filter in
    /// GetServiceTypes and return whichever non-deleted service type comes first.
    /// </summary>
    public ServiceType GetServiceType(string importKey)
    {
        if (string.IsNullOrEmpty(importKey))
            return null;
        List<ServiceType> servTypes = GetServiceTypes(null, importKey, null, null, false, null, null);

        if (servTypes.Count > 0)
        {
            return servTypes[0];
        }
        else
        {
            return null;
        }
    }

    public List<ServiceType> GetServiceTypes(long? serviceTypeID, string importKey, string name, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
    {

        List<ServiceType> aacs = new List<ServiceType>();

        List<string> columns = ServiceType.Columns;

#pragma warning disable CS0618 // Type or member is obsolete
        DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(columns, null) + " FROM " + ServiceType.TableName + " ");
#pragma warning restore CS0618 // Type or member is obsolete

        // The trailing space keeps later text, such as the ORDER BY clause, from running into the
        // status value. An empty string means no status filter.
        string whereStr = !includeDeleted ? "Status <> " + ((byte)StatusValues.svDeleted) + " " : "";

        if (serviceTypeID.HasValue)
        {
            whereStr += (whereStr != "" ? " AND " : "") + "ServiceTypeID = @id";
            _db.AddParameter(cmd, "id", serviceTypeID.Value);
        }
        else if (importKey != null && !String.IsNullOrEmpty(importKey))
        {
            whereStr += (whereStr != "" ? " AND " : "") + "ImportKey = @importKey";
            _db.AddParameter(cmd, "importKey", importKey);
        }
        else if (name != null && !String.IsNullOrEmpty(name))
        {
            whereStr += (whereStr != "" ? " AND " : "") + "Name = @name";
            _db.AddParameter(cmd, "name", name);
        }
        else if (version.HasValue)
        {
            // The version filter uses a strict greater-than, returning only types whose Version is
            // newer than the given one. It applies only when no ID, key or name was given.
            whereStr += (whereStr != "" ? " AND " : "") + "Version > @version";
            _db.AddParameter(cmd, "version", version.Value);
        }

        // The WHERE keyword is added only when some condition exists; the FROM clause already ends
        // with a space.
        if (whereStr != "")
        {
            cmd.CommandText += "WHERE " + whereStr;
        }

        // Ordering and the optional limit are appended after the WHERE clause, so limit.SQL must
        // be text that is valid at the end of the statement.
        cmd.CommandText += BuildOrderBy(orderBy, null);

        if (limit != null)
        {
            cmd.CommandText += limit.SQL;
        }


        // The reader is stored in the shared _reader field because loadServiceType reads from it.
        // It is closed before returning so later commands are not issued while it is still open.
        _reader = cmd.ExecuteReader();
        while (_reader.Read())
        {
            aacs.Add(loadServiceType(0));
        }
        _reader.Close();
        return aacs;
    }

    /// <summary>
    /// Repoints every live service type's form link from oldFormID to newFormID, or removes those
    /// links when newFormID is null, and then sets the given version on each affected service type.
    /// Links whose service type is deleted or locked are left untouched. Returns true whenever no
    /// exception escapes; there is no failure result of its own.
    /// </summary>
    public bool UpdateServiceTypeFormTemplate(long oldFormID, long? newFormID, long version)
	{
        bool result = true;
        // Deleted and locked types are excluded in the WHERE clause, so only their links stay as
        // they are.
        DbCommand cmd = _db.CreateCommand("SELECT f.ServiceType_FormsID, f.ServiceTypeID FROM ServiceType_Forms f LEFT JOIN ServiceType s ON s.ServiceTypeID = f.ServiceTypeID WHERE f.FormID = @oldID AND s.Status <> " + (int)StatusValues.svDeleted + " AND s.Status <> "+ (int)StatusValues.svLocked);

        cmd.Parameters.Clear();
        _db.AddParameter(cmd, "oldID", oldFormID);

        // The IDs are collected first and changed only after the reader is closed, because the
        // same command and connection are reused for the updates.
        List<long> serviceTypeIDs = new List<long>();
        List<long> update = new List<long>();
        List<long> delete = new List<long>();

        _reader = cmd.ExecuteReader();
        while (_reader.Read())
        {
            serviceTypeIDs.Add(_reader.GetInt64(1));

            // newFormID decides for every link: with a value each link is updated, without one
            // each link is deleted, so a link never lands in both lists.
            if (newFormID.HasValue)
                update.Add(_reader.GetInt64(0));
            else
                delete.Add(_reader.GetInt64(0));
        }
        _reader.Close();

        // One command object is reused for all three phases. Its text is replaced per phase and
        // its parameters are cleared per row, so each execution carries exactly one set of values.
        cmd.CommandText = "UPDATE ServiceType_Forms SET FormID = @newID WHERE ServiceType_FormsID = @id";

        foreach (long i in update)
        {
            cmd.Parameters.Clear();

            _db.AddParameter(cmd, "newID", newFormID.Value);
            _db.AddParameter(cmd, "id", i);

            cmd.ExecuteNonQuery();
        }
        cmd.CommandText = "DELETE FROM ServiceType_Forms WHERE ServiceType_FormsID = @id";
        foreach (long j in delete)
        {
            cmd.Parameters.Clear();
            _db.AddParameter(cmd, "id", j);

            cmd.ExecuteNonQuery();
        }

        // If a service type had several links to the old form, its ID appears more than once and
        // the same version is simply written again.
        cmd.CommandText = "UPDATE ServiceType SET Version = @version WHERE ServiceTypeID = @id";
        foreach (long serviceTypeID in serviceTypeIDs)
        {
            cmd.Parameters.Clear();
            _db.AddParameter(cmd, "version", version);
            _db.AddParameter(cmd, "id", serviceTypeID);

            cmd.ExecuteNonQuery();
        }

        return result;
    }

    /// <summary>
    /// Inserts a service type and, outside the cache database, returns the generated ServiceTypeID
    /// through the ref parameter. overrideCreated keeps the caller's CreatedAt and CreatedBy, but
    /// ModifiedAt and ModifiedBy are still stamped.
    /// </summary>
    public bool InsertServiceType(ref ServiceType serviceType, bool overrideCreated)
    {
        // The audit fields are set on the caller's object before the insert runs, so they stay
        // changed even if no row is inserted. On the cache database, all four values are written
        // exactly as the object carries them.
        if (!Database.IsCacheDB)
        {
            if (!overrideCreated)
            {
                serviceType.CreatedAt = DateTime.UtcNow;
                serviceType.CreatedBy = CurrentUserID;
            }
            serviceType.ModifiedAt = DateTime.UtcNow;
            serviceType.ModifiedBy = CurrentUserID;
        }

        DbCommand cmd = _db.CreateCommand("INSERT INTO " + ServiceType.TableName + " (" +
            (Database.IsCacheDB ? "ServiceTypeID," : "") +
            "Name,Description,ServiceKind,FormTemplateID,SuccessorID,CreatePDF,DocumentVirtualPath,LockAsset," +
            "ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES (" +
            (Database.IsCacheDB ? "@ServiceTypeID," : "") +
            "@Name,@Description,@ServiceKind,@FormTemplateID,@SuccessorID,@CreatePDF,@DocumentVirtualPath,@LockAsset,"+
            "@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

        
        if (Database.IsCacheDB)
        {
            _db.AddParameter(cmd, "ServiceTypeID", serviceType.ServiceTypeID);
        }
        _db.AddParameter(cmd, "Name", serviceType.Name);
        _db.AddParameter(cmd, "Description", serviceType.Description);
        _db.AddParameter(cmd, "ServiceKind", (int)serviceType.ServiceKind);
        // FormTemplateID is always written as NULL, whatever the object holds.
        _db.AddParameter(cmd, "FormTemplateID", DBNull.Value);
        if (serviceType.SuccessorID.HasValue)
            _db.AddParameter(cmd, "SuccessorID", serviceType.SuccessorID.Value);
        else
            _db.AddParameter(cmd, "SuccessorID", DBNull.Value);
        _db.AddParameter(cmd, "CreatePDF", serviceType.CreatePDF);
        // Null DocumentVirtualPath and ImportKey values are stored as empty strings, which
        // loadServiceType reads back with GetString without a NULL check.
        _db.AddParameter(cmd, "DocumentVirtualPath", serviceType.DocumentVirtualPath == null ? "" : serviceType.DocumentVirtualPath);
        // LockAsset goes in as 1 or 0, matching the integer read in loadServiceType.
        _db.AddParameter(cmd, "LockAsset", serviceType.LockAsset != false?1:0);

        _db.AddParameter(cmd, "ImportKey", serviceType.ImportKey == null? "" : serviceType.ImportKey);
        _db.AddParameter(cmd, "Status", (byte)serviceType.Status);
        _db.AddParameter(cmd, "Version", serviceType.Version);
        _db.AddParameter(cmd, "CreatedAt", serviceType.CreatedAt);
        _db.AddParameter(cmd, "CreatedBy", serviceType.CreatedBy);
        _db.AddParameter(cmd, "ModifiedAt", serviceType.ModifiedAt);
        _db.AddParameter(cmd, "ModifiedBy", serviceType.ModifiedBy);


        // Returns false when no row was inserted; ServiceTypeID is then not changed.
        if (cmd.ExecuteNonQuery() > 0)
        {
            if (!Database.IsCacheDB)
            {
                serviceType.ServiceTypeID = _db.getIdentity(cmd, "ServiceTypeID", "ServiceType");
            }
            return true;
        }
        else
        {
            return false;
        }        
    }

    /// <summary>
    /// Overwrites all editable columns of the row with serviceType.ServiceTypeID, including Status
    /// and Version, but never CreatedAt or CreatedBy. Returns false when no row has that ID.
    /// </summary>
    public bool UpdateServiceType(ref ServiceType serviceType)
    {
        // The timestamp is taken once, so the value written to the database and the one copied
        // back into the object are identical.
        DateTime newDate = DateTime.UtcNow;
        DbCommand cmd = _db.CreateCommand("UPDATE " + ServiceType.TableName +
            " SET " +
            "Name=@Name," +
            "Description=@Description," +
            "ServiceKind=@ServiceKind," +
            "FormTemplateID=@FormTemplateID," +
            "SuccessorID=@SuccessorID," +
            "CreatePDF=@CreatePDF," +
            "DocumentVirtualPath=@DocumentVirtualPath," +
            "LockAsset=@LockAsset," +
            "ImportKey=@ImportKey," +
            "Status=@Status," +
            "Version=@Version, " +
            "ModifiedAt=@ModifiedAt, " +
            "ModifiedBy=@ModifiedBy "+
            "WHERE ServiceTypeID = @id");
        _db.AddParameter(cmd, "Name", serviceType.Name);
        _db.AddParameter(cmd, "Description", serviceType.Description);
        _db.AddParameter(cmd, "ServiceKind", (int)serviceType.ServiceKind);
        _db.AddParameter(cmd, "FormTemplateID", DBNull.Value);
        if (serviceType.SuccessorID.HasValue)
            _db.AddParameter(cmd, "SuccessorID", serviceType.SuccessorID.Value);
        else
            _db.AddParameter(cmd, "SuccessorID", DBNull.Value);
        _db.AddParameter(cmd, "CreatePDF", serviceType.CreatePDF);
        _db.AddParameter(cmd, "DocumentVirtualPath", serviceType.DocumentVirtualPath == null ? "" : serviceType.DocumentVirtualPath);
        _db.AddParameter(cmd, "LockAsset", serviceType.LockAsset != false ? 1 : 0);
        _db.AddParameter(cmd, "ImportKey", serviceType.ImportKey == null ? "" : serviceType.ImportKey);
        _db.AddParameter(cmd, "Status", (byte)serviceType.Status);
        _db.AddParameter(cmd, "Version", serviceType.Version);
        // On the cache database, the object's own modification stamp is stored unchanged;
        // elsewhere the current time and CurrentUserID replace it.
        _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? serviceType.ModifiedAt : newDate);
        _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? serviceType.ModifiedBy : CurrentUserID);
        _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);

        // The object is updated only after the row was actually changed, so a failed update leaves
        // its audit fields as they were.
        if (cmd.ExecuteNonQuery() > 0)
        {
            if (!Database.IsCacheDB)
            {
                serviceType.ModifiedAt = newDate;
                serviceType.ModifiedBy = CurrentUserID;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Empties all service type data on the cache database only; on any other database it does
    /// nothing and returns false. Any exception stops the sequence and returns false. No
    /// transaction is opened here, so deletes already run stay in effect.
    /// </summary>
    public bool ClearServiceTypes()
    {
        if (Database.IsCacheDB)
        {
            try
            {
                DbCommand cmd = _db.CreateCommand("DELETE FROM ServiceType");

                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM ServiceType_Condition";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "DELETE FROM ServiceType_Forms";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etServiceType;
                cmd.ExecuteNonQuery();

                // FileReference rows are removed before Document rows because the subquery finds
                // them through Document; reversing the two statements would leave those file
                // references behind.
                cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etServiceType + ")";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etServiceType;
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// On the cache database, removes the service type row and everything attached to it. Elsewhere
    /// it marks the row deleted and keeps it, so GetServiceTypes hides it unless includeDeleted is
    /// set. The cache path returns false on any exception; the other path returns false when no row
    /// matched.
    /// </summary>
    public bool DeleteServiceType(ref ServiceType serviceType)
    {
        if (Database.IsCacheDB)
        {
            try
            {
                // Dependent rows are removed by ServiceTypeID, and attributes and documents are
                // matched by entity type plus EntityID. Each statement gets its own fresh id
                // parameter.
                DbCommand cmd = _db.CreateCommand("DELETE FROM ServiceType_Condition WHERE ServiceTypeID = @id");
                _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);
                cmd.ExecuteNonQuery();

                cmd = _db.CreateCommand("DELETE FROM ServiceType_Forms WHERE ServiceTypeID = @id");
                _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);
                cmd.ExecuteNonQuery();

                cmd = _db.CreateCommand("DELETE FROM ServiceType WHERE ServiceTypeID = @id");
                cmd.Parameters.Clear();
                _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etServiceType + " AND EntityID = @id";
                cmd.Parameters.Clear();
                _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);
                cmd.ExecuteNonQuery();

                // As in ClearServiceTypes, the file references must go before the documents that
                // point to them.
                cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etServiceType + " AND EntityID = @id)";
                cmd.Parameters.Clear();
                _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int) EntityTypes.etServiceType + " AND EntityID = @id";
                cmd.Parameters.Clear();
                _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        else
        {
            DateTime newDate = DateTime.UtcNow;
            // The soft delete stores the caller's Version as given rather than incrementing it, so
            // the caller must supply the new version number.
            DbCommand cmd = _db.CreateCommand("UPDATE ServiceType" +
                " SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted +
                " WHERE ServiceTypeID = @id");

            _db.AddParameter(cmd, "DeletedAt", newDate);
            _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
            _db.AddParameter(cmd, "Version", serviceType.Version);
            _db.AddParameter(cmd, "id", serviceType.ServiceTypeID);

            // DeletedAt and DeletedBy are copied into the object only when a row was marked; the
            // object's Status is not changed here.
            if (cmd.ExecuteNonQuery() > 0)
            {
                serviceType.DeletedAt = newDate;
                serviceType.DeletedBy = CurrentUserID;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion

    #region ServiceType_Condition

    /// <summary>
    /// Maps the current _reader row onto a ServiceType_Condition using fixed positions from offset,
    /// in the order of ServiceType_Condition.Columns as selected by GetServiceType_Conditions. Each
    /// nullable numeric or date column is checked with IsDBNull and left unset when NULL; enum and
    /// flag columns are read directly.
    /// </summary>
    private ServiceType_Condition loadServiceType_Condition(int offset)
    {
        ServiceType_Condition aac = new ServiceType_Condition();
        aac.ServiceTypeConditionID = _reader.GetInt64(offset);
        aac.ServiceTypeID = _reader.GetInt64(offset + 1);
        aac.ConditionType = (ConditionTypes)_reader.GetInt32(offset + 2);
        aac.ComparisonMethod = (ComparisonMethods)_reader.GetInt32(offset + 3);
        aac.IntervallUnit = (IntervallUnits)_reader.GetInt32(offset + 4);
        if (!_reader.IsDBNull(offset + 5))
            aac.Intervall = _reader.GetDouble(offset + 5);
        if (!_reader.IsDBNull(offset + 6))
            aac.CurrentAttributeTypeID = _reader.GetInt64(offset + 6);
        if (!_reader.IsDBNull(offset + 7))
            aac.BaseAttributeTypeID = _reader.GetInt64(offset + 7);
        if (!_reader.IsDBNull(offset + 8))
            aac.ThresholdValue = _reader.GetDouble(offset + 8);
        // ThresholdType is read as a byte, matching the byte written by
        // InsertServiceType_Condition.
        aac.ThresholdType = (ThresholdTypes)_reader.GetByte(offset + 9);
        aac.SourceType = (ConditionSourceType)_reader.GetInt32(offset + 10);
        aac.UpdateBaseAttribute = _reader.GetBoolean(offset + 11);
        if (!_reader.IsDBNull(offset + 12))
            aac.BaseConstValue = _reader.GetDouble(offset + 12);
        if (!_reader.IsDBNull(offset + 13))
            aac.BaseConstDate = _reader.GetDateTimeUTC(offset + 13);

        return aac;
    }

    /// <summary>
    /// Returns all conditions of one service type, or an empty list when it has none. There is no
    /// status filter, so rows are returned whatever the parent type's deletion state.
    /// </summary>
    public List<ServiceType_Condition> GetServiceType_Conditions(long serviceTypeID)
    {
        List<ServiceType_Condition> aacs = new List<ServiceType_Condition>();

        DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(ServiceType_Condition.Columns, null) + " FROM " + ServiceType_Condition.TableName + " WHERE ServiceTypeID = @id");

        _db.AddParameter(cmd, "id", serviceTypeID);

        _reader = cmd.ExecuteReader();
        while (_reader.Read())
        {
            aacs.Add(loadServiceType_Condition(0));
        }
        _reader.Close();

        return aacs;
    }

    /// <summary>
    /// Inserts one service type condition; outside the cache database, the generated
    /// ServiceTypeConditionID is written back into the caller's object on success. The IsCacheDB
    /// test appears in both the column list and the VALUES list so they stay aligned.
    /// </summary>
    public bool InsertServiceType_Condition(ref ServiceType_Condition ac)
    {
        DbCommand cmd = _db.CreateCommand("INSERT INTO " + ServiceType_Condition.TableName + " (" +
            (Database.IsCacheDB ? "ServiceTypeConditionID," : "") +
            "ServiceTypeID,ConditionType,ComparisonMethod,IntervallUnit,Intervall,CurrentAttributeTypeID,BaseAttributeTypeID,ThresholdValue, ThresholdType," +
            "SourceType,UpdateBaseAttribute,BaseConstValue,BaseConstDate) ");

        cmd.CommandText += "VALUES (" +
            (Database.IsCacheDB ? "@ServiceTypeConditionID," : "") +
            "@ServiceTypeID,@ConditionType,@ComparisonMethod,@IntervallUnit,@Intervall,@CurrentAttributeTypeID,@BaseAttributeTypeID,@ThresholdValue, @ThresholdType," +
            "@SourceType,@UpdateBaseAttribute,@BaseConstValue,@BaseConstDate)";

        if (Database.IsCacheDB)
        {
            _db.AddParameter(cmd, "ServiceTypeConditionID", ac.ServiceTypeConditionID);
        }
        _db.AddParameter(cmd, "ServiceTypeID", ac.ServiceTypeID);
        _db.AddParameter(cmd, "ConditionType", (int)ac.ConditionType);
        _db.AddParameter(cmd, "ComparisonMethod", (int)ac.ComparisonMethod);
        _db.AddParameter(cmd, "IntervallUnit", (int)ac.IntervallUnit);
        // Each optional value is passed as DBNull.Value when empty, which
        // loadServiceType_Condition reads back as an unset value through its IsDBNull checks.
        if (ac.Intervall.HasValue)
        {
            _db.AddParameter(cmd, "Intervall", ac.Intervall.Value);
        }
        else
        {
            _db.AddParameter(cmd, "Intervall", DBNull.Value);
        }
        if (ac.CurrentAttributeTypeID.HasValue)
        {
            _db.AddParameter(cmd, "CurrentAttributeTypeID", ac.CurrentAttributeTypeID.Value);
        }
        else
        {
            _db.AddParameter(cmd, "CurrentAttributeTypeID", DBNull.Value);
        }
        if (ac.BaseAttributeTypeID.HasValue)
        {
            _db.AddParameter(cmd, "BaseAttributeTypeID", ac.BaseAttributeTypeID.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseAttributeTypeID", DBNull.Value);
        }
        if (ac.ThresholdValue.HasValue)
        {
            _db.AddParameter(cmd, "ThresholdValue", ac.ThresholdValue.Value);
        }
        else
        {
            _db.AddParameter(cmd, "ThresholdValue", DBNull.Value);
        }
        _db.AddParameter(cmd, "ThresholdType", (byte)ac.ThresholdType);

        _db.AddParameter(cmd, "SourceType", (int)ac.SourceType);
        _db.AddParameter(cmd, "UpdateBaseAttribute", ac.UpdateBaseAttribute);
        if (ac.BaseConstValue.HasValue)
        {
            _db.AddParameter(cmd, "BaseConstValue", ac.BaseConstValue.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseConstValue", DBNull.Value);
        }
        if (ac.BaseConstDate.HasValue)
        {
            _db.AddParameter(cmd, "BaseConstDate", ac.BaseConstDate.Value);
        }
        else
        {
            _db.AddParameter(cmd, "BaseConstDate", DBNull.Value);
        }

        // Returns false when no row was inserted, leaving the caller's ID untouched.
        if (cmd.ExecuteNonQuery() > 0)
        {
            if (!Database.IsCacheDB)
            {
                ac.ServiceTypeConditionID = _db.getIdentity(cmd, "ServiceTypeConditionID", ServiceType_Condition.TableName);
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
}
