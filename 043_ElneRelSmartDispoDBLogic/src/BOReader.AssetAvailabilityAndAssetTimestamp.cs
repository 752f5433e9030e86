/*
 * Reads and writes asset availability records, asset timestamps and per-asset timestamp rows,
 * using the `_db` helper for commands and the shared `_reader` field for result sets. Each write
 * method branches on `Database.IsCacheDB`. In cache mode, the caller's ID and audit fields are
 * written as given and deletes physically remove rows. Otherwise, audit fields are stamped with
 * the current UTC time and `CurrentUserID`, new IDs come from `getIdentity`, and deletes only mark
 * the row with the deleted status. Query methods build a WHERE string clause by clause, open
 * `_reader`, and map each row through a load helper whose column offsets must follow the SELECT
 * column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Net.NetworkInformation;
using System.Windows;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        /// <summary>
        /// Returns true when at least one row was inserted; database errors are not caught here and
        /// reach the caller. The `ref` parameter receives the audit fields and, outside cache mode,
        /// the generated ID.
        /// </summary>
        public bool InsertAssetAvailability(ref AssetAvailability assetAvailability)
        {
            // Outside cache mode the audit fields are always overwritten, so values set by the
            // caller are ignored. CreatedAt and ModifiedAt get the same UTC instant. In cache mode
            // the fields are written exactly as the caller set them.
            if (!Database.IsCacheDB)
            {
                assetAvailability.CreatedAt = DateTime.UtcNow;
                assetAvailability.ModifiedAt = assetAvailability.CreatedAt;
                assetAvailability.CreatedBy = CurrentUserID;
                assetAvailability.ModifiedBy = CurrentUserID;
            }

            // The ID column and parameter appear only in cache mode; otherwise the database
            // assigns the ID. The column list and the VALUES list must stay in the same order when
            // a column is added.
            DbCommand command = _db.CreateCommand("INSERT INTO " + AssetAvailability.TableName + " (" + (Database.IsCacheDB ? "AssetAvailabilityID," : "") + "AssetID,LocationID,Description,StartDate,EndDate,GroupID,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy)" +
                                                " VALUES (" + (Database.IsCacheDB ? "@AssetAvailabilityID," : "") + "@AssetID,@LocationID,@Description,@StartDate,@EndDate,@GroupID,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
            if (Database.IsCacheDB) {
                _db.AddParameter(command, "AssetAvailabilityID", assetAvailability.AssetAvailabilityID);
            }
            _db.AddParameter(command, "AssetID", assetAvailability.AssetID);
            _db.AddParameter(command, "LocationID", assetAvailability.LocationID);
            // A null Description is stored as an empty string, not NULL; ImportKey below is
            // handled the same way.
            _db.AddParameter(command, "Description", assetAvailability.Description == null ? "" : assetAvailability.Description);
            _db.AddParameter(command, "StartDate", assetAvailability.StartDate);
            _db.AddParameter(command, "EndDate", assetAvailability.EndDate);
            // A missing GroupID is written as DBNull.Value because the nullable's own null cannot
            // be passed as a parameter value.
            if (assetAvailability.GroupID.HasValue) {
                _db.AddParameter(command, "GroupID", assetAvailability.GroupID.Value);
            }
            else {
                _db.AddParameter(command, "GroupID", DBNull.Value);
            }
            _db.AddParameter(command, "ImportKey", assetAvailability.ImportKey == null ? "" : assetAvailability.ImportKey);
            // Status is stored as its byte value, matching the byte casts used in the status
            // filters of the queries below.
            _db.AddParameter(command, "Status", (byte)assetAvailability.Status);
            _db.AddParameter(command, "Version", assetAvailability.Version);
            _db.AddParameter(command, "CreatedAt", assetAvailability.CreatedAt);
            _db.AddParameter(command, "CreatedBy", assetAvailability.CreatedBy);
            _db.AddParameter(command, "ModifiedAt", assetAvailability.ModifiedAt);
            _db.AddParameter(command, "ModifiedBy", assetAvailability.ModifiedBy);

            if (command.ExecuteNonQuery() > 0) {
                if (!Database.IsCacheDB) {
                    // The identity is read only after a successful insert and only outside cache
                    // mode, where the database generated it.
                    assetAvailability.AssetAvailabilityID = _db.getIdentity(command, "AssetAvailabilityID", "AssetAvailability");
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes every editable field of the row matched by AssetAvailabilityID; AssetID and
        /// LocationID are not part of the SET list and stay unchanged. Version is written as
        /// supplied and is not checked in the WHERE clause. Returns false when no row has that ID.
        /// </summary>
        public bool UpdateAssetAvailability(ref AssetAvailability assetAvailability)
        {
            // One timestamp is taken up front so the value written to the database and the value
            // copied back onto the object are identical.
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand("UPDATE " + AssetAvailability.TableName + " SET Description=@Description,StartDate=@StartDate,EndDate=@EndDate,GroupID=@GroupID,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE AssetAvailabilityID = @id");
            _db.AddParameter(command, "Description", assetAvailability.Description == null ? "" : assetAvailability.Description);
            _db.AddParameter(command, "StartDate", assetAvailability.StartDate);
            _db.AddParameter(command, "EndDate", assetAvailability.EndDate);
            if (assetAvailability.GroupID.HasValue) {
                _db.AddParameter(command, "GroupID", assetAvailability.GroupID.Value);
            }
            else {
                _db.AddParameter(command, "GroupID", DBNull.Value);
            }
            _db.AddParameter(command, "ImportKey", assetAvailability.ImportKey == null ? "" : assetAvailability.ImportKey);
            _db.AddParameter(command, "Status", (byte)assetAvailability.Status);
            _db.AddParameter(command, "Version", assetAvailability.Version);
            // In cache mode the caller's ModifiedAt and ModifiedBy are kept; otherwise the row is
            // stamped with `now` and `CurrentUserID`.
            _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB ? assetAvailability.ModifiedAt : now);
            _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB ? assetAvailability.ModifiedBy : CurrentUserID);
            _db.AddParameter(command, "id", assetAvailability.AssetAvailabilityID);

            if (command.ExecuteNonQuery() > 0) {
                if (!Database.IsCacheDB) {
                    // The object's audit fields are updated only after the database confirmed a
                    // changed row, so a failed update leaves them as they were.
                    assetAvailability.ModifiedAt = now;
                    assetAvailability.ModifiedBy = CurrentUserID;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only cache mode clears anything; elsewhere the method returns false without touching the
        /// database. Any exception during the four deletes makes it return false, and statements
        /// that already ran are not undone here.
        /// </summary>
        public bool ClearAssetAvailability()
        {
            if (Database.IsCacheDB) {
                try {
                    DbCommand command = _db.CreateCommand("DELETE FROM " + AssetAvailability.TableName);
                    command.ExecuteNonQuery();

                    // Besides the availability table, attributes and documents stored under the
                    // availability entity type are removed, along with the file references those
                    // documents point to.
                    command.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etAssetAvailability).ToString();
                    command.ExecuteNonQuery();

                    // File references are deleted before documents because this subquery reads
                    // Document to find the FileReferenceIDs. Reversing the two steps would leave
                    // the file references with nothing to match.
                    command.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etAssetAvailability).ToString() + ")";
                    command.ExecuteNonQuery();

                    command.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etAssetAvailability).ToString();
                    command.ExecuteNonQuery();
                }
                catch (Exception) {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Cache mode physically deletes the row and its attached data and returns true unless an
        /// exception occurs, even if no row matched. Other modes perform a soft delete and return
        /// true only when a row was marked.
        /// </summary>
        public bool DeleteAssetAvailability(ref AssetAvailability assetAvailability)
        {
            if (Database.IsCacheDB) {
                try {
                    DbCommand command = _db.CreateCommand("DELETE FROM " + AssetAvailability.TableName + " WHERE " + AssetAvailability.PrimaryKey + " = @id");
                    // The one command object is reused for four statements, so its parameter list
                    // is emptied and the `@id` value added again before each execution.
                    command.Parameters.Clear();
                    _db.AddParameter(command, "id", assetAvailability.AssetAvailabilityID);
                    command.ExecuteNonQuery();

                    command.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etAssetAvailability).ToString() + " AND EntityID = @id";
                    command.Parameters.Clear();
                    _db.AddParameter(command, "id", assetAvailability.AssetAvailabilityID);
                    command.ExecuteNonQuery();

                    // As in `ClearAssetAvailability`, file references go first because the
                    // subquery reads Document, which is deleted in the next step.
                    command.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etAssetAvailability).ToString() + " AND EntityID = @id)";
                    command.Parameters.Clear();
                    _db.AddParameter(command, "id", assetAvailability.AssetAvailabilityID);
                    command.ExecuteNonQuery();

                    command.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etAssetAvailability).ToString() + " AND EntityID = @id";
                    command.Parameters.Clear();
                    _db.AddParameter(command, "id", assetAvailability.AssetAvailabilityID);
                    command.ExecuteNonQuery();
                }
                catch (Exception) {
                    return false;
                }

                return true;
            }

            // Soft delete: the row stays in the table with Status set to svDeleted,
            // DeletedAt/DeletedBy stamped, and Version taken from the object; ModifiedAt and
            // ModifiedBy are left unchanged.
            DateTime now = DateTime.UtcNow;
            DbCommand cmd = _db.CreateCommand("UPDATE " + AssetAvailability.TableName + " SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((byte)StatusValues.svDeleted).ToString() + " WHERE " + AssetAvailability.PrimaryKey + " = @id");
            _db.AddParameter(cmd, "DeletedAt", now);
            _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
            _db.AddParameter(cmd, "Version", assetAvailability.Version);
            _db.AddParameter(cmd, "id", assetAvailability.AssetAvailabilityID);

            if (cmd.ExecuteNonQuery() > 0) {
                // The object's deletion fields are set only after the database reported a matched
                // row.
                assetAvailability.DeletedAt = now;
                assetAvailability.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }

        #region AssetTimestamp Methods

        /// <summary>
        /// Maps the current `_reader` row onto a new `AssetTimestamp`, so a reader must already be
        /// positioned on a row. Offsets follow the SELECT in `GetAssetTimestamps`, starting at
        /// `offset`.
        /// </summary>
        private AssetTimestamp loadAssetTimestamp(int offset)
        {
            AssetTimestamp assetTimestamp = new AssetTimestamp();
            assetTimestamp.AssetTimestampID = _reader.GetInt64(offset);
            assetTimestamp.AssetID = _reader.GetInt64(offset + 1);
            // LocationID, OwnerID and OrderItemID are nullable columns and are only assigned when
            // not NULL, so the object keeps its default otherwise.
            if (!_reader.IsDBNull(offset + 2)) { assetTimestamp.LocationID = _reader.GetInt64(offset + 2); }
            assetTimestamp.Timestamp = _reader.GetDateTimeUTC(offset + 3);
            assetTimestamp.Amount = _reader.GetInt32(offset + 4);
            assetTimestamp.State = _reader.GetInt32(offset + 5);
            if (!_reader.IsDBNull(offset + 6)) { assetTimestamp.OwnerID = _reader.GetInt64(offset + 6); }
            assetTimestamp.ProcessingState = _reader.GetInt32(offset + 7);
            // Columns offset+8 through offset+16 are ImportKey, Status, Version, CreatedAt,
            // CreatedBy, DeletedAt, DeletedBy, ModifiedAt and ModifiedBy in the SELECT. That puts
            // OrderItemID at offset+17: with offset 0, OrderItemID is column 17.
            ReadEntityBase(assetTimestamp, offset + 8);
            if (!_reader.IsDBNull(offset + 17)) { assetTimestamp.OrderItemID = _reader.GetInt64(offset + 17); }

            return assetTimestamp;
        }

        /// <summary>
        /// Looks up one timestamp by ID through the general query, excluding deleted rows, so a
        /// deleted or unknown ID yields null.
        /// </summary>
        public AssetTimestamp GetAssetTimestamp(long assetTimestampID)
        {
            List<AssetTimestamps> assetTimestamps = GetAssetTimestamps(assetTimestampID, null, null, null, null, false, null, null);
            if (assetTimestamps.Count > 0 && assetTimestamps[0].Timestamps.Count > 0) {
                return assetTimestamps[0].Timestamps[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the matching timestamps grouped per asset. The ID, asset list and version
        /// filters are alternatives checked in that order, so only the first one given is applied.
        /// The start and end bounds are added on top of whichever filter was chosen.
        /// </summary>
        public List<AssetTimestamps> GetAssetTimestamps(long? assetTimestampID, List<long> assetIDs, DateTime? startTimestamp, DateTime? endTimestamp, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            var timestamps = new List<AssetTimestamps>();

            var command = _db.CreateCommand("SELECT AssetTimestampID,AssetID,LocationID,Timestamp,Amount,State,OwnerID,ProcessingState,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy,OrderItemID FROM AssetTimestamp ");
            // Every clause ends with a space and later clauses prepend "AND " only when something
            // is already present, so any combination of filters concatenates into valid SQL.
            string where = (!includeDeleted ? "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " " : "");
            if (assetTimestampID.HasValue) {
                where += (where != "" ? "AND " : "") + "AssetTimestampID = @id ";
                _db.AddParameter(command, "id", assetTimestampID.Value);
            }
            else if (assetIDs != null && assetIDs.Count > 0) {
                string substmt = "";
                // Asset IDs are long values written straight into the IN list. With 150 IDs, only
                // indices 0 to 99 make it into the statement and the remaining 50 are dropped. An
                // empty list counts as no list and falls through to the version filter.
                for (int x = 0; x < assetIDs.Count; x++) {
                    if (x >= 100) { break; } //Limit statement length
                    substmt += (substmt != "" ? "," : "") + assetIDs[x].ToString();
                }
                where += (where != "" ? "AND " : "") + "AssetID IN (" + substmt + ") ";
            }
            else if (version.HasValue) {
                where += (where != "" ? "AND " : "") + "Version > @version ";
                _db.AddParameter(command, "version", version.Value);
            }
            // The lower bound is widened to the latest timestamp before `startTimestamp`, so the
            // entry already in effect when the window opens is included. For example, with stored
            // 08:00, 09:00 and 10:00 and a start of 09:30, rows from 09:00 onward qualify. The
            // subquery looks at all rows of the table, regardless of asset or status.
            if (startTimestamp.HasValue) {
                where += (where != "" ? "AND " : "") + "Timestamp >= (SELECT MAX(Timestamp) FROM AssetTimestamp WHERE TimeStamp < @startTimestamp) ";
                _db.AddParameter(command, "startTimestamp", startTimestamp.Value);
            }
            // Symmetrically, the upper bound is extended to the earliest timestamp after
            // `endTimestamp`. An end of 09:30 over the same data lets rows up to 10:00 through.
            if (endTimestamp.HasValue) {
                where += (where != "" ? "AND " : "") + "Timestamp <= (SELECT MIN(Timestamp) FROM AssetTimestamp WHERE TimeStamp > @endTimestamp) ";
                _db.AddParameter(command, "endTimestamp", endTimestamp.Value);
            }

            if (where != "") {
                command.CommandText += "WHERE " + where;
            }

            // Ordering is appended after the WHERE clause and before the limit, so any SQL text
            // from the limit comes last.
            command.CommandText += BuildOrderBy(orderBy, null);

            if (limit != null) {
                command.CommandText += limit.SQL;
            }

            // The result is kept in the shared `_reader` field because `loadAssetTimestamp` reads
            // from it; the reader is closed once all rows have been consumed.
            _reader = command.ExecuteReader();
            while (_reader.Read()) {
                AssetTimestamp assetTimestamp = loadAssetTimestamp(0);
                bool bFoundAssetTimestamps = false;
                // Groups are found by a linear search over the list built so far. Groups appear in
                // the order their first row arrives, and rows within a group keep the order of the
                // query.
                foreach (AssetTimestamps assetTimestamps in timestamps) {
                    if (assetTimestamps.AssetID == assetTimestamp.AssetID) {
                        assetTimestamps.Timestamps.Add(assetTimestamp);
                        bFoundAssetTimestamps = true;
                        break;
                    }
                }
                if (!bFoundAssetTimestamps) {
                    AssetTimestamps newAssetTimestamps = new AssetTimestamps();
                    newAssetTimestamps.AssetID = assetTimestamp.AssetID;
                    newAssetTimestamps.Timestamps.Add(assetTimestamp);
                    timestamps.Add(newAssetTimestamps);
                }
            }

            _reader.Close();

            return timestamps;
        }

        /// <summary>
        /// Mirrors `InsertAssetAvailability` for timestamps: audit stamping and generated IDs
        /// outside cache mode, caller-supplied ID in cache mode. Returns true when a row was
        /// inserted.
        /// </summary>
        public bool InsertAssetTimestamp(ref AssetTimestamp assetTimestamp)
        {
            if (!Database.IsCacheDB) {
                assetTimestamp.CreatedAt = DateTime.UtcNow;
                assetTimestamp.CreatedBy = CurrentUserID;
                // ModifiedAt and ModifiedBy are copied from the created values so a new row starts
                // with matching created and modified stamps.
                assetTimestamp.ModifiedAt = assetTimestamp.CreatedAt;
                assetTimestamp.ModifiedBy = assetTimestamp.CreatedBy;
            }

            // The optional ID column, the column list and the VALUES list must stay aligned;
            // OrderItemID is last in both.
            DbCommand command = _db.CreateCommand("INSERT INTO AssetTimestamp (" + (Database.IsCacheDB ? "AssetTimestampID," : "") + "AssetID,LocationID,Timestamp,Amount,State,OwnerID,ProcessingState,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy,OrderItemID)" +
                                                " VALUES (" + (Database.IsCacheDB ? "@AssetTimestampID," : "") + "@AssetID,@LocationID,@Timestamp,@Amount,@State,@OwnerID,@ProcessingState,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy,@OrderItemID)");
            if (Database.IsCacheDB) {
                _db.AddParameter(command, "AssetTimestampID", assetTimestamp.AssetTimestampID);
            }
            _db.AddParameter(command, "AssetID", assetTimestamp.AssetID);
            // LocationID, OwnerID and OrderItemID go in as DBNull.Value when empty, matching the
            // null checks in `loadAssetTimestamp`.
            if (assetTimestamp.LocationID.HasValue) {
                _db.AddParameter(command, "LocationID", assetTimestamp.LocationID.Value);
            }
            else {
                _db.AddParameter(command, "LocationID", DBNull.Value);
            }
            _db.AddParameter(command, "Timestamp", assetTimestamp.Timestamp);
            _db.AddParameter(command, "Amount", assetTimestamp.Amount);
            _db.AddParameter(command, "State", assetTimestamp.State);
            if (assetTimestamp.OwnerID.HasValue) {
                _db.AddParameter(command, "OwnerID", assetTimestamp.OwnerID.Value);
            }
            else {
                _db.AddParameter(command, "OwnerID", DBNull.Value);
            }
            _db.AddParameter(command, "ProcessingState", assetTimestamp.ProcessingState);
            // A null ImportKey is stored as an empty string, as in the availability methods.
            _db.AddParameter(command, "ImportKey", assetTimestamp.ImportKey == null ? "" : assetTimestamp.ImportKey);
            _db.AddParameter(command, "Status", (byte)assetTimestamp.Status);
            _db.AddParameter(command, "Version", assetTimestamp.Version);
            _db.AddParameter(command, "CreatedAt", assetTimestamp.CreatedAt);
            _db.AddParameter(command, "CreatedBy", assetTimestamp.CreatedBy);
            _db.AddParameter(command, "ModifiedAt", assetTimestamp.ModifiedAt);
            _db.AddParameter(command, "ModifiedBy", assetTimestamp.ModifiedBy);
            if (assetTimestamp.OrderItemID.HasValue) {
                _db.AddParameter(command, "OrderItemID", assetTimestamp.OrderItemID.Value);
            }
            else {
                _db.AddParameter(command, "OrderItemID", DBNull.Value);
            }

            if (command.ExecuteNonQuery() > 0) {
                if (!Database.IsCacheDB) {
                    assetTimestamp.AssetTimestampID = _db.getIdentity(command, "AssetTimestampID", "AssetTimestamp");
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rewrites every column of the timestamp with this ID, including AssetID. Outside cache
        /// mode ModifiedAt/ModifiedBy are stamped with `now` and `CurrentUserID` and copied onto
        /// the object only when a row changed. Returns false when no row matches.
        /// </summary>
        public bool UpdateAssetTimestamp(ref AssetTimestamp assetTimestamp)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand("UPDATE AssetTimestamp SET AssetID=@AssetID,LocationID=@LocationID,Timestamp=@Timestamp,Amount=@Amount,State=@State,OwnerID=@OwnerID,ProcessingState=@ProcessingState,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy,OrderItemID=@OrderItemID WHERE AssetTimestampID = @id");
            _db.AddParameter(command, "AssetID", assetTimestamp.AssetID);
            if (assetTimestamp.LocationID.HasValue) {
                _db.AddParameter(command, "LocationID", assetTimestamp.LocationID.Value);
            }
            else {
                _db.AddParameter(command, "LocationID", DBNull.Value);
            }
            _db.AddParameter(command, "Timestamp", assetTimestamp.Timestamp);
            _db.AddParameter(command, "Amount", assetTimestamp.Amount);
            _db.AddParameter(command, "State", assetTimestamp.State);
            if (assetTimestamp.OwnerID.HasValue) {
                _db.AddParameter(command, "OwnerID", assetTimestamp.OwnerID.Value);
            }
            else {
                _db.AddParameter(command, "OwnerID", DBNull.Value);
            }
            _db.AddParameter(command, "ProcessingState", assetTimestamp.ProcessingState);
            _db.AddParameter(command, "ImportKey", assetTimestamp.ImportKey == null ? "" : assetTimestamp.ImportKey);
            _db.AddParameter(command, "Status", (byte)assetTimestamp.Status);
            _db.AddParameter(command, "Version", assetTimestamp.Version);
            // Cache mode keeps the caller's modification stamps instead of generating new ones.
            _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB ? assetTimestamp.ModifiedAt : now);
            _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB ? assetTimestamp.ModifiedBy : CurrentUserID);
            if (assetTimestamp.OrderItemID.HasValue) {
                _db.AddParameter(command, "OrderItemID", assetTimestamp.OrderItemID.Value);
            }
            else {
                _db.AddParameter(command, "OrderItemID", DBNull.Value);
            }
            _db.AddParameter(command, "id", assetTimestamp.AssetTimestampID);

            if (command.ExecuteNonQuery() > 0) {
                if (!Database.IsCacheDB) {
                    assetTimestamp.ModifiedAt = now;
                    assetTimestamp.ModifiedBy = CurrentUserID;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Empties the AssetTimestamp table in cache mode only, returning false on any exception.
        /// In other modes it does nothing and returns false.
        /// </summary>
        public bool ClearAssetTimestamps()
        {
            if (Database.IsCacheDB) {
                try {
                    _db.CreateCommand("DELETE FROM AssetTimestamp").ExecuteNonQuery();
                }
                catch (Exception) {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Cache mode deletes the row physically and returns true unless an exception occurs, even
        /// if no row had that ID. Other modes mark the row deleted and return true only when a row
        /// was updated.
        /// </summary>
        public bool DeleteAssetTimestamp(ref AssetTimestamp assetTimestamp)
        {
            if (Database.IsCacheDB) {
                try {
                    DbCommand command = _db.CreateCommand("DELETE FROM AssetTimestamp WHERE AssetTimestampID = @id");
                    _db.AddParameter(command, "id", assetTimestamp.AssetTimestampID);
                    command.ExecuteNonQuery();
                }
                catch (Exception) {
                    return false;
                }

                return true;
            }

            DateTime now = DateTime.UtcNow;
            // Status is written as the svDeleted literal, so later queries that exclude deleted
            // rows stop returning this timestamp; Version comes from the caller's object.
            DbCommand cmd = _db.CreateCommand("UPDATE AssetTimestamp SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((byte)StatusValues.svDeleted).ToString() + " WHERE AssetTimestampID = @id");
            _db.AddParameter(cmd, "DeletedAt", now);
            _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
            _db.AddParameter(cmd, "Version", assetTimestamp.Version);
            _db.AddParameter(cmd, "id", assetTimestamp.AssetTimestampID);

            if (cmd.ExecuteNonQuery() > 0) {
                assetTimestamp.DeletedAt = now;
                assetTimestamp.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps the current `_reader` row to an `AssetTimestampRow`: ID at `offset`, AssetID at
        /// offset+1, and the shared entity columns from offset+2. The column order comes from
        /// `AssetTimestampRow.Columns` as used in the selects below.
        /// </summary>
        private AssetTimestampRow loadAssetTimestampRow(int offset)
        {
            AssetTimestampRow record = new AssetTimestampRow();
            record.AssetTimestampRowID = _reader.GetInt64(offset);
            record.AssetID = _reader.GetInt64(offset + 1);
            ReadEntityBase(record, offset + 2);

            return record;
        }

        /// <summary>
        /// Returns the non-deleted row with this ID, or null when none exists.
        /// </summary>
        public AssetTimestampRow GetAssetTimestampRow(long assetTimestampRowID)
        {
            List<AssetTimestampRow> records = GetAssetTimestampRow(assetTimestampRowID, null, null, false, null);
            if (records.Count > 0) {
                return records[0];
            }

            return null;
        }

        /// <summary>
        /// Returns the first non-deleted row for the asset. Results are ordered by
        /// AssetTimestampRowID, so with several rows the one with the lowest ID wins.
        /// </summary>
        public AssetTimestampRow GetAssetTimestampRowFromAssetID(long assetID)
        {
            List<AssetTimestampRow> records = GetAssetTimestampRow(null, assetID, null, false, null);
            if (records.Count > 0) {
                return records[0];
            }

            return null;
        }

        /// <summary>
        /// The ID, asset and version filters are alternatives applied in that order; only the first
        /// one given is used. Deleted rows are excluded unless `includeDeleted` is true.
        /// </summary>
        public List<AssetTimestampRow> GetAssetTimestampRow(long? assetTimestampRowID, long? assetID, long? version, bool includeDeleted, SelectLimit limit)
        {
            List<AssetTimestampRow> records = new List<AssetTimestampRow>();

            DbCommand command = _db.CreateCommand(BuildSelect(AssetTimestampRow.TableName, AssetTimestampRow.Columns));
            string where = (!includeDeleted ? "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " " : "");
            if (assetTimestampRowID.HasValue) {
                where += (where != "" ? "AND " : "") + "AssetTimestampRowID = @id ";
                _db.AddParameter(command, "id", assetTimestampRowID.Value);
            }
            else if (assetID.HasValue) {
                where += (where != "" ? "AND " : "") + "AssetID = @assetID ";
                _db.AddParameter(command, "assetID", assetID.Value);
            }
            else if (version.HasValue) {
                where += (where != "" ? "AND " : "") + "Version > @version ";
                _db.AddParameter(command, "version", version.Value);
            }
            if (where != "") {
                // ORDER BY is attached together with the WHERE clause. With `includeDeleted` true
                // and no filter, the query has neither, and rows come back in the database's own
                // order.
                command.CommandText += "WHERE " + where + " ORDER BY AssetTimestampRowID ";
            }

            if (limit != null) {
                command.CommandText += limit.SQL;
            }

            // Rows are read through the shared `_reader`, which `loadAssetTimestampRow` depends
            // on, and closed once all rows have been read.
            _reader = command.ExecuteReader();
            while (_reader.Read()) {
                AssetTimestampRow record = loadAssetTimestampRow(0);
                records.Add(record);
            }

            _reader.Close();

            return records;
        }

        /// <summary>
        /// Gives every non-deleted asset that lacks a non-deleted `AssetTimestampRow` a new row
        /// stamped with `nVersion`. It returns how many inserts succeeded. For example, with live
        /// assets 1, 2 and 3 and a live row only for asset 2, rows for 1 and 3 are inserted and the
        /// result is 2.
        /// </summary>
        public int CreateMissingAssetTimestampRows(long nVersion)
        {
            List<long> missingAssetIDs = new List<long>();
            DbCommand command = _db.CreateCommand("SELECT a.AssetID FROM Asset a WHERE a.Status <> " + ((byte)StatusValues.svDeleted).ToString() + " AND (NOT AssetID IN (SELECT AssetID FROM AssetTimestampRow WHERE Status <> " + ((byte)StatusValues.svDeleted).ToString() + "))");
            // All missing IDs are collected and the reader is closed before any insert starts, so
            // the inserts do not run while the shared `_reader` is still open.
            _reader = command.ExecuteReader();
            while (_reader.Read()) {
                missingAssetIDs.Add(_reader.GetInt64(0));
            }
            _reader.Close();

            int result = 0;

            foreach (long id in missingAssetIDs) {
                AssetTimestampRow record = new AssetTimestampRow();
                record.AssetID = id;
                record.Version = nVersion;
                // `InsertAssetTimestampRow` is called per asset, and only inserts that report
                // success are counted.
                if (InsertAssetTimestampRow(ref record)) {
                    result++;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Soft-deletes every non-deleted `AssetTimestampRow` whose asset has the deleted status,
        /// after setting each row's Version to `nVersion`. It returns the number of rows processed.
        /// </summary>
        public int SetAssetTimestampRowsToDeleted(long nVersion)
        {
            List<AssetTimestampRow> assetsToBeDeleted = new List<AssetTimestampRow>();
            // The query selects the same column list that `loadAssetTimestampRow` expects, so the
            // rows can be mapped with offset 0.
            DbCommand command = _db.CreateCommand("SELECT " + CombColumns(AssetTimestampRow.Columns, null) + " FROM AssetTimestampRow WHERE Status <> " + ((byte)StatusValues.svDeleted).ToString() + " AND (AssetID IN (SELECT AssetID FROM Asset WHERE Status = " + ((byte)StatusValues.svDeleted).ToString() + "))");
            _reader = command.ExecuteReader();
            while (_reader.Read()) {
                assetsToBeDeleted.Add(loadAssetTimestampRow(0));
            }
            // The reader is closed before the deletes begin, just as in
            // `CreateMissingAssetTimestampRows`, so each delete command runs with the shared
            // reader already released.
            _reader.Close();

            int result = 0;

            for (int i = 0; i < assetsToBeDeleted.Count; i++) {
                AssetTimestampRow row = assetsToBeDeleted[i];
                row.Version = nVersion;
                DeleteAssetTimestampRow(ref row);
                // The counter goes up for every row passed to `DeleteAssetTimestampRow`, whatever
                // that call returns.
                result++;
            }

            return result;
        }

        #endregion
    }
}
