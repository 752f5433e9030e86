/*
 * Stores and loads local cache copies of service types, forms, orders, order items, organizational
 * units and deliveries. Each is one row holding a few scalar filter columns plus the whole object
 * as XML bytes. Insert methods bind the scalar columns, serialize the object with the matching
 * serializer field and write both. Get methods build a WHERE clause from the non-null arguments,
 * read the blob column and deserialize it. All reads go through the shared _reader field, so one
 * query must be closed before the next starts on the same instance. Per-row serialization errors
 * are logged and swallowed, while Clear and Delete let database errors propagate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Liest die Business Objects aus der DB
	/// </summary>
	public partial class BOReader : IDisposable
	{
		#region ServiceType
		
		/// <summary>
		/// Auftragstypen holen
		/// </summary>
		public List<ServiceType> GetServiceTypeCaches(long? serviceTypeID, long? version)
		{
			// Rows are appended in reader order; the list stays empty when nothing matches or when
			// every row fails to deserialize.
			List<ServiceType> ret = new List<ServiceType>();

			// The trailing space in the base SELECT lets a WHERE clause be appended directly;
			// column 0 is the XML blob and column 1 the ID.
			DbCommand com = _db.CreateCommand("SELECT ServiceType, ServiceTypeID FROM ServiceTypeCache ");
			string condition = "";
			if (serviceTypeID != null)
			{
				// No AND prefix is needed here because this is always the first condition added.
				condition += "ServiceTypeID = @serviceTypeID";
				_db.AddParameter(com, "serviceTypeID", serviceTypeID.Value);
			}			
			if (version != null)
			{
				// The version filter is strictly greater, so passing the last version already held
				// returns only newer rows. Example: serviceTypeID 7 and version 3 yield WHERE
				// ServiceTypeID = @serviceTypeID AND Version > @version, which matches ID 7 rows
				// at version 4 or later.
				condition += (condition != ""?" AND ":"") + "Version > @version";
				_db.AddParameter(com, "version", version.Value);
			}
			// With both arguments null, no WHERE is appended and every cached service type is
			// returned.
			if (condition != "")
			{
				com.CommandText += "WHERE " + condition; 
			}
			// The reader is stored in the shared _reader field, so it must be closed below before
			// any other Get method on this instance runs.
			_reader = com.ExecuteReader();

			while (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					// ServiceType
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					// GetBytes with a null buffer returns the field length, which sizes the array;
					// the second call then copies the whole blob from offset 0.
					byte[] servTypeBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, servTypeBytes, 0, (int)numBytes);
					long serviceTypeCacheID = _reader.GetInt64(1);

					ms = new MemoryStream(servTypeBytes);
					// A row whose bytes are not a valid serialized ServiceType throws here; the
					// catch logs it and the loop continues, so one bad row drops only that entry.
					ret.Add((ServiceType)serviceTypeSerializer.Deserialize(ms));
				}
				catch (Exception ex)
				{
                    // The exception is logged with its stack trace through the tracer and not
                    // rethrown.
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
				finally
				{
					// The stream is created inside the try, so it is still null if reading the
					// bytes failed.
					if (ms != null)
						ms.Dispose();
				}
			}
			// Closing releases the shared reader before returning; an exception from Read itself
			// would propagate before reaching this line.
			_reader.Close();

			return ret;
		}

		/// <summary>
		/// Speichert einen Auftragstyp in der lokalen Datenbank
		/// </summary>
		/// <param name="serviceType">zu speichernder Auftragstyp</param>
		public bool InsertServiceTypeCache(ServiceType serviceType)
		{
			// Status and Version are stored as separate columns so the Get methods can filter on
			// Version without deserializing; the object itself goes to the ServiceType blob.
			DbCommand com = _db.CreateCommand("INSERT INTO ServiceTypeCache (ServiceTypeID,Status,Version,ServiceType) VALUES (@ServiceTypeID,@Status,@Version,@ServiceType)");		
			_db.AddParameter(com, "ServiceTypeID", serviceType.ServiceTypeID);			
			_db.AddParameter(com, "Status", serviceType.Status);
			_db.AddParameter(com, "Version", serviceType.Version);

			using (MemoryStream ms = new MemoryStream())
			{
				try
				{
	                // The object is written as UTF-8 XML into the in-memory stream, and the
	                // stream's bytes become the blob parameter.
	                StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8);
					serviceTypeSerializer.Serialize(sw, serviceType);
					_db.AddParameter(com, "ServiceType", ms.ToArray());
					// Returns true only when at least one row was inserted; a serialization or
					// database exception is logged and yields false.
					if (com.ExecuteNonQuery() > 0)
						return true;
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
			}
			return false;
		}

		/// <summary>
		/// Entfernt alle ServiceType-Caches
		/// </summary>
		public bool ClearServiceTypeCaches()
		{            
			// Deletes every service type row; the result is true whenever ExecuteNonQuery does not
			// throw, and database exceptions propagate to the caller.
			DbCommand com = _db.CreateCommand("DELETE FROM ServiceTypeCache");
			com.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// Löscht den Auftragscache für einen Auftragstyp
		/// </summary>
		public bool DeleteServiceTypeCache(ServiceType serviceType)
		{			
			// Only ServiceTypeID is read from the argument; the method returns true even when no
			// row had that ID.
			DbCommand com = _db.CreateCommand("DELETE FROM ServiceTypeCache WHERE ServiceTypeID = @id");
			_db.AddParameter(com, "id", serviceType.ServiceTypeID);
			com.ExecuteNonQuery();
			return true;
		}
		#endregion
	
		#region Form

		/// <summary>
		/// Formulardaten holen
		/// </summary>
		public Form GetFormCache(long formID)
		{
			// Only the first matching row is read; null means either no row has this FormID or its
			// blob could not be deserialized.
			DbCommand com = _db.CreateCommand("SELECT Form FROM FormCache WHERE FormID = @id");
			_db.AddParameter(com, "id", formID);
			_reader = com.ExecuteReader();
			Form ret = null;
			if (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] frmBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, frmBytes, 0, (int)numBytes);
					ms = new MemoryStream(frmBytes);
					ret = (Form)formSerializer.Deserialize(ms);
				}
				catch (Exception ex)
				{
					// Failure is reported as null, the same result as a missing row.
					ret = null;
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();
			return ret;
		}

        /// <summary>
        /// Returns deserialized forms matching the given filters; a formID overrides formEntityType
        /// and isTemplate, while version is combined with whichever filter was chosen.
        /// </summary>
        public List<Form> GetFormCaches(long? formID, EntityTypes? formEntityType, bool? isTemplate, long? version)
		{
			List<Form> ret = new List<Form>();

			DbCommand com = _db.CreateCommand("SELECT Form, FormID FROM FormCache ");
			string condition = "";
            // When formID is set, the entity-type and template filters are skipped entirely.
            if (formID != null)
			{
                condition += "FormID = @formID";
				_db.AddParameter(com, "formID", formID.Value);
            }
            else
            {
                if (formEntityType != null)
                {
                    condition += (condition != "" ? " AND " : "") + "FormEntityType = @formEntityType";
                    // The enum is bound as its int value, matching how InsertFormCache stores
                    // FormEntityType.
                    _db.AddParameter(com, "formEntityType", (int)formEntityType.Value);
                }
                if (isTemplate != null)
                {
                    condition += (condition != "" ? " AND " : "") + "IsTemplate = @isTemplate";
                    _db.AddParameter(com, "isTemplate", isTemplate.Value);
                }
            }

			if (version != null)
			{
				// Example: formEntityType set, isTemplate true and version 10 give WHERE
				// FormEntityType = @formEntityType AND IsTemplate = @isTemplate AND Version >
				// @version.
				condition += (condition != "" ? " AND " : "") + "Version > @version";
				_db.AddParameter(com, "version", version.Value);
			}

			if (condition != "")
			{
				com.CommandText += "WHERE " + condition; 
			}
			// Uses the shared _reader field in the same way as the other list readers.
			_reader = com.ExecuteReader();

			while (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					// Form
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] frmBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, frmBytes, 0, (int)numBytes);
					long formCacheID = _reader.GetInt64(1);

					ms = new MemoryStream(frmBytes);
					// Failed rows are logged and skipped, so the result may hold fewer forms than
					// there are matching rows.
					ret.Add((Form)formSerializer.Deserialize(ms));
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();

			return ret;
		}

		/// <summary>
		/// Speichert ein Formular in der lokalen Datenbank
		/// </summary>
		/// <param name="form">zu speicherndes Formular</param>
		public bool InsertFormCache(Form form)
		{
			// FormEntityType, IsTemplate and Version are copied to plain columns so GetFormCaches
			// can filter on them; the full form is kept as XML in the Form column.
			DbCommand com = _db.CreateCommand("INSERT INTO FormCache (FormID,FormEntityType,IsTemplate,Status,Version,Form) VALUES (@FormID,@FormEntityType,@IsTemplate,@Status,@Version,@Form)");		
			_db.AddParameter(com, "FormID", form.FormID);
			_db.AddParameter(com, "FormEntityType", (int)form.FormEntityType);
			_db.AddParameter(com, "IsTemplate", form.IsTemplate);
			_db.AddParameter(com, "Status", form.Status);
			_db.AddParameter(com, "Version", form.Version);

			using (MemoryStream ms = new MemoryStream())
			{
				try
				{
	                StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8);
					formSerializer.Serialize(sw, form);
					_db.AddParameter(com, "Form", ms.ToArray());
					// True only when the insert affected a row; exceptions are logged and turn
					// into false.
					if (com.ExecuteNonQuery() > 0)
						return true;
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
			}
			return false;
		}


		/// <summary>
		/// Entfernt alle FormCaches
		/// </summary>
		public bool ClearFormCaches()
		{            
			// Removes every form row; always returns true unless the command throws.
			DbCommand com = _db.CreateCommand("DELETE FROM FormCache");
			com.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// Löscht den Formularcache für ein Formular
		/// </summary>
		public bool DeleteFormCache(Form form)
		{			
			// Deletes by FormID only and returns true whether or not a row existed.
			DbCommand com = _db.CreateCommand("DELETE FROM FormCache WHERE FormID = @id");
			_db.AddParameter(com, "id", form.FormID);
			com.ExecuteNonQuery();
			return true;
		}

		#endregion
		
		#region Order

        /// <summary>
        /// Lädt einen Auftrag aus einer SQLiteDatenbank
        /// </summary>
        /// <param name="orderID">gewünschter Auftrag</param>
        /// <returns>Order</returns>
        public Order GetOrderCache(long orderID)
        {
            // Order is bracketed because ORDER is a reserved SQL keyword; the same bracketed
            // column name is used in the list reader and the insert.
            DbCommand com = _db.CreateCommand("SELECT [Order] FROM OrderCache WHERE OrderID = @id");
            _db.AddParameter(com, "id", orderID);
            _reader = com.ExecuteReader();
            // Null is returned both when no row matches and when deserialization fails.
            Order ret = null;
            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] ordBytes = new byte[numBytes];
                    _reader.GetBytes(0, 0, ordBytes, 0, (int)numBytes);
                    ms = new MemoryStream(ordBytes);
                    ret = (Order)orderSerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    // A deserialization failure is reported as null, indistinguishable from a
                    // missing order.
                    ret = null;
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (ms != null)
                        ms.Dispose();
                }
            }
            _reader.Close();

            return ret;

        }

		/// <summary>
		/// Auftragsdaten holen
		/// </summary>
        public List<Order> GetOrderCaches(bool? completed, DateTime? startCompletedAt, bool? selectTemplates, long? version)
		{
			// Filters: a non-null version overrides completed and startCompletedAt, and
			// selectTemplates is added in every case.
			List<Order> ret = new List<Order>();

			DbCommand com = _db.CreateCommand("SELECT [Order], OrderID FROM OrderCache ");
			string condition = "";
            // Because this is the first branch, condition is always empty here and the AND prefix
            // never applies.
            if (version != null)
			{
				condition += (condition != ""?" AND ":"") + "Version > @version";
				_db.AddParameter(com, "version", version.Value);
            }
            else if (completed != null)
            {
                // completed false selects open orders, relying on InsertOrderCache storing DBNull
                // for orders without CompletedAt.
                if (!completed.Value)
                    condition += (condition != "" ? " AND " : "") + "CompletedAt IS NULL";
                else
                {
                    // For completed orders, a start time narrows the set to those finished at or
                    // after it; without one, every order with a CompletedAt value is returned.
                    if (startCompletedAt != null)
                    {
                        condition += (condition != "" ? " AND " : "") + "CompletedAt >= @completedAt";
                        _db.AddParameter(com, "completedAt", startCompletedAt.Value);
                    }
                    else
                        condition += (condition != "" ? " AND " : "") + "(NOT CompletedAt IS NULL)";
                }
            }

            if (selectTemplates != null)
            {
                // The template flag is written as a literal 1 or 0 rather than as a parameter.
                // Example: completed true, no start time and selectTemplates false give WHERE (NOT
                // CompletedAt IS NULL) AND IsTemplate = 0.
                condition += (condition != "" ? " AND " : "") + "IsTemplate = " + (selectTemplates.Value ? "1" : "0"); 
            }

			// With all four arguments null, every cached order is returned.
			if (condition != "")
			{
				com.CommandText += "WHERE " + condition; 
			}
			_reader = com.ExecuteReader();

			while (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					// Order
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] ordBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, ordBytes, 0, (int)numBytes);
					long orderCacheID = _reader.GetInt64(1);

					ms = new MemoryStream(ordBytes);
					// Rows that fail to deserialize are logged and left out of the result.
					ret.Add((Order)orderSerializer.Deserialize(ms));
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
                }
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();

			return ret;
		}

		/// <summary>
		/// Speichert einen Auftrag in der lokalen Datenbank
		/// </summary>
		/// <param name="order">zu speichernder Auftrag</param>
		public bool InsertOrderCache(Order order)
		{
			// The object parameter is named @OrderObj while the column is [Order]; IsTemplate and
			// CompletedAt are duplicated as columns for the filters in GetOrderCaches.
			DbCommand com = _db.CreateCommand("INSERT INTO OrderCache (OrderID,IsTemplate,CompletedAt,Status,Version,[Order]) VALUES (@OrderID,@IsTemplate,@CompletedAt,@Status,@Version,@OrderObj)");		
			_db.AddParameter(com, "OrderID", order.OrderID);
			_db.AddParameter(com, "IsTemplate", order.IsTemplate);
			// A missing CompletedAt is stored as DBNull so the row matches the CompletedAt IS NULL
			// filter for open orders.
			if (order.CompletedAt != null)
				_db.AddParameter(com, "CompletedAt", order.CompletedAt.Value);
			else
				_db.AddParameter(com, "CompletedAt", DBNull.Value);
			_db.AddParameter(com, "Status", order.Status);
			_db.AddParameter(com, "Version", order.Version);

			using (MemoryStream ms = new MemoryStream())
			{
				try
				{
	                // Serialized as UTF-8 XML into memory; the resulting bytes become the
	                // @OrderObj parameter.
	                StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8);
					orderSerializer.Serialize(sw, order);
					_db.AddParameter(com, "OrderObj", ms.ToArray());
					// Returns true once a row is inserted; any exception is logged and the method
					// falls through to false.
					if (com.ExecuteNonQuery() > 0)
						return true;
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
			}
			return false;
		}


		/// <summary>
		/// Entfernt alle Orderss.
		/// </summary>
		public bool ClearOrderCaches()
		{            
			// Removes all cached orders; returns true unless the delete throws.
			DbCommand com = _db.CreateCommand("DELETE FROM OrderCache");
			com.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// Löscht den Auftragscache 
		/// </summary>
		public bool DeleteOrderCache(Order order)
		{			
			// Matches on OrderID only; returns true even if nothing was deleted.
			DbCommand com = _db.CreateCommand("DELETE FROM OrderCache WHERE OrderID = @id");
			_db.AddParameter(com, "id", order.OrderID);
			com.ExecuteNonQuery();
			return true;
		}
		#endregion

		#region OrderItem
		/// <summary>
		/// Auftragspositionsdaten holen
		/// </summary>
		public OrderItem GetOrderItemCache(long orderItemID)
		{
			// Looks up one order item by OrderItemID; only the first row is read.
			DbCommand com = _db.CreateCommand("SELECT OrderItem FROM OrderItemCache WHERE OrderItemID = @id");
			_db.AddParameter(com, "id", orderItemID);
			_reader = com.ExecuteReader();
			OrderItem ret = null;
			if (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] ordBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, ordBytes, 0, (int)numBytes);
					ms = new MemoryStream(ordBytes);
					ret = (OrderItem)orderItemSerializer.Deserialize(ms);
				}
				catch (Exception ex)
				{
					// A blob that fails to deserialize yields null, the same as a missing item.
					ret = null;
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();
			return ret;
		}

		/// <summary>
		/// Auftragspositionsdaten holen
		/// </summary>
		public List<OrderItem> GetOrderItemCaches(long? orderID, long? version)
		{
			// Version takes precedence: when it is set, orderID is ignored, so a version query
			// returns newer items of all orders.
			List<OrderItem> ret = new List<OrderItem>();

			DbCommand com = _db.CreateCommand("SELECT OrderItem, OrderItemID FROM OrderItemCache ");
			string condition = "";
			if (version != null)
			{
				condition += (condition != ""?" AND ":"") + "Version > @version";
				_db.AddParameter(com, "version", version.Value);
            }
            else if (orderID !=null)
            {
                // Example: orderID 12 with version null gives WHERE OrderID = @orderID, returning
                // every cached item of order 12.
                condition += (condition != "" ? " AND " : "") + "OrderID = @orderID";
                _db.AddParameter(com, "orderID", orderID.Value);
            }
			// With both arguments null, all cached order items are returned.
			if (condition != "")
			{
				com.CommandText += "WHERE " + condition; 
			}
			_reader = com.ExecuteReader();

			while (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					// OrderItem
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] ordBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, ordBytes, 0, (int)numBytes);
					long orderItemCacheID = _reader.GetInt64(1);

					ms = new MemoryStream(ordBytes);
					// Failed rows are logged and omitted from the list.
					ret.Add((OrderItem)orderItemSerializer.Deserialize(ms));
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();

			return ret;
		}

		/// <summary>
		/// Speichert eine Auftragsposition in der lokalen Datenbank
		/// </summary>
		/// <param name="orderItem">zu speichernde Auftragsposition</param>
		public bool InsertOrderItemCache(OrderItem orderItem)
		{
			// OrderID is copied to its own column so GetOrderItemCaches can select items by order
			// without deserializing.
			DbCommand com = _db.CreateCommand("INSERT INTO OrderItemCache (OrderItemID,OrderID,Status,Version,OrderItem) VALUES (@OrderItemID,@OrderID,@Status,@Version,@OrderItem)");		
			_db.AddParameter(com, "OrderItemID", orderItem.OrderItemID);
			_db.AddParameter(com, "OrderID", orderItem.OrderID);
			_db.AddParameter(com, "Status", orderItem.Status);
			_db.AddParameter(com, "Version", orderItem.Version);

			using (MemoryStream ms = new MemoryStream())
			{
				try
				{
	                // The item is serialized as UTF-8 XML into memory and stored as the OrderItem
	                // blob.
	                StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8);
					orderItemSerializer.Serialize(sw, orderItem);
					_db.AddParameter(com, "OrderItem", ms.ToArray());
					// True only when a row was inserted; exceptions are logged and result in
					// false.
					if (com.ExecuteNonQuery() > 0)
						return true;
				}
				catch (Exception ex)
				{
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
				}
			}
			return false;
		}

		/// <summary>
		/// Entfernt alle OrderItemCaches.
		/// </summary>
		public bool ClearOrderItemCaches()
		{            
			// Deletes every cached order item; returns true unless the command throws.
			DbCommand com = _db.CreateCommand("DELETE FROM OrderItemCache");
			com.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// Löscht den Auftragspositionscache 
		/// </summary>
		public bool DeleteOrderItemCache(OrderItem orderItem)
		{			
			// Deletes by OrderItemID only; the result is true even if no row matched.
			DbCommand com = _db.CreateCommand("DELETE FROM OrderItemCache WHERE OrderItemID = @id");
			_db.AddParameter(com, "id", orderItem.OrderItemID);
			com.ExecuteNonQuery();
			return true;
		}

		#endregion
	
		#region OrganizationalUnit

		/// <summary>
		/// OrganizationalUnit-Daten holen
		/// </summary>
		public OrganizationalUnit GetOrganizationalUnitCache(long organizationalUnitID)
		{
			// Reads the first row for this ID; null means no row or a failed deserialization.
			DbCommand com = _db.CreateCommand("SELECT OrganizationalUnit FROM OrganizationalUnitCache WHERE OrganizationalUnitID = @id");
			_db.AddParameter(com, "id", organizationalUnitID);
			_reader = com.ExecuteReader();
			OrganizationalUnit ret = null;
			if (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] orgBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, orgBytes, 0, (int)numBytes);
					ms = new MemoryStream(orgBytes);
					ret = (OrganizationalUnit)organizationalUnitSerializer.Deserialize(ms);
				}
				catch (Exception ex)
				{
					ret = null;
					// Unlike the other sections, failures here are reported through
					// System.Diagnostics Trace.Fail instead of the tracer.
					Trace.Fail(ex.Message, ex.StackTrace);
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();
			return ret;
		}

		/// <summary>
		/// OrganizationalUnit-Daten holen
		/// </summary>
		public List<OrganizationalUnit> GetOrganizationalUnitCaches(long? organizationalUnitID, long? parentID, bool getRoots, long? version)
		{
			// Filter precedence: the ID beats parentID, which beats getRoots; version is ANDed
			// onto whichever applies.
			List<OrganizationalUnit> ret = new List<OrganizationalUnit>();

			DbCommand com = _db.CreateCommand("SELECT OrganizationalUnit, OrganizationalUnitID FROM OrganizationalUnitCache ");
			string condition = "";
            if (organizationalUnitID != null)
            {
                // The first three filters are mutually exclusive, so each writes the condition
                // without an AND prefix.
                condition += "OrganizationalUnitID = @organizationalUnitID";
                _db.AddParameter(com, "organizationalUnitID", organizationalUnitID.Value);
            }
            else if (parentID != null)
            {
                condition += "ParentID = @parentID";
                _db.AddParameter(com, "parentID", parentID.Value);
            }
            else if (getRoots)
            {
                // Root units are those stored with a NULL ParentID, which
                // InsertOrganizationalUnitCache writes as DBNull.
                condition += "ParentID IS NULL";
            }
			if (version != null)
			{
				// Example: parentID 4, getRoots true and version 2 give WHERE ParentID = @parentID
				// AND Version > @version; getRoots has no effect because parentID was set.
				condition += (condition != ""?" AND ":"") + "Version > @version";
				_db.AddParameter(com, "version", version.Value);
			}
			// With no ID, no parent, getRoots false and no version, every cached unit is returned.
			if (condition != "")
			{
				com.CommandText += "WHERE " + condition; 
			}
			_reader = com.ExecuteReader();

			while (_reader.Read())
			{
				MemoryStream ms = null;
				try 
				{
					// OrganizationalUnit
					long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
					byte[] orgBytes = new byte[numBytes];
					_reader.GetBytes(0, 0, orgBytes, 0, (int)numBytes);
					long organizationalUnitCacheID = _reader.GetInt64(1);

					ms = new MemoryStream(orgBytes);
					// A row that fails to deserialize is reported via Trace.Fail and skipped.
					OrganizationalUnit org = (OrganizationalUnit)organizationalUnitSerializer.Deserialize(ms);
					ret.Add(org);
				}
				catch (Exception ex)
				{
                    Trace.Fail(ex.Message, ex.StackTrace);
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			_reader.Close();

			return ret;
		}

		/// <summary>
		/// Speichert eine Organisationseinheit in der lokalen Datenbank
		/// </summary>
		/// <param name="organizationalUnit">zu speichernde Organisationseinheit</param>
		public bool InsertOrganizationalUnitCache(OrganizationalUnit organizationalUnit)
		{
			// ParentID is kept as a column for the parent and root filters in
			// GetOrganizationalUnitCaches.
			DbCommand com = _db.CreateCommand("INSERT INTO OrganizationalUnitCache (OrganizationalUnitID,ParentID,Status,Version,OrganizationalUnit) VALUES (@OrganizationalUnitID,@ParentID,@Status,@Version,@OrganizationalUnit)");		
			_db.AddParameter(com, "OrganizationalUnitID", organizationalUnit.OrganizationalUnitID);
			// A null ParentID is stored as DBNull so the unit is found by the ParentID IS NULL
			// root query.
			if (organizationalUnit.ParentID != null)
				_db.AddParameter(com, "ParentID", organizationalUnit.ParentID);
			else
				_db.AddParameter(com, "ParentID", DBNull.Value);
			_db.AddParameter(com, "Status", organizationalUnit.Status);
			_db.AddParameter(com, "Version", organizationalUnit.Version);

			using (MemoryStream ms = new MemoryStream())
			{
				try
				{
	                StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8);
					// Serialized as UTF-8 XML into memory; the bytes become the OrganizationalUnit
					// blob.
					organizationalUnitSerializer.Serialize(sw, organizationalUnit);
					_db.AddParameter(com, "OrganizationalUnit", ms.ToArray());
					// Returns true only when a row was inserted; failures go to Trace.Fail and
					// give false.
					if (com.ExecuteNonQuery() > 0)
						return true;
				}
				catch (Exception ex)
				{
					Trace.Fail(ex.Message, ex.StackTrace);
				}
			}
			return false;
		}


		/// <summary>
		/// Entfernt alle OrganizationalUnitCaches
		/// </summary>
		public bool ClearOrganizationalUnitCaches()
		{            
			// Deletes all cached units; returns true unless the command throws.
			DbCommand com = _db.CreateCommand("DELETE FROM OrganizationalUnitCache");
			com.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// Löscht den Cache für eine Organisationseinheit
		/// </summary>
		public bool DeleteOrganizationalUnitCache(OrganizationalUnit organizationalUnit)
		{			
			// Matches on OrganizationalUnitID only and returns true even if no row existed.
			DbCommand com = _db.CreateCommand("DELETE FROM OrganizationalUnitCache WHERE OrganizationalUnitID = @id");
			_db.AddParameter(com, "id", organizationalUnit.OrganizationalUnitID);
			com.ExecuteNonQuery();
			return true;
		}

		#endregion

        #region Delivery
        /// <summary>
        /// Delivery holen
        /// </summary>
        public Delivery GetDeliveryCache(long deliveryID)
        {
            // Reads the first row for this DeliveryID; null means no row or a blob that failed to
            // deserialize.
            DbCommand com = _db.CreateCommand("SELECT Delivery FROM DeliveryCache WHERE DeliveryID = @id");
            _db.AddParameter(com, "id", deliveryID);
            _reader = com.ExecuteReader();
            Delivery ret = null;
            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] deliBytes = new byte[numBytes];
                    _reader.GetBytes(0, 0, deliBytes, 0, (int)numBytes);
                    ms = new MemoryStream(deliBytes);
                    ret = (Delivery)deliverySerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    // Failure is reported as null, the same as a missing delivery.
                    ret = null;
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (ms != null)
                        ms.Dispose();
                }
            }
            _reader.Close();
            return ret;
        }

        /// <summary>
        /// Deliverydaten holen
        /// </summary>
        public List<Delivery> GetDeliveryCaches(DateTime? startDeliveryTime, long? version)
        {
            // A non-null version overrides startDeliveryTime; with both null, every cached
            // delivery is returned.
            List<Delivery> ret = new List<Delivery>();

            DbCommand com = _db.CreateCommand("SELECT Delivery, DeliveryID FROM DeliveryCache ");
            string condition = "";
            if (version != null)
            {
                condition += (condition != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(com, "version", version.Value);
            }
            else if (startDeliveryTime != null)
            {
                // Example: version null and a start time give WHERE DeliveryTime >= @DeliveryTime,
                // so deliveries at exactly that time are included.
                condition += (condition != "" ? " AND " : "") + "DeliveryTime >= @DeliveryTime";
                _db.AddParameter(com, "DeliveryTime", startDeliveryTime.Value);
            }
            if (condition != "")
            {
                com.CommandText += "WHERE " + condition;
            }
            _reader = com.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    // Delivery
                    long numBytes = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] deliBytes = new byte[numBytes];
                    _reader.GetBytes(0, 0, deliBytes, 0, (int)numBytes);
                    long deliveryCacheID = _reader.GetInt64(1);

                    ms = new MemoryStream(deliBytes);
                    // Rows that fail to deserialize are left out of the list.
                    ret.Add((Delivery)deliverySerializer.Deserialize(ms));
                }
                catch (Exception ex)
                {
                    // Per-row failures here are reported with the tracer's Fail call rather than
                    // the Error call used in the other sections.
                    PELLERIX.Trace.Tracer.Fail(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (ms != null)
                        ms.Dispose();
                }
            }
            _reader.Close();

            return ret;
        }

        /// <summary>
        /// Speichert eine Lieferung in der lokalen Datenbank
        /// </summary>
        /// <param name="delivery">zu speichernde Lieferung</param>
        public bool InsertDeliveryCache(Delivery delivery)
        {
            // Delivery is bracketed in the column list; DeliveryTime is copied to a column for the
            // start-time filter in GetDeliveryCaches.
            DbCommand com = _db.CreateCommand("INSERT INTO DeliveryCache (DeliveryID,DeliveryTime,Status,Version,[Delivery]) VALUES (@DeliveryID,@DeliveryTime,@Status,@Version,@Delivery)");
            _db.AddParameter(com, "DeliveryID", delivery.DeliveryID);
            _db.AddParameter(com, "DeliveryTime", delivery.DeliveryTime);
            _db.AddParameter(com, "Status", delivery.Status);
            _db.AddParameter(com, "Version", delivery.Version);

            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    // Serialized as UTF-8 XML into memory and bound as the Delivery blob.
                    StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8);
                    deliverySerializer.Serialize(sw, delivery);
                    _db.AddParameter(com, "Delivery", ms.ToArray());
                    // Returns true once a row is inserted; exceptions are logged and the result is
                    // false.
                    if (com.ExecuteNonQuery() > 0)
                        return true;
                }
                catch (Exception ex)
                {
                    PELLERIX.Trace.Tracer.Error(ex.Message, ex.StackTrace);
                }
            }
            return false;
        }

        /// <summary>
        /// Entfernt alle deliveryCaches
        /// </summary>
        public bool ClearDeliveryCaches()
        {
            // Removes every cached delivery; returns true unless the command throws.
            DbCommand com = _db.CreateCommand("DELETE FROM DeliveryCache");
            com.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Löscht den Cache für eine Lieferung
        /// </summary>
        public bool DeleteDeliveryCache(Delivery delivery)
        {
            // Matches on DeliveryID only; returns true even when no row was deleted.
            DbCommand com = _db.CreateCommand("DELETE FROM DeliveryCache WHERE DeliveryID = @id");
            _db.AddParameter(com, "id", delivery.DeliveryID);
            com.ExecuteNonQuery();
            return true;
        }
        #endregion
    }
}
