/*
 * Reads and writes the tracker tables for BOReader: tracker assets (update and delete), tracker
 * timestamps (load, query, insert, update, delete) and tracker types (lookup by ID or type
 * string). Queries that go through a data reader store it in the shared _reader field, and the
 * private load helpers read the current row of that field by column position, so each SELECT must
 * list its columns in the order the helper expects and close the reader before the next query.
 * Normal databases soft-delete a timestamp by setting Status to 99, and reads filter those rows
 * out. When Database.IsCacheDB is set, IDs and audit fields come from the object instead and
 * deletes remove the row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// Datenbanknahes Lesen von BOs und Dependencies
    /// </summary>
    /// <c>Beispiel:</c>
    ///<code>using (BOReader dbo = new BOReader()) {
    ///		dbo.GetObject(30);
    ///}</code>
    public partial class BOReader : IDisposable
    {
        #region TrackerAsset
        /// <summary>
        /// Returns true when at least one row with the given TrackerAssetID was updated; the passed
        /// object is not changed, despite the ref parameter.
        /// </summary>
        public bool UpdateTrackerAsset(ref TrackerAsset trackerAsset)
        {
            DbCommand dbc = _db.CreateCommand(@"UPDATE TrackerAsset SET TrackerID=@TrackerID,AssetID=@AssetID,AssignmentTime=@AssignmentTime WHERE TrackerAssetID = @id");
            _db.AddParameter(dbc, "TrackerID", trackerAsset.TrackerID);
            _db.AddParameter(dbc, "AssetID", trackerAsset.AssetID);
            // A null AssignmentTime is written as DBNull.Value, so updating with no time clears
            // the column.
            if (trackerAsset.AssignmentTime != null) {
                _db.AddParameter(dbc, "AssignmentTime", (DateTime)trackerAsset.AssignmentTime);
            }
            else {
                _db.AddParameter(dbc, "AssignmentTime", DBNull.Value);
            }
            _db.AddParameter(dbc, "id", trackerAsset.TrackerAssetID);
            if (dbc.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the row outright, with no Status 99 marker, and ignores the affected row count,
        /// so an unknown ID passes silently.
        /// </summary>
        public void DeleteTrackerAsset(ref TrackerAsset trackerAsset)
        {
            DbCommand dbc = _db.CreateCommand("DELETE FROM TrackerAsset WHERE TrackerAssetID = @id");
            _db.AddParameter(dbc, "id", trackerAsset.TrackerAssetID);
            dbc.ExecuteNonQuery();
        }
        #endregion

        #region TrackerTimestamps


        /// <summary>
        /// Builds a timestamp from the current _reader row, which must already be positioned by
        /// Read(). Columns are read by position from offset in this order: ID, Timestamp (as UTC),
        /// AssetID, TrackerID, Longitude, Latitude, Elevation, LocationID, TrackerStatus, UserID,
        /// Relation, Amount, StateBits. Nullable columns are checked with IsDBNull and left at the
        /// object's default when empty.
        /// </summary>
        private TrackerTimestamp loadTrackerTimestamp(int offset)
        {
            TrackerTimestamp trackerTimestamp = new TrackerTimestamp();
            trackerTimestamp.TrackerTimestampID = _reader.GetInt64(offset);
            trackerTimestamp.Timestamp = _reader.GetDateTimeUTC(offset + 1);
            if (!_reader.IsDBNull(offset + 2))
            {
                trackerTimestamp.AssetID = _reader.GetInt64(offset + 2);
            }
            trackerTimestamp.TrackerID = _reader.GetInt64(offset + 3);
            trackerTimestamp.Longitude = _reader.GetDouble(offset + 4);
            trackerTimestamp.Latitude = _reader.GetDouble(offset + 5);
            trackerTimestamp.Elevation = _reader.GetDouble(offset + 6);
            if (!_reader.IsDBNull(offset + 7))
            {
                trackerTimestamp.LocationID = _reader.GetInt64(offset + 7);
            }
            trackerTimestamp.TrackerStatus = _reader.GetInt32(offset + 8);
            if (!_reader.IsDBNull(offset + 9))
            {
                trackerTimestamp.UserID = _reader.GetInt64(offset + 9);
            }
            if (!_reader.IsDBNull(offset + 10)) {
                trackerTimestamp.Relation = _reader.GetInt32(offset+ 10);
            }
            if (!_reader.IsDBNull(offset + 11)) {
                trackerTimestamp.Amount = _reader.GetInt32(offset + 11);
            }
            
            trackerTimestamp.StateBits = _reader.GetInt32(offset + 12);

            // The shared entity columns follow the 13 timestamp columns; with offset 0 they start
            // at index 13.
            ReadEntityBase(trackerTimestamp, offset + 13);
            return trackerTimestamp;
        }
        /// <summary>
        /// Gibt eine Row aus der Datenbank zu der angegebenen ID zurück
        /// </summary>
        /// <param name="trackerTimestampID"></param>
        /// <returns></returns>
        public TrackerTimestamp GetTrackerTimestamp(long trackerTimestampID)
        {
            // Returns null both for an unknown ID and for a row with Status 99, because the list
            // query excludes deleted rows.
            var trackerTimestamps = GetTrackerTimestamps(new List<long> { trackerTimestampID});
            if (trackerTimestamps.Count > 0) {
                return trackerTimestamps[0];
            }
            return null;
        }

        /// <summary>
        /// Gibt eine Row aus der Datenbank zu den angegebenen ID's zurück
        /// </summary>
        /// <param name="trackerTimestampIDs"></param>
        /// <returns></returns>
        public List<TrackerTimestamp> GetTrackerTimestamps(List<long> trackerTimestampIDs)
        {
            // Only the ID filter is set, so no tracker, asset or date filter, no ordering and no
            // limit apply.
            return GetTrackerTimestamps(trackerTimestampIDs, null, null, null, null, false, null, null);            
        }

        /// <summary>
        /// Gibt ein Objekt zurück
        /// </summary>
        /// <param name="assetID">zugehöriger Tracker Asset</param>
        /// <returns>Letzten, gültigen Tracker Timestamp</returns>
        public TrackerTimestamp GetLastTrackerTimestampWithLocation(long assetID, string trackerType)
        {
            // Returns the newest non-deleted reading of the asset that has a LocationID and a
            // TrackerStatus of 0 or 1, optionally only from trackers whose type string matches;
            // returns null when there is none.
            TrackerTimestamp timestamp = null;
            DbCommand dbc = _db.CreateCommand();
            dbc.CommandText = @"SELECT " + CombColumns(TrackerTimestamp.Columns, "tts") + " " +
                "FROM trackertimestamp tts ";
            
            // The WHERE clause is collected separately because the optional JOINs must be appended
            // after FROM and before WHERE.
            string where = "WHERE tts.Status != 99 AND (NOT tts.LocationID IS NULL) AND tts.TrackerStatus IN (0,1) AND tts.AssetID = @assetID ";
            // A null or empty trackerType skips the joins; otherwise deleted trackers and deleted
            // tracker types are excluded as well.
            if (!String.IsNullOrEmpty(trackerType)) {
                dbc.CommandText += "JOIN Tracker t ON t.TrackerID = tts.TrackerID AND t.Status != 99 ";
                dbc.CommandText += "JOIN TrackerType tt ON tt.TrackerTypeID = t.TrackerTypeID AND tt.Status != 99 ";
                where += "AND tt.Type = @trackerType ";
                _db.AddParameter(dbc, "trackerType", trackerType);
            }
            dbc.CommandText += where;
            // Descending order with LIMIT 1 picks the single latest matching reading.
            dbc.CommandText += "ORDER BY Timestamp DESC LIMIT 1";
            _db.AddParameter(dbc, "assetID", assetID);
            // Overwrites the shared _reader; it is closed below before the method returns.
            _reader = dbc.ExecuteReader();
            if (_reader.Read())
            {
                // Offset 0 works because the SELECT list holds only the timestamp columns; the
                // joined tables add none.
                timestamp = loadTrackerTimestamp(0);
            }
            _reader.Close();

            return timestamp;
        }

        /// <summary>
        /// Debugging des letzten Zeitwertes, der für den Vorgang der letzten Anfrage benötigt wurde
        /// </summary>
        public long TimeLastOperation { get; set; }


        /// <summary>
        /// Gibt die letzten verfügbaren Tracker Timestamps zu den angebenen Asset ID's zurück
        /// </summary>
        /// <param name="assetIDs"></param>
        /// <param name="startDate">gibt ein früheres Datum an als das angegebene, um diesen letzten Wert als Referenz mit zu nehmen</param>
        /// <param name="endDate">gibt ein späteres Datum an als das angegebene, um diesen ersten Wert als Referenz mit zu nehmen</param>
        /// <returns></returns>
        public List<TrackerTimestamps> GetTrackerTimestampsReduces(List<long> assetIDs, DateTime? startDate = null, DateTime? endDate = null)
        {
            // Start time in ticks (100 ns each) for TimeLastOperation; 10,000 ticks equal one
            // millisecond.
            long ticks_s = DateTime.UtcNow.Ticks;

            // One TrackerTimestamps entry per asset, in ascending AssetID order, each holding its
            // readings in time order.
            List<TrackerTimestamps> ret = new List<TrackerTimestamps>();
            
            DbCommand dbc = _db.CreateCommand();
            // The base filter is stricter than in GetLastTrackerTimestampWithLocation: it also
            // accepts TrackerStatus 64 and requires both Relation and Amount to be set.
            dbc.CommandText = @"SELECT " + CombColumns(TrackerTimestamp.Columns, null) + " " +
                "FROM trackertimestamp " +
                "WHERE Status != 99 AND (NOT locationid IS NULL) AND TrackerStatus IN (0,1,64) AND (NOT Relation IS NULL) AND (NOT Amount IS NULL) ";
           
            // A null or empty list applies no asset filter, so readings of all assets are
            // returned. Example: [5, 7] appends "AND AssetID IN (5,7) ".
            if (assetIDs != null && assetIDs.Count > 0)
            {
                string ids = "";
                foreach (long id in assetIDs)
                {
                    ids += (ids == "" ? "" : ",") + id.ToString();
                }
                dbc.CommandText += "AND AssetID IN (" + ids + ") ";
            }
            // Both date bounds are inclusive and passed as parameters.
            if (startDate != null)
            {
                dbc.CommandText += "AND Timestamp >= @start ";
                _db.AddParameter(dbc, "start", (DateTime)startDate);
            }
            if (endDate != null)
            {
                dbc.CommandText += "AND Timestamp <= @end ";
                _db.AddParameter(dbc, "end", (DateTime)endDate);
            }

            // Sorting by AssetID first lets the loop below group rows by watching for a change of
            // asset; without it one asset could be split into several groups.
            dbc.CommandText += "ORDER BY AssetID, Timestamp";
            _reader = dbc.ExecuteReader();
            // Current group; replaced whenever the AssetID of the row differs from it.
            TrackerTimestamps tt = null;
            while (_reader.Read())
            {
                TrackerTimestamp trackerTimestamp = loadTrackerTimestamp(0);
                // Rows without an AssetID can only arrive when no asset filter was given, and they
                // are dropped.
                if (trackerTimestamp.AssetID == null)
                {
                    continue;
                }
                // Example: rows for assets 5, 5, 7 give two groups, [5: two readings] and [7: one
                // reading].
                if (tt == null || tt.AssetID != trackerTimestamp.AssetID) //Liste pro Asset machen
                {
                    tt = new TrackerTimestamps();
                    // AssetID is nullable on the reading, but the WHERE clause filters by it only
                    // when IDs are given; readings with no AssetID are skipped above, so this
                    // cast is safe.
                    tt.AssetID = (long)trackerTimestamp.AssetID;
                    ret.Add(tt);
                }

                // Rows arrive in Timestamp order within an asset, so each list is already
                // chronological.
                tt.Timestamps.Add(trackerTimestamp);
            }
            _reader.Close();

            // For each asset found in the range, adds the nearest reading just before startDate
            // and just after endDate as reference points. Assets with no reading inside the range
            // have no group, so they get no reference readings either.
            if (startDate != null || endDate != null) {
                //Die letzten Daten von davor / danach ermitteln
                foreach (TrackerTimestamps tst in ret)
                {
                    if (startDate != null) {
                        // The same command object is reused, so the parameters of the previous
                        // query are cleared first to avoid duplicate names.
                        dbc.Parameters.Clear();
                        dbc.CommandText = @"SELECT " + CombColumns(TrackerTimestamp.Columns, null) + " " +
                            "FROM trackertimestamp " +
                            "WHERE Status != 99 AND (NOT locationid IS NULL) AND TrackerStatus IN (0,1,64) AND (NOT Relation IS NULL) AND (NOT Amount IS NULL) ";
                        // A strict < avoids fetching again a reading that lies exactly on
                        // startDate and is already in the list.
                        dbc.CommandText += "AND assetid = @assetID AND Timestamp < @start ";
                        _db.AddParameter(dbc, "assetID", tst.AssetID);
                        _db.AddParameter(dbc, "start", (DateTime)startDate);

                        dbc.CommandText += "ORDER BY Timestamp DESC LIMIT 1";
                        _reader = dbc.ExecuteReader();
                        if (_reader.Read()) {
                            TrackerTimestamp trackerTimestamp = loadTrackerTimestamp(0);
                            // Inserting at index 0 keeps the list in time order.
                            tst.Timestamps.Insert(0, trackerTimestamp);
                        }
                        _reader.Close();
                    }

                    if (endDate != null) {
                        dbc.Parameters.Clear();
                        dbc.CommandText = @"SELECT " + CombColumns(TrackerTimestamp.Columns, null) + " " +
                            "FROM trackertimestamp " +
                            "WHERE Status != 99 AND (NOT locationid IS NULL) AND TrackerStatus IN (0,1,64) AND (NOT Relation IS NULL) AND (NOT Amount IS NULL) ";
                        // A strict > avoids duplicating a reading that lies exactly on endDate.
                        dbc.CommandText += "AND assetid = @assetID AND Timestamp > @end ";
                        _db.AddParameter(dbc, "assetID", tst.AssetID);
                        _db.AddParameter(dbc, "end", (DateTime)endDate);

                        dbc.CommandText += "ORDER BY Timestamp LIMIT 1";
                        _reader = dbc.ExecuteReader();
                        if (_reader.Read()) {
                            TrackerTimestamp trackerTimestamp = loadTrackerTimestamp(0);
                            // Appending at the end keeps the list in time order.
                            tst.Timestamps.Add(trackerTimestamp);
                        }
                        _reader.Close();
                    }
                }
            }

            // Elapsed ticks for the main query plus all reference-point queries.
            TimeLastOperation = (DateTime.UtcNow.Ticks - ticks_s);

            return ret;
        }

        /// <summary>
        /// General query for timestamps. Only one of the ID list, the tracker or the asset list is
        /// applied, in that order of precedence; the date bounds and the deleted filter combine
        /// with it. After loading the rows it fetches the attributes and the documents (with file
        /// references) for all result IDs in two bulk queries and attaches them to each object in
        /// memory.
        /// </summary>
        public List<TrackerTimestamp> GetTrackerTimestamps(List<long> trackerTimestampIDs, 
            long? trackerID, List<long> assetIDs,
            DateTime? newerThan, DateTime? olderThan, bool includeDeleted,
            List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<TrackerTimestamp> ret = new List<TrackerTimestamp>();

            // With includeDeleted the clause starts empty, and each later condition adds " AND "
            // only when something precedes it. Example: includeDeleted true and trackerID 3 give
            // "TrackerID = 3".
            string where = includeDeleted ? "" : "Status <> 99 ";
            if (trackerTimestampIDs != null && trackerTimestampIDs.Count > 0)
            {
                // Example: IDs [4, 9] give "TrackerTimestampID IN (4,9)".
                string strings = String.Join(",", trackerTimestampIDs);
                where += (where != "" ? " AND " : "") + "TrackerTimestampID IN (" + strings + ")";
            }
            else if (trackerID != null)
            {
                where += (where != "" ? " AND " : "") + "TrackerID = " + trackerID.ToString();
            }
            else if (assetIDs != null && assetIDs.Count > 0)
            {
                string ids = "";
                foreach (long id in assetIDs)
                {
                    ids += (ids != "" ? "," : "") + id.ToString();
                }
                where += (where != "" ? " AND " : "") + "AssetID IN (" + ids + ")";
            }

            // The bound is written as text with whole seconds, so fractions are dropped:
            // 10:15:30.900 becomes '10:15:30', and >= then also matches readings from 10:15:30.000
            // on.
            if (newerThan != null)
            {
                where += (where != "" ? " AND " : "") + "Timestamp >= '" + ((DateTime)newerThan).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }

            // The same truncation applies here: with <= and '10:15:30', a reading at 10:15:30.500
            // can fall outside the bound if the column keeps fractions.
            if (olderThan != null)
            {
                where += (where != "" ? " AND " : "") + "Timestamp <= '" + ((DateTime)olderThan).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }

            // GetTable runs the query with the assembled WHERE, the limit and the ORDER BY built
            // from orderBy.
            using (DataTable dt = GetTable(TrackerTimestamp.TableName, TrackerTimestamp.Columns,
                                           where, limit, BuildOrderBy(orderBy, null)))
            {
                // No rows means nothing to attach, so the attribute and document queries are
                // skipped.
                if (dt.Rows.Count == 0)
                {
                    return ret;
                }

                // When IDs were passed they are reused as given; otherwise the IDs are collected
                // from the result rows. Either way the string is non-empty here, because the table
                // has rows.
                string sIDs = "";
                if (trackerTimestampIDs != null && trackerTimestampIDs.Count > 0)
                {
                    sIDs = String.Join(",", trackerTimestampIDs);
                }
                else
                {
                    foreach (DataRow dr in dt.Rows) {
                        // The cast expects the ID column to hold Int64 values.
                        sIDs += (sIDs != "" ? "," : "") + ((long) dr["TrackerTimestampID"]).ToString();
                    }
                }


                where = "EntityType = 8" + (sIDs != "" ? " AND EntityID IN (" + sIDs + ")" : "");
                // Attributes for entity type 8 and the result IDs are loaded in one query;
                // documents are filled below through the data reader.
                using (DataTable attributes = GetTable(BusinessObjects.Attribute.TableName, BusinessObjects.Attribute.Columns, where, null, null)) using (DataTable documents = new DataTable()) {
                    DbCommand dbc = _db.CreateCommand();
                    // The LEFT JOIN keeps documents that have no file reference; their file
                    // columns then come back empty.
                    dbc.CommandText = "SELECT " + CombColumns(BusinessObjects.Document.Columns, "d") +
                                      "," + CombColumns(BusinessObjects.FileReference.Columns, "f") +
                                      " FROM " + BusinessObjects.Document.TableName + " d" +
                                      " LEFT JOIN " + BusinessObjects.FileReference.TableName + " f ON d.FileReferenceID = f.FileReferenceID" +
                                      " WHERE d.EntityType = 8";
                    if (sIDs != "") {
                        dbc.CommandText += " AND EntityID IN (" + sIDs + ")";
                    }
                    _reader = dbc.ExecuteReader();
                    // DataTable.Load reads all rows, so the reader can be closed before
                    // GetFileReference and later calls run their own queries.
                    documents.Load(_reader);
                    _reader.Close();

                    // Each result row becomes an object by setting one property per column name
                    // through SetProperty.
                    foreach (DataRow dr in dt.Rows)
                    {
                        TrackerTimestamp to = new TrackerTimestamp();
                        foreach (string s in TrackerTimestamp.Columns) {
                            if (dr[s] != null) {
                                SetProperty(to, s, dr[s]);
                            }
                        }

                        BusinessObjects.Attribute atFtr;
                        BusinessObjects.Document doc;
                        BusinessObjects.FileReference fr;
                        // Filtering by EntityID alone is enough, because the document query
                        // already limited EntityType to 8.
                        foreach (DataRow drDoc in documents.Select("EntityID = " + to.TrackerTimestampID.ToString())) {
                            doc = new BusinessObjects.Document();
                            foreach (string s in BusinessObjects.Document.Columns) {
                                if (drDoc[s] != null) {
                                    SetProperty(doc, s, drDoc[s]);
                                }
                            }

                            // Document and file reference come from the same joined row and are
                            // built separately from their own column lists.
                            fr = new BusinessObjects.FileReference();
                            foreach (string s in BusinessObjects.FileReference.Columns) {
                                if (drDoc[s] != null) {
                                    SetProperty(fr, s, drDoc[s]);
                                }
                            }
                            doc.FileReference = fr;

                            to.Documents.Add(doc);
                        }


                        foreach (DataRow drAtt in attributes.Select("EntityID = " + to.TrackerTimestampID.ToString()))
                        {
                            atFtr = new BusinessObjects.Attribute();
                            foreach (string s in BusinessObjects.Attribute.Columns) {
                                if (drAtt[s] != null) {
                                    SetProperty(atFtr, s, drAtt[s]);
                                }
                            }

                            // Only attributes that point at a file reference entity get it
                            // resolved, which costs one GetFileReference call per such attribute.
                            if (atFtr.EntityTypeAttribute != null)
                            {
                                if (atFtr.EntityTypeAttribute == BusinessObjects.EntityTypes.etFileReference) //connect the attributes entity-object
                                {
                                    if (atFtr.EntityIDAttribute != null)
                                    {
                                        atFtr.FileReference = GetFileReference((long)atFtr.EntityIDAttribute);
                                    }
                                }
                            }
                            to.Attributes.Add(atFtr);
                        }

                        ret.Add(to);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Inserts a reading and returns true when a row was written. On a normal database the
        /// audit fields are set here and the generated ID is read back into the object; on a cache
        /// database the ID and audit fields already in the object are stored as they are.
        /// </summary>
        public bool InsertTrackerTimestamp(ref TrackerTimestamp trackerTimestamp)
        {
            if (!Database.IsCacheDB) { //Bei CacheDB machts der Server
                trackerTimestamp.CreatedAt = DateTime.UtcNow;
                trackerTimestamp.ModifiedAt = trackerTimestamp.CreatedAt;
                trackerTimestamp.CreatedBy = CurrentUserID;
                trackerTimestamp.ModifiedBy = CurrentUserID;
            }

            // The column list and the VALUES list must stay in the same order; the ID column and
            // its parameter are added only in cache mode.
            DbCommand dbc =
               _db.CreateCommand("INSERT INTO TrackerTimestamp " + 
                "(" + (Database.IsCacheDB ? "TrackerTimestampID," : "") + 
                    "Timestamp,AssetID,TrackerID,Longitude,Latitude,Elevation,LocationID,TrackerStatus,UserID,Relation,Amount,StateBits,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) " +
                "VALUES " + 
                "(" + (Database.IsCacheDB ? "@TrackerTimestampID," : "") + 
                    "@Timestamp,@AssetID,@TrackerID,@Longitude,@Latitude,@Elevation,@LocationID,@TrackerStatus,@UserID,@Relation,@Amount,@StateBits,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
            if (Database.IsCacheDB) {
                _db.AddParameter(dbc, "TrackerTimestampID", trackerTimestamp.TrackerTimestampID);
            }
            // Each nullable value below is written as DBNull.Value when it is null, so the column
            // stays empty instead of taking a default.
            _db.AddParameter(dbc, "Timestamp", trackerTimestamp.Timestamp);
            if (trackerTimestamp.AssetID != null)
            {
                _db.AddParameter(dbc, "AssetID", (long)trackerTimestamp.AssetID);
            }
            else
            {
                _db.AddParameter(dbc, "AssetID", DBNull.Value);
            }
            _db.AddParameter(dbc, "TrackerID", trackerTimestamp.TrackerID);
            _db.AddParameter(dbc, "Longitude", trackerTimestamp.Longitude);
            _db.AddParameter(dbc, "Latitude", trackerTimestamp.Latitude);
            _db.AddParameter(dbc, "Elevation", trackerTimestamp.Elevation);
            if (trackerTimestamp.LocationID != null)
            {
                _db.AddParameter(dbc, "LocationID", (long)trackerTimestamp.LocationID);
            }
            else
            {
                _db.AddParameter(dbc, "LocationID", DBNull.Value);
            }
            // TrackerStatus and Status are written as byte, so their values must lie in 0 to 255;
            // an unchecked cast turns 300 into 44.
            _db.AddParameter(dbc, "TrackerStatus", (byte)trackerTimestamp.TrackerStatus);
            if (trackerTimestamp.UserID != null)
            {
                _db.AddParameter(dbc, "UserID", (long)trackerTimestamp.UserID);
            }
            else
            {
                _db.AddParameter(dbc, "UserID", DBNull.Value);
            }

            if (trackerTimestamp.Relation != null)
            {
                _db.AddParameter(dbc, "Relation", (int)trackerTimestamp.Relation);
            }
            else
            {
                _db.AddParameter(dbc, "Relation", DBNull.Value);
            }

            if (trackerTimestamp.Amount != null)
            {
                _db.AddParameter(dbc, "Amount", (int)trackerTimestamp.Amount);
            }
            else
            {
                _db.AddParameter(dbc, "Amount", DBNull.Value);
            }

            _db.AddParameter(dbc, "StateBits", trackerTimestamp.StateBits);

            // A null ImportKey is stored as an empty string.
            _db.AddParameter(dbc, "ImportKey", trackerTimestamp.ImportKey == null ? "" : trackerTimestamp.ImportKey);
            _db.AddParameter(dbc, "Status", (byte)trackerTimestamp.Status);
            _db.AddParameter(dbc, "Version", trackerTimestamp.Version);
            _db.AddParameter(dbc, "CreatedAt", trackerTimestamp.CreatedAt);
            _db.AddParameter(dbc, "CreatedBy", trackerTimestamp.CreatedBy);
            _db.AddParameter(dbc, "ModifiedAt", trackerTimestamp.ModifiedAt);
            _db.AddParameter(dbc, "ModifiedBy", trackerTimestamp.ModifiedBy);
            if (dbc.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) {
                    // The new ID is fetched only after a successful insert; in cache mode the ID
                    // was supplied by the object.
                    trackerTimestamp.TrackerTimestampID = _db.getIdentity(dbc, "TrackerTimestampID", "TrackerTimestamp");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes all fields of the reading by TrackerTimestampID and returns true when a row
        /// matched. On a normal database ModifiedAt and ModifiedBy are set to the current time and
        /// user; in cache mode the object's values are kept.
        /// </summary>
        public bool UpdateTrackerTimestamp(ref TrackerTimestamp trackerTimestamp)
        {
            DateTime newDate = DateTime.UtcNow;
            DbCommand dbc =
                _db.CreateCommand(@"UPDATE TrackerTimestamp SET Timestamp=@Timestamp,AssetID=@AssetID,TrackerID=@TrackerID,Longitude=@Longitude,Latitude=@Latitude,Elevation=@Elevation,LocationID=@LocationID,TrackerStatus=@TrackerStatus,UserID=@UserID,Relation=@Relation,Amount=@Amount,StateBits=@StateBits,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE TrackerTimestampID = @id");
            _db.AddParameter(dbc, "Timestamp", trackerTimestamp.Timestamp);
            if (trackerTimestamp.AssetID != null)
            {
                _db.AddParameter(dbc, "AssetID", (long)trackerTimestamp.AssetID);
            }
            else
            {
                _db.AddParameter(dbc, "AssetID", DBNull.Value);
            }
            _db.AddParameter(dbc, "TrackerID", trackerTimestamp.TrackerID);
            _db.AddParameter(dbc, "Longitude", trackerTimestamp.Longitude);
            _db.AddParameter(dbc, "Latitude", trackerTimestamp.Latitude);
            _db.AddParameter(dbc, "Elevation", trackerTimestamp.Elevation);
            if (trackerTimestamp.LocationID != null)
            {
                _db.AddParameter(dbc, "LocationID", (long)trackerTimestamp.LocationID);
            }
            else
            {
                _db.AddParameter(dbc, "LocationID", DBNull.Value);
            }
            _db.AddParameter(dbc, "TrackerStatus", (byte)trackerTimestamp.TrackerStatus);
            if (trackerTimestamp.UserID != null)
            {
                _db.AddParameter(dbc, "UserID", (long)trackerTimestamp.UserID);
            }
            else
            {
                _db.AddParameter(dbc, "UserID", DBNull.Value);
            }

            if (trackerTimestamp.Relation != null)
            {
                _db.AddParameter(dbc, "Relation", (int)trackerTimestamp.Relation);
            }
            else
            {
                _db.AddParameter(dbc, "Relation", DBNull.Value);
            }

            if (trackerTimestamp.Amount != null)
            {
                _db.AddParameter(dbc, "Amount", (int)trackerTimestamp.Amount);
            }
            else
            {
                _db.AddParameter(dbc, "Amount", DBNull.Value);
            }

            _db.AddParameter(dbc, "StateBits", trackerTimestamp.StateBits);

            _db.AddParameter(dbc, "ImportKey", trackerTimestamp.ImportKey == null ? "" : trackerTimestamp.ImportKey);
            _db.AddParameter(dbc, "Status", (byte)trackerTimestamp.Status);
            _db.AddParameter(dbc, "Version", trackerTimestamp.Version);
            _db.AddParameter(dbc, "CreatedAt", trackerTimestamp.CreatedAt);
            _db.AddParameter(dbc, "CreatedBy", trackerTimestamp.CreatedBy);
            // The same newDate is written to the database and to the object, so both hold exactly
            // the same time.
            _db.AddParameter(dbc, "ModifiedAt", Database.IsCacheDB ? trackerTimestamp.ModifiedAt : newDate);
            _db.AddParameter(dbc, "ModifiedBy", Database.IsCacheDB ? trackerTimestamp.ModifiedBy : CurrentUserID);
            _db.AddParameter(dbc, "id", trackerTimestamp.TrackerTimestampID);
            // Only after a matching row was updated are the new audit values copied back; on false
            // the object stays unchanged.
            if (dbc.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) {
                    trackerTimestamp.ModifiedAt = newDate;
                    trackerTimestamp.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// In cache mode the row is removed; otherwise it is marked with Status 99 plus DeletedAt
        /// and DeletedBy, and the Version from the object is written as it is.
        /// </summary>
        public bool DeleteTrackerTimestamp(ref TrackerTimestamp trackerTimestamp)
        {
            if (Database.IsCacheDB) {
                DbCommand dbc = _db.CreateCommand("DELETE FROM TrackerTimestamp WHERE TrackerTimestampID = @id");
                _db.AddParameter(dbc, "id", trackerTimestamp.TrackerTimestampID);
                // Any non-negative row count counts as success, so an ID with no row also returns
                // true here.
                if (dbc.ExecuteNonQuery() >= 0) {
                    return true;
                }
            }
            else {
                DateTime newDate = DateTime.UtcNow;
                DbCommand dbc = _db.CreateCommand("UPDATE TrackerTimestamp SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=99 WHERE TrackerTimestampID = @id");
                _db.AddParameter(dbc, "DeletedAt", newDate);
                _db.AddParameter(dbc, "DeletedBy", CurrentUserID);
                _db.AddParameter(dbc, "Version", trackerTimestamp.Version);
                _db.AddParameter(dbc, "id", trackerTimestamp.TrackerTimestampID);
                // DeletedAt and DeletedBy are copied back to the object only when a row was
                // marked.
                if (dbc.ExecuteNonQuery() > 0) {
                    trackerTimestamp.DeletedAt = newDate;
                    trackerTimestamp.DeletedBy = CurrentUserID;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region TrackerType


        /// <summary>
        /// Reads a tracker type from the current _reader row by position: ID, Name, Type and
        /// IsPassive, followed by the shared entity columns starting at offset + 4.
        /// </summary>
        private TrackerType loadTrackerType(int offset)
        {
            TrackerType trackerType = new TrackerType();
            trackerType.TrackerTypeID = _reader.GetInt64(offset);
            trackerType.Name = _reader.GetString(offset + 1);
            trackerType.Type = _reader.GetString(offset + 2);
            trackerType.IsPassive = _reader.GetBoolean(offset + 3);
            ReadEntityBase(trackerType, offset + 4);
            return trackerType;
        }
        /// <summary>
        /// Gibt eine Row aus der Datenbank zu der angegebenen ID zurück
        /// </summary>
        /// <param name="trackerTypeID"></param>
        /// <returns></returns>
        public TrackerType GetTrackerType(long trackerTypeID)
        {
            // Returns the first entry of the list query, or null when nothing is found.
            List<TrackerType> types = GetTrackerTypes(trackerTypeID, null, null, false, null, null);
            if (types.Count > 0)
            {
                return types[0];
            }
            return null;
        }

        /// <summary>
        /// Gibt eine Row aus der Datenbank zu dem angegebenen Typ zurück
        /// </summary>
        /// <param name="type">Typ String zum Suchen</param>
        /// <returns></returns>
        public TrackerType GetTrackerType(string type)
        {
            // Looks up by the type string; when several types match, the first entry of the
            // returned list wins.
            List<TrackerType> types = GetTrackerTypes(null, type, null, false, null, null);
            if (types.Count > 0)
            {
                return types[0];
            }
            return null;
        }

        #endregion

    }
}
