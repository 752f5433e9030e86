/*
 * Reads and writes entity locks, addresses and assets through the shared _db helper and the shared
 * _reader field, which each query method opens and closes before it returns. Addresses map onto
 * fixed column positions in loadAddress, and empty strings are written as NULL on insert and
 * update. GetAssets builds each asset from separate DataTables for the asset rows and their
 * trackers, costs, locations, documents and attributes. It matches each child row to its asset in
 * memory and copies values onto objects by property name through SetProperty. loadAsset is a
 * separate row-by-row reader for one joined result in which an asset can span several rows.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region EntityLock

        /// <summary>
        /// Returns locks whose SessionID no longer appears in the Session table, or whose
        /// ValidUntil lies before the database's current UTC time; either condition alone is enough
        /// to select a lock.
        /// </summary>
        public List<EntityLock> GetExpiredEntityLocks()
        {
            List<EntityLock> elocks = new List<EntityLock>();

            // The column list comes from EntityLock.Columns, so its order must match what
            // loadEntityLock(0) reads by position.
            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(EntityLock.Columns) + " FROM EntityLock " +
                "WHERE NOT SessionID IN (SELECT SessionID FROM Session) OR ValidUntil < utc_timestamp()");

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                elocks.Add(loadEntityLock(0));
            }
            // Closing the shared reader here leaves _reader free for the next query issued through
            // this object.
            _reader.Close();

            return elocks;
        }

        #endregion // EntityLock

        #region Address

        /// <summary>
        /// Reads eleven consecutive columns starting at offset, in the order AddressID, Company,
        /// Title, Salutation, FirstName, LastName, Street, ZIP, City, Country, Comment. AddressID
        /// must be non-null; a NULL in any other column leaves that property at its default.
        /// </summary>
        private Address loadAddress(int offset)
        {
            Address a = new Address();

            a.AddressID = _reader.GetInt64(offset);
            if (!_reader.IsDBNull(offset + 1)) a.Company = _reader.GetString(offset + 1);
            if (!_reader.IsDBNull(offset + 2)) a.Title = _reader.GetString(offset + 2);
            if (!_reader.IsDBNull(offset + 3)) a.Salutation = _reader.GetString(offset + 3);
            if (!_reader.IsDBNull(offset + 4)) a.Firstname = _reader.GetString(offset + 4);
            if (!_reader.IsDBNull(offset + 5)) a.Lastname = _reader.GetString(offset + 5);
            if (!_reader.IsDBNull(offset + 6)) a.Street = _reader.GetString(offset + 6);
            if (!_reader.IsDBNull(offset + 7)) a.Zip = _reader.GetString(offset + 7);
            if (!_reader.IsDBNull(offset + 8)) a.City = _reader.GetString(offset + 8);
            if (!_reader.IsDBNull(offset + 9)) a.Country = _reader.GetString(offset + 9);
            if (!_reader.IsDBNull(offset + 10)) a.Comment = _reader.GetString(offset + 10);

            return a;
        }

        /// <summary>
        /// Returns the first match or null when no row has that ID; no ORDER BY is applied.
        /// </summary>
        public Address GetAddress(long addressID)
        {
            List<Address> l = GetAddresses(addressID, null);
            return (l.Count > 0) ? l[0] : null;
        }

        /// <summary>
        /// With addressID null there is no WHERE clause and every address is returned.
        /// </summary>
        public List<Address> GetAddresses(long? addressID, List<OrderByItem> orderBy)
        {
            List<Address> l = new List<Address>();

            // The column order here is the order loadAddress(0) reads, so the two must change
            // together.
            DbCommand cmd = _db.CreateCommand("SELECT AddressID,Company,Title,Salutation,FirstName,LastName,Street,ZIP,City,Country,Comment FROM Address ");
            string whereClause = "";
            if (addressID.HasValue)
            {
                // The conditional " AND " prefix lets further filters be appended in the same way;
                // with one filter it produces just "AddressID = @id".
                whereClause += (whereClause != "" ? " AND " : "") + "AddressID = @id";
                _db.AddParameter(cmd, "id", addressID.Value);
            }

            if (whereClause != "")
                cmd.CommandText += "WHERE " + whereClause;

            // The ORDER BY text from BuildOrderBy goes after the WHERE clause, so it must be
            // appended last.
            cmd.CommandText += BuildOrderBy(orderBy);

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                l.Add(loadAddress(0));
            }
            _reader.Close();

            return l;
        }

        /// <summary>
        /// On a cache database the caller's AddressID is inserted as given; otherwise the database
        /// assigns it and getIdentity writes it back into the ref argument. Returns true only if a
        /// row was inserted.
        /// </summary>
        public bool InsertAddress(ref Address address)
        {
            // The AddressID column and parameter are added together under the same IsCacheDB test,
            // so the column and VALUES lists stay aligned.
            DbCommand cmd = _db.CreateCommand("INSERT INTO Address (" +
                (Database.IsCacheDB ? "AddressID," : "") + "Company,Title,Salutation,FirstName,LastName,Street,ZIP,City,Country,Comment) " +
                "VALUES (" + (Database.IsCacheDB ? "@AddressID," : "") + "@Company,@Title,@Salutation,@FirstName,@LastName,@Street,@ZIP,@City,@Country,@Comment)");

            if (Database.IsCacheDB) _db.AddParameter(cmd, "AddressID", address.AddressID);
            // A null or empty string is stored as NULL, so reading an empty field back through
            // loadAddress gives null, not "".
            if (!string.IsNullOrEmpty(address.Company)) _db.AddParameter(cmd, "Company", address.Company); else _db.AddParameter(cmd, "Company", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Title)) _db.AddParameter(cmd, "Title", address.Title); else _db.AddParameter(cmd, "Title", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Salutation)) _db.AddParameter(cmd, "Salutation", address.Salutation); else _db.AddParameter(cmd, "Salutation", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Firstname)) _db.AddParameter(cmd, "FirstName", address.Firstname); else _db.AddParameter(cmd, "FirstName", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Lastname)) _db.AddParameter(cmd, "LastName", address.Lastname); else _db.AddParameter(cmd, "LastName", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Street)) _db.AddParameter(cmd, "Street", address.Street); else _db.AddParameter(cmd, "Street", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Zip)) _db.AddParameter(cmd, "ZIP", address.Zip); else _db.AddParameter(cmd, "ZIP", DBNull.Value);
            if (!string.IsNullOrEmpty(address.City)) _db.AddParameter(cmd, "City", address.City); else _db.AddParameter(cmd, "City", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Country)) _db.AddParameter(cmd, "Country", address.Country); else _db.AddParameter(cmd, "Country", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Comment)) _db.AddParameter(cmd, "Comment", address.Comment); else _db.AddParameter(cmd, "Comment", DBNull.Value);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) address.AddressID = _db.getIdentity(cmd, "AddressID", "Address");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites every column of the row matching AddressID, applying the same empty-to-NULL
        /// rule as InsertAddress. Returns false when no row has that ID.
        /// </summary>
        public bool UpdateAddress(ref Address address)
        {
            DateTime dtUTC = DateTime.UtcNow;

            DbCommand cmd = _db.CreateCommand("UPDATE Address SET Company=@Company,Title=@Title,Salutation=@Salutation,FirstName=@FirstName,LastName=@LastName,Street=@Street,ZIP=@ZIP,City=@City,Country=@Country,Comment=@Comment WHERE AddressID = @id");

            if (!string.IsNullOrEmpty(address.Company)) _db.AddParameter(cmd, "Company", address.Company); else _db.AddParameter(cmd, "Company", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Title)) _db.AddParameter(cmd, "Title", address.Title); else _db.AddParameter(cmd, "Title", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Salutation)) _db.AddParameter(cmd, "Salutation", address.Salutation); else _db.AddParameter(cmd, "Salutation", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Firstname)) _db.AddParameter(cmd, "FirstName", address.Firstname); else _db.AddParameter(cmd, "FirstName", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Lastname)) _db.AddParameter(cmd, "LastName", address.Lastname); else _db.AddParameter(cmd, "LastName", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Street)) _db.AddParameter(cmd, "Street", address.Street); else _db.AddParameter(cmd, "Street", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Zip)) _db.AddParameter(cmd, "ZIP", address.Zip); else _db.AddParameter(cmd, "ZIP", DBNull.Value);
            if (!string.IsNullOrEmpty(address.City)) _db.AddParameter(cmd, "City", address.City); else _db.AddParameter(cmd, "City", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Country)) _db.AddParameter(cmd, "Country", address.Country); else _db.AddParameter(cmd, "Country", DBNull.Value);
            if (!string.IsNullOrEmpty(address.Comment)) _db.AddParameter(cmd, "Comment", address.Comment); else _db.AddParameter(cmd, "Comment", DBNull.Value);

            _db.AddParameter(cmd, "id", address.AddressID);

            if (cmd.ExecuteNonQuery() > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Empties the whole Address table, but only on a cache database; elsewhere it returns
        /// false and deletes nothing. Any database exception is swallowed and reported as false.
        /// </summary>
        private bool ClearAddresses()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    _db.CreateCommand("DELETE FROM Address").ExecuteNonQuery();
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
        /// Deleting an ID that does not exist is not reported; the affected-row count is ignored.
        /// </summary>
        public void DeleteAddress(long addressID)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM Address WHERE AddressID = @id");
            _db.AddParameter(cmd, "id", addressID);
            cmd.ExecuteNonQuery();
        }

        #endregion // Address

        #region Asset

        /// <summary>
        /// Reads one row of an asset query that has joined child rows, so one asset can appear on
        /// several consecutive rows. The caller must keep lastAsset pointing at the most recent
        /// non-null result, because this method never assigns it. Child blocks sit at columns 38
        /// (tracker), 41 (costs), 46 (location), 50 with its file reference at 56 (document) and 75
        /// (attribute).
        /// </summary>
        private Asset loadAsset(int offset, ref Asset lastAsset)
        {
            long assetID = _reader.GetInt64(offset);
            // A repeated AssetID means this row only carries more children for the asset already
            // built. They are merged into lastAsset and null is returned, so the caller must not
            // add a second asset. Example: rows for asset 5 with tracker 1, then asset 5 with
            // tracker 2, give one asset holding both trackers.
            if (lastAsset != null && assetID == lastAsset.AssetID)
            {
                if (!_reader.IsDBNull(offset + 38))
                {
                    TrackerAsset ta = loadTrackerAsset(38);
                    // The Has* checks skip children already added, because a join repeats each
                    // child once for every combination with the other child tables.
                    if (!lastAsset.HasTracker(ta.TrackerAssetID))
                        lastAsset.Tracker.Add(ta);
                }

                if (!_reader.IsDBNull(offset + 41))
                {
                    AssetCosts cost = loadAssetCosts(41);
                    if (!lastAsset.HasCosts(cost.AssetCostsID))
                        lastAsset.AssetCosts.Add(cost);
                }

                if (!_reader.IsDBNull(offset + 46))
                {
                    AssetLocations location = loadAssetLocations(46);
                    if (!lastAsset.HasLocation(location.LocationID))
                        lastAsset.Locations.Add(location);
                }

                // Document and attribute columns are read only when not on a cache database,
                // matching GetAssets, which loads them only in that case as well.
                if (!Database.IsCacheDB)
                {
                    if (!_reader.IsDBNull(offset + 50))
                    {
                        Document doc = loadDocument(50);
                        doc.FileReference = loadFileReference(56);
                        if (!lastAsset.HasDocument(doc.DocumentID))
                            lastAsset.Documents.Add(doc);
                    }

                    if (!_reader.IsDBNull(offset + 75))
                    {
                        Attribute attr = loadAttribute(75);
                        if (!lastAsset.HasAttribute(attr.AttributeID))
                            lastAsset.Attributes.Add(attr);
                    }
                }

                return null;
            }

            Asset a = new Asset();

            a.AssetID = _reader.GetInt64(offset);
            // ErpID, Name, State, Identifier and Origin are read without a NULL check, so the
            // query must never return NULL in those columns.
            a.ErpID = _reader.GetString(offset + 1);
            a.Name = _reader.GetString(offset + 2);
            a.Amount = _reader.GetInt32(offset + 3);
            if (!_reader.IsDBNull(offset + 4)) a.AssetTypeID = _reader.GetInt64(offset + 4);
            if (!_reader.IsDBNull(offset + 5)) a.CategoryID = _reader.GetInt64(offset + 5);
            if (!_reader.IsDBNull(offset + 6)) a.OrgUnitID = _reader.GetInt64(offset + 6);
            a.State = _reader.GetString(offset + 7);
            a.Identifier = _reader.GetString(offset + 8);
            a.Origin = _reader.GetString(offset + 9);
            if (!_reader.IsDBNull(offset + 10)) a.LastMaintenance = _reader.GetDateTimeUTC(offset + 10);
            if (!_reader.IsDBNull(offset + 11)) a.Notes = _reader.GetString(offset + 11);
            a.LastPositionLongitude = _reader.GetDouble(offset + 12);
            a.LastPositionLatitude = _reader.GetDouble(offset + 13);
            if (!_reader.IsDBNull(offset + 14)) a.LastPositionID = _reader.GetInt64(offset + 14);
            if (!_reader.IsDBNull(offset + 15)) a.LastPositionAt = _reader.GetDateTimeUTC(offset + 15);
            if (!_reader.IsDBNull(offset + 16)) a.LastPositionBy = _reader.GetInt64(offset + 16);
            if (!_reader.IsDBNull(offset + 17)) a.LastTimestampID = _reader.GetInt64(offset + 17);
            if (!_reader.IsDBNull(offset + 18)) a.LastTimestamp = _reader.GetDateTimeUTC(offset + 18);
            if (!_reader.IsDBNull(offset + 19)) a.LastTimestampBy = _reader.GetInt64(offset + 19);
            a.NotPlanable = _reader.GetBoolean(offset + 20);
            // Only the stored value 1 turns automatic location mode on; 0 or any other number
            // reads as false.
            a.EnableAutoLocationMode = _reader.GetInt32(offset + 21) == 1;
            // The integer is cast straight to ServiceStates without a range check, so an unknown
            // number yields an enum value with no named member.
            a.ServiceState = (ServiceStates)_reader.GetInt32(offset + 22);
            if (!_reader.IsDBNull(offset + 23)) a.CostCenter = _reader.GetString(offset + 23);
            if (!_reader.IsDBNull(offset + 24)) a.DefaultLocationID = _reader.GetInt64(offset + 24);
            a.RentalEquipment = _reader.GetBoolean(offset + 25);
            if (!_reader.IsDBNull(offset + 26)) a.RentalPeriodStart = _reader.GetDateTimeUTC(offset + 26);
            if (!_reader.IsDBNull(offset + 27)) a.RentalPeriodEnd = _reader.GetDateTimeUTC(offset + 27);
            // ShowInInfo is stored as a byte, and only 1 means true.
            a.ShowInInfo = _reader.GetByte(offset + 28) == 1;

            // The shared entity columns start at position 29, right after the asset's own 29
            // columns (0 to 28).
            ReadEntityBase(a, 29);

            // Rows from a query without joined children have 38 or fewer columns; in that case the
            // asset is returned without trackers, costs, locations, documents or attributes.
            if (_reader.FieldCount > 38)
            {
                if (!_reader.IsDBNull(offset + 38))
                {
                    TrackerAsset ta = loadTrackerAsset(38);
                    a.Tracker.Add(ta);
                }

                if (!_reader.IsDBNull(offset + 41))
                {
                    AssetCosts ac = loadAssetCosts(41);
                    a.AssetCosts.Add(ac);
                }

                if (!_reader.IsDBNull(offset + 46))
                {
                    AssetLocations location = loadAssetLocations(46);
                    a.Locations.Add(location);
                }

                if (!Database.IsCacheDB)
                {
                    if (!_reader.IsDBNull(offset + 50))
                    {
                        Document doc = loadDocument(50);
                        doc.FileReference = loadFileReference(56);
                        a.Documents.Add(doc);
                    }

                    if (!_reader.IsDBNull(offset + 75))
                    {
                        Attribute attr = loadAttribute(75);
                        a.Attributes.Add(attr);
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// Excludes deleted assets but includes archived ones, so an archived asset can still be
        /// fetched by its ID.
        /// </summary>
        public Asset GetAsset(long assetID)
        {
            List<Asset> l = GetAssets(assetID, null, null, false, true, null, null);

            if (l.Count > 0)
                return l[0];

            return null;
        }

        /// <summary>
        /// A null or empty key returns null without running a query. Otherwise the asset is looked
        /// up by its ImportKey, using the same deleted and archived rules as the ID overload.
        /// </summary>
        public Asset GetAsset(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            List<Asset> l = GetAssets(null, importKey, null, false, true, null, null);

            if (l.Count > 0)
                return l[0];

            return null;
        }

        public DataTable GetTable(string tableName, List<string> columns, string filter = null, SelectLimit limit = null, string orderBy = null)
        {
            return GetTable(tableName, columns, filter, limit, orderBy, null);
        }

        private DataTable GetTable(string tableName, List<string> columns, string filter, SelectLimit limit, string orderBy, string importKey)
        {
            DbCommand cmd = _db.CreateCommand();
            cmd.CommandText = "SELECT " + CombColumns(columns) + " FROM " + tableName + (!string.IsNullOrEmpty(filter) ? " WHERE " + filter : "");
            if (orderBy != null) cmd.CommandText += orderBy;
            if (limit != null) cmd.CommandText += limit.SQL;
            if (importKey != null) _db.AddParameter(cmd, "importKey", importKey);
            _reader = cmd.ExecuteReader();
            DataTable dt = new DataTable();
            // DataTable.Load reads every remaining row from the reader before it is closed.
            dt.Load(_reader);
            _reader.Close();
            return dt;
        }

        /// <summary>
        /// Copies a database value onto the named property by reflection, converting it to the
        /// property's type. A missing property or a failed conversion is only written to Trace, and
        /// the property keeps its old value. value must not be null, since its type is read before
        /// the try block; a database NULL arrives as DBNull.
        /// </summary>
        public void SetProperty(object obj, string property, object value)
        {
            Type t = obj.GetType();
            PropertyInfo pi = t.GetProperty(property);
            if (pi != null)
            {
                Type vtype = value.GetType();

                try
                {
                    // When the types already match, a DateTime keeps its ticks but is marked as
                    // UTC, with no time shift.
                    if (pi.PropertyType == value.GetType())
                    {
                        if (value is DateTime)
                        {
                            DateTime dt = new DateTime(((DateTime)value).Ticks, DateTimeKind.Utc);
                            pi.SetValue(obj, dt);
                        }
                        else
                            pi.SetValue(obj, value);
                    }
                    else if (pi.PropertyType.IsEnum)
                    {
                        // Enum properties are parsed from the value's text, so both a member name
                        // and its number work. For example, int 2 becomes "2" and then the member
                        // whose value is 2.
                        object v = Enum.Parse(pi.PropertyType, value.ToString());
                        pi.SetValue(obj, v);
                    }
                    else
                    {
                        // Nullable properties are converted to their underlying type. DBNull (or
                        // null) becomes null, and anything else goes through Convert.ChangeType;
                        // for example, a long 5 read from the database is set as int 5 on an int
                        // property.
                        Type tv = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                        object v = null;
                        if (tv.IsEnum && vtype != typeof(DBNull))
                        {
                            v = Enum.Parse(tv, value.ToString());
                        }
                        else
                            v = (value == null || vtype == typeof(DBNull)) ? null : Convert.ChangeType(value, tv);

                        // Converted dates are normalised to UTC: Local values are shifted, while
                        // Unspecified values are only marked as UTC, so 10:00 Unspecified becomes
                        // 10:00 UTC.
                        if (v is DateTime)
                        {
                            DateTime dt = (DateTime)v;
                            if (dt.Kind == DateTimeKind.Local)
                                dt = dt.ToUniversalTime();
                            else if (dt.Kind == DateTimeKind.Unspecified)
                                dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
                            pi.SetValue(obj, dt);
                        }
                        else
                            pi.SetValue(obj, v);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(property + "(" + pi.PropertyType.ToString() + "), value: " + value.ToString() + " (" + vtype.ToString() + "): " + e.Message);
                }
            }
            else
                System.Diagnostics.Trace.WriteLine("Property " + property + " not found on " + t.ToString());
        }

        /// <summary>
        /// Loads assets and their children through separate queries, then joins them in memory
        /// rather than in SQL. Of assetID, version and importKey, only the first one supplied is
        /// used as a filter, in that order. All DataTables are disposed in finally, even when a
        /// query throws.
        /// </summary>
        public List<Asset> GetAssets(long? assetID, string importKey, long? version, bool includeDeleted, bool includeArchived, List<OrderByItem> orderBy, SelectLimit limit)
        {
            DateTime dtStart = DateTime.UtcNow;

            List<Asset> l = new List<Asset>();

            // Starts from the status filters. With includeDeleted false and includeArchived true,
            // and assetID 7, the clause becomes "Status <> (deleted value) AND AssetID = 7".
            string whereClause = !includeDeleted ? "Status <> " + (int)StatusValues.svDeleted + " " : "";
            whereClause += !includeArchived ? ((whereClause != "" ? "AND " : "") + "Status <> " + (int)StatusValues.svArchive + " ") : "";
            string importKeyParameter = null;
            if (assetID.HasValue)
                whereClause += (whereClause != "" ? " AND " : "") + "AssetID = " + assetID.Value;
            else if (version.HasValue)
                whereClause += (whereClause != "" ? " AND " : "") + "Version > " + version.Value;
            else if (!string.IsNullOrEmpty(importKey))
            {
                whereClause += (whereClause != "" ? " AND " : "") + "ImportKey = @importKey";
                importKeyParameter = importKey;
            }

            DataTable dtAssets = null;
            DataTable dtTrackerAssets = null;
            DataTable dtAssetCosts = null;
            DataTable dtAssetLocations = null;
            DataTable dtDocuments = null;
            DataTable dtAttributes = null;
            try
            {

                dtAssets = GetTable(Asset.TableName, Asset.Columns, whereClause, limit, BuildOrderBy(orderBy), importKeyParameter);
                string assetIDs = "";
                // The ID list is built only when a limit or import key narrows the asset query.
                // Without it, and without assetID, the child tables below have no filter and load
                // every row. Those rows are later matched by AssetID, so child rows of unselected
                // assets are simply never attached.
                if (limit != null || importKey != null)
                {
                    foreach (DataRow dr in dtAssets.Rows)
                    {
                        long lValue = (long)dr["AssetID"];
                        assetIDs += (assetIDs != "" ? "," : "") + lValue.ToString();
                    }
                }
                // The single-asset filter takes priority; otherwise the collected ID list is used,
                // and an empty list means no filter.
                dtTrackerAssets = GetTable(TrackerAsset.TableName, TrackerAsset.Columns, assetID.HasValue ? "AssetID = " + assetID.Value : assetIDs != "" ? "AssetID IN (" + assetIDs + ")" : "");
                dtAssetCosts = GetTable(AssetCosts.TableName, AssetCosts.Columns, assetID.HasValue ? "AssetID = " + assetID.Value : assetIDs != "" ? "AssetID IN (" + assetIDs + ")" : "");

                dtAssetLocations = new DataTable();
                DbCommand cmd = _db.CreateCommand();
                // The join brings the tracker timestamp of each asset location along. Where a
                // location has no timestamp the TrackerTimestamp columns are NULL, and SetProperty
                // turns them into null.
                cmd.CommandText = @"
SELECT al.AssetLocationsID,al.AssetID,al.LocationID,al.Amount,al.TrackerTimestampID, 
tt.Timestamp,tt.TrackerID,tt.Longitude,tt.Latitude,tt.Elevation,tt.CreatedAt,tt.CreatedBy,tt.ModifiedAt,tt.ModifiedBy 
FROM AssetLocations al 
LEFT JOIN TrackerTimestamp tt ON al.TrackerTimestampID = tt.TrackerTimestampID 
";
                if (assetID.HasValue)
                    cmd.CommandText += "WHERE al.AssetID = " + assetID.Value;
                else if (assetIDs != "")
                    cmd.CommandText += "WHERE al.AssetID IN (" + assetIDs + ")";

                _reader = cmd.ExecuteReader();
                dtAssetLocations.Load(_reader);
                _reader.Close();

                // Documents and attributes are loaded only when not on a cache database; otherwise
                // those tables stay null and the matching loops below are skipped.
                if (!Database.IsCacheDB)
                {
                    dtDocuments = new DataTable();
                    cmd = _db.CreateCommand();
                    // Each document row also carries its file reference columns from the LEFT
                    // JOIN, so both objects can be filled from one row.
                    cmd.CommandText = "SELECT " + CombColumns(Document.Columns, "d") + "," + CombColumns(FileReference.Columns, "f") + " FROM " + Document.TableName + " d LEFT JOIN " + FileReference.TableName + " f ON d.FileReferenceID = f.FileReferenceID WHERE d.EntityType = " + (int)EntityTypes.etAsset;
                    // When assetID is given, assetIDs also holds that same ID if a limit or import
                    // key was passed, so both conditions name the same asset.
                    if (assetID.HasValue)
                        cmd.CommandText += " AND EntityID = " + assetID.Value;
                    if (assetIDs != "")
                        cmd.CommandText += " AND EntityID IN (" + assetIDs + ")";

                    _reader = cmd.ExecuteReader();
                    dtDocuments.Load(_reader);
                    _reader.Close();


                    dtAttributes = GetTable(Attribute.TableName, Attribute.Columns, "EntityType = " + (int)EntityTypes.etAsset + (assetID.HasValue ? " AND EntityID = " + assetID.Value : assetIDs != "" ? " AND EntityID IN (" + assetIDs + ")" : ""));
                }

                // Each asset keeps the row order of dtAssets, and therefore the ORDER BY from
                // BuildOrderBy.
                foreach (DataRow dr in dtAssets.Rows)
                {
                    Asset a = new Asset();

                    foreach (string columnName in Asset.Columns)
                    {
                        if (dr[columnName] != null)
                            SetProperty(a, columnName, dr[columnName]);
                    }

                    // DataTable.Select filters the preloaded rows in memory by the asset's ID,
                    // which was just set from the AssetID column.
                    foreach (DataRow dr2 in dtTrackerAssets.Select("AssetID = " + a.AssetID))
                    {
                        TrackerAsset ta = new TrackerAsset();
                        foreach (string columnName in TrackerAsset.Columns)
                        {
                            SetProperty(ta, columnName, dr2[columnName]);
                        }

                        a.Tracker.Add(ta);
                    }

                    foreach (DataRow dr2 in dtAssetCosts.Select("AssetID = " + a.AssetID))
                    {
                        AssetCosts c = new AssetCosts();
                        foreach (string columnName in AssetCosts.Columns)
                        {
                            SetProperty(c, columnName, dr2[columnName]);
                        }

                        a.AssetCosts.Add(c);
                    }

                    foreach (DataRow dr2 in dtAssetLocations.Select("AssetID = " + a.AssetID))
                    {
                        AssetLocations al = new AssetLocations();
                        SetProperty(al, "AssetLocationsID", dr2["AssetLocationsID"]);
                        SetProperty(al, "AssetID", dr2["AssetID"]);
                        SetProperty(al, "LocationID", dr2["LocationID"]);
                        SetProperty(al, "Amount", dr2["Amount"]);
                        SetProperty(al, "TrackerTimestampID", dr2["TrackerTimestampID"]);
                        // The joined timestamp columns are copied to properties with a TTS prefix,
                        // because their names (such as CreatedAt) are not the AssetLocations
                        // property names.
                        SetProperty(al, "TTSTimestamp", dr2["Timestamp"]);
                        SetProperty(al, "TTSTrackerID", dr2["TrackerID"]);
                        SetProperty(al, "TTSLongitude", dr2["Longitude"]);
                        SetProperty(al, "TTSLatitude", dr2["Latitude"]);
                        SetProperty(al, "TTSElevation", dr2["Elevation"]);
                        SetProperty(al, "TTSCreatedAt", dr2["CreatedAt"]);
                        SetProperty(al, "TTSCreatedBy", dr2["CreatedBy"]);
                        SetProperty(al, "TTSModifiedAt", dr2["ModifiedAt"]);
                        SetProperty(al, "TTSModifiedBy", dr2["ModifiedBy"]);

                        a.Locations.Add(al);
                    }

                    if (!Database.IsCacheDB)
                    {
                        // Documents and file references are filled by column name from the same
                        // joined row, so the document and file reference column lists decide which
                        // values each object receives.
                        foreach (DataRow dr2 in dtDocuments.Select("EntityID = " + a.AssetID))
                        {
                            Document docReplication = new Document();
                            foreach (string columnName in Document.Columns)
                            {
                                if (dr2[columnName] != null)
                                    SetProperty(docReplication, columnName, dr2[columnName]);
                            }

                            FileReference frReplication = new FileReference();
                            foreach (string columnName in FileReference.Columns)
                            {
                                if (dr2[columnName] != null)
                                    SetProperty(frReplication, columnName, dr2[columnName]);
                            }
                            docReplication.FileReference = frReplication;

                            a.Documents.Add(docReplication);
                        }

                        foreach (DataRow dr2 in dtAttributes.Select("EntityID = " + a.AssetID))
                        {
                            Attribute attrReplication = new Attribute();
                            foreach (string columnName in Attribute.Columns)
                            {
                                if (dr2[columnName] != null)
                                    SetProperty(attrReplication, columnName, dr2[columnName]);
                            }

                            // Attributes that point to a file reference get it through
                            // GetFileReference, which runs one extra lookup per such attribute.
                            if (attrReplication.EntityTypeAttribute.HasValue)
                            {
                                if (attrReplication.EntityTypeAttribute.Value == EntityTypes.etFileReference)
                                {
                                    if (attrReplication.EntityIDAttribute.HasValue)
                                        attrReplication.FileReference = GetFileReference(attrReplication.EntityIDAttribute.Value);
                                }
                            }

                            a.Attributes.Add(attrReplication);
                        }
                    }

                    l.Add(a);
                }
            }
            finally
            {
                // Each table is disposed only if its query was reached, since a failure partway
                // leaves the later tables null.
                if (dtAssets != null) dtAssets.Dispose();
                if (dtTrackerAssets != null) dtTrackerAssets.Dispose();
                if (dtAssetCosts != null) dtAssetCosts.Dispose();
                if (dtAssetLocations != null) dtAssetLocations.Dispose();
                if (dtDocuments != null) dtDocuments.Dispose();
                if (dtAttributes != null) dtAttributes.Dispose();
            }

            return l;
        }

        /// <summary>
        /// Applies the same deleted and archived status filters as GetAssets but reads only the
        /// IDs, without children.
        /// </summary>
        public List<long> GetAssetIDs(bool includeDeleted, bool includeArchived, List<OrderByItem> orderBy)
        {
            List<long> l = new List<long>();

            string whereClause = !includeDeleted ? "Status <> " + (int)StatusValues.svDeleted + " " : "";
            whereClause += !includeArchived ? ((whereClause != "" ? "AND " : "") + "Status <> " + (int)StatusValues.svArchive + " ") : "";

            DbCommand cmd = _db.CreateCommand("SELECT AssetID FROM Asset " + (whereClause != "" ? "WHERE " + whereClause : "") + BuildOrderBy(orderBy));

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                l.Add(_reader.GetInt64(0));
            }
            _reader.Close();

            return l;
        }

        #endregion // Asset
    }
}
