/*
 * Maps several tables to business objects through hand-built SQL: service type conditions and form
 * links, thumbnails, trackers, and tracker-to-asset assignments. Every command comes from
 * _db.CreateCommand with named parameters. Each query method assigns the shared _reader field,
 * reads every row through a private load helper that uses column positions, and closes the reader
 * before returning, so only one such query can be open on this object at a time.
 * Database.IsCacheDB splits the behaviour. In the cache database, callers supply primary keys and
 * audit values, and tracker deletes are physical. Otherwise the database issues identities, which
 * are read back through _db.getIdentity, audit fields are stamped with UtcNow and CurrentUserID,
 * and trackers are soft-deleted.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// Reads the information from the database and serializes them to the corresponding objects.
    /// Provides functions for all DB-Objects (generic and custom).
    /// </summary>
    public partial class BOReader : IDisposable
    {
        public bool UpdateServiceType_Condition(ref ServiceType_Condition ac)
        {
            // Overwrites every condition column except the key and ServiceTypeID, so a condition
            // cannot be moved to another service type through this method. The result is true only
            // when at least one row with the given ServiceTypeConditionID was changed. An unknown
            // ID gives false and does not insert anything.
            DbCommand cmd = _db.CreateCommand("UPDATE " + ServiceType_Condition.TableName + " SET ConditionType=@ConditionType,ComparisonMethod=@ComparisonMethod,IntervallUnit=@IntervallUnit,Intervall=@Intervall,CurrentAttributeTypeID=@CurrentAttributeTypeID,BaseAttributeTypeID=@BaseAttributeTypeID,ThresholdValue=@ThresholdValue,ThresholdType=@ThresholdType,SourceType=@SourceType,UpdateBaseAttribute=@UpdateBaseAttribute,BaseConstValue=@BaseConstValue,BaseConstDate=@BaseConstDate WHERE ServiceTypeConditionID = @id");
            // The enums are stored as their numeric values. ThresholdType is cast to byte rather
            // than int, so the parameter type here must keep matching that column.
            _db.AddParameter(cmd, "ConditionType", (int)ac.ConditionType);
            _db.AddParameter(cmd, "ComparisonMethod", (int)ac.ComparisonMethod);
            _db.AddParameter(cmd, "IntervallUnit", (int)ac.IntervallUnit);
            // Each nullable property is written as DBNull when it has no value, so clearing a
            // value in the object clears the column instead of leaving the old value in place.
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
            _db.AddParameter(cmd, "id", ac.ServiceTypeConditionID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        public void DeleteServiceType_Condition(Int64 id)
        {
            // A physical delete of a single condition with no status check. It reports nothing, so
            // deleting an ID that does not exist passes silently.
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + ServiceType_Condition.TableName + " WHERE ServiceTypeConditionID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        public void DeleteServiceType_ConditionByServiceTypeID(Int64 id)
        {
            // Removes every condition that belongs to the given service type in one statement. For
            // example, a service type with three conditions loses all three.
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + ServiceType_Condition.TableName + " WHERE ServiceTypeID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds the object from the current _reader row, starting at offset. The caller must
        /// already have called Read. The four values are taken by position: the ID, ServiceTypeID,
        /// FormID and IsDefault. None of them is checked for NULL, so a NULL in any of these
        /// columns throws.
        /// </summary>
        ServiceType_Forms loadServiceType_Form(int offset)
        {
            ServiceType_Forms f = new ServiceType_Forms();
            f.ServiceType_FormsID = _reader.GetInt64(offset);
            f.ServiceTypeID = _reader.GetInt64(offset + 1);
            f.FormID = _reader.GetInt64(offset + 2);
            f.IsDefault = _reader.GetBoolean(offset + 3);
            return f;
        }

        public List<ServiceType_Forms> GetServiceType_Forms(Int64 serviceTypeID)
        {
            List<ServiceType_Forms> list = new List<ServiceType_Forms>();
            var colParams = ServiceType_Forms.Columns;
            // The column list is built from ServiceType_Forms.Columns. Its order must match the
            // positions that loadServiceType_Form reads, or values land in the wrong properties or
            // fail to convert.
            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(colParams) + " FROM " + ServiceType_Forms.TableName + " WHERE ServiceTypeID = @id");
            _db.AddParameter(cmd, "id", serviceTypeID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                // An offset of 0 is used because the selected columns start with the form link
                // itself.
                list.Add(loadServiceType_Form(0));
            }
            _reader.Close();
            return list;
        }
        public bool InsertServiceType_Forms(ref ServiceType_Forms f)
        {
            // In the cache database the key is part of the INSERT, so the ID already on f is
            // stored unchanged. Otherwise the column is left out and the database assigns it.
            DbCommand cmd = _db.CreateCommand("INSERT INTO " + ServiceType_Forms.TableName + " (" + (Database.IsCacheDB ? "ServiceType_FormsID," : "") + "ServiceTypeID,FormID,IsDefault) ");
            cmd.CommandText += "VALUES (" + (Database.IsCacheDB ? "@ServiceType_FormsID," : "") + "@ServiceTypeID,@FormID,@IsDefault)";
            if (Database.IsCacheDB) { _db.AddParameter(cmd, "ServiceType_FormsID", f.ServiceType_FormsID); }
            _db.AddParameter(cmd, "ServiceTypeID", f.ServiceTypeID);
            _db.AddParameter(cmd, "FormID", f.FormID);
            _db.AddParameter(cmd, "IsDefault", f.IsDefault);
            if (cmd.ExecuteNonQuery() > 0)
            {
                // The ID generated by the database is written back into f, which is why f is
                // passed by ref. In the cache database f keeps the ID it came with.
                if (!Database.IsCacheDB) { f.ServiceType_FormsID = _db.getIdentity(cmd, "ServiceType_FormsID", ServiceType_Forms.TableName); }
                return true;
            }
            return false;
        }

        public bool UpdateServiceType_Forms(ref ServiceType_Forms f)
        {
            // Only FormID and IsDefault can change. The link stays on its original ServiceTypeID.
            DbCommand cmd = _db.CreateCommand("UPDATE " + ServiceType_Forms.TableName + " SET FormID=@FormID,IsDefault=@IsDefault WHERE ServiceType_FormsID = @id");
            _db.AddParameter(cmd, "FormID", f.FormID);
            _db.AddParameter(cmd, "IsDefault", f.IsDefault);
            _db.AddParameter(cmd, "id", f.ServiceType_FormsID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        public void DeleteServiceType_Forms(Int64 id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + ServiceType_Forms.TableName + " WHERE ServiceType_FormsID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        public void DeleteServiceType_FormsByServiceTypeID(Int64 id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + ServiceType_Forms.TableName + " WHERE ServiceTypeID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads fixed positions 0 to 4, matching the column order of the SELECT in GetThumbnails.
        /// When Width or Height is NULL, the property keeps its default value.
        /// </summary>
        Thumbnail loadThumbnail()
        {
            Thumbnail t = new Thumbnail();
            t.ThumbnailID = _reader.GetInt64(0);
            t.ParentFileReferenceID = _reader.GetInt64(1);
            t.ThumbFileReferenceID = _reader.GetInt64(2);
            if (!_reader.IsDBNull(3)) { t.Width = _reader.GetInt32(3); }
            if (!_reader.IsDBNull(4)) { t.Height = _reader.GetInt32(4); }
            return t;
        }

        public List<Thumbnail> GetThumbnails(Int64 fileReferenceID)
        {
            List<Thumbnail> list = new List<Thumbnail>();
            // This query names its table and columns directly instead of taking them from the
            // business object class, so a schema change has to be made here and in loadThumbnail.
            DbCommand cmd = _db.CreateCommand("SELECT ThumbnailID,ParentFileReferenceID,ThumbFileReferenceID,Width,Height FROM Thumbnails WHERE ParentFileReferenceID = @id");
            _db.AddParameter(cmd, "id", fileReferenceID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                Thumbnail t = loadThumbnail();
                list.Add(t);
            }
            _reader.Close();
            return list;
        }

        public bool InsertThumbnail(Thumbnail t)
        {
            // The ThumbnailID is left to the database. It is not read back, and t is not passed by
            // ref, so after the call the caller's object still holds whatever ID it had before.
            DbCommand cmd = _db.CreateCommand("INSERT INTO Thumbnails (ParentFileReferenceID,ThumbFileReferenceID,Width,Height) VALUES (@ParentFileReferenceID,@ThumbFileReferenceID,@Width,@Height)");
            _db.AddParameter(cmd, "ParentFileReferenceID", t.ParentFileReferenceID);
            _db.AddParameter(cmd, "ThumbFileReferenceID", t.ThumbFileReferenceID);
            if (t.Width.HasValue)
            {
                _db.AddParameter(cmd, "Width", t.Width.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Width", DBNull.Value);
            }
            if (t.Height.HasValue)
            {
                _db.AddParameter(cmd, "Height", t.Height.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Height", DBNull.Value);
            }
            // Returns true when the row was inserted.
            if (cmd.ExecuteNonQuery() > 0) { return true; }
            return false;
        }

        public bool DeleteThumbnail(Int64 tID)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM Thumbnails WHERE ThumbnailID = @id");
            _db.AddParameter(cmd, "id", tID);
            // Returns false when no thumbnail has that ID, so callers can tell a miss from a
            // deletion.
            if (cmd.ExecuteNonQuery() > 0) { return true; }
            return false;
        }

        public bool DeleteThumbnails(Int64 parentFID)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM Thumbnails WHERE ParentFileReferenceID = @id");
            _db.AddParameter(cmd, "id", parentFID);
            // Removes every thumbnail of the parent file reference. The result is false when the
            // parent had none, even though nothing went wrong.
            if (cmd.ExecuteNonQuery() > 0) { return true; }
            return false;
        }

        /// <summary>
        /// Deserialize an Tracker object from the database.
        /// </summary>
        /// <param name="offset">offset of the Tracker relative to the _reader</param>
        /// <returns>serialized object.</returns>
        Tracker loadTracker(int offset)
        {
            // The columns up to IMEINumber are read at offset to offset+8. TrackerIdentifier and
            // Name have no NULL check, so a NULL in either of them throws.
            Tracker t = new Tracker();
            t.TrackerID = _reader.GetInt64(offset);
            t.TrackerIdentifier = _reader.GetString(offset+1);
            if (!_reader.IsDBNull(offset+2)) { t.TrackerTypeID = _reader.GetInt64(offset+2); }
            t.Name = _reader.GetString(offset+3);
            if (!_reader.IsDBNull(offset+4)) { t.LastTimestamp = _reader.GetDateTimeUTC(offset+4); }
            if (!_reader.IsDBNull(offset+5)) { t.BatteryLevel = _reader.GetDouble(offset+5); }
            if (!_reader.IsDBNull(offset+6)) { t.MacAddress = _reader.GetString(offset+6); }
            if (!_reader.IsDBNull(offset+7)) { t.Serialnumber = _reader.GetString(offset+7); }
            if (!_reader.IsDBNull(offset+8)) { t.IMEINumber = _reader.GetString(offset+8); }
            // The remaining columns, from ImportKey through ModifiedBy at position 9 onward in the
            // GetTrackers SELECT, are passed to ReadEntityBase. The SELECT must keep these base
            // columns in the same order and directly after IMEINumber.
            ReadEntityBase(t, offset + 9);
            return t;
        }

        public Tracker GetTracker(Int64 trackerID)
        {
            // includeDeleted is false, so a tracker that was soft-deleted is returned as null,
            // just like a missing ID.
            List<Tracker> list = GetTrackers(trackerID, null, null, null, null, false, null, null);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public Tracker GetTracker(string identifier, Int64 type)
        {
            // Finds a tracker by its identifier within one tracker type. Deleted trackers are
            // excluded, and when several rows match only the first one returned is used.
            List<Tracker> list = GetTrackers(null, identifier, type, null, null, false, null, null);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public List<Tracker> GetTrackers(Int64? trackerID, string identifier, Int64? type, string importKey, Int64? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Tracker> list = new List<Tracker>();
            // The trailing space after "Tracker" lets the WHERE, ORDER BY or limit text be
            // appended directly.
            DbCommand cmd = _db.CreateCommand("SELECT TrackerID,TrackerIdentifier,TrackerTypeID,Name,LastTimestamp,BatteryLevel,MacAddress,Serialnumber,IMEINumber,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM Tracker ");
            // Unless includeDeleted is set, the condition starts with the status filter. Every
            // further clause therefore has to be joined with AND.
            string condition = (includeDeleted ? "" : "Status <> " + ((int)StatusValues.svDeleted).ToString() + " ");
            // Only one filter applies, chosen in this order: trackerID, then importKey, then
            // identifier (with type added only when identifier is used), then version. For
            // example, passing both a trackerID and an importKey filters by trackerID alone.
            if (trackerID.HasValue)
            {
                condition += (condition != "") ? " AND " : "";
                condition += "TrackerID = @id";
                _db.AddParameter(cmd, "id", trackerID.Value);
            }
            else if (!String.IsNullOrEmpty(importKey))
            {
                condition += (condition != "") ? " AND " : "";
                condition += "ImportKey = @importKey";
                _db.AddParameter(cmd, "importKey", importKey);
            }
            else if (!String.IsNullOrEmpty(identifier))
            {
                condition += (condition != "") ? " AND " : "";
                condition += "TrackerIdentifier = @identifier";
                _db.AddParameter(cmd, "identifier", identifier);
                if (type.HasValue)
                {
                    condition += (condition != "") ? " AND " : "";
                    condition += "TrackerTypeID = @typeID";
                    // As an example, with includeDeleted false, identifier "X" and type 5, the
                    // condition reads: status not deleted AND TrackerIdentifier = @identifier AND
                    // TrackerTypeID = @typeID.
                    _db.AddParameter(cmd, "typeID", type);
                }
            }
            else if (version.HasValue)
            {
                condition += (condition != "") ? " AND " : "";
                // The version filter returns trackers whose Version is strictly greater than the
                // given one, so passing the highest version a caller already holds yields only
                // newer rows.
                condition += "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }
            // With includeDeleted true and no filter argument, there is no WHERE clause and every
            // tracker is returned.
            if (condition != "")
            {
                cmd.CommandText += "WHERE " + condition;
            }
            // The ordering and the optional limit are appended after the WHERE clause, so
            // BuildOrderBy's text and limit.SQL must each be valid at the end of the statement.
            cmd.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
            {
                cmd.CommandText += limit.SQL;
            }
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                list.Add(loadTracker(0));
            }
            _reader.Close();
            return list;
        }

        /// <summary>
        /// Inserts the Tracker object into the database.
        /// </summary>
        /// <param name="tracker">The Tracker to add.</param>
        /// <returns>True if the data is inserted successfully. False otherwise.</returns>
        public bool InsertTracker(ref Tracker tracker)
        {
            // The audit fields are stamped before the command is built, so the values inserted and
            // the values left on the object are the same. CreatedAt and ModifiedAt share one
            // timestamp. In the cache database the values already on the object are inserted
            // unchanged.
            if (!Database.IsCacheDB) { tracker.CreatedAt = DateTime.UtcNow; tracker.ModifiedAt = tracker.CreatedAt; tracker.CreatedBy = CurrentUserID; tracker.ModifiedBy = CurrentUserID; }
            DbCommand cmd = _db.CreateCommand("INSERT INTO Tracker (" + (Database.IsCacheDB ? "TrackerID," : "") + "TrackerIdentifier,TrackerTypeID,Name,LastTimestamp,BatteryLevel,MacAddress,Serialnumber,IMEINumber,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES (" + (Database.IsCacheDB ? "@TrackerID," : "") + "@TrackerIdentifier,@TrackerTypeID,@Name,@LastTimestamp,@BatteryLevel,@MacAddress,@Serialnumber,@IMEINumber,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
            if(Database.IsCacheDB) {_db.AddParameter(cmd, "TrackerID", tracker.TrackerID); }
            _db.AddParameter(cmd, "TrackerIdentifier", tracker.TrackerIdentifier);
            if (tracker.TrackerTypeID.HasValue) { _db.AddParameter(cmd, "TrackerTypeID", tracker.TrackerTypeID.Value); }
            else { _db.AddParameter(cmd, "TrackerTypeID", DBNull.Value); }
            _db.AddParameter(cmd, "Name", tracker.Name);
            if (tracker.LastTimestamp.HasValue) { _db.AddParameter(cmd, "LastTimestamp", tracker.LastTimestamp.Value); }
            else { _db.AddParameter(cmd, "LastTimestamp", DBNull.Value); }
            if (tracker.BatteryLevel.HasValue) { _db.AddParameter(cmd, "BatteryLevel", tracker.BatteryLevel.Value); }
            else { _db.AddParameter(cmd, "BatteryLevel", DBNull.Value); }
            // A null MacAddress, Serialnumber, IMEINumber or ImportKey is stored as an empty
            // string rather than NULL. When such a row is loaded again, the property comes back as
            // "" instead of null.
            _db.AddParameter(cmd, "MacAddress", tracker.MacAddress == null? "": tracker.MacAddress);
            _db.AddParameter(cmd, "Serialnumber", tracker.Serialnumber == null ? "" : tracker.Serialnumber);
            _db.AddParameter(cmd, "IMEINumber", tracker.IMEINumber == null ? "" : tracker.IMEINumber);
            _db.AddParameter(cmd, "ImportKey", (tracker.ImportKey == null? "": tracker.ImportKey));
            // Status is stored as a byte. DeletedAt and DeletedBy are not inserted at all.
            _db.AddParameter(cmd, "Status", (byte)tracker.Status);
            _db.AddParameter(cmd, "Version", tracker.Version);
            _db.AddParameter(cmd, "CreatedAt", tracker.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", tracker.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", tracker.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", tracker.ModifiedBy);
            if (cmd.ExecuteNonQuery() > 0)
            {
                // The database identity is written back into the caller's tracker. In the cache
                // database the supplied TrackerID is kept.
                if (!Database.IsCacheDB) { tracker.TrackerID = _db.getIdentity(cmd, "TrackerID", "Tracker"); }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the Tracker object in the database.
        /// </summary>
        /// <param name="tracker">The Tracker to update.</param>
        /// <returns>True if the data is updated successfully. False otherwise.</returns>
        public bool UpdateTracker(ref Tracker tracker)
        {
            // A single timestamp is captured, so the ModifiedAt written to the row and the one
            // later set on the object are identical.
            DateTime serverTime = DateTime.UtcNow;
            // CreatedAt, CreatedBy, DeletedAt and DeletedBy are not part of this UPDATE. Version
            // is written exactly as it is on the object; this method does not increment it.
            DbCommand cmd = _db.CreateCommand("UPDATE Tracker SET TrackerIdentifier=@TrackerIdentifier,TrackerTypeID=@TrackerTypeID,Name=@Name,LastTimestamp=@LastTimestamp,BatteryLevel=@BatteryLevel,MacAddress=@MacAddress,Serialnumber=@Serialnumber,IMEINumber=@IMEINumber,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE TrackerID = @id");
            _db.AddParameter(cmd, "TrackerIdentifier", tracker.TrackerIdentifier);
            if (tracker.TrackerTypeID.HasValue) { _db.AddParameter(cmd, "TrackerTypeID", tracker.TrackerTypeID.Value); }
            else { _db.AddParameter(cmd, "TrackerTypeID", DBNull.Value); }
            _db.AddParameter(cmd, "Name", tracker.Name);
            if (tracker.LastTimestamp.HasValue) { _db.AddParameter(cmd, "LastTimestamp", tracker.LastTimestamp.Value); }
            else { _db.AddParameter(cmd, "LastTimestamp", DBNull.Value); }
            if (tracker.BatteryLevel.HasValue) { _db.AddParameter(cmd, "BatteryLevel", tracker.BatteryLevel.Value); }
            else { _db.AddParameter(cmd, "BatteryLevel", DBNull.Value); }
            _db.AddParameter(cmd, "MacAddress", tracker.MacAddress == null ? "": tracker.MacAddress);
            _db.AddParameter(cmd, "Serialnumber", tracker.Serialnumber == null ? "" : tracker.Serialnumber);
            _db.AddParameter(cmd, "IMEINumber", tracker.IMEINumber == null ? "" : tracker.IMEINumber);
            _db.AddParameter(cmd, "ImportKey", (tracker.ImportKey == null ? "" : tracker.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)tracker.Status);
            _db.AddParameter(cmd, "Version", tracker.Version);
            // The cache database keeps the modification stamp that arrives with the object. Any
            // other database records the current time and CurrentUserID.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? tracker.ModifiedAt : serverTime);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? tracker.ModifiedBy : CurrentUserID);
            _db.AddParameter(cmd, "id", tracker.TrackerID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                // The object's stamps are changed only after a row actually matched. A failed
                // update leaves the tracker exactly as the caller passed it.
                if (!Database.IsCacheDB) { tracker.ModifiedAt = serverTime; tracker.ModifiedBy = CurrentUserID; }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes all Tracker objects from the cache db.
        /// </summary>
        public bool ClearTrackers()
        {
            // Works only on the cache database. On any other database it returns false without
            // deleting anything.
            if (Database.IsCacheDB)
            {
                try
                {
                    // After the Tracker rows are gone, the rows that belong to trackers are
                    // removed from Attribute, FileReference and Document by their EntityType.
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Tracker");
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etTracker).ToString();
                    cmd.ExecuteNonQuery();
                    // FileReference rows are removed before Document rows because the subquery
                    // finds them through Document. If the order were reversed, the subquery would
                    // match nothing and the file references would stay behind.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etTracker).ToString() + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etTracker).ToString();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception) { return false; }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the Tracker object from the database.
        /// </summary>
        /// <param name="tracker">The Tracker to delete.</param>
        /// <returns>True if the data is deleted successfully. False otherwise.</returns>
        public bool DeleteTracker(ref Tracker tracker)
        {
            // In the cache database the tracker and its attributes, file references and documents
            // are removed physically, in the same order as ClearTrackers. This path returns true
            // even when no rows matched.
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Tracker WHERE TrackerID = @id");
                    _db.AddParameter(cmd, "id", tracker.TrackerID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etTracker).ToString() + " AND EntityID = @id";
                    // The command object is reused, so its parameters are cleared and @id is added
                    // again for each new statement.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", tracker.TrackerID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etTracker).ToString() + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", tracker.TrackerID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etTracker).ToString() + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", tracker.TrackerID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception) { return false; }
                return true;
            }
            else
            {
                // Any other database performs a soft delete. Status is set to the deleted value,
                // and DeletedAt, DeletedBy and the Version carried by the object are recorded.
                // Attributes and documents are left in place.
                DateTime serverTime = DateTime.UtcNow;
                DbCommand cmd = _db.CreateCommand("UPDATE Tracker SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)StatusValues.svDeleted).ToString() + " WHERE TrackerID = @id");
                _db.AddParameter(cmd, "DeletedAt", serverTime);
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                _db.AddParameter(cmd, "Version", tracker.Version);

                _db.AddParameter(cmd, "id", tracker.TrackerID);
                // The result is false when no tracker has that ID. On success only DeletedAt and
                // DeletedBy are copied back to the object; its Status property is not changed
                // here.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    tracker.DeletedAt = serverTime;
                    tracker.DeletedBy = CurrentUserID;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Deserialize an TrackerAsset object from the database.
        /// </summary>
        /// <param name="offset">offset of the TrackerAsset relative to the _reader</param>
        /// <returns>serialized object.</returns>
        TrackerAsset loadTrackerAsset(int offset)
        {
            // The values at offset to offset+2 are required. AssignmentTime stays unset when the
            // column is NULL.
            TrackerAsset ta = new TrackerAsset();
            ta.TrackerAssetID = _reader.GetInt64(offset);
            ta.TrackerID = _reader.GetInt64(offset+1);
            ta.AssetID = _reader.GetInt64(offset+2);
            if (!_reader.IsDBNull(offset+3)) { ta.AssignmentTime = _reader.GetDateTimeUTC(offset+3); }
            return ta;
        }

        public TrackerAsset GetTrackerAsset(Int64 trackerAssetID)
        {
            // Because of the joins in GetTrackerAssets, an assignment whose tracker or asset has
            // the excluded status is returned as null.
            List<TrackerAsset> list = GetTrackerAssets(trackerAssetID, null, null);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public List<TrackerAsset> GetTrackerAssets(Int64? trackerAssetID, Int64? trackerID, Int64? assetID)
        {
            List<TrackerAsset> list = new List<TrackerAsset>();
            // Only assignments whose tracker and asset both have a status other than 99 are
            // returned. The tracker filter elsewhere compares Status against StatusValues.svDeleted,
            // so changing either value means checking this literal too.
            DbCommand cmd = _db.CreateCommand("SELECT ta.TrackerAssetID,ta.TrackerID,ta.AssetID,ta.AssignmentTime FROM TrackerAsset ta JOIN Tracker t on ta.TrackerID = t.TrackerID AND t.Status != 99 JOIN Asset a ON ta.AssetID = a.AssetID AND a.Status != 99 ");
            // Only one filter applies, chosen in this order: the assignment ID, then trackerID,
            // then assetID. Each one uses the same @id parameter. With no arguments, every
            // assignment that passes the joins is returned.
            if (trackerAssetID.HasValue)
            {
                cmd.CommandText += "WHERE ta.TrackerAssetID = @id";
                _db.AddParameter(cmd, "id", trackerAssetID.Value);
            }
            else if (trackerID.HasValue)
            {
                cmd.CommandText += "WHERE ta.TrackerID = @id";
                _db.AddParameter(cmd, "id", trackerID.Value);
            }
            else if (assetID.HasValue)
            {
                cmd.CommandText += "WHERE ta.AssetID = @id";
                _db.AddParameter(cmd, "id", assetID.Value);
            }
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                // An offset of 0 matches the four assignment columns that open the SELECT.
                list.Add(loadTrackerAsset(0));
            }
            _reader.Close();
            return list;
        }

        /// <summary>
        /// Inserts the TrackerAsset object into the database.
        /// </summary>
        /// <param name="trackerAsset">The TrackerAsset to add.</param>
        /// <returns>True if the data is inserted successfully. False otherwise.</returns>
        public bool InsertTrackerAsset(ref TrackerAsset trackerAsset)
        {
            // As with the other inserts, the cache database supplies TrackerAssetID itself.
            // Otherwise the database assigns it.
            DbCommand cmd = _db.CreateCommand("INSERT INTO TrackerAsset (" + (Database.IsCacheDB ? "TrackerAssetID," : "") + "TrackerID,AssetID,AssignmentTime) VALUES (" + (Database.IsCacheDB ? "@TrackerAssetID," : "") + "@TrackerID,@AssetID,@AssignmentTime)");
            if(Database.IsCacheDB) {_db.AddParameter(cmd, "TrackerAssetID", trackerAsset.TrackerAssetID); }
            _db.AddParameter(cmd, "TrackerID", trackerAsset.TrackerID);
            _db.AddParameter(cmd, "AssetID", trackerAsset.AssetID);
            // A missing AssignmentTime is stored as NULL, and loadTrackerAsset then leaves it
            // unset when the row is read back.
            if (trackerAsset.AssignmentTime.HasValue) { _db.AddParameter(cmd, "AssignmentTime", trackerAsset.AssignmentTime.Value); }
            else { _db.AddParameter(cmd, "AssignmentTime", DBNull.Value); }
            if (cmd.ExecuteNonQuery() > 0)
            {
                // The generated ID is copied into the caller's object only when a row was inserted
                // outside the cache database.
                if (!Database.IsCacheDB) { trackerAsset.TrackerAssetID = _db.getIdentity(cmd, "TrackerAssetID", "TrackerAsset"); }
                return true;
            }
            return false;
        }
    }
}
