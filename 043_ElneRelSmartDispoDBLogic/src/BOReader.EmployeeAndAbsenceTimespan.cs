/*
 * Reads and writes employee rows and employee absence timespan rows through the shared `_db`
 * wrapper and the shared `_reader` field. The query methods build SELECT text from a column list,
 * add WHERE conditions with parameters, then map each row with a load method that reads columns by
 * position. Insert and update stamp the audit fields from the clock and CurrentUserID, except when
 * `Database.IsCacheDB` is set; then the values already on the object, including its ID, are
 * written as they are. Deleting removes rows physically in the cache database but only marks them
 * in the other one. Each query opens `_reader` and closes it before returning, so calls on one
 * instance have to run one after another.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
  #region Using

  #endregion

  public partial class BOReader : IDisposable
  {
    #region Employee

    #region Retrieve

    /// <summary>
    /// loads Employee from reader starting at offset
    /// </summary>
    private Employee loadEmployee(int offset)
    {
      // Columns are read by position, so their order has to match Employee.Columns as joined by
      // CombColumns in GetEmployees. With offset 0 the ID is column 0 and the entity base fields
      // start at column 21.
      Employee item = new Employee();
      item.EmployeeID = _reader.GetInt64(offset);
      item.PersonnelNumber = _reader.GetString(offset + 1);
      item.Salutation = _reader.GetString(offset + 2);
      item.Title = _reader.GetString(offset + 3);
      item.FirstName = _reader.GetString(offset + 4);
      item.LastName = _reader.GetString(offset + 5);
      item.EMail = _reader.GetString(offset + 6);
      item.Phone = _reader.GetString(offset + 7);
      item.CostCenter = _reader.GetString(offset + 8);
      item.GroupKey = _reader.GetInt32(offset + 9);
      // Nullable columns are checked with IsDBNull before the typed getter is called. A NULL
      // column leaves the property at its default of null.
      if (!_reader.IsDBNull(offset + 10))
        item.OrgUnitID = _reader.GetInt64(offset + 10);
      item.EmployeeFunctionKey = _reader.GetInt32(offset + 11);
      item.Role = _reader.GetString(offset + 12);
      if (!_reader.IsDBNull(offset + 13))
        item.LocationID = _reader.GetInt64(offset + 13);
      if (!_reader.IsDBNull(offset + 14))
        item.LastTimestampID = _reader.GetInt64(offset + 14);
      if (!_reader.IsDBNull(offset + 15))
        item.LastTimestamp = _reader.GetDateTimeUTC(offset + 15);
      if (!_reader.IsDBNull(offset + 16))
        item.LastTimestampBy = _reader.GetInt64(offset + 16);
      if (!_reader.IsDBNull(offset + 17))
        item.PlannedLocationID = _reader.GetInt64(offset + 17);
      // Only a stored value of exactly 1 reads as true; 0 or any other byte reads as false.
      // InsertEmployee and UpdateEmployee only ever write 1 or 0.
      item.MultipleLocations = _reader.GetByte(offset + 18) == 1;
      item.State = _reader.GetInt32(offset + 19);
      item.ReasonForAbsence = _reader.GetString(offset + 20);
      // The shared entity fields follow directly after the 21 employee columns (offset to
      // offset+20).
      ReadEntityBase(item, offset + 21);
      return item;
    }

    /// <summary>
    /// Liefert den Employee mit der angegebenen EmployeeID
    /// </summary>
    /// <param name="employeeID">zu ladende EmployeeID</param>
    /// <returns>gefüllter Employee oder Null falls nicht gefunden</returns>
    public Employee GetEmployee(long employeeID)
    {
      // Only the ID is passed on, so includeDeleted stays false. A missing ID and a deleted row
      // both end up as null.
      List<Employee> items = GetEmployees(employeeID: employeeID);
      if (items.Count > 0)
        return items[0];
      return null;
    }

    /// <summary>
    /// Holt eine Liste von Employee Objekten
    /// </summary>
    public List<Employee> GetEmployees(long? employeeID = null, string importKey = null, long? version = null, 
      bool includeDeleted = false, SelectFilter filter = null, List<OrderByItem> orderBy = null, SelectLimit limit = null)
    {
      List<Employee> items = new List<Employee>();

      // The trailing space separates the table name from the WHERE, ORDER BY or limit text
      // appended later.
      DbCommand command = _db.CreateCommand("SELECT " + CombColumns(Employee.Columns) + " FROM " + Employee.TableName + " ");
      // Unless includeDeleted is set, the condition list starts with the Status exclusion, and
      // every later condition is joined with AND.
      string strWhere = (includeDeleted == false) ? "Status <> " + (byte)StatusValues.svDeleted + " " : "";

      // Of employeeID, importKey and version, only the first one given is applied. For example,
      // employeeID 5 together with version 10 filters by ID alone. An empty importKey counts as
      // not given.
      if (employeeID != null)
      {
        strWhere += (strWhere != "" ? " AND " : "") + "EmployeeID = @id";
        _db.AddParameter(command, "id", employeeID.Value);
      }
      else if (!string.IsNullOrEmpty(importKey))
      {
        strWhere += (strWhere != "" ? " AND " : "") + "ImportKey = @importKey";
        _db.AddParameter(command, "importKey", importKey);
      }
      else if (version != null)
      {
        // Returns only rows whose Version is strictly greater than the given one. A caller passing
        // its last known version therefore gets just the newer rows.
        strWhere += (strWhere != "" ? " AND " : "") + "Version > @version";
        _db.AddParameter(command, "version", version.Value);
      }

      if (filter != null)
      {
        int num = 0;
        // The command is handed over so the filter can add its own parameters. The returned
        // condition text is empty when the filter contributes nothing.
        string filterStr = AddFilterToCommand(command, filter, Employee.Columns, ref num);
        if (filterStr != "")
          strWhere += (strWhere != "" ? " AND " : "") + filterStr;
      }

      // WHERE is added only when some condition exists. With includeDeleted true and no other
      // arguments, every row of the table is read.
      if (strWhere != "")
      {
        command.CommandText += "WHERE " + strWhere;
      }

      // ORDER BY and then the limit text are appended after the WHERE, in that order, so limit.SQL
      // has to be a clause that is valid at the very end of the statement.
      command.CommandText += BuildOrderBy(orderBy);

      if (limit != null)
        command.CommandText += limit.SQL;

      // loadEmployee reads from the `_reader` field, so the field must hold this reader while rows
      // are mapped. It is closed before returning, so the next query can reuse it.
      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        items.Add(loadEmployee(0));
      }
      _reader.Close();

      return items;
    }

    #endregion

    #region Save

    /// <summary>
    /// Fügt einen neuen Employee in die DB ein.
    /// Gibt false zurück wenn das Einfügen fehlschlägt.
    ///
    /// Anlagezeit, Änderzeit, Anleger und Änderer werden beim Einfügen gesetzt.
    /// </summary>
    public bool InsertEmployee(ref Employee employee)
    {
      // Outside the cache database, the audit stamps are overwritten here with the UTC clock and
      // CurrentUserID. In cache mode, the stamps already on the object are written unchanged.
      if (!Database.IsCacheDB)
      {
        employee.CreatedAt = DateTime.UtcNow;
        employee.ModifiedAt = employee.CreatedAt;
        employee.CreatedBy = CurrentUserID;
        employee.ModifiedBy = CurrentUserID;
      }

      DbCommand command = _db.CreateCommand(BuildInsert(Employee.TableName, Employee.PrimaryKey, Employee.Columns));
      // Only in cache mode does the caller's EmployeeID go into the insert. Otherwise the ID is
      // read back through getIdentity after the insert succeeds.
      if (Database.IsCacheDB) {
        _db.AddParameter(command, "EmployeeID", employee.EmployeeID);
      }
      _db.AddParameter(command, "PersonnelNumber", employee.PersonnelNumber);
      _db.AddParameter(command, "Salutation", employee.Salutation);
      _db.AddParameter(command, "Title", employee.Title);
      _db.AddParameter(command, "FirstName", employee.FirstName);
      _db.AddParameter(command, "LastName", employee.LastName);
      _db.AddParameter(command, "EMail", employee.EMail);
      _db.AddParameter(command, "Phone", employee.Phone);
      _db.AddParameter(command, "CostCenter", employee.CostCenter);
      _db.AddParameter(command, "GroupKey", employee.GroupKey);
      // An unset nullable property is sent as DBNull.Value, so the column stores NULL.
      // loadEmployee's IsDBNull check then turns it back into null.
      if (employee.OrgUnitID != null)
        _db.AddParameter(command, "OrgUnitID", employee.OrgUnitID.Value);
      else
        _db.AddParameter(command, "OrgUnitID", DBNull.Value);
      _db.AddParameter(command, "EmployeeFunctionKey", employee.EmployeeFunctionKey);
      _db.AddParameter(command, "Role", employee.Role);
      if (employee.LocationID != null)
        _db.AddParameter(command, "LocationID", employee.LocationID.Value);
      else
        _db.AddParameter(command, "LocationID", DBNull.Value);
      if (employee.LastTimestampID != null)
        _db.AddParameter(command, "LastTimestampID", employee.LastTimestampID.Value);
      else
        _db.AddParameter(command, "LastTimestampID", DBNull.Value);
      if (employee.LastTimestamp != null)
        _db.AddParameter(command, "LastTimestamp", employee.LastTimestamp.Value);
      else
        _db.AddParameter(command, "LastTimestamp", DBNull.Value);
      if (employee.LastTimestampBy != null)
        _db.AddParameter(command, "LastTimestampBy", employee.LastTimestampBy.Value);
      else
        _db.AddParameter(command, "LastTimestampBy", DBNull.Value);
      if (employee.PlannedLocationID != null)
        _db.AddParameter(command, "PlannedLocationID", employee.PlannedLocationID.Value);
      else
        _db.AddParameter(command, "PlannedLocationID", DBNull.Value);
      _db.AddParameter(command, "MultipleLocations", employee.MultipleLocations == true ? 1 : 0);
      _db.AddParameter(command, "State", employee.State);
      _db.AddParameter(command, "ReasonForAbsence", employee.ReasonForAbsence);

      // A null ImportKey is stored as an empty string. Because GetEmployees treats an empty
      // importKey as no filter, such rows cannot be looked up by key.
      _db.AddParameter(command, "ImportKey", employee.ImportKey == null ? "" : employee.ImportKey);
      _db.AddParameter(command, "Status", (byte)employee.Status);
      _db.AddParameter(command, "Version", employee.Version);
      _db.AddParameter(command, "CreatedAt", employee.CreatedAt);
      _db.AddParameter(command, "CreatedBy", employee.CreatedBy);
      _db.AddParameter(command, "ModifiedAt", employee.ModifiedAt);
      _db.AddParameter(command, "ModifiedBy", employee.ModifiedBy);

      // Success is judged by the affected row count. The new identity is copied into the ref
      // parameter only on success, so a failed insert leaves EmployeeID unchanged.
      if (command.ExecuteNonQuery() > 0)
      {
        if (!Database.IsCacheDB)
        {
          employee.EmployeeID = _db.getIdentity(command, Employee.PrimaryKey, Employee.TableName);
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Aktualisiert eine bestehende Employee in der DB. Die vorhandenen Daten werden überschrieben. 
    /// Gibt false zurück wenn die Aktualisierung fehlschlägt.
    /// In diesem Fall sollte der ursprüngliche Datensatz mit load() 
    /// neu geladen werden um verlorene Änderungen zu vermeiden,
    /// falls vor dem fehlgeschlagenen update() Änderungen im Objekt vorgenommen wurden.
    /// 
    /// Das modify-Feld sowie Änderzeit und Änderer wird beim Aktualisieren aktualisiert.
    /// </summary>
    public bool UpdateEmployee(ref Employee employee)
    {
      // A single timestamp is taken up front so that the value written to the row matches the
      // value put back on the object afterwards.
      DateTime now = DateTime.UtcNow;

      // Unlike the insert, CreatedAt and CreatedBy are not sent here, while DeletedAt and
      // DeletedBy are. The row is matched through the id parameter added last.
      DbCommand command = _db.CreateCommand(BuildUpdate(Employee.TableName, Employee.PrimaryKey, Employee.Columns));
      _db.AddParameter(command, "PersonnelNumber", employee.PersonnelNumber);
      _db.AddParameter(command, "Salutation", employee.Salutation);
      _db.AddParameter(command, "Title", employee.Title);
      _db.AddParameter(command, "FirstName", employee.FirstName);
      _db.AddParameter(command, "LastName", employee.LastName);
      _db.AddParameter(command, "EMail", employee.EMail);
      _db.AddParameter(command, "Phone", employee.Phone);
      _db.AddParameter(command, "CostCenter", employee.CostCenter);
      _db.AddParameter(command, "GroupKey", employee.GroupKey);
      if (employee.OrgUnitID != null)
        _db.AddParameter(command, "OrgUnitID", employee.OrgUnitID.Value);
      else
        _db.AddParameter(command, "OrgUnitID", DBNull.Value);
      _db.AddParameter(command, "EmployeeFunctionKey", employee.EmployeeFunctionKey);
      _db.AddParameter(command, "Role", employee.Role);
      if (employee.LocationID != null)
        _db.AddParameter(command, "LocationID", employee.LocationID.Value);
      else
        _db.AddParameter(command, "LocationID", DBNull.Value);
      if (employee.LastTimestampID != null)
        _db.AddParameter(command, "LastTimestampID", employee.LastTimestampID.Value);
      else
        _db.AddParameter(command, "LastTimestampID", DBNull.Value);
      if (employee.LastTimestamp != null)
        _db.AddParameter(command, "LastTimestamp", employee.LastTimestamp.Value);
      else
        _db.AddParameter(command, "LastTimestamp", DBNull.Value);
      if (employee.LastTimestampBy != null)
        _db.AddParameter(command, "LastTimestampBy", employee.LastTimestampBy.Value);
      else
        _db.AddParameter(command, "LastTimestampBy", DBNull.Value);
      if (employee.PlannedLocationID != null)
        _db.AddParameter(command, "PlannedLocationID", employee.PlannedLocationID.Value);
      else
        _db.AddParameter(command, "PlannedLocationID", DBNull.Value);
      _db.AddParameter(command, "MultipleLocations", employee.MultipleLocations == true ? 1 : 0);
      _db.AddParameter(command, "State", employee.State);
      _db.AddParameter(command, "ReasonForAbsence", employee.ReasonForAbsence);
      _db.AddParameter(command, "ImportKey", employee.ImportKey == null ? "" : employee.ImportKey);
      _db.AddParameter(command, "Status", (byte)employee.Status);
      _db.AddParameter(command, "Version", employee.Version);
      // In cache mode, the object's own modification stamps are stored. Otherwise now and
      // CurrentUserID are written, and they are copied onto the object only after a successful
      // update.
      _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB ? employee.ModifiedAt : now);
      _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB ? employee.ModifiedBy : CurrentUserID);
      if (employee.DeletedAt != null)
        _db.AddParameter(command, "DeletedAt", employee.DeletedAt.Value);
      else
        _db.AddParameter(command, "DeletedAt", DBNull.Value);
      if (employee.DeletedBy != null)
        _db.AddParameter(command, "DeletedBy", employee.DeletedBy.Value);
      else
        _db.AddParameter(command, "DeletedBy", DBNull.Value);

      _db.AddParameter(command, "id", employee.EmployeeID);
      // If no row has this EmployeeID, ExecuteNonQuery returns 0 and the method returns false
      // without touching the object.
      if (command.ExecuteNonQuery() > 0)
      {
        if (!Database.IsCacheDB)
        {
          employee.ModifiedAt = now;
          employee.ModifiedBy = CurrentUserID;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Aktualisiert die Geplante Location für alle Mitarbeiter, deren aktueller Standort-Zeitraum
    /// in eine andere Geplante Location des Mitarbeiters resultiert
    /// </summary>
    public int UpdateEmployeePlannedLocations(long nextversion)
    {
      // Works in two steps: first collect the employees whose planned location no longer matches
      // their current location timespan, then set each one with the same subquery and nextversion.
      // The return value is the number of employees collected.
      int affectedrows = 0;

      // query all employees that need to be updated
      DbCommand command = _db.CreateCommand();
      // The subquery yields the LocationID of the employee's location timespan that is active now,
      // but only when exactly one such timespan exists; with zero or several, it yields NULL. An
      // employee is selected when both values are set and differ, or when only one of them is
      // NULL. The last two branches are needed because != never matches NULL. For example,
      // PlannedLocationID 3 with two overlapping active timespans gives NULL, so the employee is
      // selected and later set to NULL.
      command.CommandText =
        @"SELECT EmployeeID FROM Employee e 
WHERE e.Status != 99 AND 
(e.PlannedLocationID != (SELECT ts.LocationID 
	FROM employeelocationtimespan ts WHERE ts.EmployeeID = e.employeeID AND ts.Status != 99 AND
    ts.Start < UTC_TIMESTAMP() AND ts.End > UTC_TIMESTAMP() GROUP BY ts.EmployeeID Having COUNT(*) = 1 LIMIT 1)
    OR 
((SELECT ts.LocationID 
	FROM employeelocationtimespan ts WHERE ts.EmployeeID = e.employeeID AND ts.Status != 99 AND
    ts.Start < UTC_TIMESTAMP() AND ts.End > UTC_TIMESTAMP() GROUP BY EmployeeID Having COUNT(*) = 1 LIMIT 1
 ) IS NULL AND 
 (NOT e.PlannedLocationID IS NULL)
)
	OR
    (NOT (SELECT ts.LocationID 
	FROM employeelocationtimespan ts WHERE ts.EmployeeID = e.employeeID AND ts.Status != 99 AND
    ts.Start < UTC_TIMESTAMP() AND ts.End > UTC_TIMESTAMP() GROUP BY EmployeeID Having COUNT(*) = 1 LIMIT 1
 ) IS NULL AND 
 (e.PlannedLocationID IS NULL)
)
 )";
      // All IDs are collected and the reader is closed before any update runs on the same command.
      _reader = command.ExecuteReader();
      List<long> emps = new List<long>();
      while (_reader.Read())
      {
        emps.Add(_reader.GetInt64(0));
      }
      _reader.Close();

      // update all employees that have changed
      command.CommandText =
        @"
UPDATE Employee e SET 
e.PlannedLocationID = 
(SELECT ts.LocationID 
	FROM employeelocationtimespan ts WHERE ts.EmployeeID = e.employeeID AND ts.Status != 99 AND
    ts.Start < UTC_TIMESTAMP() AND ts.End > UTC_TIMESTAMP() GROUP BY ts.EmployeeID Having COUNT(*) = 1 LIMIT 1
), e.Version = @version
WHERE e.EmployeeID = @id";

      foreach (long emp in emps)
      {
        // The parameters are cleared on each pass, so the version and id added next replace those
        // of the previous employee.
        command.Parameters.Clear();
        _db.AddParameter(command, "version", nextversion);
        _db.AddParameter(command, "id", emp);
        command.ExecuteNonQuery();
        // Counts one per executed update, that is, one per collected employee.
        affectedrows++;
      }
      return affectedrows;
    }

    /// <summary>
    /// Löscht alle Employee aus der lokalen Datenbank und aktualisiert auch abhängige Objekte.
    /// </summary>
    public bool ClearEmployees()
    {
      // Only the cache database is cleared; for the other database the method does nothing and
      // returns false. Any exception returns false, even if earlier deletes have already run.
      if (Database.IsCacheDB)
      {
        try
        {
          DbCommand command = _db.CreateCommand("DELETE FROM Employee");
          command.ExecuteNonQuery();

          // The entity type is cast to byte and written into the SQL as a literal number.
          command.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (byte)EntityTypes.etEmployee;
          command.ExecuteNonQuery();

          // FileReference rows are removed before the Document rows, because the subquery finds
          // them through Document. In the reverse order it would match nothing.
          command.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployee + ")";
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployee;
          command.ExecuteNonQuery();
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
    /// In cache mode, physically removes the employee together with its attributes, documents and
    /// file references. Otherwise it marks the row deleted.
    /// </summary>
    public bool DeleteEmployee(ref Employee employee)
    {
      if (Database.IsCacheDB)
      {
        try
        {
          DbCommand command = _db.CreateCommand("DELETE FROM Employee WHERE EmployeeID = @id");
          _db.AddParameter(command, "id", employee.EmployeeID);
          command.ExecuteNonQuery();

          command.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (byte)EntityTypes.etEmployee + " AND EntityID = @id";
          // The command is reused for each statement, so the parameters are cleared before @id is
          // added again.
          command.Parameters.Clear();
          _db.AddParameter(command, "id", employee.EmployeeID);
          command.ExecuteNonQuery();

          command.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployee + " AND EntityID = @id)";
          command.Parameters.Clear();
          _db.AddParameter(command, "id", employee.EmployeeID);
          command.ExecuteNonQuery();
          command.CommandText = "DELETE FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployee + " AND EntityID = @id";
          command.Parameters.Clear();
          _db.AddParameter(command, "id", employee.EmployeeID);
          command.ExecuteNonQuery();
        }
        catch (Exception)
        {
          return false;
        }
        return true;
      }

      // Marks the row deleted instead of removing it. The Version is written as it is on the
      // object, and Status gets the deleted value, so GetEmployees only returns the row with
      // includeDeleted set.
      DateTime now = DateTime.UtcNow;

      DbCommand cmd = _db.CreateCommand(

        @"UPDATE Employee SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((byte)StatusValues.svDeleted) + " WHERE EmployeeID = @id"
        );

      _db.AddParameter(cmd, "DeletedAt", now);
      _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
      _db.AddParameter(cmd, "Version", employee.Version);
      _db.AddParameter(cmd, "id", employee.EmployeeID);
      // DeletedAt and DeletedBy are copied onto the object only when a row was actually changed.
      if (cmd.ExecuteNonQuery() > 0)
      {
        employee.DeletedAt = now;
        employee.DeletedBy = CurrentUserID;
        return true;
      }
      return false;
    }

    #endregion

    #endregion

    #region EmployeeAbsenceTimespan

    #region Retrieve

    /// <summary>
    /// loads EmployeeAbsenceTimespan from reader starting at offset
    /// </summary>
    private EmployeeAbsenceTimespan loadEmployeeAbsenceTimespan(int offset)
    {
      // Reads ID, Start, End, EmployeeID, Reason, Comment and StateBits by position, followed by
      // the entity base fields from offset+7. None of these columns is checked for NULL.
      EmployeeAbsenceTimespan item = new EmployeeAbsenceTimespan();
      item.EmployeeAbsenceTimespanID = _reader.GetInt64(offset);
      item.Start = _reader.GetDateTimeUTC(offset + 1);
      item.End = _reader.GetDateTimeUTC(offset + 2);
      item.EmployeeID = _reader.GetInt64(offset + 3);
      item.Reason = _reader.GetInt32(offset + 4);
      item.Comment = _reader.GetString(offset + 5);
      // The signed value is cast to UInt32 without a range check, so a stored -1 becomes
      // 4294967295, with all bits set.
      item.StateBits = (UInt32)_reader.GetInt32(offset + 6);
      ReadEntityBase(item, offset + 7);
      return item;
    }

    /// <summary>
    /// Liefert den EmployeeAbsenceTimespan mit der angegebenen EmployeeAbsenceTimespanID
    /// </summary>
    /// <param name="employeeAbsenceTimespanID">zu ladende EmployeeAbsenceTimespanID</param>
    /// <returns>gefüllter EmployeeAbsenceTimespan oder Null falls nicht gefunden</returns>
    public EmployeeAbsenceTimespan GetEmployeeAbsenceTimespan(long employeeAbsenceTimespanID)
    {
      // Only the ID is passed on, so deleted rows are excluded and a miss yields null.
      List<EmployeeAbsenceTimespan> items = GetEmployeeAbsenceTimespans(employeeAbsenceTimespanID: employeeAbsenceTimespanID);
      if (items.Count > 0)
        return items[0];
      return null;
    }

    /// <summary>
    /// Holt eine Liste von EmployeeAbsenceTimespan Objekten
    /// </summary>
    public List<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespans(long? employeeAbsenceTimespanID = null, long? employeeID = null, List<long> employeeAbsenceTimespanIDList = null, 
      DateTime? startDate = null, DateTime? endDate = null, string importKey = null, long? version = null, 
      bool includeDeleted = false, SelectFilter filter = null, List<OrderByItem> orderBy = null, SelectLimit limit = null)
    {
      List<EmployeeAbsenceTimespan> items = new List<EmployeeAbsenceTimespan>();

      DbCommand command = _db.CreateCommand("SELECT " + CombColumns(EmployeeAbsenceTimespan.Columns) + " FROM " + EmployeeAbsenceTimespan.TableName + " ");
      string strWhere = (includeDeleted == false) ? "Status <> " + (byte)StatusValues.svDeleted + " " : "";

      // Only the first of these is applied, in this order: ID, employeeID, importKey, ID list,
      // version. The date bounds below are independent and combine with any of them.
      if (employeeAbsenceTimespanID != null)
      {
        strWhere += (strWhere != "" ? " AND " : "") + "EmployeeAbsenceTimespanID = @id";
        _db.AddParameter(command, "id", employeeAbsenceTimespanID.Value);
      }
      else if (employeeID != null)
      {
        strWhere += (strWhere != "" ? " AND " : "") + "EmployeeID = @employeeID";
        _db.AddParameter(command, "employeeID", employeeID.Value);
      }
      else if (!string.IsNullOrEmpty(importKey))
      {
        strWhere += (strWhere != "" ? " AND " : "") + "ImportKey = @importKey";
        _db.AddParameter(command, "importKey", importKey);
      }
      else if (employeeAbsenceTimespanIDList != null && employeeAbsenceTimespanIDList.Count > 0)
      {
        // The IDs are joined into a literal list; for example, 4, 7 and 9 give
        // "EmployeeAbsenceTimespanID IN (4,7,9)". An empty list skips this branch and falls
        // through to version.
        var idlist = string.Join(",", employeeAbsenceTimespanIDList);
        strWhere += (strWhere != "" ? " AND " : "") + "EmployeeAbsenceTimespanID IN (" + idlist + ")";
      }
      else if (version != null)
      {
        strWhere += (strWhere != "" ? " AND " : "") + "Version > @version";
        _db.AddParameter(command, "version", version.Value);
      }

      // Together with endDate this is an overlap test. For a window from day 10 to day 20, a span
      // from day 8 to day 11 is kept because its End is at least day 10. A span from day 21 to day
      // 25 is dropped because its Start is after day 20.
      if (startDate != null)
      {
        strWhere += (strWhere != "" ? " AND " : "") + "(End >= @start)";
        _db.AddParameter(command, "start", startDate.Value);
      }
      if (endDate != null)
      {
        strWhere += (strWhere != "" ? " AND " : "") + "(Start <= @end)";
        _db.AddParameter(command, "end", endDate.Value);
      }

      if (filter != null)
      {
        int num = 0;
        string filterStr = AddFilterToCommand(command, filter, EmployeeAbsenceTimespan.Columns, ref num);
        if (filterStr != "")
          strWhere += (strWhere != "" ? " AND " : "") + filterStr;
      }

      if (strWhere != "")
      {
        command.CommandText += "WHERE " + strWhere;
      }

      command.CommandText += BuildOrderBy(orderBy);

      if (limit != null)
        command.CommandText += limit.SQL;

      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        items.Add(loadEmployeeAbsenceTimespan(0));
      }
      _reader.Close();

      return items;
    }

    /// <summary>
    /// Returns a light list of only ID, Start, End, Version and EmployeeID, ordered by employee and
    /// then by start. Each employee's spans therefore come back together and in time order. With a
    /// startDate, only spans that end on or after it are read.
    /// </summary>
    public List<EmployeeAbsenceTimespanIndex> GetEmployeeAbsenceTimespanIndex(DateTime? startDate)
    {
      var items = new List<EmployeeAbsenceTimespanIndex>();

      // The positional reads below depend on this column order. Rows with Status 99 are left out.
      DbCommand command = _db.CreateCommand(
        "SELECT EmployeeAbsenceTimespanID,Start,End,Version,EmployeeID FROM " + EmployeeAbsenceTimespan.TableName +
        " WHERE Status <> 99 " + (startDate.HasValue ? "AND End >= @startDate" : "") + " ORDER BY EmployeeID,Start");
      if (startDate.HasValue)
        _db.AddParameter(command, "startDate", startDate.Value);

      _reader = command.ExecuteReader();
      while (_reader.Read())
      {
        var item = new EmployeeAbsenceTimespanIndex();
        item.ID = _reader.GetInt64(0);
        item.Start = _reader.GetDateTimeUTC(1);
        item.End = _reader.GetDateTimeUTC(2);
        item.Version = _reader.GetInt64(3);
        item.EmpID = _reader.GetInt64(4);
        items.Add(item);
      }
      _reader.Close();

      return items;
    }

    #endregion

    #region Save

    /// <summary>
    /// Fügt einen neuen EmployeeAbsenceTimespan in die DB ein.
    /// Gibt false zurück wenn das Einfügen fehlschlägt.
    ///
    /// Anlagezeit, Änderzeit, Anleger und Änderer werden beim Einfügen gesetzt.
    /// </summary>
    public bool InsertEmployeeAbsenceTimespan(ref EmployeeAbsenceTimespan employeeAbsenceTimespan)
    {
      // As for employees, the stamps are set here except in cache mode, where the object's own
      // values and its ID are inserted.
      if (!Database.IsCacheDB)
      {
        employeeAbsenceTimespan.CreatedAt = DateTime.UtcNow;
        employeeAbsenceTimespan.ModifiedAt = employeeAbsenceTimespan.CreatedAt;
        employeeAbsenceTimespan.CreatedBy = CurrentUserID;
        employeeAbsenceTimespan.ModifiedBy = CurrentUserID;
      }

      DbCommand command = _db.CreateCommand(BuildInsert(EmployeeAbsenceTimespan.TableName, EmployeeAbsenceTimespan.PrimaryKey, EmployeeAbsenceTimespan.Columns));
      if (Database.IsCacheDB) {
        _db.AddParameter(command, "EmployeeAbsenceTimespanID", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);
      }
      _db.AddParameter(command, "Start", employeeAbsenceTimespan.Start);
      _db.AddParameter(command, "End", employeeAbsenceTimespan.End);
      _db.AddParameter(command, "EmployeeID", employeeAbsenceTimespan.EmployeeID);
      _db.AddParameter(command, "Reason", employeeAbsenceTimespan.Reason);
      _db.AddParameter(command, "Comment", employeeAbsenceTimespan.Comment);
      // StateBits is passed as UInt32. loadEmployeeAbsenceTimespan reads it back as Int32 and
      // casts it.
      _db.AddParameter(command, "StateBits", employeeAbsenceTimespan.StateBits);
      _db.AddParameter(command, "ImportKey", employeeAbsenceTimespan.ImportKey == null ? "" : employeeAbsenceTimespan.ImportKey);
      _db.AddParameter(command, "Status", (byte)employeeAbsenceTimespan.Status);
      _db.AddParameter(command, "Version", employeeAbsenceTimespan.Version);
      _db.AddParameter(command, "CreatedAt", employeeAbsenceTimespan.CreatedAt);
      _db.AddParameter(command, "CreatedBy", employeeAbsenceTimespan.CreatedBy);
      _db.AddParameter(command, "ModifiedAt", employeeAbsenceTimespan.ModifiedAt);
      _db.AddParameter(command, "ModifiedBy", employeeAbsenceTimespan.ModifiedBy);

      // Only after a successful insert, and only outside cache mode, is the generated ID read back
      // into the ref parameter.
      if (command.ExecuteNonQuery() > 0)
      {
        if (!Database.IsCacheDB)
        {
          employeeAbsenceTimespan.EmployeeAbsenceTimespanID = _db.getIdentity(command, EmployeeAbsenceTimespan.PrimaryKey, EmployeeAbsenceTimespan.TableName);
        }
        return true;
      }
      return false;
    }

    #endregion

    #endregion
  }
}
