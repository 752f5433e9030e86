/*
 * Maps rows of the location attribute-type, location-rights, order and order-item tables to
 * business objects and writes them back. Every query runs through the shared _db helper and reads
 * results via the shared _reader field. Each Get method assigns _reader, walks it with a private
 * load method that reads columns by fixed offsets, and closes it before returning, so only one
 * read can be open at a time. Inserts and updates branch on Database.IsCacheDB: a cache database
 * takes primary keys and audit fields from the object, while the other database generates the key
 * and the audit values are stamped here. Deleting an order is a physical delete in the cache
 * database and a status-based soft delete in a transaction otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Security;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// This reader class converts DB stored BO in SmartDispoObjects
    /// </summary>
    public partial class BOReader : IDisposable
    {
        #region Location_NavPoint

        /// <summary>
        /// Deletes the specified entry in the Location_NavPoint table.
        /// Uses the primary key of the Location_NavPoint object for
        /// calling the method
        /// </summary>
        public void DeleteLocation_NavPoint(long id)
        {
            // Deletes the single row whose primary key equals id; the key column and table name
            // come from the Location_NavPoint type, and the value is passed as a parameter.
            DbCommand cmd = _db.CreateCommand(
                "DELETE FROM " + Location_NavPoint.TableName
                + " WHERE " + Location_NavPoint.PrimaryKey + " = @id");
            _db.AddParameter(cmd, "id", id);
            // The affected-row count is discarded, so an id that matches nothing simply deletes
            // nothing and the caller gets no signal.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every nav point belonging to one location by filtering on LocationID rather than
        /// the primary key; zero, one or many rows may go.
        /// </summary>
        public void DeleteLocation_NavPointByLocationID(long id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + Location_NavPoint.TableName + " WHERE LocationID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        #endregion

        /// <summary>
        /// Builds one Location_AttributeType from the current _reader row; offset lets the same
        /// mapping read columns that start later in a wider row, and positions 0 to 4 must match
        /// the column order of the SELECT that produced the row.
        /// </summary>
        private Location_AttributeType loadLocation_AttributeType(int offset)
        {
            return new Location_AttributeType
            {
                Location_AttributeTypeID = _reader.GetInt64(offset + 0),
                LocationID = _reader.GetInt64(offset + 1),
                Sort = _reader.GetInt32(offset + 2),
                AttributeTypeID = _reader.GetInt64(offset + 3),
                Mandatory = _reader.GetBoolean(offset + 4)
            };
        }


        #region Location_AttributeType

        /// <summary>
        /// Returns the Location_AttributeType based on the foreign key
        /// LocationID</summary>
        public List<Location_AttributeType> GetLocation_AttributeTypes(long locationID)
        {
            List<Location_AttributeType> result = new List<Location_AttributeType>();

            // Rows come back in ascending Sort order, so the returned list keeps the configured
            // attribute order for the location; a location without rows yields an empty list, not
            // null.
            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(Location_AttributeType.Columns, null) + " FROM " + Location_AttributeType.TableName + " WHERE LocationID = @id ORDER BY Sort");
            _db.AddParameter(cmd, "id", locationID);

            // _reader is a class field shared by all read methods, so it must be closed before
            // another query on this reader object starts.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                result.Add(this.loadLocation_AttributeType(0));
            }
            // Closing here releases the reader so the next Get call can reuse the field.
            _reader.Close();

            return result;
        }


        /// <summary>
        /// Insert a new location_AttributeType in the database
        /// </summary>
        /// <returns>True, if insert was successfull otherwise false</returns>
        public bool InsertLocation_AttributeType(ref Location_AttributeType f)
        {
            // In the cache database the primary key is written explicitly from f, so the column
            // and parameter are added only in that case; otherwise the database assigns the key.
            DbCommand cmd = this._db.CreateCommand("INSERT INTO " + Location_AttributeType.TableName + " (" + (Database.IsCacheDB ? "Location_AttributeTypeID," : "") + "LocationID,Sort,AttributeTypeID,Mandatory) ");
            cmd.CommandText += "VALUES (" + (Database.IsCacheDB ? "@Location_AttributeTypeID," : "") + "@LocationID,@Sort,@AttributeTypeID,@Mandatory)";

            if (Database.IsCacheDB)
            {
                this._db.AddParameter(cmd, "Location_AttributeTypeID", f.Location_AttributeTypeID);
            }

            this._db.AddParameter(cmd, "LocationID", f.LocationID);
            this._db.AddParameter(cmd, "Sort", f.Sort);
            this._db.AddParameter(cmd, "AttributeTypeID", f.AttributeTypeID);
            this._db.AddParameter(cmd, "Mandatory", f.Mandatory);

            // A positive row count means the row was written; only then is the generated key
            // fetched, which is why f is passed by ref.
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // Outside the cache database the new identity value is read back and stored
                    // into f, so the caller's object carries the database key after a successful
                    // insert.
                    f.Location_AttributeTypeID = this._db.getIdentity(cmd, Location_AttributeType.PrimaryKey, Location_AttributeType.TableName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the database entry based on the Location_AttributeType object
        /// </summary>
        /// <returns>True, if row was updated otherwise false</returns>
        public bool UpdateLocation_AttributeType(ref Location_AttributeType f)
        {
            // LocationID is not in the SET list, so an update can change sort, type and mandatory
            // flag but cannot move the entry to another location.
            DbCommand cmd = _db.CreateCommand("UPDATE " + Location_AttributeType.TableName + " SET Sort=@Sort,AttributeTypeID=@AttributeTypeID,Mandatory=@Mandatory WHERE " + Location_AttributeType.PrimaryKey + " = @id");
            _db.AddParameter(cmd, "Sort", f.Sort);
            _db.AddParameter(cmd, "AttributeTypeID", f.AttributeTypeID);
            _db.AddParameter(cmd, "Mandatory", f.Mandatory);
            _db.AddParameter(cmd, "id", f.Location_AttributeTypeID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the specified entry in the Location_AttributeType table.
        /// Uses the primary key of the Location_AttributeType object for
        /// calling the method
        /// </summary>
        /// <param name="id">Primary key of the Location_AttributeType</param>
        public void DeleteLocation_AttributeType(long id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + Location_AttributeType.TableName + " WHERE " + Location_AttributeType.PrimaryKey + " = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes all attribute-type entries of one location through the LocationID column; like
        /// the other deletes it reports nothing.
        /// </summary>
        public void DeleteLocation_AttributeTypeByLocationID(long id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + Location_AttributeType.TableName + " WHERE LocationID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        #endregion

        /// <summary>
        /// Maps the current _reader row to LocationRights; Access is read as a 32-bit signed
        /// integer and cast to uint, so in the default unchecked context a stored -1 becomes
        /// 4294967295.
        /// </summary>
        private LocationRights loadLocationRights(int offset)
        {
            return new LocationRights
            {
                LocationRightsID = _reader.GetInt64(offset + 0),
                LocationID = _reader.GetInt64(offset + 1),
                Access = (uint)_reader.GetInt32(offset + 2),
                UserID = _reader.GetInt64(offset + 3)
            };
        }


        #region Locations_rights

        /// <summary>
        /// Returns the LocationRights based on the userID
        /// </summary>
        public List<LocationRights> GetLocationRights(long userID)
        {
            List<LocationRights> result = new List<LocationRights>();

            // Column order in this SELECT must stay in step with the offsets 0 to 3 in
            // loadLocationRights; a user without rights gets an empty list.
            DbCommand cmd = this._db.CreateCommand("SELECT LocationRightsID, LocationID, Access, UserID FROM LocationRights WHERE UserID = @id");
            this._db.AddParameter(cmd, "id", userID);

            this._reader = cmd.ExecuteReader();

            while (this._reader.Read())
            {
                result.Add(this.loadLocationRights(0));
            }
            this._reader.Close();

            return result;
        }


        /// <summary>
        /// Insert a new locationRights in the database
        /// </summary>
        /// <returns>True, if insert was successfull otherwise false</returns>
        public bool InsertLocationRights(ref LocationRights rr)
        {
            // Same cache-versus-generated key pattern as the attribute-type insert, with the table
            // and column names written literally instead of taken from type constants.
            DbCommand cmd = this._db.CreateCommand("INSERT INTO LocationRights (" + (Database.IsCacheDB ? "LocationRightsID," : "") + "LocationID, Access, UserID) VALUES (" + (Database.IsCacheDB ? "@LocationRightsID," : "") + "@LocationID, @Access, @UserID)");
            if (Database.IsCacheDB)
            {
                this._db.AddParameter(cmd, "LocationRightsID", rr.LocationRightsID);
            }
            this._db.AddParameter(cmd, "LocationID", rr.LocationID);
            this._db.AddParameter(cmd, "Access", rr.Access);
            this._db.AddParameter(cmd, "UserID", rr.UserID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The identity lookup receives the literal key column and table names, so
                    // renaming the table requires changing this call as well as the SQL above.
                    rr.LocationRightsID = this._db.getIdentity(cmd, "LocationRightsID", "LocationRights");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the database entry based on the LocationRights object
        /// </summary>
        /// <returns>True, if row was updated otherwise false</returns>
        public bool UpdateLocationRights(ref LocationRights rr)
        {
            // UserID is left out of the SET list, so a rights row always stays with the user it
            // was created for.
            DbCommand cmd = this._db.CreateCommand("UPDATE LocationRights SET LocationID=@LocationID, Access=@Access WHERE LocationRightsID = @id");
            this._db.AddParameter(cmd, "LocationID", rr.LocationID);
            this._db.AddParameter(cmd, "Access", rr.Access);
            this._db.AddParameter(cmd, "id", rr.LocationRightsID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the specified entry in the LocationRights table.
        /// Uses the primary key of the LocationRights object for
        /// calling the method
        /// </summary>
        /// <param name="id">Primary key of the LocationRights</param>
        public void DeleteLocationRights(long id)
        {
            DbCommand cmd = this._db.CreateCommand("DELETE FROM LocationRights WHERE LocationRightsID = @id");
            this._db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }
        #endregion


        #region Order

        /// <summary>
        /// Maps one row of the order SELECT to an Order; offsets follow that SELECT's column list
        /// exactly, and nullable date and user columns are only assigned when not DBNull.
        /// </summary>
        private Order loadOrder(int offset)
        {
            Order o = new Order();
            o.OrderID = this._reader.GetInt64(offset + 0);
            o.Name = this._reader.GetString(offset + 1);
            o.Type = this._reader.GetInt32(offset + 2);
            o.IsTemplate = this._reader.GetBoolean(offset + 3);
            o.LocationID = this._reader.GetInt64(offset + 4);
            // Offset 5 is o.AddressID; it is skipped here because the address, including its ID,
            // is read from the joined address columns further on.
            o.OrdererID = this._reader.GetInt64(offset + 6);

            if (!this._reader.IsDBNull(offset + 7)) o.StartDate = this._reader.GetDateTimeUTC(offset + 7);
            if (!this._reader.IsDBNull(offset + 8)) o.EndDate = this._reader.GetDateTimeUTC(offset + 8);

            o.Comment = this._reader.GetString(offset + 9);

            if (!this._reader.IsDBNull(offset + 10)) o.CancelledAt = this._reader.GetDateTimeUTC(offset + 10);
            if (!this._reader.IsDBNull(offset + 11)) o.CancelledBy = this._reader.GetInt64(offset + 11);
            if (!this._reader.IsDBNull(offset + 12)) o.CompletedAt = this._reader.GetDateTimeUTC(offset + 12);
            o.Immutable = this._reader.GetBoolean(13);
            // Columns 14 to 22 (ImportKey, Status, Version, CreatedAt, CreatedBy, DeletedAt,
            // DeletedBy, ModifiedAt, ModifiedBy) are nine columns handed to the shared entity-base
            // reader, which is why the address block starts at 14 + 9 = 23.
            this.ReadEntityBase(o, offset + 14);
            // The address starts at column 23 with a.AddressID; because the join is a LEFT JOIN
            // these columns can be null for an order without a matching address.
            o.Address = this.loadAddress(offset + 23);
            return o;
        }

        /// <summary>
        /// Looks up one order by key through GetOrders and returns the first match or null.
        /// </summary>
        public Order GetOrder(long orderID)
        {
            // includeDeleted is false, so a soft-deleted order is reported as null just like a
            // missing one.
            List<Order> result = this.GetOrders(orderID, null, null, null, null, false, null, null);
            if (result.Count > 0)
                return result[0];
            return null;
        }

        /// <summary>
        /// Return the Orders matching the given filter criteria
        /// </summary>
        public List<Order> GetOrders(long? orderID, bool? completed, DateTime? startCompletedAt, bool? selectTemplates, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Order> result = new List<Order>();
            DbCommand cmd = _db.CreateCommand("SELECT o.OrderID,o.Name,o.Type,o.IsTemplate,o.LocationID,o.AddressID,o.OrdererID,o.StartDate,o.EndDate,o.Comment,o.CancelledAt,o.CancelledBy,o.CompletedAt,o.Immutable,o.ImportKey,o.Status,o.Version,o.CreatedAt,o.CreatedBy,o.DeletedAt,o.DeletedBy,o.ModifiedAt,o.ModifiedBy, a.AddressID,a.Company,a.Title,a.Salutation,a.FirstName,a.LastName,a.Street,a.ZIP,a.City,a.Country,a.Comment FROM " + EscapeName("Order") + " o LEFT JOIN Address a ON o.AddressID = a.AddressID ");
            // Unless deleted rows are requested, the clause starts with a status filter that
            // excludes soft-deleted orders; every later condition prefixes " AND " only when the
            // clause is already non-empty.
            string whereClause = !includeDeleted ? "o.Status <> " + ((int)StatusValues.svDeleted).ToString() + " " : "";

            // orderID, version and completed are mutually exclusive: an order ID wins over a
            // version, and a version wins over the completion filter, so with both orderID and
            // version set only the ID is used.
            if (orderID != null)
            {
                whereClause += (whereClause != "" ? " AND " : "") + "o.OrderID = @id";
                _db.AddParameter(cmd, "id", orderID.Value);
            }
            else if (version != null)
            {
                // Returns orders whose Version is greater than the given value, which lets a
                // caller fetch only rows that changed after a known version.
                whereClause += (whereClause != "" ? " AND " : "") + "o.Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }
            else if (completed.HasValue)
            {
                // completed = false selects open orders; completed = true with a start date
                // selects orders completed on or after it; completed = true without a start date
                // selects every completed order.
                if (!completed.Value)
                    whereClause += (whereClause != "" ? " AND " : "") + "o.CompletedAt IS NULL";
                else if (startCompletedAt != null)
                {
                    whereClause += (whereClause != "" ? " AND " : "") + "o.CompletedAt >= @completedAt";
                    _db.AddParameter(cmd, "completedAt", startCompletedAt.Value);
                }
                else
                    whereClause += (whereClause != "" ? " AND " : "") + "(NOT o.CompletedAt IS NULL)";
            }

            // The template filter is combined with whichever filter was chosen above and is
            // written as a literal 1 or 0 rather than a parameter.
            if (selectTemplates != null)
                whereClause += (whereClause != "" ? " AND " : "") + "o.IsTemplate = " + (selectTemplates.Value ? "1" : "0");

            // The base SELECT ends in a space, so WHERE can be appended directly; with no
            // conditions, as when includeDeleted is true and no filter is given, no WHERE is
            // added.
            if (whereClause != "")
                cmd.CommandText += "WHERE " + whereClause;

            // Ordering and the row limit are appended after the WHERE clause, so the limit applies
            // to the already filtered and sorted rows.
            cmd.CommandText += this.BuildOrderBy(orderBy, null);

            if (limit != null)
                cmd.CommandText += limit.SQL;

            // Every row is mapped starting at offset 0, matching the column order of the SELECT
            // built above.
            this._reader = cmd.ExecuteReader();

            while (this._reader.Read())
            {
                result.Add(this.loadOrder(0));
            }
            this._reader.Close();

            return result;
        }

        /// <summary>
        /// Insert a new order in the database
        /// </summary>
        /// <returns>True, if insert was successfull otherwise false</returns>
        public bool InsertOrder(ref Order order)
        {
            // set creation and modification data in remote DB
            if (!Database.IsCacheDB)
            {
                // Only outside the cache database are creation and modification stamped here, with
                // one UTC timestamp used for both so a new order has CreatedAt equal to
                // ModifiedAt; a cache insert keeps whatever audit values the object already holds.
                order.CreatedAt = DateTime.UtcNow;
                order.ModifiedAt = order.CreatedAt;
                order.CreatedBy = CurrentUserID;
                order.ModifiedBy = CurrentUserID;
            }

            // The SQL and the parameters below must list the same columns; the OrderID column and
            // parameter appear only for the cache database, where the key comes from the object.
            DbCommand cmd = this._db.CreateCommand("INSERT INTO " + EscapeName("Order") + " (" + (Database.IsCacheDB ? "OrderID," : "") + "Name,Type,IsTemplate,LocationID,AddressID,OrdererID,StartDate,EndDate,Comment,CancelledAt,CancelledBy,CompletedAt,Immutable,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES (" + (Database.IsCacheDB ? "@OrderID," : "") + "@Name,@Type,@IsTemplate,@LocationID,@AddressID,@OrdererID,@StartDate,@EndDate,@Comment,@CancelledAt,@CancelledBy,@CompletedAt,@Immutable,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

            if (Database.IsCacheDB)
            {
                this._db.AddParameter(cmd, "OrderID", order.OrderID);
            }
            this._db.AddParameter(cmd, "Name", order.Name);
            this._db.AddParameter(cmd, "Type", order.Type);
            this._db.AddParameter(cmd, "IsTemplate", order.IsTemplate);
            this._db.AddParameter(cmd, "LocationID", order.LocationID);
            // Only the ID of order.Address is stored; Address must therefore be set, and the
            // address record itself is not written by this method.
            this._db.AddParameter(cmd, "AddressID", order.Address.AddressID);
            this._db.AddParameter(cmd, "OrdererID", order.OrdererID);
            // Each nullable date or user field is sent as DBNull when empty, so the column is
            // stored as NULL rather than a default value.
            if (order.StartDate.HasValue)
                this._db.AddParameter(cmd, "StartDate", order.StartDate.Value);
            else
                this._db.AddParameter(cmd, "StartDate", DBNull.Value);
            if (order.EndDate.HasValue)
                this._db.AddParameter(cmd, "EndDate", order.EndDate.Value);
            else
                this._db.AddParameter(cmd, "EndDate", DBNull.Value);
            // A null comment is stored as an empty string; loadOrder reads the Comment column with
            // GetString, which does not accept DBNull.
            this._db.AddParameter(cmd, "Comment", (order.Comment == null ? "" : order.Comment));
            if (order.CancelledAt.HasValue)
                this._db.AddParameter(cmd, "CancelledAt", order.CancelledAt.Value);
            else
                this._db.AddParameter(cmd, "CancelledAt", DBNull.Value);
            if (order.CancelledBy.HasValue)
                this._db.AddParameter(cmd, "CancelledBy", order.CancelledBy.Value);
            else
                this._db.AddParameter(cmd, "CancelledBy", DBNull.Value);
            if (order.CompletedAt.HasValue)
                this._db.AddParameter(cmd, "CompletedAt", order.CompletedAt.Value);
            else
                this._db.AddParameter(cmd, "CompletedAt", DBNull.Value);
            this._db.AddParameter(cmd, "Immutable", order.Immutable);
            this._db.AddParameter(cmd, "ImportKey", (order.ImportKey == null ? "" : order.ImportKey));
            // The status is sent as a byte, the same cast the update uses.
            this._db.AddParameter(cmd, "Status", (byte)order.Status);
            this._db.AddParameter(cmd, "Version", order.Version);
            this._db.AddParameter(cmd, "CreatedAt", order.CreatedAt);
            this._db.AddParameter(cmd, "CreatedBy", order.CreatedBy);
            this._db.AddParameter(cmd, "ModifiedAt", order.ModifiedAt);
            this._db.AddParameter(cmd, "ModifiedBy", order.ModifiedBy);

            // After a successful insert outside the cache database the generated OrderID is read
            // back into the ref parameter.
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    order.OrderID = this._db.getIdentity(cmd, "OrderID", "Order");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the database entry based on the Order object
        /// </summary>
        /// <param name="order">Order object must contain a OrderID property loaded from the DB</param>
        /// <returns>True, if row was updated otherwise false</returns>
        public bool UpdateOrder(ref Order order)
        {
            // One UTC timestamp is taken up front so the value written to ModifiedAt and the value
            // copied back to the object are identical.
            DateTime version = DateTime.UtcNow;
            // CreatedAt and CreatedBy are not in the SET list, so an update never changes who
            // created the order or when.
            DbCommand cmd = _db.CreateCommand("UPDATE " + EscapeName("Order") + " SET Name=@Name,Type=@Type,IsTemplate=@IsTemplate,LocationID=@LocationID,AddressID=@AddressID,OrdererID=@OrdererID,StartDate=@StartDate,EndDate=@EndDate,Comment=@Comment,CancelledAt=@CancelledAt,CancelledBy=@CancelledBy,CompletedAt=@CompletedAt,Immutable=@Immutable,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE OrderID = @id");
            _db.AddParameter(cmd, "Name", order.Name);
            _db.AddParameter(cmd, "Type", order.Type);
            _db.AddParameter(cmd, "IsTemplate", order.IsTemplate);
            _db.AddParameter(cmd, "LocationID", order.LocationID);
            _db.AddParameter(cmd, "AddressID", order.Address.AddressID);
            _db.AddParameter(cmd, "OrdererID", order.OrdererID);
            if (order.StartDate.HasValue)
                _db.AddParameter(cmd, "StartDate", order.StartDate.Value);
            else
                _db.AddParameter(cmd, "StartDate", DBNull.Value);
            if (order.EndDate.HasValue)
                _db.AddParameter(cmd, "EndDate", order.EndDate.Value);
            else
                _db.AddParameter(cmd, "EndDate", DBNull.Value);
            _db.AddParameter(cmd, "Comment", (order.Comment == null ? "" : order.Comment));
            if (order.CancelledAt.HasValue)
                _db.AddParameter(cmd, "CancelledAt", order.CancelledAt.Value);
            else
                _db.AddParameter(cmd, "CancelledAt", DBNull.Value);
            if (order.CancelledBy.HasValue)
                _db.AddParameter(cmd, "CancelledBy", order.CancelledBy.Value);
            else
                _db.AddParameter(cmd, "CancelledBy", DBNull.Value);
            if (order.CompletedAt.HasValue)
                _db.AddParameter(cmd, "CompletedAt", order.CompletedAt.Value);
            else
                _db.AddParameter(cmd, "CompletedAt", DBNull.Value);
            _db.AddParameter(cmd, "Immutable", order.Immutable);
            _db.AddParameter(cmd, "ImportKey", (order.ImportKey == null ? "" : order.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)order.Status);
            _db.AddParameter(cmd, "Version", order.Version);
            // The cache database keeps the audit values carried by the object, while the other
            // database stamps the current time and the current user.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? order.ModifiedAt : version);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? order.ModifiedBy : CurrentUserID);

            _db.AddParameter(cmd, "id", order.OrderID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                // The object's audit fields are refreshed only when a row was updated and only
                // outside the cache database, keeping it in step with what was written.
                if (!Database.IsCacheDB)
                {
                    order.ModifiedAt = version;
                    order.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove all Orders from the DB (Should only be used for Cache DB)
        /// </summary>
        /// <returns>True, if the Orders where successfully deleted otherwise false</returns>
        public bool ClearOrders()
        {
            // Refuses to run outside the cache database and returns false without deleting
            // anything.
            if(!Database.IsCacheDB)
                return false;

            try {
                // Order items are cleared first, before the orders they belong to are removed.
                this.ClearOrderItems();

                DbCommand cmd;
                // Addresses are deleted while the orders still exist, because the subquery finds
                // them through the AddressID column of the order table.
                cmd = this._db.CreateCommand("DELETE FROM Address WHERE AddressID IN (SELECT AddressID FROM " + EscapeName("Order") + ")");
                cmd.ExecuteNonQuery();

                cmd = this._db.CreateCommand("DELETE FROM " + EscapeName("Order"));
                cmd.ExecuteNonQuery();

                // The command object is reused by changing CommandText; this works because none of
                // these statements carry parameters.
                cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etOrder).ToString();
                cmd.ExecuteNonQuery();

                // File references are removed through the Document table before the documents
                // themselves, since the subquery needs the document rows to find them.
                cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etOrder).ToString() + ")";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etOrder).ToString();
                cmd.ExecuteNonQuery();

            }
            catch (Exception)
            {
                // Any exception ends the method with false; the statements run outside any
                // transaction here, so deletions already executed stay in effect.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Remove the Order from the DB (Should only be used for Cache DB)
        /// </summary>
        /// <param name="order"></param>
        /// <returns>True, if the Order was successfully deleted otherwise false</returns>
        public bool DeleteOrder(ref Order order)
        {
            // In the cache database the order and its dependent rows are physically removed;
            // otherwise the code below marks the order as deleted inside a transaction.
            if (Database.IsCacheDB)
            {
                try
                {
                    bool success = true;
                    // Items are deleted one by one; because of the short-circuit in success &&
                    // ..., after the first failing item the remaining items are not attempted,
                    // e.g. with three items and the second failing, the third is never passed to
                    // DeleteOrderItem.
                    List<OrderItem> orderItemList = this.GetOrderItems(order.OrderID);
                    foreach(OrderItem itemIter in orderItemList)
                    {
                        OrderItem item = itemIter;
                        success = success && this.DeleteOrderItem(ref item);
                    }

                    if (success) {
                        DbCommand cmd;
                        // The order's address is removed before the order row, because the
                        // subquery finds it through that row.
                        cmd = this._db.CreateCommand("DELETE FROM Address WHERE AddressID IN (SELECT AddressID FROM " + EscapeName("Order") + " WHERE OrderID = @id)");
                        this._db.AddParameter(cmd, "id", order.OrderID);
                        cmd.ExecuteNonQuery();

                        cmd = this._db.CreateCommand("DELETE FROM " + EscapeName("Order") + " WHERE OrderID = @id");
                        this._db.AddParameter(cmd, "id", order.OrderID);
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etOrder).ToString() + " AND EntityID = @id";
                        // The same command is reused with new text, so its parameters are cleared
                        // first; otherwise a second @id parameter would be added to the command.
                        cmd.Parameters.Clear();
                        this._db.AddParameter(cmd, "id", order.OrderID);
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etOrder).ToString() + " AND EntityID = @id)";
                        cmd.Parameters.Clear();
                        this._db.AddParameter(cmd, "id", order.OrderID);
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etOrder).ToString() + " AND EntityID = @id";
                        cmd.Parameters.Clear();
                        this._db.AddParameter(cmd, "id", order.OrderID);
                        cmd.ExecuteNonQuery();
                    }
                    else
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }

            // In the non-cache path the item deletions and the order update run after
            // BeginTransaction and are committed or rolled back together.
            this._db.BeginTransaction();
            try
            {
                bool success = true;

                List<OrderItem> orderItemList = this.GetOrderItems(order.OrderID);
                foreach (OrderItem itemIter in orderItemList)
                {
                    OrderItem item = itemIter;
                    success = success && this.DeleteOrderItem(ref item);
                }

                if (success)
                {
                    DateTime version = DateTime.UtcNow;
                    // The order row is kept and only flagged: Status is set to the deleted value
                    // and DeletedAt, DeletedBy and Version are written, which is what the default
                    // status filter in GetOrders excludes.
                    DbCommand cmd = this._db.CreateCommand("UPDATE " + EscapeName("Order") + " SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)StatusValues.svDeleted).ToString() + " WHERE OrderID = @id");
                    this._db.AddParameter(cmd, "DeletedAt", version);
                    this._db.AddParameter(cmd, "DeletedBy", this.CurrentUserID);
                    this._db.AddParameter(cmd, "Version", order.Version);
                    this._db.AddParameter(cmd, "id", order.OrderID);
                    // If no row matched, or an item delete failed, the transaction is rolled
                    // back and the method returns false.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        order.DeletedAt = version;
                        order.DeletedBy = this.CurrentUserID;

                        this._db.CommitTransaction();
                        return true;
                    }
                }
                this._db.RollbackTransaction();
            }
            catch (Exception)
            {
                // An exception also triggers a rollback here.
                this._db.RollbackTransaction();
            }
            return false;
        }

        #endregion


        #region OrderItem

        /// <summary>
        /// Maps one order-item row to an OrderItem; optional IDs and dates are only assigned when
        /// the column is not DBNull, so they keep their default otherwise.
        /// </summary>
        private OrderItem loadOrderItem(int offset)
        {
            OrderItem o = new OrderItem();

            o.OrderItemID = this._reader.GetInt64(offset + 0);
            o.OrderID = this._reader.GetInt64(offset + 1);
            // Position is read as a string, so the column must hold text and must not be NULL.
            o.Position = this._reader.GetString(offset + 2);
            if (!this._reader.IsDBNull(offset + 3)) o.ItemID = this._reader.GetInt64(offset + 3);
            if (!this._reader.IsDBNull(offset + 4)) o.ItemType = this._reader.GetInt32(offset + 4);
            if (!this._reader.IsDBNull(offset + 5)) o.AssetID = this._reader.GetInt64(offset + 5);
            if (!this._reader.IsDBNull(offset + 6)) o.SchedulerID = this._reader.GetInt64(offset + 6);
            // Amount is read without a null check and must always hold an integer value.
            o.Amount = this._reader.GetInt32(offset + 7);
            if (!this._reader.IsDBNull(offset + 8)) o.StartDate = this._reader.GetDateTimeUTC(offset + 8);
            if (!this._reader.IsDBNull(offset + 9)) o.EndDate = this._reader.GetDateTimeUTC(offset + 9);
            o.Comment = this._reader.GetString(offset + 10);
            if (!this._reader.IsDBNull(offset + 11)) o.ScheduledAt = this._reader.GetDateTimeUTC(offset + 11);
            if (!this._reader.IsDBNull(offset + 12)) o.CompletedAt = this._reader.GetDateTimeUTC(offset + 12);
            if (!this._reader.IsDBNull(offset + 13)) o.CancelledAt = this._reader.GetDateTimeUTC(offset + 13);
            if (!this._reader.IsDBNull(offset + 14)) o.ScheduledBy = this._reader.GetInt64(offset + 14);
            if (!this._reader.IsDBNull(offset + 15)) o.CancelledBy = this._reader.GetInt64(offset + 15);
            if (!this._reader.IsDBNull(offset + 16)) o.CompletedBy = this._reader.GetInt64(offset + 16);
            o.Immutable = this._reader.GetBoolean(17);
            // The shared entity-base columns start at offset 18, right after the item's own
            // columns 0 to 17.
            this.ReadEntityBase(o, offset + 18);

            return o;
        }

        /// <summary>
        /// Returns the OrderItem based on the OrderItemID
        /// </summary>
        /// <returns>OrderItem instance, if the element was found otherwise null</returns>
        public OrderItem GetOrderItem(long orderItemID)
        {
            // Delegates to the six-argument GetOrderItems overload with the item ID as its first
            // argument and returns the first match or null.
            List<OrderItem> result = this.GetOrderItems(orderItemID, null, null, false, null, null);
            if (result.Count > 0)
                return result[0];
            return null;
        }

        /// <summary>
        /// Returns the OrderItem based on the OrderID
        /// </summary>
        public List<OrderItem> GetOrderItems(long orderID)
        {
            // Passes the order ID as the second argument of the six-argument overload, leaving the
            // other filters empty and deleted items excluded.
            return this.GetOrderItems(null, orderID, null, false, null, null);
        }

        #endregion
    }
}
