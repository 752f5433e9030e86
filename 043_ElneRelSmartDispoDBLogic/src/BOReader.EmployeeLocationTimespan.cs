/*
 * Reads and writes employee absence timespans, employee location timespans and employee timestamps
 * through the shared _db connection and the shared _reader field. Behaviour splits on
 * Database.IsCacheDB. In the cache database, deletes remove the row and its Attribute,
 * FileReference and Document rows outright, and the bulk clear methods are allowed. Everywhere
 * else, deletes only mark the row with Status svDeleted plus DeletedAt and DeletedBy, and insert
 * and update stamp the Created and Modified fields from the clock and CurrentUserID. Query methods
 * build SQL text and parameters, store the reader in _reader, map each row with a load helper that
 * reads columns by position from an offset, and close _reader after the last row, so one query
 * must finish before another starts on the same object.
 */
namespace ElneRel.SmartDispo.DBLogic
{
  using ElneRel.SmartDispo.BusinessObjects;
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Data;
  using System.Data.Common;

  /// <summary>
  /// Provides functions to select, insert, update, and delete business objects in the database.
  /// </summary>
  public partial class BOReader : IDisposable
  {
    /// <summary>
    /// Updates a EmployeeAbsenceTimespan object in the database.
    /// </summary>
    /// <param name="employeeAbsenceTimespan">The employee absence timespan object to update.</param>
    /// <returns>Returns true if the update was successful, otherwise false.</returns>
    public Boolean UpdateEmployeeAbsenceTimespan(ref EmployeeAbsenceTimespan employeeAbsenceTimespan)
    {
      // One timestamp is taken up front so the value written to ModifiedAt and the value copied
      // back onto the object after success are identical.
      DateTime m = DateTime.UtcNow;
      // BuildUpdate produces the UPDATE text from the table name, primary key and column list; the
      // parameter names added below have to match the ones it uses, with the key bound last as
      // "id".
      DbCommand cmd = this._db.CreateCommand(this.BuildUpdate(EmployeeAbsenceTimespan.TableName, EmployeeAbsenceTimespan.PrimaryKey, EmployeeAbsenceTimespan.Columns));

      _db.AddParameter(cmd, "Start", employeeAbsenceTimespan.Start);
      _db.AddParameter(cmd, "End", employeeAbsenceTimespan.End);
      _db.AddParameter(cmd, "EmployeeID", employeeAbsenceTimespan.EmployeeID);
      _db.AddParameter(cmd, "Reason", employeeAbsenceTimespan.Reason);
      _db.AddParameter(cmd, "Comment", employeeAbsenceTimespan.Comment);
      _db.AddParameter(cmd, "StateBits", employeeAbsenceTimespan.StateBits);
      // A null ImportKey is stored as an empty string rather than NULL, so readers of the column
      // see "" for objects that never had one.
      _db.AddParameter(cmd, "ImportKey", employeeAbsenceTimespan.ImportKey == null ? "" : employeeAbsenceTimespan.ImportKey);
      _db.AddParameter(cmd, "Status", (byte)employeeAbsenceTimespan.Status);
      _db.AddParameter(cmd, "Version", employeeAbsenceTimespan.Version);
      // In the cache database the object's own modification stamp is written unchanged; elsewhere
      // the current time m and CurrentUserID are written instead.
      _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? employeeAbsenceTimespan.ModifiedAt : m);
      _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? employeeAbsenceTimespan.ModifiedBy : this.CurrentUserID);
      // Empty nullable deletion fields are bound as DBNull, so updating an undeleted object writes
      // NULL into DeletedAt and DeletedBy.
      if (employeeAbsenceTimespan.DeletedAt.HasValue)
      {
				_db.AddParameter(cmd, "DeletedAt", employeeAbsenceTimespan.DeletedAt.Value);
      }
      else
      {
				_db.AddParameter(cmd, "DeletedAt", DBNull.Value);
      }
      if (employeeAbsenceTimespan.DeletedBy.HasValue)
      {
				_db.AddParameter(cmd, "DeletedBy", employeeAbsenceTimespan.DeletedBy.Value);
      }
      else
      {
				_db.AddParameter(cmd, "DeletedBy", DBNull.Value);
      }
      _db.AddParameter(cmd, "id", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);

