/*
 * Reads and writes locations and their child rows (tracker-type links, contacts, navigation
 * points) through the shared database wrapper _db, building SQL text and binding values by name.
 * Every reader method stores its data reader in the shared _reader field, loops over the rows, and
 * passes each row to a private load method that reads columns by position; it then closes _reader,
 * so only one such read can run at a time. Database.IsCacheDB switches the write behaviour. In
 * cache mode the caller's IDs and audit stamps are written as given, and deletes remove rows and
 * their dependants. Otherwise IDs come from the database identity, audit stamps are set here, and
 * locations are only marked deleted.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Security;

namespace ElneRel.SmartDispo.DBLogic

{
    public partial class BOReader : IDisposable

    {
        public bool UpdateInventoryTrackerType(ref InventoryTrackerType f)
        {
            // The key value is bound under the name id, separate from the two data columns. The
            // method returns true only when at least one row was changed, so an unknown
            // InventoryTrackerTypeID gives false.
            DbCommand c = _db.CreateCommand(BuildUpdate(InventoryTrackerType.TableName, InventoryTrackerType.PrimaryKey, InventoryTrackerType.Columns));
            _db.AddParameter(c, "InventoryID", f.InventoryID);
            _db.AddParameter(c, "TrackerTypeID", f.TrackerTypeID);
            _db.AddParameter(c, "id", f.InventoryTrackerTypeID);
            if (c.ExecuteNonQuery() > 0)
                return true;
            return false;
        }

        public void DeleteInventoryTrackerType(long id)
        {
            DbCommand c = _db.CreateCommand("DELETE FROM " + InventoryTrackerType.TableName + 
                " WHERE " + InventoryTrackerType.PrimaryKey + " = @id");
            _db.AddParameter(c, "id", id);
            c.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every tracker-type link of one inventory, not a single link. It does nothing if
        /// the inventory has no links.
        /// </summary>
        public void DeleteInventoryTrackerTypeByInventoryID(long id)
        {
            DbCommand c = _db.CreateCommand("DELETE FROM " + InventoryTrackerType.TableName + 
                " WHERE InventoryID = @id");
            _db.AddParameter(c, "id", id);
            c.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads one row of the GetLocations column list from _reader, starting at column offset.
        /// Positions 0 to 13 are the location fields, 14 to 22 the shared entity columns read by
        /// ReadEntityBase, 23 is l.AddressID, and 24 onward the joined address columns. Changing
        /// the SELECT order breaks this mapping.
        /// </summary>
        Location loadLocation(int offset)
        {
            var l = new Location();
            l.LocationID = _reader.GetInt64(offset + 0);
            l.Name = _reader.GetString(offset + 1);
            l.Description = _reader.GetString(offset + 2);
            l.Longitude = _reader.GetDouble(offset + 3);
            l.Latitude = _reader.GetDouble(offset + 4);
            // Geofence, GeofenceRadius, MapOverlay, StartDate and EndDate may be NULL. Each is
            // read only when present, so otherwise it keeps the default from the new Location.
            if (!_reader.IsDBNull(offset + 5))
                l.Geofence = _reader.GetString(offset + 5);
            if (!_reader.IsDBNull(offset + 6))
                l.GeofenceRadius = _reader.GetDouble(offset + 6);
            if (!_reader.IsDBNull(offset + 7))
                l.MapOverlay = _reader.GetString(7);
            l.Address = _reader.GetString(offset + 8);
            if (!_reader.IsDBNull(offset + 9))
                l.StartDate = _reader.GetDateTimeUTC(offset + 9);
            if (!_reader.IsDBNull(offset + 10))
                l.EndDate = _reader.GetDateTimeUTC(offset + 10);
            l.LocationType = _reader.GetInt32(offset + 11);
            l.ContactPerson = _reader.GetString(offset + 12);
            l.CostCenter = _reader.GetString(offset + 13);
            ReadEntityBase(l, offset + 14);

            // The address object is filled only when the location has an AddressID and the LEFT
            // JOIN found a matching row. If a.AddressID comes back NULL, AddressObject stays
            // unset.
            if (!_reader.IsDBNull(offset + 23))
            {
                var addressID = _reader.GetInt64(offset + 23);
                if (!_reader.IsDBNull(offset + 24))
                    l.AddressObject = loadAddress(offset + 24);
            }

            return l;
        }

        /// <summary>
        /// Uses GetLocations with includeDeleted false, so a location that is marked deleted or
        /// missing gives null rather than an object.
        /// </summary>
        public Location GetLocation(long locID)
        {
            var l = GetLocations(locID, null, null,false,null,null);
            if (l.Count > 0)
                return l[0];
            return null;
        }

        public Location GetLocation(string importKey)
        {
            // This guard is needed. GetLocations would skip the import-key filter for an empty key
            // and return the first non-deleted location instead of none.
            if (string.IsNullOrEmpty(importKey))
                return null;
            var l = GetLocations(null, importKey, null,false,null,null);
            if (l.Count > 0)
                return l[0];
            return null;
        }

        /// <summary>
        /// Returns only the columns needed for geofence checks, for non-deleted locations that have
        /// either a radius around non-zero coordinates or a geofence string. A location at exactly
        /// 0 longitude or 0 latitude with only a radius is left out, because 0 counts as having no
        /// position.
        /// </summary>
        public List<Location> GetLocationGeofences()
        {
            List<Location> list = new List<Location>();
            DbCommand c = _db.CreateCommand("SELECT l.LocationID,l.Longitude,l.Latitude,l.Geofence,l.GeofenceRadius,l.StartDate,l.EndDate FROM Location l WHERE l.Status <> " + ((byte)StatusValues.svDeleted).ToString()
                + " AND ((l.Longitude <> 0 AND l.Latitude <> 0 AND NOT l.GeofenceRadius IS NULL) OR " 
                + " (NOT l.Geofence IS NULL))");

            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                Location l = new Location();
                l.LocationID = _reader.GetInt64(0);
                l.Longitude = _reader.GetDouble(1);
                l.Latitude = _reader.GetDouble(2);
                if (!_reader.IsDBNull(3))
                    l.Geofence = _reader.GetString(3);
                if (!_reader.IsDBNull(4))
                    l.GeofenceRadius = _reader.GetDouble(4);
                if (!_reader.IsDBNull(5))
                    l.StartDate = _reader.GetDateTimeUTC(5);
                if (!_reader.IsDBNull(6))
                    l.EndDate = _reader.GetDateTimeUTC(6);
                
                list.Add(l);
            }
            _reader.Close();
            return list;
        }

        /// <summary>
        /// The filters exclude each other, in priority order: locID, then importKey, then version
        /// (rows with Version greater than the given value). For example, if locID is 5 and
        /// importKey is "A", only LocationID = 5 is used. With includeDeleted true and no filter,
        /// no WHERE is added and all rows are returned.
        /// </summary>
        public List<Location> GetLocations(long? locID, string importKey, long? version, bool includeDeleted,
            List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Location> list = new List<Location>();
            DbCommand c = _db.CreateCommand("SELECT l.LocationID,l.Name,l.Description,l.Longitude,l.Latitude,l.Geofence,l.GeofenceRadius,l.MapOverlay,l.Address,l.StartDate,l.EndDate,l.LocationType,l.ContactPerson,l.CostCenter,l.ImportKey,l.Status,l.Version,l.CreatedAt,l.CreatedBy,l.DeletedAt,l.DeletedBy,l.ModifiedAt,l.ModifiedBy,l.AddressID, a.AddressID,a.Company,a.Title,a.Salutation,a.FirstName,a.LastName,a.Street,a.ZIP,a.City,a.Country,a.Comment " + 
                                        " FROM Location l LEFT JOIN Address a ON l.AddressID = a.AddressID ");
            // The trailing space after the FROM clause, and after this status test, keeps the
            // appended "WHERE" and " AND " pieces from running into the preceding text.
            string where = (includeDeleted ? "" : "l.Status <> " + ((byte)StatusValues.svDeleted).ToString() + " ");
            if (locID != null)
            {
                where += (where != "" ? " AND " : "") + "l.LocationID = @id";
                _db.AddParameter(c, "id", locID.Value);
            }
            else if (!String.IsNullOrEmpty(importKey))
            {
                where += (where != "" ? " AND " : "") + "l.ImportKey = @importKey";
                _db.AddParameter(c, "importKey", importKey);
            }
            else if (version != null)
            {
                where += (where != "" ? " AND " : "") + "l.Version > @version";
                _db.AddParameter(c, "version", version.Value);
            }
            if (where != "")
                c.CommandText += "WHERE " + where;

            // The ORDER BY and limit text is appended after the WHERE clause, in that order. Both
            // come from helpers, and a null limit adds nothing.
            c.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
                c.CommandText += limit.SQL;


            // ITEMS
            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                // Offset 0 because the location columns open the SELECT list. loadLocation then
                // reaches the address columns at offset 24.
                Location l = loadLocation(0);
                list.Add(l);
            }
            _reader.Close();
            return list;
        }

       public bool InsertLocation(ref Location loc)
        {
            // In cache mode the audit stamps already on loc are stored unchanged. Otherwise
            // creation and modification are both stamped with the same UTC time and the current
            // user.
            if (!Database.IsCacheDB)
            {
                loc.CreatedAt = DateTime.UtcNow;
                loc.ModifiedAt = loc.CreatedAt;
                loc.CreatedBy = CurrentUserID;
                loc.ModifiedBy = CurrentUserID;
            }

            // Only the cache database receives an explicit LocationID, taken from the object. In
            // the other mode the column is left out and the database assigns it.
            DbCommand c = _db.CreateCommand("INSERT INTO Location (" + (Database.IsCacheDB ? "LocationID," : "") 
                + "Name,Description,Longitude,Latitude,Geofence,GeofenceRadius,MapOverlay,Address,StartDate,EndDate,LocationType,ContactPerson,CostCenter,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy,AddressID) "
                + "VALUES (" + (Database.IsCacheDB ? "@LocationID," : "") + "@Name,@Description,@Longitude,@Latitude,@Geofence,@GeofenceRadius,@MapOverlay,@Address,@StartDate,@EndDate,@LocationType,@ContactPerson,@CostCenter,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy,@AddressID)");
            if (Database.IsCacheDB)
                _db.AddParameter(c, "LocationID", loc.LocationID);
            _db.AddParameter(c, "Name", loc.Name);
            _db.AddParameter(c, "Description", loc.Description);
            _db.AddParameter(c, "Longitude", loc.Longitude);
            _db.AddParameter(c, "Latitude", loc.Latitude);
            if (loc.Geofence != null)
                _db.AddParameter(c, "Geofence", loc.Geofence);
            else
                _db.AddParameter(c, "Geofence", System.DBNull.Value);
            if (loc.GeofenceRadius != null)
                _db.AddParameter(c, "GeofenceRadius", loc.GeofenceRadius.Value);
            else
                _db.AddParameter(c, "GeofenceRadius", System.DBNull.Value);
            // A blank or whitespace-only MapOverlay is stored as NULL, unlike ImportKey, which
            // turns null into an empty string.
            if (!string.IsNullOrWhiteSpace(loc.MapOverlay))
                _db.AddParameter(c, "MapOverlay", loc.MapOverlay);
            else
                _db.AddParameter(c, "MapOverlay", System.DBNull.Value);
            _db.AddParameter(c, "Address", loc.Address);
            if (loc.StartDate != null)
                _db.AddParameter(c, "StartDate", loc.StartDate.Value);
            else
                _db.AddParameter(c, "StartDate", System.DBNull.Value);
            if (loc.EndDate != null)
                _db.AddParameter(c, "EndDate", loc.EndDate.Value);
            else
                _db.AddParameter(c, "EndDate", System.DBNull.Value);
            _db.AddParameter(c, "LocationType", loc.LocationType);
            _db.AddParameter(c, "ContactPerson", loc.ContactPerson);
            _db.AddParameter(c, "CostCenter", loc.CostCenter);
            _db.AddParameter(c, "ImportKey", loc.ImportKey == null ? "" : loc.ImportKey);
            _db.AddParameter(c, "Status", (byte)loc.Status);
            _db.AddParameter(c, "Version", loc.Version);
            _db.AddParameter(c, "CreatedAt", loc.CreatedAt);
            _db.AddParameter(c, "CreatedBy", loc.CreatedBy);
            _db.AddParameter(c, "ModifiedAt", loc.ModifiedAt);
            _db.AddParameter(c, "ModifiedBy", loc.ModifiedBy);
            // The address link is written only for an address that already has a positive ID. The
            // address row must therefore be saved before the location, or the link is stored as
            // NULL.
            if (loc.AddressObject != null && loc.AddressObject.AddressID > 0)
                _db.AddParameter(c, "AddressID", loc.AddressObject.AddressID);
            else
                _db.AddParameter(c, "AddressID", System.DBNull.Value);

            // After a successful insert outside cache mode, the new identity is read back into
            // loc. That is why loc is passed by ref and why callers can use loc.LocationID
            // afterwards.
            if (c.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                    loc.LocationID = _db.getIdentity(c, "LocationID", "Location");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rewrites every data column of the row matching loc.LocationID, but never CreatedAt or
        /// CreatedBy. It returns false when no row matches that ID.
        /// </summary>
        public bool UpdateLocation(ref Location loc)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand c = _db.CreateCommand("UPDATE Location SET Name=@Name,Description=@Description,Longitude=@Longitude,Latitude=@Latitude,Geofence=@Geofence,GeofenceRadius=@GeofenceRadius,MapOverlay=@MapOverlay,Address=@Address,StartDate=@StartDate,EndDate=@EndDate,LocationType=@LocationType,ContactPerson=@ContactPerson,CostCenter=@CostCenter,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy,AddressID=@AddressID WHERE LocationID = @id");
            _db.AddParameter(c, "Name", loc.Name);
            _db.AddParameter(c, "Description", loc.Description);
            _db.AddParameter(c, "Longitude", loc.Longitude);
            _db.AddParameter(c, "Latitude", loc.Latitude);
            if (loc.Geofence != null)
                _db.AddParameter(c, "Geofence", loc.Geofence);
            else
                _db.AddParameter(c, "Geofence", System.DBNull.Value);
            if (loc.GeofenceRadius != null)
                _db.AddParameter(c, "GeofenceRadius", loc.GeofenceRadius.Value);
            else
                _db.AddParameter(c, "GeofenceRadius", System.DBNull.Value);
            if (!string.IsNullOrWhiteSpace(loc.MapOverlay))
                _db.AddParameter(c, "MapOverlay", loc.MapOverlay);
            else
                _db.AddParameter(c, "MapOverlay", System.DBNull.Value);
            _db.AddParameter(c, "Address", loc.Address);
            if (loc.StartDate != null)
                _db.AddParameter(c, "StartDate", loc.StartDate.Value);
            else
                _db.AddParameter(c, "StartDate", System.DBNull.Value);
            if (loc.EndDate != null)
                _db.AddParameter(c, "EndDate", loc.EndDate.Value);
            else
                _db.AddParameter(c, "EndDate", System.DBNull.Value);
            _db.AddParameter(c, "LocationType", loc.LocationType);
            _db.AddParameter(c, "ContactPerson", loc.ContactPerson);
            _db.AddParameter(c, "CostCenter", loc.CostCenter);
            _db.AddParameter(c, "ImportKey", loc.ImportKey == null ? "" : loc.ImportKey);
            _db.AddParameter(c, "Status", (byte)loc.Status);
            _db.AddParameter(c, "Version", loc.Version);
            // Outside cache mode the stored modification stamp is this call's time and user, not
            // the object's values. The object receives the same values only after the update has
            // affected a row.
            _db.AddParameter(c, "ModifiedAt", Database.IsCacheDB ? loc.ModifiedAt : now);
            _db.AddParameter(c, "ModifiedBy", Database.IsCacheDB ? loc.ModifiedBy : CurrentUserID);
            if (loc.AddressObject != null && loc.AddressObject.AddressID > 0)
                _db.AddParameter(c, "AddressID", loc.AddressObject.AddressID);
            else
                _db.AddParameter(c, "AddressID", System.DBNull.Value);
            _db.AddParameter(c, "id", loc.LocationID);
            if (c.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    loc.ModifiedAt = now;
                    loc.ModifiedBy = CurrentUserID;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works only on the cache database; elsewhere it returns false and deletes nothing. The
        /// Address and FileReference deletes select their IDs through Location and Document rows,
        /// so they must run before those rows are removed. Any exception is swallowed and reported
        /// as false, and statements that already ran are not undone by this method.
        /// </summary>
        public bool ClearLocations()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    _db.CreateCommand("DELETE FROM Address WHERE AddressID IN (SELECT AddressID FROM Location)").ExecuteNonQuery();
                    _db.CreateCommand("DELETE FROM LocationRights").ExecuteNonQuery();
                    _db.CreateCommand("DELETE FROM Location_Contact").ExecuteNonQuery();
                    _db.CreateCommand("DELETE FROM Location_NavPoint").ExecuteNonQuery();
                    _db.CreateCommand("DELETE FROM Location_AttributeType").ExecuteNonQuery();

                    // One command object is reused for the remaining statements by changing its
                    // CommandText. This works because none of them binds parameters.
                    DbCommand c = _db.CreateCommand("DELETE FROM Location");
                    c.ExecuteNonQuery();
                    c.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etLocation).ToString();
                    c.ExecuteNonQuery();
                    c.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etLocation).ToString() + ")";
                    c.ExecuteNonQuery();
                    c.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etLocation).ToString();
                    c.ExecuteNonQuery();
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
        /// In cache mode the location and all its dependent rows are physically removed, with the
        /// Address and FileReference deletes again placed before the rows their subqueries read. In
        /// the other mode the row is only marked deleted.
        /// </summary>
        public bool DeleteLocation(ref Location loc)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand c = _db.CreateCommand("DELETE FROM Address WHERE AddressID IN (SELECT AddressID FROM Location WHERE LocationID = @id)");
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c = _db.CreateCommand("DELETE FROM LocationRights WHERE LocationID = @id");
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c = _db.CreateCommand("DELETE FROM Location_Contact WHERE LocationID = @id");
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c = _db.CreateCommand("DELETE FROM Location_NavPoint WHERE LocationID = @id");
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c = _db.CreateCommand("DELETE FROM Location_AttributeType WHERE LocationID = @id");
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c = _db.CreateCommand("DELETE FROM Location WHERE LocationID = @id");
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    // From here on the same command is reused with new text. Its parameters are
                    // cleared before id is bound again, so the parameter is not added twice.
                    c.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etLocation).ToString() + " AND EntityID = @id";
                    c.Parameters.Clear();
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etLocation).ToString() + " AND EntityID = @id)";
                    c.Parameters.Clear();
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                    c.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etLocation).ToString() + " AND EntityID = @id";
                    c.Parameters.Clear();
                    _db.AddParameter(c, "id", loc.LocationID);
                    c.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }

            // Soft delete: sets the deleted status and stamps the current UTC time and user. The
            // Version column is written with loc.Version as passed in, and the stamps are copied
            // to loc only if a row was updated.
            DateTime now = DateTime.UtcNow;
            DbCommand d = _db.CreateCommand("UPDATE Location SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)StatusValues.svDeleted).ToString() + " WHERE LocationID = @id");
            _db.AddParameter(d, "DeletedAt", now);
            _db.AddParameter(d, "DeletedBy", CurrentUserID);
            _db.AddParameter(d, "Version", loc.Version);
            _db.AddParameter(d, "id", loc.LocationID);
            if (d.ExecuteNonQuery() > 0)
            {
                loc.DeletedAt = now;
                loc.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads seven columns by position, so it relies on Location_Contact.Columns listing these
        /// fields in this order.
        /// </summary>
        Location_Contact loadLocation_Contact(int offset)
        {
            return new Location_Contact()
            {
                Location_ContactID = _reader.GetInt64(offset + 0),
                LocationID = _reader.GetInt64(offset + 1),
                Position = _reader.GetInt32(offset + 2),
                UserID = _reader.GetInt64(offset + 3),
                UserFunction = _reader.GetInt32(offset + 4),
                ImportKey = _reader.GetString(offset + 5),
                UserRole = _reader.GetString(offset + 6)
            };
        }

        public List<Location_Contact> GetLocation_Contacts(long locationID, bool excludeInvalidUsers)
        {
            List<Location_Contact> list = new List<Location_Contact>();
            DbCommand c = _db.CreateCommand();
            // When excludeInvalidUsers is true, the inner join drops contacts whose UserID has no
            // row in the user table. Results are ordered by Position.
            c.CommandText = "SELECT " + CombColumns(Location_Contact.Columns, "lc")
                + " FROM " + Location_Contact.TableName + " lc " 
                + (excludeInvalidUsers ? " JOIN " + User.TableName + " u ON u.UserID = lc.UserID " : "")
                + " WHERE lc.LocationID = @id ORDER BY lc.Position";
            _db.AddParameter(c, "id", locationID);

            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                Location_Contact f = loadLocation_Contact(0);

                list.Add(f);
            }

            _reader.Close();

            return list;
        }

        /// <summary>
        /// Null ImportKey and UserRole are stored as empty strings. The primary key is written only
        /// in cache mode and is read back from the identity otherwise.
        /// </summary>
        public bool InsertLocation_Contact(ref Location_Contact f)
        {
            DbCommand c = _db.CreateCommand("INSERT INTO " + Location_Contact.TableName + " (" + (Database.IsCacheDB ? "Location_ContactID," : "") + "LocationID,Position,UserID,UserFunction,ImportKey,UserRole) ");
            c.CommandText += "VALUES (" + (Database.IsCacheDB ? "@Location_ContactID," : "") + "@LocationID,@Position,@UserID,@UserFunction,@ImportKey,@UserRole)";
            if (Database.IsCacheDB)
                _db.AddParameter(c, "Location_ContactID", f.Location_ContactID);
            _db.AddParameter(c, "LocationID", f.LocationID);
            _db.AddParameter(c, "Position", f.Position);
            _db.AddParameter(c, "UserID", f.UserID);
            _db.AddParameter(c, "UserFunction", f.UserFunction);
            _db.AddParameter(c, "ImportKey", f.ImportKey == null ? "" : f.ImportKey);
            _db.AddParameter(c, "UserRole", f.UserRole == null ? "" : f.UserRole);

            if (c.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                    f.Location_ContactID = _db.getIdentity(c, "Location_ContactID", Location_Contact.TableName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// LocationID is not part of the SET list, so an update cannot move a contact to another
        /// location. Returns false when no row has the given ID.
        /// </summary>
        public bool UpdateLocation_Contact(ref Location_Contact f)
        {
            DbCommand c = _db.CreateCommand("UPDATE " + Location_Contact.TableName + " SET Position=@Position,UserID=@UserID,UserFunction=@UserFunction,ImportKey=@ImportKey,UserRole=@UserRole WHERE Location_ContactID = @id");
            _db.AddParameter(c, "Position", f.Position);
            _db.AddParameter(c, "UserID", f.UserID);
            _db.AddParameter(c, "UserFunction", f.UserFunction);
            _db.AddParameter(c, "ImportKey", f.ImportKey == null ? "" : f.ImportKey);
            _db.AddParameter(c, "UserRole", f.UserRole == null ? "" : f.UserRole);
            _db.AddParameter(c, "id", f.Location_ContactID);
            if (c.ExecuteNonQuery() > 0)
                return true;
            return false;
        }

        public void DeleteLocation_Contact(long id)
        {
            DbCommand c = _db.CreateCommand("DELETE FROM " + Location_Contact.TableName + " WHERE Location_ContactID = @id");
            _db.AddParameter(c, "id", id);
            c.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes all contacts of one location at once.
        /// </summary>
        public void DeleteLocation_ContactByLocationID(long id)
        {
            DbCommand c = _db.CreateCommand("DELETE FROM " + Location_Contact.TableName + " WHERE LocationID = @id");
            _db.AddParameter(c, "id", id);
            c.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads seven columns by position, which must match the order of Location_NavPoint.Columns
        /// used in the SELECT below.
        /// </summary>
        Location_NavPoint loadLocation_NavPoint(int offset)
        {
            return new Location_NavPoint()
            {
                Location_NavPointID = _reader.GetInt64(offset + 0),
                LocationID = _reader.GetInt64(offset + 1),
                Sort = _reader.GetInt32(offset + 2),
                Name = _reader.GetString(offset + 3),
                ShortName = _reader.GetString(offset + 4),
                Longitude = _reader.GetDouble(offset + 5),
                Latitude = _reader.GetDouble(offset + 6)
            };
        }

        /// <summary>
        /// Returns the navigation points of one location ordered by Sort, or an empty list if there
        /// are none.
        /// </summary>
        public List<Location_NavPoint> GetLocation_NavPoints(long locationID)
        {
            List<Location_NavPoint> list = new List<Location_NavPoint>();
            DbCommand c = _db.CreateCommand("SELECT " + CombColumns(Location_NavPoint.Columns)
                + " FROM " + Location_NavPoint.TableName + " WHERE LocationID = @id"
                + " ORDER BY Sort");
            _db.AddParameter(c, "id", locationID);

            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                Location_NavPoint f = loadLocation_NavPoint(0);

                list.Add(f);
            }

            _reader.Close();

            return list;
        }

        /// <summary>
        /// Follows the same pattern as the contact insert: the caller's ID is used in cache mode,
        /// and the identity is read back through Location_NavPoint.PrimaryKey otherwise.
        /// </summary>
        public bool InsertLocation_NavPoint(ref Location_NavPoint f)
        {
            DbCommand c = _db.CreateCommand("INSERT INTO " + Location_NavPoint.TableName + " (" + (Database.IsCacheDB ? "Location_NavPointID," : "") + "LocationID,Sort,Name,ShortName,Longitude,Latitude) ");
            c.CommandText += "VALUES (" + (Database.IsCacheDB ? "@Location_NavPointID," : "") + "@LocationID,@Sort,@Name,@ShortName,@Longitude,@Latitude)";
            if (Database.IsCacheDB)
                _db.AddParameter(c, "Location_NavPointID", f.Location_NavPointID);
            _db.AddParameter(c, "LocationID", f.LocationID);
            _db.AddParameter(c, "Sort", f.Sort);
            _db.AddParameter(c, "Name", f.Name);
            _db.AddParameter(c, "ShortName", f.ShortName);
            _db.AddParameter(c, "Longitude", f.Longitude);
            _db.AddParameter(c, "Latitude", f.Latitude);

            if (c.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                    f.Location_NavPointID = _db.getIdentity(c, Location_NavPoint.PrimaryKey, Location_NavPoint.TableName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Like the contact update, it leaves LocationID unchanged and returns false when no row
        /// has the given key.
        /// </summary>
        public bool UpdateLocation_NavPoint(ref Location_NavPoint f)
        {
            DbCommand c = _db.CreateCommand("UPDATE " + Location_NavPoint.TableName 
                + " SET Sort=@Sort,Name=@Name,ShortName=@ShortName,Longitude=@Longitude,Latitude=@Latitude WHERE " + Location_NavPoint.PrimaryKey + " = @id");
            _db.AddParameter(c, "Sort", f.Sort);
            _db.AddParameter(c, "Name", f.Name);
            _db.AddParameter(c, "ShortName", f.ShortName);
            _db.AddParameter(c, "Longitude", f.Longitude);
            _db.AddParameter(c, "Latitude", f.Latitude);
            _db.AddParameter(c, "id", f.Location_NavPointID);
            if (c.ExecuteNonQuery() > 0)
                return true;
            return false;
        }
    }
}
