/*
 * Keeps local cache tables of delivery items, employees, crews, enumerations and work-time shifts,
 * each stored as an XML-serialized blob next to a few plain columns (ID, status, version and, for
 * some, a parent or key column) that queries filter on. Every cached type has the same set of
 * calls: fetch one by ID, fetch a filtered list, insert, clear the table and delete one row. Read
 * methods put their open reader in the shared _reader field and close it before returning; Dispose
 * and ClearDataReader close it if an earlier call left it open. Each instance builds one
 * XmlSerializer per business type once and reuses it, and all commands go through the Database
 * object given to the constructor.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Data.Common;

using System.Diagnostics;
using PELLERIX.Trace;


namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// Clients Reader for the Database Version
    /// </summary>
    public partial class BOReader : IDisposable
    {
        /// <summary>
        /// default serializers for the business objects
        /// </summary>
        private XmlSerializer assetSerializer = new XmlSerializer(typeof(Asset));
        private XmlSerializer trackerSerializer = new XmlSerializer(typeof(Tracker));
        private XmlSerializer userSerializer = new XmlSerializer(typeof(User));
        private XmlSerializer userGroupSerializer = new XmlSerializer(typeof(UserGroup));
        private XmlSerializer locationSerializer = new XmlSerializer(typeof(Location));
        private XmlSerializer categorySerializer = new XmlSerializer(typeof(Category));
        private XmlSerializer trackerTypeSerializer = new XmlSerializer(typeof(TrackerType));
        private XmlSerializer assetTypeSerializer = new XmlSerializer(typeof(AssetType));
        private XmlSerializer attributeTypeSerializer = new XmlSerializer(typeof(AttributeType));
        private XmlSerializer configurationSerializer = new XmlSerializer(typeof(Configuration));
        private XmlSerializer attributeGroupSerializer = new XmlSerializer(typeof(AttributeGroup));
        private XmlSerializer assetTimestampSerializer = new XmlSerializer(typeof(AssetTimestamp));
        private XmlSerializer serviceTypeSerializer = new XmlSerializer(typeof(ServiceType));
        private XmlSerializer formSerializer = new XmlSerializer(typeof(Form));
        private XmlSerializer orderSerializer = new XmlSerializer(typeof(Order));
        private XmlSerializer orderItemSerializer = new XmlSerializer(typeof(OrderItem));
        private XmlSerializer organizationalUnitSerializer = new XmlSerializer(typeof(OrganizationalUnit));
        private XmlSerializer deliverySerializer = new XmlSerializer(typeof(Delivery));
        private XmlSerializer deliveryItemSerializer = new XmlSerializer(typeof(DeliveryItem));
        /// <summary>
        /// Of these serializers, only the delivery item, employee, crew, enumerations and work-time
        /// shift ones are used by the cache methods below.
        /// </summary>
        private XmlSerializer employeeSerializer = new XmlSerializer(typeof(Employee));
        private XmlSerializer crewSerializer = new XmlSerializer(typeof(Crew));
        private XmlSerializer  enumerationsSerializer = new XmlSerializer(typeof(Enumerations));
        private XmlSerializer workTimeShiftSerializer = new XmlSerializer(typeof(WorkTimeShift));

        /// <summary>
        /// initialise the BO Reader with a given database access class
        /// </summary>
        /// <param name="db"></param>
        public BOReader(Database db)
        {
            // Every command in this class is created and given parameters through this object, so
            // it must be non-null before any other member is called.
            _db = db;
        }

        /// <summary>
        /// Close the open data reader
        /// </summary>
        public void Dispose()
        {
            // Closes only a reader that is still open, then drops the reference so a second
            // Dispose call does nothing.
            if (_reader != null && !_reader.IsClosed)
            {
                _reader.Close();
                _reader = null;
            }
        }

        /// <summary>
        /// Does the same as Dispose, so internal callers can release a leftover reader without
        /// disposing the whole reader object.
        /// </summary>
        internal void ClearDataReader()
        {
            if (_reader != null && !_reader.IsClosed)
            {
                _reader.Close();
                _reader = null;
            }
        }

        /// <summary>
        /// User of the current context.
        /// </summary>
        public long CurrentUserID
        {
            get { return _currentUserID; }
            set { _currentUserID = value; }
        }

        /// <summary>
        /// Build an order by clause from a list of OrderByItems
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string BuildOrderBy(List<OrderByItem> items, string baseOrder = null)
        {
            // A null or empty list gives only the base order, or an empty string when there is
            // none, so callers can always append the result to a query.
            if (items != null)
            {
                if (items.Count > 0)
                {
                    string orderString = "";
                    foreach (OrderByItem item in items)
                    {
                        // Joins the columns with ", ". On SQLite each column gets COLLATE NOCASE
                        // so text sorts without regard to case. For example, with baseOrder "ID"
                        // and two items whose CheckedColumn texts are A and B, where B is
                        // descending, on a non-SQLite database the result is " ORDER BY ID, A, B
                        // DESC".
                        orderString += (orderString != "" ? ", " : "") + item.CheckedColumn() + (_db.IsSQLite ? " COLLATE NOCASE " : "") + (item.Descending ? " DESC" : "");
                    }
                    // The base order comes first, so it is the primary sort key and the listed
                    // items only break ties within it.
                    if (orderString != "") return " ORDER BY " + (baseOrder != null ? baseOrder + ", " : "") +  orderString;
                }
            }
            return baseOrder != null ? " ORDER BY " + baseOrder : "";
        }

        /// <summary>
        /// Wraps the name in square brackets, the identifier quoting both SQL Server and SQLite
        /// accept, for example Order becomes [Order].
        /// </summary>
        private string EscapeName(string name)
        {
            return "[" + name + "]";
        }

        /// <summary>
        /// Joins column names with commas and prefixes each with the tag and a dot when a tag is
        /// given. For example, ["A","B"] with tag "t" gives "t.A,t.B"; an empty list gives "".
        /// </summary>
        private string CombColumns(List<string> columns, string tag = null)
        {
            string columnsS = "";

            foreach (var s in columns)
            {
                columnsS += (columnsS != "" ? "," : "") + (String.IsNullOrEmpty(tag) ? "" : tag + ".") + s;
            }
            return columnsS;
        }

        #region Delivery Items Cache

        /// <summary>
        /// Returns the cached delivery item for the ID, or null when no row matches or the stored
        /// blob cannot be read back.
        /// </summary>
        public DeliveryItem GetDeliveryItemCache(long deliveryItemID)
        {
            // Only the blob column is selected, so the reader's field 0 is the serialized XML.
            DbCommand cmd = _db.CreateCommand("SELECT DeliveryItem FROM DeliveryItemCache WHERE DeliveryItemID = @id");
            _db.AddParameter(cmd, "id", deliveryItemID);
            _reader = cmd.ExecuteReader();

            DeliveryItem item = null;
            if (_reader.Read())
            {
                MemoryStream stm = null;
                try
                {
                    // Calling GetBytes with a null buffer returns the field's length in bytes
                    // instead of copying. The second call then fills an array of exactly that
                    // size.
                    long numBytes = _reader.GetBytes(0, 0L, null, 0, 0);
                    byte[] bytesDeliveryItem = new byte[numBytes];
                    // The length is cast to int, so a blob must fit in the int range to be copied
                    // in one call.
                    _reader.GetBytes(0, 0L, bytesDeliveryItem, 0, (int)numBytes);
                    stm = new MemoryStream(bytesDeliveryItem);

                    item = (DeliveryItem)deliveryItemSerializer.Deserialize(stm);

                }
                catch (Exception ex)
                {
                    // A blob that fails to deserialize is logged and treated like a missing row,
                    // so the caller sees null in both cases.
                    item = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            // Closed here so that the next command on the same connection can open its own reader.
            _reader.Close();
            return item;
        }

        /// <summary>
        /// Returns all Delivery Items 
        /// </summary>
        /// <returns></returns>
        public List<DeliveryItem> GetDeliveryItemCaches(long? deliveryID, long? version)
        {
            // Builds the list row by row; rows that fail to deserialize are left out instead of
            // ending the whole read.
            List<DeliveryItem> items = new List<DeliveryItem>();

            // The trailing space lets a WHERE clause be appended directly below.
            DbCommand cmd = _db.CreateCommand("SELECT DeliveryItem, DeliveryItemID FROM DeliveryItemCache ");

            string where = "";

            // The two filters exclude each other: when version is given, deliveryID is not
            // applied, so all rows with a newer version come back regardless of delivery.
            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }
            else if (deliveryID.HasValue)
            {
                where += (where != "" ? " AND " : "") + "DeliveryID = @DeliveryID";
                _db.AddParameter(cmd, "DeliveryID", deliveryID.Value);
            }

            // With neither filter the command reads the whole table.
            if (where != "") cmd.CommandText += "WHERE " + where;

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stm = null;
                try
                {
                    long numBytesS = _reader.GetBytes(0, 0L, null, 0, 0);
                    byte[] byteDelivery = new byte[numBytesS];
                    _reader.GetBytes(0, 0L, byteDelivery, 0, (int)numBytesS);
                    string strDeliveryItem = Encoding.UTF8.GetString(byteDelivery);
                    long id = _reader.GetInt64(1);
                    stm = new MemoryStream(byteDelivery);
                    items.Add((DeliveryItem)deliveryItemSerializer.Deserialize(stm));
                }
                catch (Exception ex)
                {
                    // Logs the failure, and continue moves on to the next row, so the method still
                    // returns every item that could be read.
                    Tracer.Fail(ex.Message, ex.StackTrace);
                    continue;
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();

            return items;
        }

        /// <summary>
        /// Insert a Delivery Item Cache
        /// </summary>
        /// <param name="deliveryItem"></param>
        /// <returns></returns>
        public bool InsertDeliveryItemCache(DeliveryItem deliveryItem)
        {
            // Status, Version and DeliveryID are stored as plain columns next to the blob so that
            // list queries can filter on them without deserializing.
            DbCommand cmd = _db.CreateCommand("INSERT INTO DeliveryItemCache (DeliveryItemID,DeliveryID,Status,Version,DeliveryItem) " +
                                                               "VALUES (@DeliveryItemID,@DeliveryID,@Status,@Version,@DeliveryItem)");

            _db.AddParameter(cmd, "DeliveryItemID", deliveryItem.DeliveryItemID);
            _db.AddParameter(cmd, "DeliveryID", deliveryItem.DeliveryID);
            _db.AddParameter(cmd, "Status", deliveryItem.Status);
            _db.AddParameter(cmd, "Version", deliveryItem.Version);


            // Holds the XML text that becomes the DeliveryItem blob parameter.
            MemoryStream stm = new MemoryStream();
            try
            {
                // The serializer writes through a UTF-8 StreamWriter wrapped around the memory
                // stream.
                StreamWriter sw = new StreamWriter(stm, System.Text.Encoding.UTF8);
                deliveryItemSerializer.Serialize(sw, deliveryItem);

                // ToArray copies the bytes that are in the stream at this point into the
                // parameter.
                _db.AddParameter(cmd, "DeliveryItem", stm.ToArray());

                // Returns true only when the database reports at least one inserted row. Any
                // exception, including a rejected insert, is logged and falls through to false.
                if (cmd.ExecuteNonQuery() > 0) return true;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Released in finally, so the stream is disposed whether the insert succeeded,
                // returned early or threw.
                stm.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Empties the whole table. The result is always true; a database error is not caught here
        /// and reaches the caller.
        /// </summary>
        public bool ClearDeliveryItemCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM DeliveryItemCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Delete the given Delivery Item Cache
        /// </summary>
        /// <param name="deliveryItem"></param>
        /// <returns></returns>
        public bool DeleteDeliveryItemCache(DeliveryItem deliveryItem)
        {
            // Returns true even when no row had this ID, because the affected-row count is not
            // checked.
            DbCommand cmd = _db.CreateCommand("DELETE FROM DeliveryItemCache WHERE DeliveryItemID = @id");
            _db.AddParameter(cmd, "id", deliveryItem.DeliveryItemID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion

        #region Employee Cache

        /// <summary>
        /// Works like the delivery item lookup, but logs failures with
        /// System.Diagnostics.Trace.Fail instead of the Tracer class.
        /// </summary>
        public Employee GetEmployeeCache(long employeeID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT Employee FROM EmployeeCache WHERE EmployeeID = @EmployeeID");
            _db.AddParameter(cmd, "EmployeeID", employeeID);
            _reader = cmd.ExecuteReader();

            Employee retVal = null;

            if (_reader.Read())
            {
                MemoryStream stm = null;

                try
                {
                    // Same length query as above: a null buffer makes GetBytes report the size,
                    // then the next call copies into an array of that size.
                    long numBytes = _reader.GetBytes(0, 0L, null, 0, 0);

                    byte[] bytes = new byte[numBytes];

                    _reader.GetBytes(0, 0L, bytes, 0, (int)numBytes);

                    stm = new MemoryStream(bytes);

                    retVal = (Employee)employeeSerializer.Deserialize(stm);

                }
                catch (System.Exception ex)
                {
                    // A corrupt blob yields null, the same result as an unknown ID.
                    retVal = null;
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();
            return retVal;
        }

        /// <summary>
        /// Unlike the delivery item list, the filters here combine: any given ID, version and
        /// archive filters are joined with AND.
        /// </summary>
        public List<Employee> GetEmployeeCaches(long? employeeID, long? version, bool includeArchived)
        {
            List<Employee> list = new List<Employee>();

            DbCommand cmd = _db.CreateCommand("SELECT Employee FROM EmployeeCache ");

            string where = "";

            // The ID filter is added first when present, so it never needs a leading AND.
            if (employeeID.HasValue)
            {
                where += "EmployeeID = @EmployeeID";
                _db.AddParameter(cmd, "EmployeeID", employeeID.Value);
            }

            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            // With includeArchived false, rows whose stored Status equals the archive enum value
            // are left out. The value is written into the SQL as an integer instead of being
            // passed as a parameter.
            if (!includeArchived)
            {
                where += (where != "" ? " AND " : "") + "Status != " + ((int)StatusValues.svArchive).ToString();
            }

            // With no ID, no version and archived rows included, the whole table is returned.
            if (where != "") cmd.CommandText += "WHERE " + where;

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stm = null;

                try
                {
                    long numBytesS = _reader.GetBytes(0, 0L, null, 0, 0);

                    byte[] bytes = new byte[numBytesS];

                    _reader.GetBytes(0, 0L, bytes, 0, (int)numBytesS);

                    stm = new MemoryStream(bytes);

                    list.Add((Employee)employeeSerializer.Deserialize(stm));

                }
                catch (System.Exception ex)
                {
                    // Logs the row's failure and skips it; the rows already collected stay in the
                    // list.
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                    continue;
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();
            return list;
        }

        public bool InsertEmployeeCache(Employee employee)
        {
            // The insert's Status column is what the archive filter in GetEmployeeCaches tests,
            // and Version is what its version filter compares.
            DbCommand cmd = _db.CreateCommand("INSERT INTO EmployeeCache (EmployeeID,Status,Version,Employee) " +
                                                        "VALUES (@EmployeeID,@Status,@Version,@Employee)");

            _db.AddParameter(cmd, "EmployeeID", employee.EmployeeID);
            _db.AddParameter(cmd, "Status", employee.Status);
            _db.AddParameter(cmd, "Version", employee.Version);

            MemoryStream stm = new MemoryStream();
            try
            {
                // Serializes straight into the memory stream, without the UTF-8 StreamWriter the
                // delivery item insert uses.
                employeeSerializer.Serialize(stm, employee);
                _db.AddParameter(cmd, "Employee", stm.ToArray());
                // Returns true only when a row was written; exceptions are logged and lead to
                // false.
                if (cmd.ExecuteNonQuery() > 0) return true;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
            }
            finally
            {
                stm.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Deletes every cached employee and always returns true; database errors propagate.
        /// </summary>
        public bool ClearEmployeesCache()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM EmployeeCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Matches on EmployeeID only, and reports true even when nothing was deleted.
        /// </summary>
        public bool DeleteEmployeeCache(Employee employee) 
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM EmployeeCache WHERE EmployeeID = @id");
            _db.AddParameter(cmd, "id", employee.EmployeeID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion

        #region Crew Cache

        /// <summary>
        /// Crew counterpart of the single employee lookup: null for an unknown ID or a blob that
        /// fails to deserialize.
        /// </summary>
        public Crew GetCrewCache(long crewID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT Crew FROM CrewCache WHERE CrewID = @CrewID");
            _db.AddParameter(cmd, "CrewID", crewID);
            _reader = cmd.ExecuteReader();

            Crew retVal = null;

            if (_reader.Read())
            {
                MemoryStream stm = null;

                try
                {
                    // Reads the blob size first, then copies it into an array of exactly that
                    // size.
                    long numBytes = _reader.GetBytes(0, 0L, null, 0, 0);

                    byte[] bytes = new byte[numBytes];

                    _reader.GetBytes(0, 0L, bytes, 0, (int)numBytes);

                    stm = new MemoryStream(bytes);

                    retVal = (Crew)crewSerializer.Deserialize(stm);

                }
                catch (System.Exception ex)
                {
                    retVal = null;
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();
            return retVal;
        }

        /// <summary>
        /// The crew ID, newer-version and non-archived filters are joined with AND, in the same way
        /// as for employees.
        /// </summary>
        public List<Crew> GetCrewCaches(long? crewID, long? version, bool includeArchived)
        {
            List<Crew> list = new List<Crew>();

            DbCommand cmd = _db.CreateCommand("SELECT Crew FROM CrewCache ");

            string where = "";

            if (crewID.HasValue)
            {
                where += "CrewID = @CrewID";
                _db.AddParameter(cmd, "CrewID", crewID.Value);
            }

            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            // The archive exclusion compares the Status column with the archive enum's integer
            // value, which is written into the query text.
            if (!includeArchived)
            {
                where += (where != "" ? " AND " : "") + "Status != " + ((int)StatusValues.svArchive).ToString();
            }

            if (where != "") cmd.CommandText += "WHERE " + where;

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stm = null;

                try
                {
                    long numBytesS = _reader.GetBytes(0, 0L, null, 0, 0);

                    byte[] bytes = new byte[numBytesS];

                    _reader.GetBytes(0, 0L, bytes, 0, (int)numBytesS);

                    stm = new MemoryStream(bytes);

                    list.Add((Crew)crewSerializer.Deserialize(stm));

                }
                catch (System.Exception ex)
                {
                    // A crew that cannot be read is logged and skipped so the remaining crews
                    // still load.
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                    continue;
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();
            return list;
        }

        public bool InsertCrewCache(Crew crew)
        {
            // Status and Version are stored beside the blob so GetCrewCaches can filter without
            // deserializing.
            DbCommand cmd = _db.CreateCommand("INSERT INTO CrewCache (CrewID,Status,Version,Crew) " +
                                                        "VALUES (@CrewID,@Status,@Version,@Crew)");

            _db.AddParameter(cmd, "CrewID", crew.CrewID);
            _db.AddParameter(cmd, "Status", crew.Status);
            _db.AddParameter(cmd, "Version", crew.Version);

            MemoryStream stm = new MemoryStream();
            try
            {
                // Writes the XML directly into the memory stream, whose bytes become the Crew
                // parameter.
                crewSerializer.Serialize(stm, crew);
                _db.AddParameter(cmd, "Crew", stm.ToArray());
                // True only if the insert affected a row; any exception is logged and the method
                // returns false.
                if (cmd.ExecuteNonQuery() > 0) return true;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
            }
            finally
            {
                stm.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Clears all crews and returns true whatever the row count.
        /// </summary>
        public bool ClearCrewsCache()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM CrewCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Deletes by CrewID and returns true even when no such crew was cached.
        /// </summary>
        public bool DeleteCrewCache(Crew crew)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM CrewCache WHERE CrewID = @id");
            _db.AddParameter(cmd, "id", crew.CrewID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion

        #region Enumerations Cache

        /// <summary>
        /// Returns the cached enumeration for the ID, or null if none is found or its blob cannot
        /// be read back.
        /// </summary>
        public Enumerations GetEnumerationCache(long enumerationID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT Enumeration FROM EnumerationsCache WHERE EnumerationID = @id");
            _db.AddParameter(cmd, "id", enumerationID);
            _reader = cmd.ExecuteReader();

            Enumerations item = null;
            if (_reader.Read())
            {
                MemoryStream stm = null;
                try
                {
                    // First call measures the blob, second copies it, as in the other single-row
                    // lookups.
                    long numBytes = _reader.GetBytes(0, 0L, null, 0, 0);
                    byte[] bytesEnum = new byte[numBytes];
                    _reader.GetBytes(0, 0L, bytesEnum, 0, (int)numBytes);
                    stm = new MemoryStream(bytesEnum);

                    item = (Enumerations)enumerationsSerializer.Deserialize(stm);
                    
                }
                catch (System.Exception ex)
                {
                    // Deserialization failure gives null, the same as a missing row.
                    item = null;
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();
            return item;
        }

        /// <summary>
        /// Returns all Enumeration Items 
        /// </summary>
        /// <returns></returns>
        public List<Enumerations> GetEnumerationCaches(long? enumerationID, string enumTypeKey, string languageKey, long? version)
        {
            // Filtering has two modes: by EnumerationID, or by type key and/or language key;
            // either mode can be narrowed by version.
            List<Enumerations> items = new List<Enumerations>();

            DbCommand cmd = _db.CreateCommand("SELECT Enumeration, EnumerationID FROM EnumerationsCache ");

            string where = "";

            // An ID filter takes precedence: when it is given, enumTypeKey and languageKey are not
            // applied at all.
            if (enumerationID.HasValue)
            {
                where += "EnumerationID = @EnumerationID";
                _db.AddParameter(cmd, "EnumerationID", enumerationID.Value);
            }
            else
            {
                // A null key means no filter on that column. An empty string still filters, and
                // matches only rows whose stored key is empty.
                if (enumTypeKey != null)
                {
                    where += "EnumTypeKey = @EnumTypeKey";
                    _db.AddParameter(cmd, "EnumTypeKey", enumTypeKey);
                }
                if (languageKey != null)
                {
                    where += (where != "" ? " AND " : "") + "LanguageKey = @languageKey";
                    _db.AddParameter(cmd, "languageKey", languageKey);
                }
            }

            // Added in either mode, so for example a type key plus a version gives "EnumTypeKey =
            // @EnumTypeKey AND Version > @version".
            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "") cmd.CommandText += "WHERE " + where;

       

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stm = null;
                try
                {
                    long numBytesS = _reader.GetBytes(0, 0L, null, 0, 0);
                    byte[] retval = new byte[numBytesS];
                    _reader.GetBytes(0, 0L, retval, 0, (int)numBytesS);
                    long id = _reader.GetInt64(1);
                    stm = new MemoryStream(retval);
                    Enumerations e = (Enumerations)enumerationsSerializer.Deserialize(stm);
                    items.Add(e);
                }
                catch (System.Exception ex)
                {
                    // A bad row is logged and skipped, leaving the other enumerations in the
                    // result.
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                    continue;
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();

            return items;
        }

        /// <summary>
        /// Insert an Enumeration Cache
        /// </summary>
        /// <param name="enumeration"></param>
        /// <returns></returns>
        public bool InsertEnumerationCache(Enumerations enumeration)
        {
            // EnumTypeKey and LanguageKey are copied into their own columns because
            // GetEnumerationCaches filters on them directly.
            DbCommand cmd = _db.CreateCommand("INSERT INTO EnumerationsCache (EnumerationID,EnumTypeKey,LanguageKey,Status,Version,Enumeration) " +
                                                               "VALUES (@EnumerationID,@EnumTypeKey,@LanguageKey,@Status,@Version,@Enumeration)");

            _db.AddParameter(cmd, "EnumerationID", enumeration.EnumerationID);
            _db.AddParameter(cmd, "EnumTypeKey", enumeration.EnumTypeKey);
            _db.AddParameter(cmd, "LanguageKey", enumeration.LanguageKey);
            _db.AddParameter(cmd, "Status", enumeration.Status);
            _db.AddParameter(cmd, "Version", enumeration.Version);

            MemoryStream stm = new MemoryStream();
            try
            {
                // The XML goes through a UTF-8 StreamWriter over the memory stream, like the
                // delivery item insert.
                StreamWriter sw = new StreamWriter(stm, System.Text.Encoding.UTF8);
                enumerationsSerializer.Serialize(sw, enumeration);

                _db.AddParameter(cmd, "Enumeration", stm.ToArray());

                // Returns true only when a row was inserted; exceptions are logged and the method
                // returns false.
                if (cmd.ExecuteNonQuery() > 0) return true;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
            }
            finally
            {
                stm.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Empties the enumerations table and returns true unconditionally.
        /// </summary>
        public bool ClearEnumerationsCache()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM EnumerationsCache");   
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Delete the given Enumeration Cache
        /// </summary>
        /// <param name="enumeration"></param>
        /// <returns></returns>
        public bool DeleteEnumerationCache(Enumerations enumeration)
        {
            // Deletes by EnumerationID only; the result is true whether or not a row matched.
            DbCommand cmd = _db.CreateCommand("DELETE FROM EnumerationsCache WHERE EnumerationID = @id");
            _db.AddParameter(cmd, "id", enumeration.EnumerationID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion


        #region WorkTimeShift Cache

        /// <summary>
        /// Returns the cached shift for the ID, or null for a missing row or an unreadable blob.
        /// </summary>
        public ElneRel.SmartDispo.BusinessObjects.WorkTimeShift GetWorkTimeShiftCache(long workTimeShiftID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT WorkTimeShift FROM WorkTimeShiftCache WHERE WorkTimeShiftID = @id");
            _db.AddParameter(cmd, "id", workTimeShiftID);
            _reader = cmd.ExecuteReader();

            WorkTimeShift item = null;
            if (_reader.Read())
            {
                MemoryStream stm = null;
                try
                {
                    // Size query followed by the copy into an array of exactly that length.
                    long numBytes = _reader.GetBytes(0, 0L, null, 0, 0);
                    byte[] bytesWTS = new byte[numBytes];
                    _reader.GetBytes(0, 0L, bytesWTS, 0, (int)numBytes);
                    stm = new MemoryStream(bytesWTS);

                    item = (WorkTimeShift)workTimeShiftSerializer.Deserialize(stm);
                }
                catch (System.Exception ex)
                {
                    // A failed deserialization is logged and reported as null.
                    item = null;
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();
            return item;
        }

        /// <summary>
        /// Returns all WorkTimeShift Items 
        /// </summary>
        /// <returns></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.WorkTimeShift> GetWorkTimeShiftCaches(long? workTimeShiftID, long? version)
        {
            // Unlike the delivery item list, the ID and version filters can both apply, joined
            // with AND.
            List<WorkTimeShift> items = new List<WorkTimeShift>();

            DbCommand cmd = _db.CreateCommand("SELECT WorkTimeShift, WorkTimeShiftID FROM WorkTimeShiftCache ");

            string where = "";

            if (workTimeShiftID.HasValue)
            {
                where += "WorkTimeShiftID = @WorkTimeShiftID";
                _db.AddParameter(cmd, "WorkTimeShiftID", workTimeShiftID.Value);
            }

            // Version > @version limits the result to shifts stored with a higher version than the
            // one given.
            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            // Without either argument every cached shift is read.
            if (where != "") cmd.CommandText += "WHERE " + where;

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {

                MemoryStream stm = null;
                try
                {
                    long numBytesS = _reader.GetBytes(0, 0L, null, 0, 0);
                    byte[] retval = new byte[numBytesS];
                    _reader.GetBytes(0, 0L, retval, 0, (int)numBytesS);
                    long id = _reader.GetInt64(1);
                    stm = new MemoryStream(retval);
                    WorkTimeShift wts = (WorkTimeShift)workTimeShiftSerializer.Deserialize(stm);
                    

                    items.Add(wts);
                }
                catch (System.Exception ex)
                {
                    // Logs the failure and continues with the next row, so one bad shift does not
                    // empty the result.
                    System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
                    continue;
                }
                finally
                {
                    if (stm != null) stm.Dispose();
                }
            }
            _reader.Close();

            return items;
        }

        /// <summary>
        /// Insert a WorkTimeShift Cache
        /// </summary>
        /// <param name="workTimeShift"></param>
        /// <returns></returns>
        public bool InsertWorkTimeShiftCache(ElneRel.SmartDispo.BusinessObjects.WorkTimeShift workTimeShift)
        {
            // Status and Version are stored for filtering. This table's list query uses only the
            // ID and Version.
            DbCommand cmd = _db.CreateCommand("INSERT INTO WorkTimeShiftCache (WorkTimeShiftID,Status,Version,WorkTimeShift) " +
                                                               "VALUES (@WorkTimeShiftID,@Status,@Version,@WorkTimeShift)");

            _db.AddParameter(cmd, "WorkTimeShiftID", workTimeShift.WorkTimeShiftID);
            _db.AddParameter(cmd, "Status", workTimeShift.Status);
            _db.AddParameter(cmd, "Version", workTimeShift.Version);

            MemoryStream stm = new MemoryStream();
            try
            {
                // Serialized through a UTF-8 StreamWriter over the memory stream, like the
                // delivery item and enumeration inserts.
                StreamWriter sw = new StreamWriter(stm, System.Text.Encoding.UTF8);
                workTimeShiftSerializer.Serialize(sw, workTimeShift);

                _db.AddParameter(cmd, "WorkTimeShift", stm.ToArray());

                // Gives true only when a row was inserted; any exception is logged and false is
                // returned.
                if (cmd.ExecuteNonQuery() > 0) return true;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.Fail(ex.Message, ex.StackTrace);
            }
            finally
            {
                stm.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Removes every cached shift and always reports true.
        /// </summary>
        public bool ClearWorkTimeShiftCache()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM WorkTimeShiftCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Delete the given WorkTimeShift
        /// </summary>
        /// <param name="workTimeShift"></param>
        /// <returns></returns>
        public bool DeleteWorkTimeShiftCache(ElneRel.SmartDispo.BusinessObjects.WorkTimeShift workTimeShift)
        {
            // Deletes by WorkTimeShiftID and returns true regardless of whether a row existed.
            DbCommand cmd = _db.CreateCommand("DELETE FROM WorkTimeShiftCache WHERE WorkTimeShiftID = @id");
            _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion
    }
}
