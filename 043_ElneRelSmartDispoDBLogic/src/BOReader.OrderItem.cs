/*
 * Reads, inserts, updates and deletes order item rows through _db, with each method building one
 * SQL command, binding values as named parameters and mapping results back onto OrderItem objects.
 * Database.IsCacheDB splits the behaviour. In the cache database, IDs and audit stamps come from
 * the object itself, and deletes physically remove the row plus its Attribute, FileReference and
 * Document rows. Otherwise the database assigns the ID, the current user and UTC time are stamped
 * in, and deletion only marks the row. Query results pass through the class-wide _reader field,
 * which each read opens and closes before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	public partial class BOReader
    {
		public List<OrderItem> GetOrderItems(long? orderItemID, long? orderID, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			List<OrderItem> orderItems = new List<OrderItem>();
            // The trailing space lets WHERE, the ORDER BY text or the limit SQL be appended
            // directly. loadOrderItem is called with offset 0, so it maps these columns by
            // position from the first one; this list and that mapper have to stay in the same
            // order.
            DbCommand cmd = _db.CreateCommand("SELECT OrderItemID,OrderID,Position,ItemID,ItemType,AssetID,SchedulerID,Amount,StartDate,EndDate,Comment,ScheduledAt,CompletedAt,CancelledAt,ScheduledBy,CancelledBy,CompletedBy,Immutable,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM OrderItem ");
			string where = (!includeDeleted ? "Status <> " + (int)StatusValues.svDeleted + " " : "");
			
			if (orderItemID != null)
			{
				where += (where != "" ? " AND " : "") + "OrderItemID = @id";
                _db.AddParameter(cmd, "id", orderItemID.Value);
			}
			else if (orderID != null)
			{
				where += (where != "" ? " AND " : "") + "OrderID = @id";
                _db.AddParameter(cmd, "id", orderID.Value);
			}
			else if (version != null)
			{
				where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
			}

			if (where != "")
			{
				cmd.CommandText += "WHERE " + where;
			}

			cmd.CommandText += BuildOrderBy(orderBy);

			if (limit != null)
			{
                cmd.CommandText += limit.SQL;
			}

            // The reader is kept in the shared _reader field and closed after the loop, so the
            // next query on this object can reuse the field.
            _reader = cmd.ExecuteReader();
			
			while (_reader.Read())
			{
				orderItems.Add(loadOrderItem(0));
			}
			
			_reader.Close();

			return orderItems;
		}

		/// <summary>
		/// Writes a new order item row and returns true when at least one row was affected. Outside
		/// the cache database, the created and modified stamps are overwritten with the same UTC
		/// instant and CurrentUserID before binding, and the generated key is read back into
		/// OrderItemID after the insert. In the cache database, the object's own ID and stamps are
		/// written unchanged. DeletedAt and DeletedBy are not part of the insert.
		/// </summary>
		public bool InsertOrderItem(ref OrderItem orderItem)
		{
            if (!Database.IsCacheDB)
			{
                orderItem.CreatedAt = DateTime.UtcNow;
                orderItem.ModifiedAt = orderItem.CreatedAt;
                orderItem.CreatedBy = CurrentUserID;
                orderItem.ModifiedBy = CurrentUserID;
			}

			
            // The OrderItemID column and its parameter are added together only in the cache
            // database, keeping the column list and the VALUES list aligned in both modes.
            DbCommand cmd = _db.CreateCommand("INSERT INTO OrderItem (" + (Database.IsCacheDB ? "OrderItemID," : "") + "OrderID,Position,ItemID,ItemType,AssetID,SchedulerID,Amount,StartDate,EndDate,Comment,ScheduledAt,CompletedAt,CancelledAt,ScheduledBy,CancelledBy,CompletedBy,Immutable,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES (" + (Database.IsCacheDB ? "@OrderItemID," : "") + "@OrderID,@Position,@ItemID,@ItemType,@AssetID,@SchedulerID,@Amount,@StartDate,@EndDate,@Comment,@ScheduledAt,@CompletedAt,@CancelledAt,@ScheduledBy,@CancelledBy,@CompletedBy,@Immutable,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
     
			if (Database.IsCacheDB)
			{
                _db.AddParameter(cmd, "OrderItemID", orderItem.OrderItemID);
			}

            _db.AddParameter(cmd, "OrderID", orderItem.OrderID);
            // Position, Comment and ImportKey are written as an empty string when null, whereas
            // the nullable numeric and date fields below become DBNull, so those three columns
            // never receive NULL from this method.
            _db.AddParameter(cmd, "Position", (orderItem.Position == null ? "" : orderItem.Position));

            if (orderItem.ItemID != null)
            {
                _db.AddParameter(cmd, "ItemID", orderItem.ItemID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ItemID", DBNull.Value);
            }
            if (orderItem.ItemType != null)
            {
                _db.AddParameter(cmd, "ItemType", orderItem.ItemType.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ItemType", DBNull.Value);
            }
            if (orderItem.AssetID != null)
            {
                _db.AddParameter(cmd, "AssetID", orderItem.AssetID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "AssetID", DBNull.Value);
            }
            if (orderItem.SchedulerID != null)
            {
                _db.AddParameter(cmd, "SchedulerID", orderItem.SchedulerID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "SchedulerID", DBNull.Value);
            }
            _db.AddParameter(cmd, "Amount", orderItem.Amount);
            if (orderItem.StartDate != null)
            {
                _db.AddParameter(cmd, "StartDate", orderItem.StartDate.Value);
            }
            else
            {
                _db.AddParameter(cmd, "StartDate", DBNull.Value);
            }
            if (orderItem.EndDate != null)
            {
                _db.AddParameter(cmd, "EndDate", orderItem.EndDate.Value);
            }
            else
            {
                _db.AddParameter(cmd, "EndDate", DBNull.Value);
            }
            _db.AddParameter(cmd, "Comment", (orderItem.Comment == null ? "" : orderItem.Comment));
            if (orderItem.ScheduledAt != null)
            {
                _db.AddParameter(cmd, "ScheduledAt", orderItem.ScheduledAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ScheduledAt", DBNull.Value);
            }
            if (orderItem.CompletedAt != null)
            {
                _db.AddParameter(cmd, "CompletedAt", orderItem.CompletedAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CompletedAt", DBNull.Value);
            }
            if (orderItem.CancelledAt != null)
            {
                _db.AddParameter(cmd, "CancelledAt", orderItem.CancelledAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CancelledAt", DBNull.Value);
            }
            if (orderItem.ScheduledBy != null)
            {
                _db.AddParameter(cmd, "ScheduledBy", orderItem.ScheduledBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ScheduledBy", DBNull.Value);
            }
            if (orderItem.CompletedBy != null)
            {
                _db.AddParameter(cmd, "CompletedBy", orderItem.CompletedBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CompletedBy", DBNull.Value);
            }
            if (orderItem.CancelledBy != null)
            {
                _db.AddParameter(cmd, "CancelledBy", orderItem.CancelledBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CancelledBy", DBNull.Value);
            }
            _db.AddParameter(cmd, "Immutable", orderItem.Immutable);
            _db.AddParameter(cmd, "ImportKey", (orderItem.ImportKey == null ? "" : orderItem.ImportKey));
            // Status is stored as its byte value.
            _db.AddParameter(cmd, "Status", (byte)orderItem.Status);
            _db.AddParameter(cmd, "Version", orderItem.Version);
            _db.AddParameter(cmd, "CreatedAt", orderItem.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", orderItem.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", orderItem.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", orderItem.ModifiedBy);

			// The identity lookup runs only after a successful insert on the same command; if no
			// row was inserted, the ID on the object stays as it was.
			if (cmd.ExecuteNonQuery() > 0)
			{
                if (!Database.IsCacheDB)
				{
                    orderItem.OrderItemID = _db.getIdentity(cmd, "OrderItemID", "OrderItem");
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Overwrites every editable column of the row whose OrderItemID matches and returns false
		/// when no row matched. CreatedAt, CreatedBy, DeletedAt and DeletedBy are not touched.
		/// Version is written as supplied and is not compared in the WHERE clause.
		/// </summary>
		public bool UpdateOrderItem(ref OrderItem orderItem)
		{
			// Captured once so the value bound to the command and the value copied back to the
			// object after success are the same instant.
			DateTime modifiedAt = DateTime.UtcNow;

            DbCommand cmd = _db.CreateCommand("UPDATE OrderItem SET OrderID=@OrderID,Position=@Position,ItemID=@ItemID,ItemType=@ItemType,AssetID=@AssetID,SchedulerID=@SchedulerID,Amount=@Amount,StartDate=@StartDate,EndDate=@EndDate,Comment=@Comment,ScheduledAt=@ScheduledAt,CompletedAt=@CompletedAt,CancelledAt=@CancelledAt,ScheduledBy=@ScheduledBy,CancelledBy=@CancelledBy,CompletedBy=@CompletedBy,Immutable=@Immutable,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE OrderItemID = @id");
			
            _db.AddParameter(cmd, "OrderID", orderItem.OrderID);
            _db.AddParameter(cmd, "Position", (orderItem.Position == null ? "" : orderItem.Position));

            if (orderItem.ItemID != null)
            {
                _db.AddParameter(cmd, "ItemID", orderItem.ItemID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ItemID", DBNull.Value);
            }
            if (orderItem.ItemType != null)
            {
                _db.AddParameter(cmd, "ItemType", orderItem.ItemType.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ItemType", DBNull.Value);
            }
            if (orderItem.AssetID != null)
            {
                _db.AddParameter(cmd, "AssetID", orderItem.AssetID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "AssetID", DBNull.Value);
            }
            if (orderItem.SchedulerID != null)
            {
                _db.AddParameter(cmd, "SchedulerID", orderItem.SchedulerID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "SchedulerID", DBNull.Value);
            }
            _db.AddParameter(cmd, "Amount", orderItem.Amount);
            if (orderItem.StartDate != null)
            {
                _db.AddParameter(cmd, "StartDate", orderItem.StartDate.Value);
            }
            else
            {
                _db.AddParameter(cmd, "StartDate", DBNull.Value);
            }
            if (orderItem.EndDate != null)
            {
                _db.AddParameter(cmd, "EndDate", orderItem.EndDate.Value);
            }
            else
            {
                _db.AddParameter(cmd, "EndDate", DBNull.Value);
            }
            _db.AddParameter(cmd, "Comment", (orderItem.Comment == null ? "" : orderItem.Comment));
            if (orderItem.ScheduledAt != null)
            {
                _db.AddParameter(cmd, "ScheduledAt", orderItem.ScheduledAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ScheduledAt", DBNull.Value);
            }
            if (orderItem.CompletedAt != null)
            {
                _db.AddParameter(cmd, "CompletedAt", orderItem.CompletedAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CompletedAt", DBNull.Value);
            }
            if (orderItem.CancelledAt != null)
            {
                _db.AddParameter(cmd, "CancelledAt", orderItem.CancelledAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CancelledAt", DBNull.Value);
            }
            if (orderItem.ScheduledBy != null)
            {
                _db.AddParameter(cmd, "ScheduledBy", orderItem.ScheduledBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "ScheduledBy", DBNull.Value);
            }
            if (orderItem.CompletedBy != null)
            {
                _db.AddParameter(cmd, "CompletedBy", orderItem.CompletedBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CompletedBy", DBNull.Value);
            }
            if (orderItem.CancelledBy != null)
            {
                _db.AddParameter(cmd, "CancelledBy", orderItem.CancelledBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "CancelledBy", DBNull.Value);
            }
            _db.AddParameter(cmd, "Immutable", orderItem.Immutable);
            _db.AddParameter(cmd, "ImportKey", (orderItem.ImportKey == null ? "" : orderItem.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)orderItem.Status);
            _db.AddParameter(cmd, "Version", orderItem.Version);
			// The cache database keeps the object's own modification stamps; otherwise the current
			// time and user are written.
			if (Database.IsCacheDB)
			{
                _db.AddParameter(cmd, "ModifiedAt", orderItem.ModifiedAt);
                _db.AddParameter(cmd, "ModifiedBy", orderItem.ModifiedBy);
			}
			else
			{
                _db.AddParameter(cmd, "ModifiedAt", modifiedAt);
                _db.AddParameter(cmd, "ModifiedBy", CurrentUserID);
			}
            _db.AddParameter(cmd, "id", orderItem.OrderItemID);
					
			if (cmd.ExecuteNonQuery() > 0)
			{
				// The object's stamps change only after the update affected a row, so an update
				// that matched nothing leaves them as they were.
				if (!Database.IsCacheDB)
				{
					orderItem.ModifiedAt = modifiedAt;
					orderItem.ModifiedBy = CurrentUserID;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Empties the cache database of all order items together with the Attribute, FileReference
		/// and Document rows of the order item entity type. Returns true when every statement ran
		/// and false on the first exception. Outside the cache database it deletes nothing and
		/// always returns false.
		/// </summary>
		public bool ClearOrderItems()
		{
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM OrderItem");
                    cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etOrderItem;
					cmd.ExecuteNonQuery();
                    // File references are removed before the documents because this subquery finds
                    // them through Document; running the Document delete first would leave the
                    // subquery empty and the file references in place.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etOrderItem + ")";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etOrderItem;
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
		/// In the cache database, the row and its attributes, file references and documents are
		/// removed physically; otherwise the row is kept and only marked deleted. Returns false
		/// when an exception occurs in the cache path or when no row matched in the other path.
		/// </summary>
		public bool DeleteOrderItem(ref OrderItem orderItem)
		{
            if (Database.IsCacheDB)
			{
				try
				{
                    DbCommand cmd = _db.CreateCommand("DELETE FROM OrderItem WHERE OrderItemID = @id");
                    _db.AddParameter(cmd, "id", orderItem.OrderItemID);
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etOrderItem + " AND EntityID = @id";
					// Parameters are cleared and id is added again before each new statement, so
					// every statement carries exactly one @id binding.
					cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", orderItem.OrderItemID);
					cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etOrderItem + " AND EntityID = @id)";
					cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", orderItem.OrderItemID);
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etOrderItem + " AND EntityID = @id";
					cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", orderItem.OrderItemID);
					cmd.ExecuteNonQuery();
					
                }
                catch (Exception)
				{
					return false;
				}

				return true;
			}
			
			DateTime modifiedAt = DateTime.UtcNow;
            // Soft delete: the status becomes svDeleted, which GetOrderItems excludes by default,
            // and Version is taken from the object.
            DbCommand cmdDelete = _db.CreateCommand("UPDATE OrderItem SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted + " WHERE OrderItemID = @id");
            _db.AddParameter(cmdDelete, "DeletedAt", modifiedAt);
            _db.AddParameter(cmdDelete, "DeletedBy", CurrentUserID);

            _db.AddParameter(cmdDelete, "Version", orderItem.Version); 
            _db.AddParameter(cmdDelete, "id", orderItem.OrderItemID);
			
			if (cmdDelete.ExecuteNonQuery() > 0)
			{
				// Only DeletedAt and DeletedBy are copied back to the object; its Status and
				// ModifiedAt keep their previous values.
				orderItem.DeletedAt = modifiedAt;
				orderItem.DeletedBy = CurrentUserID;
				return true;
			}

			return false;
		}
	}
}