      // ExecuteNonQuery returns the number of affected rows; zero means no row matched the update,
      // and the object is then left untouched and false is returned.
      if (cmd.ExecuteNonQuery() > 0)
      {
        // Only outside the cache database is the object refreshed, copying the same m and
        // CurrentUserID that were written to the row.
        if (!Database.IsCacheDB)
        {
          employeeAbsenceTimespan.ModifiedAt = m;
          employeeAbsenceTimespan.ModifiedBy = this.CurrentUserID;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Removes every absence timespan and every Attribute, FileReference and Document row whose
    /// EntityType is 29. It returns false outside the cache database without touching anything, and
    /// false on any exception. The statements run one after another on one command, so an exception
    /// partway leaves the earlier deletes done.
    /// </summary>
    public Boolean ClearEmployeeAbsenceTimespans()
    {
      if (!Database.IsCacheDB)
        return false;
      try
      {
        DbCommand cmd = this._db.CreateCommand("DELETE FROM EmployeeAbsenceTimespan");
        cmd.ExecuteNonQuery();
        cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = 29";
        cmd.ExecuteNonQuery();
        // FileReference rows are found through the Document table, so this statement has to run
        // before the Document rows are deleted; in the other order the subquery would match
        // nothing.
        cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = 29)";
        cmd.ExecuteNonQuery();
        cmd.CommandText = "DELETE FROM Document WHERE EntityType = 29";
        cmd.ExecuteNonQuery();
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Deletes one absence timespan by its ID: a hard delete of the row and its EntityType 29
    /// Attribute, FileReference and Document rows in the cache database, a soft delete everywhere
    /// else.
    /// </summary>
    public Boolean DeleteEmployeeAbsenceTimespan(ref EmployeeAbsenceTimespan employeeAbsenceTimespan)
    {
      if (Database.IsCacheDB)
      {
        try
        {
          DbCommand cmd = this._db.CreateCommand("DELETE FROM EmployeeAbsenceTimespan WHERE EmployeeAbsenceTimespanID = @id");
          _db.AddParameter(cmd, "id", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);
          cmd.ExecuteNonQuery();

          cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = 29 AND EntityID = @id";
          // The parameter list is cleared before each new statement and "id" is added again, so
          // each command text carries exactly one parameter of that name.
          cmd.Parameters.Clear();
          _db.AddParameter(cmd, "id", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);
          cmd.ExecuteNonQuery();

          cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = 29 AND EntityID = @id)";
          cmd.Parameters.Clear();
          _db.AddParameter(cmd, "id", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);
          cmd.ExecuteNonQuery();

          cmd.CommandText = "DELETE FROM Document WHERE EntityType = 29 AND EntityID = @id";
          cmd.Parameters.Clear();
          _db.AddParameter(cmd, "id", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);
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
        // Mark the row in the Database as deleted
        DateTime m = DateTime.UtcNow;
        // The deleted status is concatenated into the SQL as an integer. Version is written back
        // from the object as it is; this statement doesn't change it.
        DbCommand cmd = this._db.CreateCommand("UPDATE EmployeeAbsenceTimespan SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted + " WHERE EmployeeAbsenceTimespanID = @id");

        _db.AddParameter(cmd, "DeletedAt", m);
        _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
        _db.AddParameter(cmd, "Version", employeeAbsenceTimespan.Version);
        _db.AddParameter(cmd, "id", employeeAbsenceTimespan.EmployeeAbsenceTimespanID);

        // On success the object gets the same DeletedAt and DeletedBy that were written to the
        // row; its Status property is not changed here.
        if (cmd.ExecuteNonQuery() > 0)
        {
          employeeAbsenceTimespan.DeletedAt = m;
          employeeAbsenceTimespan.DeletedBy = CurrentUserID;
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Maps the current _reader row into an EmployeeLocationTimespan, reading positions offset
    /// through offset+10 and handing offset+11 to ReadEntityBase for the shared entity fields. The
    /// positions must match the column order of the SELECT that produced the row;
    /// GetEmployeeLocationTimespans passes 0, since its SELECT starts with these columns.
    /// </summary>
    private EmployeeLocationTimespan loadEmployeeLocationTimespan(int offset)
    {
      EmployeeLocationTimespan emploc = new EmployeeLocationTimespan();

      emploc.EmployeeLocationTimespanID = _reader.GetInt64(offset);
      emploc.Start = _reader.GetDateTimeUTC(offset + 1);
      // End, LocationID, CrewID and WorkTimeShiftID are only assigned when the column isn't NULL,
      // otherwise the properties keep their defaults.
      if (!_reader.IsDBNull(offset + 2))
        emploc.End = _reader.GetDateTimeUTC(offset + 2);
      emploc.EmployeeID = _reader.GetInt64(offset + 3);
      if (!_reader.IsDBNull(offset + 4))
        emploc.LocationID = _reader.GetInt64(offset + 4);
      if (!_reader.IsDBNull(offset + 5))
        emploc.CrewID = _reader.GetInt64(offset + 5);
      if (!_reader.IsDBNull(offset + 6))
        emploc.WorkTimeShiftID = _reader.GetInt64(offset + 6);
      emploc.Reason = _reader.GetInt32(offset + 7);
      emploc.Comment = _reader.GetString(offset + 8);
      // StateBits is read as a signed 32-bit value and cast to uint, so a stored -1 comes back as
      // 4294967295.
      emploc.StateBits = (uint)(_reader.GetInt32(offset + 9));
      emploc.State = _reader.GetInt32(offset + 10);

      this.ReadEntityBase(emploc, offset + 11);

      return emploc;
    }

    /// <summary>
    /// Looks up one span through the list query with every other filter null. It returns the first
    /// row, or null when nothing matches, which also happens for a deleted span when inclDeleted is
    /// false.
    /// </summary>
    public EmployeeLocationTimespan GetEmployeeLocationTimespan(long employeeLocationTimespanID, bool inclDeleted)
    {
      List<EmployeeLocationTimespan> empLocs = this.GetEmployeeLocationTimespans(employeeLocationTimespanID, null, null, null, null, null, null, inclDeleted);
      if(empLocs.Count > 0)
      return empLocs[0];
      return null;
    }

    public List<EmployeeLocationTimespan> GetEmployeeLocationTimespans(long? employeeLocationTimespanID,
      long? employeeID, List<long> employeeLocationTimespanIDList, DateTime? startDate, DateTime? endDate, String importKey,
      long? version, Boolean includeDeleted, SelectFilter filter = null, List<OrderByItem> orderBy = null,
      SelectLimit limit = null)
    {
      List<EmployeeLocationTimespan> empLocations = new List<EmployeeLocationTimespan>();
      DbCommand cmd = this._db.CreateCommand("SELECT " + this.CombColumns(EmployeeLocationTimespan.Columns) + " FROM " + EmployeeLocationTimespan.TableName + " ");

      // The clause starts empty when deleted rows are wanted; each later condition adds " AND "
      // only when something is already in where.
      String where = includeDeleted ? "" : Entity.StatusColumnName + " <> " + (byte)StatusValues.svDeleted + " ";
      if (employeeLocationTimespanID.HasValue)
      {
        where += (where != "" ? " AND " : "") + "EmployeeLocationTimespanID = @id";
        this._db.AddParameter(cmd, "id", employeeLocationTimespanID.Value);
      }
      else if (employeeID.HasValue)
      {
        where += (where != "" ? " AND " : "") + "EmployeeID = @employeeID";
        this._db.AddParameter(cmd, "employeeID", employeeID.Value);
      }
      else if (!String.IsNullOrEmpty(importKey))
      {
        where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
        this._db.AddParameter(cmd, "importKey", importKey);
      }
      else if (employeeLocationTimespanIDList != null && employeeLocationTimespanIDList.Count > 0)
      {
        // The IDs are joined into literal SQL without parameters: a list of 3 and 8 becomes "IN
        // (3,8)". An empty list falls through to the version branch.
        String ids = String.Join(",", employeeLocationTimespanIDList);
        where += (where != "" ? " AND " : "") + "EmployeeLocationTimespanID IN (" + ids + ")";
      }
      else if (version.HasValue)
      {
        where += (where != "" ? " AND " : "") + "Version > @version";
        // Keeps rows whose Version is greater than the given value, so passing 10 returns versions
        // 11 and up.
        this._db.AddParameter(cmd, "version", version.Value);
      }

      // Together, the two bounds keep spans that overlap the period, with End >= start and Start
      // <= end. A span with a NULL End is still ongoing and stays in, as in the index query.
      if (startDate.HasValue)
      {
        where += (where != "" ? " AND " : "") + "(End IS NULL OR End >= @start)";
        this._db.AddParameter(cmd, "start", startDate.Value);
      }
      if (endDate.HasValue)
      {
        where += (where != "" ? " AND " : "") + "(Start <= @end)";
        this._db.AddParameter(cmd, "end", endDate.Value);
      }

      if (filter != null)
      {
        // The counter starts at 0 and is passed by ref into AddFilterToCommand, which adds its own
        // parameters to cmd and returns the SQL fragment; an empty fragment adds nothing.
        int i = 0;
        String fltr = this.AddFilterToCommand(cmd, filter, EmployeeLocationTimespan.Columns, ref i);
        if (fltr != "")
          where += (where != "" ? " AND " : "") + fltr;
      }
      // The base SELECT text ends with a space after the table name, so WHERE can be appended
      // directly.
      if (where != "")
        cmd.CommandText += "WHERE " + where;

      // The ORDER BY text and then limit.SQL are appended after the WHERE clause as raw text, in
      // that order.
      cmd.CommandText += this.BuildOrderBy(orderBy);
      if (limit != null)
        cmd.CommandText += limit.SQL;

      // The reader goes into the shared _reader field because loadEmployeeLocationTimespan reads
      // from it; it is closed once every row has been added.
      _reader = cmd.ExecuteReader();
      while (_reader.Read())
      {
        empLocations.Add(this.loadEmployeeLocationTimespan(0));
      }
      _reader.Close();
      return empLocations;
    }

    /// <summary>
    /// Returns a lightweight projection of non-deleted spans with only ID, Start, End, Version,
    /// EmployeeID, LocationID and CrewID. The read positions 0 to 6 follow the SELECT list exactly,
    /// so changing that list means changing the reads.
    /// </summary>
    public List<EmployeeLocationTimespanIndex> GetEmployeeLocationTimespanIndex(DateTime? startDate)
    {
      List<EmployeeLocationTimespanIndex> empLocationIndexes = new List<EmployeeLocationTimespanIndex>();
      // This index, like the list query, keeps open spans (End NULL) when filtering by start
      // date. Rows are sorted by employee and then start, so each employee's spans come out
      // consecutive and in chronological order.
      DbCommand cmd = this._db.CreateCommand("SELECT EmployeeLocationTimespanID,Start,End,Version,EmployeeID,LocationID,CrewID FROM " + EmployeeLocationTimespan.TableName + " WHERE Status <> " + (byte)StatusValues.svDeleted +
        (startDate.HasValue ? " AND (End IS NULL OR End >= @startDate)" : "") + " ORDER BY EmployeeID,Start");
      // The parameter is added only when the start date placeholder was put into the SQL.
      if (startDate.HasValue)
        this._db.AddParameter(cmd, "startDate", startDate.Value);
      _reader = cmd.ExecuteReader();
      while (_reader.Read())
      {
        EmployeeLocationTimespanIndex index = new EmployeeLocationTimespanIndex();
        index.ID = _reader.GetInt64(0);
        index.Start = _reader.GetDateTimeUTC(1);
        if (!_reader.IsDBNull(2))
          index.End = _reader.GetDateTimeUTC(2);
        index.Version = _reader.GetInt64(3);
        index.EmpID = _reader.GetInt64(4);
        if (!_reader.IsDBNull(5))
          index.LocID = _reader.GetInt64(5);
        if (!_reader.IsDBNull(6))
          index.CrewID = _reader.GetInt64(6);
        empLocationIndexes.Add(index);
      }
      _reader.Close();
      return empLocationIndexes;
    }

    /// <summary>
    /// Returns true when a non-deleted span of the employee, other than exclTimespanID, starts
    /// strictly inside (start, end), ends strictly inside it, or covers it completely (Start &lt;=
    /// start and End NULL or &gt;= end). Existing 08:00–12:00 against new 10:00–14:00 collides
    /// because 12:00 lies between 10:00 and 14:00. Existing 06:00–08:00 against new 08:00–10:00
    /// does not, so spans that only touch are allowed. An identical span collides through the
    /// covering test.
    /// </summary>
    public Boolean CheckEmployeeLocationTimespanCollition(Int64 employeeID, DateTime start, DateTime end, Int64? exclTimespanID = null)
    {
      DbCommand cmd = _db.CreateCommand(
        "SELECT COUNT(*) FROM employeelocationtimespan" + 
        " WHERE " + (exclTimespanID.HasValue ? "EmployeeLocationTimespanID != @exclTimespanID AND" : "") + 
        " EmployeeID = @empID AND Status <> " + (byte)StatusValues.svDeleted + " AND\r\n ((Start > @start AND Start < @end) OR (End > @start AND End < @end) OR (Start <= @start AND (End IS NULL OR End >= @end)))");
      if (exclTimespanID.HasValue)
        _db.AddParameter(cmd, "exclTimespanID", exclTimespanID.Value);
      _db.AddParameter(cmd, "empID", employeeID);
      // Both bounds are rebuilt to whole seconds with Kind set to Utc; milliseconds are dropped
      // and the kind is relabelled without converting the time, so 10:15:30.750 becomes 10:15:30
      // marked Utc.
      _db.AddParameter(cmd, "start", new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second, DateTimeKind.Utc));
      _db.AddParameter(cmd, "end", new DateTime(end.Year, end.Month, end.Day, end.Hour, end.Minute, end.Second, DateTimeKind.Utc));
      _reader = cmd.ExecuteReader();
      int count = 0;
      if (_reader.Read())
      {
        // The count is read as a decimal and converted to int; if no row comes back the count
        // stays 0 and the method returns false.
        count = Convert.ToInt32(_reader.GetDecimal(0));
      }
      _reader.Close();
      return count > 0;
    }

       /// <summary>
       /// Inserts a EmployeeLocationTimespan object into the database.
       /// </summary>
       /// <param name="employeeLocationTimespan">The model object to insert.</param>
       /// <returns>Returns true if the insert was successful, otherwise false.</returns>
    public Boolean InsertEmployeeLocationTimespan(ref EmployeeLocationTimespan employeeLocationTimespan)
    {
      // Outside the cache database, the creation and modification stamps are set to the same
      // instant and CurrentUserID before binding. In the cache database the object's own stamps
      // are inserted as they are.
      if (!Database.IsCacheDB)
      {
        employeeLocationTimespan.CreatedAt = DateTime.UtcNow;
        employeeLocationTimespan.ModifiedAt = employeeLocationTimespan.CreatedAt;
        employeeLocationTimespan.CreatedBy = this.CurrentUserID;
        employeeLocationTimespan.ModifiedBy = this.CurrentUserID;
      }
      DbCommand cmd = this._db.CreateCommand(this.BuildInsert(EmployeeLocationTimespan.TableName, EmployeeLocationTimespan.PrimaryKey, EmployeeLocationTimespan.Columns));
      // In the cache database the caller's ID is inserted explicitly. Elsewhere no ID is bound,
      // and after a successful insert the new key is read back with getIdentity and stored on the
      // object.
      if (Database.IsCacheDB)
        this._db.AddParameter(cmd, "EmployeeLocationTimespanID", employeeLocationTimespan.EmployeeLocationTimespanID);
      _db.AddParameter(cmd, "Start", employeeLocationTimespan.Start);
      if (employeeLocationTimespan.End.HasValue)
        _db.AddParameter(cmd, "End", employeeLocationTimespan.End.Value);
      else
        _db.AddParameter(cmd, "End", DBNull.Value);
      _db.AddParameter(cmd, "EmployeeID", employeeLocationTimespan.EmployeeID);
      if (employeeLocationTimespan.LocationID.HasValue)
        _db.AddParameter(cmd, "LocationID", employeeLocationTimespan.LocationID.Value);
      else
        _db.AddParameter(cmd, "LocationID", DBNull.Value);
      if(employeeLocationTimespan.CrewID.HasValue)
        _db.AddParameter(cmd, "CrewID", employeeLocationTimespan.CrewID.Value);
      else
        _db.AddParameter(cmd, "CrewID", DBNull.Value);
      if (employeeLocationTimespan.WorkTimeShiftID.HasValue)
        _db.AddParameter(cmd, "WorkTimeShiftID", employeeLocationTimespan.WorkTimeShiftID.Value);
      else
        _db.AddParameter(cmd, "WorkTimeShiftID", DBNull.Value);
      _db.AddParameter(cmd, "Reason", employeeLocationTimespan.Reason);
      _db.AddParameter(cmd, "Comment", employeeLocationTimespan.Comment);
      _db.AddParameter(cmd, "StateBits", employeeLocationTimespan.StateBits);
      _db.AddParameter(cmd, "State", employeeLocationTimespan.State);
      // As in the updates, a null ImportKey is inserted as an empty string.
      _db.AddParameter(cmd, "ImportKey", employeeLocationTimespan.ImportKey == null ? "" : employeeLocationTimespan.ImportKey);
      _db.AddParameter(cmd, "Status", (byte)employeeLocationTimespan.Status);
      _db.AddParameter(cmd, "Version", employeeLocationTimespan.Version);
      _db.AddParameter(cmd, "CreatedAt", employeeLocationTimespan.CreatedAt);
      _db.AddParameter(cmd, "CreatedBy", employeeLocationTimespan.CreatedBy);
      _db.AddParameter(cmd, "ModifiedAt", employeeLocationTimespan.ModifiedAt);
      _db.AddParameter(cmd, "ModifiedBy", employeeLocationTimespan.ModifiedBy);

      if (cmd.ExecuteNonQuery() > 0)
      {
        if(!Database.IsCacheDB)
          employeeLocationTimespan.EmployeeLocationTimespanID = this._db.getIdentity(cmd, EmployeeLocationTimespan.PrimaryKey, EmployeeLocationTimespan.TableName);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Updates a EmployeeLocationTimespan object in the database.
    /// </summary>
    /// <param name="employeeLocationTimespan">The employee location timespan object to update.</param>
    /// <returns>Returns true if the update was successful, otherwise false.</returns>
    public Boolean UpdateEmployeeLocationTimespan(ref EmployeeLocationTimespan employeeLocationTimespan)
    {
      DateTime m = DateTime.UtcNow;
      // Follows the same flow as UpdateEmployeeAbsenceTimespan, but End, LocationID, CrewID and
      // WorkTimeShiftID are bound as DBNull when empty and State is written too.
      DbCommand cmd = this._db.CreateCommand(this.BuildUpdate(EmployeeLocationTimespan.TableName, EmployeeLocationTimespan.PrimaryKey, EmployeeLocationTimespan.Columns));

      _db.AddParameter(cmd, "Start", employeeLocationTimespan.Start);
      if (employeeLocationTimespan.End.HasValue)
        _db.AddParameter(cmd, "End", employeeLocationTimespan.End.Value);
      else
        _db.AddParameter(cmd, "End", DBNull.Value);
      _db.AddParameter(cmd, "EmployeeID", employeeLocationTimespan.EmployeeID);
      if (employeeLocationTimespan.LocationID.HasValue)
        _db.AddParameter(cmd, "LocationID", employeeLocationTimespan.LocationID.Value);
      else
        _db.AddParameter(cmd, "LocationID", DBNull.Value);
      if (employeeLocationTimespan.CrewID.HasValue)
        _db.AddParameter(cmd, "CrewID", employeeLocationTimespan.CrewID.Value);
      else
        _db.AddParameter(cmd, "CrewID", DBNull.Value);
      if (employeeLocationTimespan.WorkTimeShiftID.HasValue)
        _db.AddParameter(cmd, "WorkTimeShiftID", employeeLocationTimespan.WorkTimeShiftID.Value);
      else
        _db.AddParameter(cmd, "WorkTimeShiftID", DBNull.Value);
      _db.AddParameter(cmd, "Reason", employeeLocationTimespan.Reason);
      _db.AddParameter(cmd, "Comment", employeeLocationTimespan.Comment);
      _db.AddParameter(cmd, "StateBits", employeeLocationTimespan.StateBits);
      _db.AddParameter(cmd, "State", employeeLocationTimespan.State);
      _db.AddParameter(cmd, "ImportKey", employeeLocationTimespan.ImportKey == null ? "" : employeeLocationTimespan.ImportKey);
      _db.AddParameter(cmd, "Status", (byte)employeeLocationTimespan.Status);
      _db.AddParameter(cmd, "Version", employeeLocationTimespan.Version);
      // In the cache database the object's modification stamp is kept; elsewhere m and
      // CurrentUserID are written and, on success, copied back to the object.
      _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? employeeLocationTimespan.ModifiedAt : m);
      _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? employeeLocationTimespan.ModifiedBy : this.CurrentUserID);
      if (employeeLocationTimespan.DeletedAt.HasValue)
      {
				_db.AddParameter(cmd, "DeletedAt", employeeLocationTimespan.DeletedAt.Value);
      }
      else
      {
				_db.AddParameter(cmd, "DeletedAt", DBNull.Value);
      }
      if (employeeLocationTimespan.DeletedBy.HasValue)
      {
				_db.AddParameter(cmd, "DeletedBy", employeeLocationTimespan.DeletedBy.Value);
      }
      else
      {
				_db.AddParameter(cmd, "DeletedBy", DBNull.Value);
      }
      _db.AddParameter(cmd, "id", employeeLocationTimespan.EmployeeLocationTimespanID);

      // Zero affected rows means no row matched, and the object keeps its previous Modified
      // values.
      if (cmd.ExecuteNonQuery() > 0)
      {
        if (!Database.IsCacheDB)
        {
          employeeLocationTimespan.ModifiedAt = m;
          employeeLocationTimespan.ModifiedBy = this.CurrentUserID;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Removes every location timespan and every Attribute, FileReference and Document row with
    /// EntityType 30, in the same order and with the same cache-only and exception rules as
    /// ClearEmployeeAbsenceTimespans.
    /// </summary>
    public Boolean ClearEmployeeLocationTimespans()
    {
      if (!Database.IsCacheDB)
        return false;
      try
      {
        DbCommand cmd = this._db.CreateCommand("DELETE FROM EmployeeLocationTimespan");
        cmd.ExecuteNonQuery();
        cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = 30";
        cmd.ExecuteNonQuery();
        cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = 30)";
        cmd.ExecuteNonQuery();
        cmd.CommandText = "DELETE FROM Document WHERE EntityType = 30";
        cmd.ExecuteNonQuery();
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Same two paths as DeleteEmployeeAbsenceTimespan, using EntityType 30 for the related
    /// Attribute, FileReference and Document rows.
    /// </summary>
    public Boolean DeleteEmployeeLocationTimespan(ref EmployeeLocationTimespan employeeLocationTimespan)
    {
      if (Database.IsCacheDB)
      {
        try
        {
          DbCommand cmd = this._db.CreateCommand("DELETE FROM EmployeeLocationTimespan WHERE EmployeeLocationTimespanID = @id");
          _db.AddParameter(cmd, "id", employeeLocationTimespan.EmployeeLocationTimespanID);
          cmd.ExecuteNonQuery();

          cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = 30 AND EntityID = @id";
          cmd.Parameters.Clear();
          _db.AddParameter(cmd, "id", employeeLocationTimespan.EmployeeLocationTimespanID);
          cmd.ExecuteNonQuery();

          // This statement must run before the Document delete, since its subquery finds the
          // FileReference rows through Document.
          cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = 30 AND EntityID = @id)";
          cmd.Parameters.Clear();
          _db.AddParameter(cmd, "id", employeeLocationTimespan.EmployeeLocationTimespanID);
          cmd.ExecuteNonQuery();

          cmd.CommandText = "DELETE FROM Document WHERE EntityType = 30 AND EntityID = @id";
          cmd.Parameters.Clear();
          _db.AddParameter(cmd, "id", employeeLocationTimespan.EmployeeLocationTimespanID);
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
        // Mark the row in the Database as deleted
        DateTime m = DateTime.UtcNow;
        // Soft delete: the row stays, with Status set to svDeleted so the list and index queries
        // skip it unless deleted rows are requested.
        DbCommand cmd = this._db.CreateCommand("UPDATE EmployeeLocationTimespan SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted + " WHERE EmployeeLocationTimespanID = @id");

        _db.AddParameter(cmd, "DeletedAt", m);
        _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
        _db.AddParameter(cmd, "Version", employeeLocationTimespan.Version);
        _db.AddParameter(cmd, "id", employeeLocationTimespan.EmployeeLocationTimespanID);

        // On success the object receives the DeletedAt and DeletedBy written to the row; zero
        // affected rows returns false and leaves it unchanged.
        if (cmd.ExecuteNonQuery() > 0)
        {
          employeeLocationTimespan.DeletedAt = m;
          employeeLocationTimespan.DeletedBy = CurrentUserID;
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Maps the current _reader row into an EmployeeTimestamp from positions offset through
    /// offset+8, then hands offset+9 to ReadEntityBase. Longitude, Latitude, Elevation and
    /// LocationID keep their defaults when the column is NULL. LocationID is read as a signed
    /// 32-bit value and cast to uint, so a stored -1 becomes 4294967295.
    /// </summary>
    private EmployeeTimestamp loadEmployeeTimestamp(int offset)
    {
      EmployeeTimestamp emplocations = new EmployeeTimestamp();

      emplocations.EmployeeTimestampID = _reader.GetInt64(offset);
      emplocations.Timestamp = _reader.GetDateTimeUTC(offset + 1);
      emplocations.EmployeeID = _reader.GetInt64(offset + 2);
      emplocations.State = _reader.GetInt32(offset + 3);
      emplocations.Comment = _reader.GetString(offset + 4);
      if (!_reader.IsDBNull(offset + 5))
        emplocations.Longitude = _reader.GetDouble(offset + 5);
      if (!_reader.IsDBNull(offset + 6))
        emplocations.Latitude = _reader.GetDouble(offset + 6);
      if (!_reader.IsDBNull(offset + 7))
        emplocations.Elevation = _reader.GetDouble(offset + 7);
      if (!_reader.IsDBNull(offset + 8))
        emplocations.LocationID = (uint)_reader.GetInt32(offset + 8);

      this.ReadEntityBase(emplocations, offset + 9);

      return emplocations;
    }
  }
}
