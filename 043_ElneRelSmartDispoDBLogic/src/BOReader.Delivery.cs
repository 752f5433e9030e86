/*
 * Persists deliveries, delivery items and documents through the shared _db connection, changing
 * behaviour on Database.IsCacheDB. On a cache database, rows carry the IDs and audit values
 * supplied by the caller. Deletions there remove rows physically, together with linked addresses,
 * attributes, documents and file references. On any other database, audit fields are stamped with
 * UTC now and CurrentUserID, new IDs come from getIdentity, and deletes only set the row's Status
 * to deleted. Readers run a query into the shared _reader field, map each row with a loader whose
 * column offsets follow the SELECT order, and close the reader before returning; deleting a
 * delivery first deletes its items through GetDeliveryItems and DeleteDeliveryItem.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	public partial class BOReader
    {

        /// <summary>
        /// Writes every column of the delivery row matched by DeliveryID and reports whether a row
        /// was affected. The WHERE matches on DeliveryID only, so Version is stored as given rather
        /// than compared. On a non-cache database the audit pair comes from UTC now and
        /// CurrentUserID and is copied back into the object only after a successful update, so a
        /// false result leaves the caller's object as it was.
        /// </summary>
        public bool UpdateDelivery(ref Delivery delivery)
        {
            // One timestamp is taken up front so the value written to the row and the value copied
            // back into the object are identical.
            DateTime now = DateTime.UtcNow;
            DbCommand cmd = _db.CreateCommand("UPDATE Delivery " +
                "SET DeliveryType=@DeliveryType,DeliveryTime=@DeliveryTime,Name=@Name,SourceLocationID=@SourceLocationID,DestinationLocationID=@DestinationLocationID,SourceAddressID=@SourceAddressID,DestinationAddressID=@DestinationAddressID," +
                "CompletedOn=@CompletedOn,CompletedBy=@CompletedBy,ConfirmedOn=@ConfirmedOn,ConfirmedBy=@ConfirmedBy,Comment=@Comment,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy " +
                "WHERE DeliveryID = @id");
            _db.AddParameter(cmd, "DeliveryType", (int)delivery.DeliveryType);
            _db.AddParameter(cmd, "DeliveryTime", delivery.DeliveryTime);
            // A null name becomes an empty string rather than a database NULL; Comment and
            // ImportKey below follow the same rule.
            _db.AddParameter(cmd, "Name", (delivery.Name == null ? "" : delivery.Name));

            // Nullable IDs and dates are sent as DBNull when empty, so an empty property clears
            // the column.
            if (delivery.SourceLocationID != null)
                _db.AddParameter(cmd, "SourceLocationID", delivery.SourceLocationID.Value);
            else
                _db.AddParameter(cmd, "SourceLocationID", DBNull.Value);

            if (delivery.DestinationLocationID != null)
                _db.AddParameter(cmd, "DestinationLocationID", delivery.DestinationLocationID.Value);
            else
                _db.AddParameter(cmd, "DestinationLocationID", DBNull.Value);

            // Address columns take the ID from the nested address objects; a null address clears
            // the link but does not delete any address row.
            if (delivery.SourceAddress != null)
                _db.AddParameter(cmd, "SourceAddressID", delivery.SourceAddress.AddressID);
            else
                _db.AddParameter(cmd, "SourceAddressID", DBNull.Value);

            if (delivery.DestinationAddress != null)
                _db.AddParameter(cmd, "DestinationAddressID", delivery.DestinationAddress.AddressID);
            else
                _db.AddParameter(cmd, "DestinationAddressID", DBNull.Value);

            if (delivery.CompletedOn != null)
                _db.AddParameter(cmd, "CompletedOn", delivery.CompletedOn.Value);
            else
                _db.AddParameter(cmd, "CompletedOn", DBNull.Value);

            if (delivery.CompletedBy != null)
                _db.AddParameter(cmd, "CompletedBy", delivery.CompletedBy.Value);
            else
                _db.AddParameter(cmd, "CompletedBy", DBNull.Value);

            if (delivery.ConfirmedOn != null)
                _db.AddParameter(cmd, "ConfirmedOn", delivery.ConfirmedOn.Value);
            else
                _db.AddParameter(cmd, "ConfirmedOn", DBNull.Value);

            if (delivery.ConfirmedBy != null)
                _db.AddParameter(cmd, "ConfirmedBy", delivery.ConfirmedBy.Value);
            else
                _db.AddParameter(cmd, "ConfirmedBy", DBNull.Value);
            _db.AddParameter(cmd, "Comment", (delivery.Comment == null ? "" : delivery.Comment));
            _db.AddParameter(cmd, "ImportKey", (delivery.ImportKey == null ? "" : delivery.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)delivery.Status);
            _db.AddParameter(cmd, "Version", delivery.Version);
            // A cache database keeps the audit values carried by the object, while any other
            // database records this call's time and user.
            _db.AddParameter(cmd, "ModifiedAt", (Database.IsCacheDB ? delivery.ModifiedAt : now));
            _db.AddParameter(cmd, "ModifiedBy", (Database.IsCacheDB ? delivery.ModifiedBy : CurrentUserID));
            _db.AddParameter(cmd, "id", delivery.DeliveryID);

            // ExecuteNonQuery returns the number of affected rows, so zero means no delivery has
            // this ID.
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    delivery.ModifiedAt = now;
                    delivery.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Removes all deliveries and their dependent rows, on a cache database only; on any other
        /// database it does nothing and returns false. Any exception is swallowed and reported as
        /// false, and since no transaction is begun here, statements already executed are not
        /// undone by this method.
        /// </summary>
        public bool ClearDeliveries()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // Items are cleared first, including their attributes, documents and file
                    // references.
                    ClearDeliveryItems();
                    // Addresses are deleted while the Delivery rows still exist, because the
                    // subqueries find the address IDs through them; running these after the
                    // Delivery delete would match nothing.
                    _db.CreateCommand("DELETE FROM Address WHERE AddressID IN (SELECT SourceAddressID FROM " + EscapeName("Delivery") + " WHERE SourceAddressID IS NOT NULL)").ExecuteNonQuery();
                    _db.CreateCommand("DELETE FROM Address WHERE AddressID IN (SELECT DestinationAddressID FROM " + EscapeName("Delivery") + " WHERE DestinationAddressID IS NOT NULL)").ExecuteNonQuery();
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Delivery");
                    cmd.ExecuteNonQuery();
                    // Attributes, file references and documents are matched by entity type alone,
                    // so every delivery-type entry goes, not only those of rows just deleted.
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etDelivery).ToString();
                    cmd.ExecuteNonQuery();
                    // File references are deleted before documents because the subquery locates
                    // them through the Document rows.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etDelivery).ToString() +")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etDelivery).ToString();
                    cmd.ExecuteNonQuery();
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
        /// Deletes one delivery together with its items. On a cache database the rows are removed
        /// physically; elsewhere the delivery and its items are marked deleted between
        /// BeginTransaction and Commit or Rollback. Both paths return false when an item deletion
        /// fails or an exception occurs.
        /// </summary>
        public bool DeleteDelivery(ref Delivery delivery)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    bool ok = true;
                    // GetDeliveryItems returns a filled list with its reader already closed, so
                    // the loop can issue delete commands while iterating. The copy into tmp is
                    // needed because a foreach variable cannot be passed by ref. Once ok is false
                    // the && short-circuits, so the remaining items are skipped rather than
                    // attempted.
                    foreach (DeliveryItem item in GetDeliveryItems(delivery.DeliveryID))
                    {
                        DeliveryItem tmp = item;
                        ok = ok && DeleteDeliveryItem(ref tmp);
                    }

                    // If an item deletion failed, the delivery row stays in place, but the items
                    // deleted before the failure stay deleted.
                    if (ok)
                    {
                        DbCommand cmd = _db.CreateCommand("DELETE FROM Delivery WHERE DeliveryID = @id");
                        _db.AddParameter(cmd, "id", delivery.DeliveryID);
                        cmd.ExecuteNonQuery();
                        // Linked addresses are deleted by the IDs held in the object, not by those
                        // stored in the database row.
                        if (delivery.SourceAddress != null)
                        {
                            cmd = _db.CreateCommand("DELETE FROM Address WHERE AddressID = @id");
                            _db.AddParameter(cmd, "id", delivery.SourceAddress.AddressID);
                            cmd.ExecuteNonQuery();
                        }
                        if (delivery.DestinationAddress != null)
                        {
                            cmd = _db.CreateCommand("DELETE FROM Address WHERE AddressID = @id");
                            _db.AddParameter(cmd, "id", delivery.DestinationAddress.AddressID);
                            cmd.ExecuteNonQuery();
                        }
                        // The command object is reused, so for each statement its earlier
                        // parameters are cleared and id is added again.
                        cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etDelivery).ToString() + " AND EntityID = @id";
                        cmd.Parameters.Clear();
                        _db.AddParameter(cmd, "id", delivery.DeliveryID);
                        cmd.ExecuteNonQuery();
                        // As in ClearDeliveries, file references go before documents because the
                        // subquery reads the Document rows.
                        cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etDelivery).ToString() + " AND EntityID = @id)";
                        cmd.Parameters.Clear();
                        _db.AddParameter(cmd, "id", delivery.DeliveryID);
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etDelivery).ToString() + " AND EntityID = @id";
                        cmd.Parameters.Clear();
                        _db.AddParameter(cmd, "id", delivery.DeliveryID);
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
            else
            {
                // The item soft deletes are issued after BeginTransaction, and any failure,
                // whether a false result or an exception, reaches RollbackTransaction.
                _db.BeginTransaction();
                try
                {
                    bool ok = true;
                    foreach (DeliveryItem item in GetDeliveryItems(delivery.DeliveryID))
                    {
                        DeliveryItem tmp = item;
                        ok = ok && DeleteDeliveryItem(ref tmp);
                    }

                    if (ok)
                    {
                        DateTime modifiedAt = DateTime.UtcNow;
                        // The row stays in the table: Status is set to the deleted value,
                        // DeletedAt and DeletedBy record when and by whom, and Version is written
                        // as passed.
                        DbCommand cmd = _db.CreateCommand("UPDATE Delivery SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((byte)StatusValues.svDeleted).ToString() + " WHERE DeliveryID = @id");
                        _db.AddParameter(cmd, "DeletedAt", modifiedAt);
                        _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                        _db.AddParameter(cmd, "Version", delivery.Version);
                        _db.AddParameter(cmd, "id", delivery.DeliveryID);

                        // When no row matches, the transaction is rolled back and the method
                        // returns false.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            delivery.DeletedAt = modifiedAt;
                            delivery.DeletedBy = CurrentUserID;
                            _db.CommitTransaction();
                            return true;
                        }
                    }
                    // Reached when an item deletion failed or no delivery row matched; an
                    // exception also rolls back and is reported as false rather than rethrown.
                    _db.RollbackTransaction();
                }
                catch (Exception)
                {
                    _db.RollbackTransaction();
                }
                return false;
            }
        }

        /// <summary>
        /// Maps the current _reader row into a DeliveryItem, reading columns from offset in the
        /// SELECT order of GetDeliveryItems. There are eight item-specific columns, then the shared
        /// entity columns from offset+8 via ReadEntityBase. Changing the SELECT column order
        /// requires changing these offsets.
        /// </summary>
        private DeliveryItem loadDeliveryItem(int offset)
        {
            DeliveryItem result = new DeliveryItem();

            result.DeliveryItemID = _reader.GetInt64(offset);
            result.DeliveryID = _reader.GetInt64(offset + 1);
            result.Amount = _reader.GetInt32(offset + 2);

            // Nullable columns are checked with IsDBNull so that a NULL leaves the property at its
            // default instead of reaching the typed getter.
            if (!_reader.IsDBNull(offset + 3))
                result.ItemID = _reader.GetInt64(offset + 3);

            if (!_reader.IsDBNull(offset + 4))
                result.RefOrderItemID = _reader.GetInt32(offset + 4);

            // Comment is read without a NULL check; the write methods in this class store an empty
            // string instead of NULL.
            result.Comment = _reader.GetString(offset + 5);

            if (!_reader.IsDBNull(offset + 6))
                result.OrderedAt = _reader.GetDateTimeUTC(offset + 6);

            if (!_reader.IsDBNull(offset + 7))
                result.OrderedBy = _reader.GetInt64(offset + 7);

            ReadEntityBase(result, offset + 8);

            return result;
        }

        /// <summary>
        /// Looks up one item through the general query. Deleted items are excluded, so a deleted or
        /// unknown ID gives null.
        /// </summary>
        public DeliveryItem GetDeliveryItem(long deliveryItemID)
        {
            List<DeliveryItem> items = GetDeliveryItems(deliveryItemID, null, null, false, null, null);

            if (items.Count > 0)
                return items[0];
            else
                return null;
        }

        /// <summary>
        /// Returns the non-deleted items of one delivery, with no ordering or limit.
        /// </summary>
        public List<DeliveryItem> GetDeliveryItems(long deliveryID)
        {
            return GetDeliveryItems(null, deliveryID, null, false, null, null);
        }

        public List<DeliveryItem> GetDeliveryItems(long? deliveryItemID, long? deliveryID, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<DeliveryItem> result = new List<DeliveryItem>();

            DbCommand cmd = _db.CreateCommand("SELECT DeliveryItemID,DeliveryID,Amount,ItemID,RefOrderItemID,Comment,OrderedAt,OrderedBy,"
                + "ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM DeliveryItem ");

            // The Status clause ends with a space so that an AND appended after it stays
            // separated.
            string where = (!includeDeleted ? "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " " : "");
             if (deliveryItemID != null)
            {
                where += (where != "" ? " AND " : "") + "DeliveryItemID = @id";
                _db.AddParameter(cmd, "id", deliveryItemID.Value);
            }
            else if (deliveryID != null)
            {
                where += (where != "" ? " AND " : "") + "DeliveryID = @id";
                _db.AddParameter(cmd, "id", deliveryID.Value);
            }
            else if (version != null)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                // A version filter selects rows whose Version is greater than the given one.
                _db.AddParameter(cmd, "version", version.Value);
            }
            if (where != "")
                cmd.CommandText += "WHERE " + where;

            // Ordering is appended after the WHERE and the limit's SQL after that, so limit.SQL
            // must be a trailing clause.
            cmd.CommandText += BuildOrderBy(orderBy, null);

            if (limit != null)
                cmd.CommandText += limit.SQL;

            // The shared _reader field is reassigned here; loadDeliveryItem reads from it, so
            // every row is mapped before Close.
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
                result.Add(loadDeliveryItem(0));
            _reader.Close();

            return result;
        }

        /// <summary>
        /// Inserts one item and reports success. On a cache database the caller's DeliveryItemID
        /// and audit values are written unchanged. Elsewhere the ID column is left to the database
        /// and read back through getIdentity, and the audit fields are stamped before the insert.
        /// </summary>
        public bool InsertDeliveryItem(ref DeliveryItem deliveryItem)
        {
            if (!Database.IsCacheDB)
            {
                // CreatedAt and ModifiedAt share one value, so a new row starts out with equal
                // creation and modification times.
                deliveryItem.CreatedAt = DateTime.UtcNow;
                deliveryItem.ModifiedAt = deliveryItem.CreatedAt;
                deliveryItem.CreatedBy = CurrentUserID;
                deliveryItem.ModifiedBy = CurrentUserID;
            }

            // The ID column and its parameter are included only for a cache database, which keeps
            // the column and value lists aligned in both modes.
            DbCommand cmd = _db.CreateCommand("INSERT INTO DeliveryItem ("
                + (Database.IsCacheDB ? "DeliveryItemID," : "")
                + "DeliveryID,Amount,ItemID,RefOrderItemID,Comment,OrderedAt,OrderedBy,"
                + "ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) "
                + "VALUES ("
                + (Database.IsCacheDB ? "@DeliveryItemID," : "")
                + "@DeliveryID,@Amount,@ItemID,@RefOrderItemID,@Comment,@OrderedAt,@OrderedBy,"
                + "@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "DeliveryItemID", deliveryItem.DeliveryItemID);
            _db.AddParameter(cmd, "DeliveryID", deliveryItem.DeliveryID);
            _db.AddParameter(cmd, "Amount", deliveryItem.Amount);
            if (deliveryItem.ItemID != null)
                _db.AddParameter(cmd, "ItemID", deliveryItem.ItemID.Value);
            else
                _db.AddParameter(cmd, "ItemID", DBNull.Value);

            if (deliveryItem.RefOrderItemID != null)
                _db.AddParameter(cmd, "RefOrderItemID", deliveryItem.RefOrderItemID.Value);
            else
                _db.AddParameter(cmd, "RefOrderItemID", DBNull.Value);

            _db.AddParameter(cmd, "Comment", (deliveryItem.Comment == null ? "" : deliveryItem.Comment));

            if (deliveryItem.OrderedAt != null)
                _db.AddParameter(cmd, "OrderedAt", deliveryItem.OrderedAt.Value);
            else
                _db.AddParameter(cmd, "OrderedAt", DBNull.Value);

            if (deliveryItem.OrderedBy != null)
                _db.AddParameter(cmd, "OrderedBy", deliveryItem.OrderedBy.Value);
            else
                _db.AddParameter(cmd, "OrderedBy", DBNull.Value);

            _db.AddParameter(cmd, "ImportKey", (deliveryItem.ImportKey == null ? "" : deliveryItem.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)deliveryItem.Status);
            _db.AddParameter(cmd, "Version", deliveryItem.Version);
            _db.AddParameter(cmd, "CreatedAt", deliveryItem.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", deliveryItem.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", deliveryItem.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", deliveryItem.ModifiedBy);

            if (cmd.ExecuteNonQuery() > 0)
            {
                // The generated ID is written into the caller's object only after a row was
                // inserted.
                if (!Database.IsCacheDB)
                    deliveryItem.DeliveryItemID = _db.getIdentity(cmd, "DeliveryItemID", "DeliveryItem");
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Follows the UpdateDelivery pattern for items: a full-row update by DeliveryItemID, with
        /// the audit stamp taken from now and CurrentUserID unless on a cache database, and the
        /// object updated only on success.
        /// </summary>
        public bool UpdateDeliveryItem(ref DeliveryItem deliveryItem)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand cmd = _db.CreateCommand("UPDATE DeliveryItem SET DeliveryID=@DeliveryID,Amount=@Amount,ItemID=@ItemID,RefOrderItemID=@RefOrderItemID,Comment=@Comment,OrderedAt=@OrderedAt,OrderedBy=@OrderedBy,"
                + "ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE DeliveryItemID = @id");
            _db.AddParameter(cmd, "DeliveryID", deliveryItem.DeliveryID);
            _db.AddParameter(cmd, "Amount", deliveryItem.Amount);

            if (deliveryItem.ItemID != null)
                _db.AddParameter(cmd, "ItemID", deliveryItem.ItemID.Value);
            else
                _db.AddParameter(cmd, "ItemID", DBNull.Value);

            if (deliveryItem.RefOrderItemID != null)
                _db.AddParameter(cmd, "RefOrderItemID", deliveryItem.RefOrderItemID.Value);
            else
                _db.AddParameter(cmd, "RefOrderItemID", DBNull.Value);

            _db.AddParameter(cmd, "Comment", (deliveryItem.Comment == null ? "" : deliveryItem.Comment));

            if (deliveryItem.OrderedAt != null)
                _db.AddParameter(cmd, "OrderedAt", deliveryItem.OrderedAt.Value);
            else
                _db.AddParameter(cmd, "OrderedAt", DBNull.Value);

            if (deliveryItem.OrderedBy != null)
                _db.AddParameter(cmd, "OrderedBy", deliveryItem.OrderedBy.Value);
            else
                _db.AddParameter(cmd, "OrderedBy", DBNull.Value);

            _db.AddParameter(cmd, "ImportKey", (deliveryItem.ImportKey == null ? "" : deliveryItem.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)deliveryItem.Status);
            _db.AddParameter(cmd, "Version", deliveryItem.Version);
            _db.AddParameter(cmd, "ModifiedAt", (Database.IsCacheDB ? deliveryItem.ModifiedAt : now));
            _db.AddParameter(cmd, "ModifiedBy", (Database.IsCacheDB ? deliveryItem.ModifiedBy : CurrentUserID));
            _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    deliveryItem.ModifiedAt = now;
                    deliveryItem.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Cache-only counterpart of ClearDeliveries for items: deletes every item row and all
        /// attributes, file references and documents of the item entity type. It returns false on a
        /// non-cache database or on any exception.
        /// </summary>
        public bool ClearDeliveryItems()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM DeliveryItem");
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etDeliveryItem).ToString();
                    cmd.ExecuteNonQuery();
                    // File references are deleted first, while the Document rows that point to
                    // them still exist.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etDeliveryItem).ToString() + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etDeliveryItem).ToString();
                    cmd.ExecuteNonQuery();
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
        /// On a cache database, deletes the item row and its attributes, file references and
        /// documents by DeliveryItemID, returning false on an exception. Elsewhere it marks the row
        /// deleted and returns whether a row matched. It opens no transaction itself, so when
        /// called from DeleteDelivery it runs while that method's transaction is open.
        /// </summary>
        public bool DeleteDeliveryItem(ref DeliveryItem deliveryItem)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM DeliveryItem WHERE DeliveryItemID = @id");
                    _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etDeliveryItem).ToString() + " AND EntityID = @id";
                    // The command is reused, so its parameters are cleared and id is added again
                    // for each statement.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etDeliveryItem).ToString() + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etDeliveryItem).ToString() + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);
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
                DateTime now = DateTime.UtcNow;
                DbCommand cmd = _db.CreateCommand("UPDATE DeliveryItem SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((byte)StatusValues.svDeleted).ToString() + " WHERE DeliveryItemID = @id");
                _db.AddParameter(cmd, "DeletedAt", now);
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                _db.AddParameter(cmd, "Version", deliveryItem.Version);
                _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);

                // Zero affected rows means no item has this ID; the object is then left unchanged.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    deliveryItem.DeletedAt = now;
                    deliveryItem.DeletedBy = CurrentUserID;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Maps six Document columns starting at offset, in the order DocumentID, EntityID,
        /// EntityType, DocumentType, FileReferenceID, VirtualFolder; none of them is checked for
        /// NULL.
        /// </summary>
        private Document loadDocument(int offset)
        {
            return new Document()
            {
                DocumentID = _reader.GetInt64(offset),
                EntityID = _reader.GetInt64(offset + 1),
                EntityType = (EntityTypes)_reader.GetInt32(offset + 2),
                DocumentType = _reader.GetString(offset + 3),
                FileReferenceID = _reader.GetInt64(offset + 4),
                VirtualFolder = _reader.GetString(offset + 5)
            };
        }

        /// <summary>
        /// Reads documents joined with their file references. docID takes priority, and the entity
        /// filter applies only when both entityID and entityType are set; with neither, every
        /// document that has a matching file reference is returned. Because this is an inner join,
        /// a document whose FileReferenceID has no FileReference row is not returned.
        /// </summary>
        public List<Document> GetDocuments(long? docID, long? entityID, int? entityType)
        {
            List<Document> result = new List<Document>();

            DbCommand cmd = _db.CreateCommand("SELECT d.DocumentID,d.EntityID,d.EntityType,d.DocumentType,d.FileReferenceID,d.VirtualFolder, ");
            cmd.CommandText += "f.FileReferenceID,f.Name,f.ConfidentialityLevel,f.FullFilePath,f.FileName,f.FileExtension,f.FileLength,f.FileCreationTime,f.FileLastWriteTime,f.FileHash,f.ImportKey,f.Status,f.Version,f.CreatedAt,f.CreatedBy,f.DeletedAt,f.DeletedBy,f.ModifiedAt,f.ModifiedBy ";
            cmd.CommandText += "FROM Document d JOIN FileReference f ON d.FileReferenceID = f.FileReferenceID ";
            string sql = "";
            if (docID.HasValue)
            {
                // The filter begins with AND because it is appended to the JOIN's ON condition
                // rather than to a WHERE; for an inner join this filters the result in the same
                // way. Example: docID 7 gives ON d.FileReferenceID = f.FileReferenceID AND
                // d.DocumentID = @id, with @id bound to 7.
                sql += "AND d.DocumentID = @id ";
                _db.AddParameter(cmd, "id", docID.Value);
            }
            else if (entityID != null && entityType != null)
            {
                sql += "AND d.EntityID = @id AND d.EntityType = @type ";
                _db.AddParameter(cmd, "id", entityID.Value);
                _db.AddParameter(cmd, "type", entityType.Value);
            }
            
            if (sql != "")
                cmd.CommandText += sql;
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                Document doc = loadDocument(0);
                // Document columns occupy indexes 0 to 5, so the file reference columns start at
                // index 6.
                doc.FileReference = loadFileReference(6);
                result.Add(doc);
            }
            _reader.Close();

            return result;
        }

        /// <summary>
        /// Lists the documents that point at one file reference, without loading the FileReference
        /// itself.
        /// </summary>
        public List<Document> GetDocumentsByFile(long fileID)
        {
            List<Document> result = new List<Document>();

            DbCommand cmd = _db.CreateCommand("SELECT DocumentID,EntityID,EntityType,DocumentType,FileReferenceID,VirtualFolder FROM Document WHERE FileReferenceID = @id");
            _db.AddParameter(cmd, "id", fileID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                Document doc = loadDocument(0);
                result.Add(doc);
            }
            _reader.Close();

            return result;
        }

        /// <summary>
        /// Handles IDs as InsertDeliveryItem does: a cache database inserts the caller's
        /// DocumentID, and any other database reads the generated one back after a successful
        /// insert.
        /// </summary>
        public bool InsertDocument(ref Document doc)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO Document ("
                + (Database.IsCacheDB ? "DocumentID," : "")
                + "EntityID,EntityType,DocumentType,FileReferenceID,VirtualFolder) "
                + "VALUES ("
                + (Database.IsCacheDB ? "@DocumentID," : "")
                + "@EntityID,@EntityType,@DocumentType,@FileReferenceID,@VirtualFolder)");
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "DocumentID", doc.DocumentID);
            _db.AddParameter(cmd, "EntityID", doc.EntityID);
            _db.AddParameter(cmd, "EntityType", (int)doc.EntityType);
            _db.AddParameter(cmd, "DocumentType", doc.DocumentType);
            _db.AddParameter(cmd, "FileReferenceID", doc.FileReferenceID);
            // A null VirtualFolder is stored as an empty string, while DocumentType is passed as
            // it is.
            _db.AddParameter(cmd, "VirtualFolder", doc.VirtualFolder == null ? "" : doc.VirtualFolder);


            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                    doc.DocumentID = _db.getIdentity(cmd, "DocumentID", "Document");
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Overwrites all columns of the document matched by DocumentID and reports whether a row
        /// matched.
        /// </summary>
        public bool UpdateDocument(ref Document doc)
        {
            DbCommand cmd = _db.CreateCommand("UPDATE Document SET EntityID=@EntityID,EntityType=@EntityType,DocumentType=@DocumentType,FileReferenceID=@FileReferenceID,VirtualFolder=@VirtualFolder WHERE DocumentID = @id");
            _db.AddParameter(cmd, "EntityID", doc.EntityID);
            _db.AddParameter(cmd, "EntityType", (int)doc.EntityType);
            _db.AddParameter(cmd, "DocumentType", doc.DocumentType);
            _db.AddParameter(cmd, "FileReferenceID", doc.FileReferenceID);
            _db.AddParameter(cmd, "VirtualFolder", doc.VirtualFolder == null ? "" : doc.VirtualFolder);
            _db.AddParameter(cmd, "id", doc.DocumentID);

            if (cmd.ExecuteNonQuery() > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Removes the document row physically in both database modes, leaving its FileReference
        /// row in place. The result is true for any non-negative count, so deleting an ID that does
        /// not exist still returns true.
        /// </summary>
        public bool DeleteDocument(ref Document doc)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM Document WHERE DocumentID = @id");
            _db.AddParameter(cmd, "id", doc.DocumentID);
            if (cmd.ExecuteNonQuery() >= 0)
                return true;
            else
                return false;
        }
    }
}
