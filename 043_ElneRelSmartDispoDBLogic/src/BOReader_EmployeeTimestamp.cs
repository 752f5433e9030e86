/*
 * Reads and writes EmployeeTimestamp rows for BOReader, sharing the _db helper and the single
 * _reader field with the other partial files of the class. GetEmployeeTimestamp narrows the
 * general GetEmployeeTimestamps query to one ID. That query builds a WHERE clause, then appends
 * ORDER BY and an optional limit, and turns each row into an object through loadEmployeeTimestamp.
 * The write methods branch on Database.IsCacheDB. In cache mode the caller's IDs and audit values
 * are stored as given, and deletes remove rows outright together with the Attribute, FileReference
 * and Document rows for this entity type. Otherwise audit fields get the current UTC time and
 * CurrentUserID, IDs come from the database, and deletes only mark rows as deleted.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region EmployeeTimestamp

        /// <summary>
        /// Gets the employee timestamp.
        /// </summary>
        /// <param name="employeeTimestampID">The employee timestamp identifier.</param>
        /// <returns></returns>
        public EmployeeTimestamp GetEmployeeTimestamp(Int64 employeeTimestampID)
        {
            // Only the ID is passed and includeDeleted is false, so a soft-deleted timestamp is
            // not found; FirstOrDefault yields the default value when the list is empty.
            return GetEmployeeTimestamps(employeeTimestampID,
                            null,
                            null,
                            null,
                            null,
                            null,
                            false,
                            null,
                            null,
                            null)
                        .FirstOrDefault();
        }

        /// <summary>
        /// Gets the employee timestamps.
        /// </summary>
        /// <param name="employeeTimestampID">
        /// The employee timestamp identifier.
        /// </param>
        /// <param name="importKey">
        /// The import key.
        /// </param>
        /// <param name="version">
        /// The version.
        /// </param>
        /// <param name="filter">
        /// The filter.
        /// </param>
        /// <returns>
        /// The employee timestamps.
        /// </returns>
        public List<EmployeeTimestamp> GetEmployeeTimestamps(
                Int64? employeeTimestampID,
                Int64? employeeID,
                DateTime? startDate,
                DateTime? endDate,
                string importKey,
                Int64? version,
                bool includeDeleted,
                SelectFilter filter,
                List<OrderByItem> orderBy,
                SelectLimit limit)
        {
            // Rows are appended in the order the reader returns them; when nothing matches an
            // empty list comes back, not null.
            var returnValue = new List<EmployeeTimestamp>();

            // The trailing space after the table name lets the WHERE, ORDER BY or limit text be
            // appended directly.
            var cmd = _db.CreateCommand(@"SELECT " + CombColumns(EmployeeTimestamp.Columns) + " FROM " + EmployeeTimestamp.TableName + " ");

            // By default the clause starts by excluding rows whose Status is the deleted value;
            // with includeDeleted true it starts empty, so the first condition added gets no
            // leading AND.
            var where = !includeDeleted ? "Status <> " + (byte)StatusValues.svDeleted + " " : "";

            // The ID, employee, import key and version criteria form an else-if chain, so only the
            // first one supplied is used; passing both employeeTimestampID and employeeID filters
            // by the ID alone.
            if (employeeTimestampID.HasValue)
            {
                where += (where != "" ? " AND " : "") + "EmployeeTimestampID = @id";
                _db.AddParameter(cmd, "id", employeeTimestampID.Value);
            }
            else if (employeeID.HasValue)
            {
                where += (where != "" ? " AND " : "") + "EmployeeID = @employeeID";
                _db.AddParameter(cmd, "employeeID", employeeID.Value);
            }
            else if (!string.IsNullOrEmpty(importKey))
            {
                where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
                // Reached only when neither an ID nor an employee ID was given; an empty importKey
                // is treated like null and adds no condition.
                _db.AddParameter(cmd, "importKey", importKey);
            }
            else if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                // The comparison is strictly greater, so passing the highest version already held
                // returns only rows with a later version.
                _db.AddParameter(cmd, "version", version.Value);
            }

            // The date bounds are applied independently of the chain above and are both inclusive;
            // with employeeID 5, both dates set and includeDeleted false, the clause becomes the
            // status test AND EmployeeID = @employeeID AND (Timestamp >= @start) AND (Timestamp <=
            // @end).
            if (startDate.HasValue)
            {
                where += (where != "" ? " AND " : "") + "(Timestamp >= @start)";
                _db.AddParameter(cmd, "start", startDate.Value);
            }

            if (endDate.HasValue)
            {
                where += (where != "" ? " AND " : "") + "(Timestamp <= @end)";
                _db.AddParameter(cmd, "end", endDate.Value);
            }

            if (filter != null)
            {
                // The counter starts at zero and is passed by reference so AddFilterToCommand can
                // advance it; the text it returns is joined only when it is not empty.
                int nextParamName = 0;
                var addWhere = AddFilterToCommand(cmd, filter, EmployeeTimestamp.Columns, ref nextParamName);
                if (addWhere != "")
                {
                    where += (where != "" ? " AND " : "") + addWhere;
                }
            }

            if (where != "")
            {
                // WHERE is emitted only when at least one condition exists, so with includeDeleted
                // true and no other criteria every row is selected.
                cmd.CommandText += "WHERE " + where;
            }

            // ORDER BY clause
            cmd.CommandText += BuildOrderBy(orderBy, null);

            if (limit != null)
            {
                // The limit text is appended last, after the ORDER BY text.
                cmd.CommandText += limit.SQL;
            }

            // The result is kept in the shared _reader field, which loadEmployeeTimestamp reads
            // from column offset 0 for each row; the reader is closed before returning so the
            // field can serve the next query.
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                returnValue.Add(loadEmployeeTimestamp(0));
            }
            _reader.Close();

            return returnValue;
        }

        /// <summary>
        /// Inserts the employee timestamp.
        /// </summary>
        /// <param name="employeeTimestamp">The employee timestamp.</param>
        /// <returns></returns>
        public bool InsertEmployeeTimestamp(ref EmployeeTimestamp employeeTimestamp)
        {

            if (!Database.IsCacheDB)
            {
                // Outside cache mode the audit fields are stamped here, overwriting any values the
                // caller set; CreatedAt and ModifiedAt get the same instant, and these stamped
                // values are the ones sent below.
                employeeTimestamp.CreatedAt = DateTime.UtcNow;
                employeeTimestamp.ModifiedAt = employeeTimestamp.CreatedAt;
                employeeTimestamp.CreatedBy = CurrentUserID;
                employeeTimestamp.ModifiedBy = CurrentUserID;
            }

            var cmd = _db.CreateCommand(BuildInsert(EmployeeTimestamp.TableName, EmployeeTimestamp.PrimaryKey, EmployeeTimestamp.Columns));

            if (Database.IsCacheDB)
            {
                // Only in cache mode is the primary key sent, so the row keeps the ID already on
                // the object; otherwise the database assigns it and it is read back after the
                // insert.
                _db.AddParameter(cmd, "EmployeeTimestampID", employeeTimestamp.EmployeeTimestampID);
            }
            _db.AddParameter(cmd, "Timestamp", employeeTimestamp.Timestamp);
            _db.AddParameter(cmd, "EmployeeID", employeeTimestamp.EmployeeID);
            _db.AddParameter(cmd, "State", employeeTimestamp.State);
            _db.AddParameter(cmd, "Comment", employeeTimestamp.Comment);
            // Longitude, latitude, elevation and location are optional; an empty value is sent as
            // DBNull so the column stores SQL NULL.
            if (employeeTimestamp.Longitude.HasValue)
            {
                _db.AddParameter(cmd, "Longitude", employeeTimestamp.Longitude.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Longitude", System.DBNull.Value);
            }
            if (employeeTimestamp.Latitude.HasValue)
            {
                _db.AddParameter(cmd, "Latitude", employeeTimestamp.Latitude.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Latitude", System.DBNull.Value);
            }
            if (employeeTimestamp.Elevation.HasValue)
            {
                _db.AddParameter(cmd, "Elevation", employeeTimestamp.Elevation.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Elevation", System.DBNull.Value);
            }
            if (employeeTimestamp.LocationID.HasValue)
            {
                _db.AddParameter(cmd, "LocationID", employeeTimestamp.LocationID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "LocationID", System.DBNull.Value);
            }
            // A null ImportKey is stored as an empty string, which GetEmployeeTimestamps treats as
            // no import key when searching.
            _db.AddParameter(cmd, "ImportKey", employeeTimestamp.ImportKey == null ? "" : employeeTimestamp.ImportKey);
            // Status is sent as its byte value, the same form the deleted test in
            // GetEmployeeTimestamps compares against.
            _db.AddParameter(cmd, "Status", (byte)employeeTimestamp.Status);
            _db.AddParameter(cmd, "Version", employeeTimestamp.Version);
            _db.AddParameter(cmd, "CreatedAt", employeeTimestamp.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", employeeTimestamp.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", employeeTimestamp.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", employeeTimestamp.ModifiedBy);

            var result = cmd.ExecuteNonQuery();
            // Success means at least one affected row; on failure false is returned and the ID on
            // the object is left unchanged.
            if (result > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // getIdentity fetches the key the database generated, and it is written onto
                    // the caller's object.
                    employeeTimestamp.EmployeeTimestampID = _db.getIdentity(cmd, EmployeeTimestamp.PrimaryKey, EmployeeTimestamp.TableName);
                    
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the employee timestamp.
        /// </summary>
        /// <param name="employeeTimestamp">The employee timestamp.</param>
        /// <returns></returns>
        public bool UpdateEmployeeTimestamp(ref EmployeeTimestamp employeeTimestamp)
        {
            #region SQL

            // One UTC instant is taken up front so the stored row and the object end up with the
            // same ModifiedAt.
            var t = DateTime.UtcNow;
            var cmd = _db.CreateCommand(BuildUpdate(EmployeeTimestamp.TableName, EmployeeTimestamp.PrimaryKey, EmployeeTimestamp.Columns));

            // No CreatedAt or CreatedBy parameter is added here, unlike the insert.
            _db.AddParameter(cmd, "Timestamp", employeeTimestamp.Timestamp);
            _db.AddParameter(cmd, "EmployeeID", employeeTimestamp.EmployeeID);
            _db.AddParameter(cmd, "State", employeeTimestamp.State);
            _db.AddParameter(cmd, "Comment", employeeTimestamp.Comment);
            if (employeeTimestamp.Longitude.HasValue)
            {
                _db.AddParameter(cmd, "Longitude", employeeTimestamp.Longitude.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Longitude", System.DBNull.Value);
            }
            if (employeeTimestamp.Latitude.HasValue)
            {
                _db.AddParameter(cmd, "Latitude", employeeTimestamp.Latitude.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Latitude", System.DBNull.Value);
            }
            if (employeeTimestamp.Elevation.HasValue)
            {
                _db.AddParameter(cmd, "Elevation", employeeTimestamp.Elevation.Value);
            }
            else
            {
                _db.AddParameter(cmd, "Elevation", System.DBNull.Value);
            }
            if (employeeTimestamp.LocationID.HasValue)
            {
                _db.AddParameter(cmd, "LocationID", employeeTimestamp.LocationID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "LocationID", System.DBNull.Value);
            }
            _db.AddParameter(cmd, "ImportKey", employeeTimestamp.ImportKey == null ? "" : employeeTimestamp.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)employeeTimestamp.Status);
            _db.AddParameter(cmd, "Version", employeeTimestamp.Version);
            // In cache mode the caller's ModifiedAt and ModifiedBy are stored unchanged; otherwise
            // the new time and CurrentUserID are written.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? employeeTimestamp.ModifiedAt : t);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? employeeTimestamp.ModifiedBy : CurrentUserID);
            
            // DeletedAt and DeletedBy are written from the object, so an update whose object has
            // both empty stores NULL in them.
            if (employeeTimestamp.DeletedAt.HasValue)
            {
                _db.AddParameter(cmd, "DeletedAt", employeeTimestamp.DeletedAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "DeletedAt", System.DBNull.Value);
            }
            if (employeeTimestamp.DeletedBy.HasValue)
            {
                _db.AddParameter(cmd, "DeletedBy", employeeTimestamp.DeletedBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "DeletedBy", System.DBNull.Value);
            }

            // The id parameter selects the row; if no row has that ID nothing is affected and
            // false is returned.
            _db.AddParameter(cmd, "id", employeeTimestamp.EmployeeTimestampID);

            #endregion

            var result = cmd.ExecuteNonQuery();
            if (result > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The new audit values reach the object only after the row changed, so a
                    // failed update leaves the object as it was.
                    employeeTimestamp.ModifiedAt = t;
                    employeeTimestamp.ModifiedBy = CurrentUserID;
                }
                return true;
            }

            return false;
        }

        /// <summary>Clears the employee timestamp.</summary>
        /// <returns></returns>
        public bool ClearEmployeeTimestamps()
        {
            // Clearing runs only in cache mode; anywhere else the method returns false without
            // touching the database.
            if (Database.IsCacheDB)
            {
                try
                {
                    // One command object is reused for every statement by replacing its text; none
                    // of these statements take parameters.
                    var cmd = _db.CreateCommand("DELETE FROM EmployeeTimestamp");
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (byte)EntityTypes.etEmployeeTimestamp;
                    cmd.ExecuteNonQuery();
                    // FileReference rows are deleted before Document rows because the subquery
                    // finds them through Document; in the reverse order it would find nothing.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployeeTimestamp + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployeeTimestamp;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any exception ends the sequence with false; the statements that ran before
                    // it have already taken effect.
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes the employee timestamp.
        /// </summary>
        /// <param name="employeeTimestamp">The employee timestamp.</param>
        /// <returns>
        /// </returns>
        public bool DeleteEmployeeTimestamp(ref EmployeeTimestamp employeeTimestamp)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // In cache mode the row is removed outright, followed by its attributes, file
                    // references and documents for this entity type and ID.
                    var cmd = _db.CreateCommand("DELETE FROM EmployeeTimestamp WHERE EmployeeTimestampID = @id");
                    _db.AddParameter(cmd, "id", employeeTimestamp.EmployeeTimestampID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (byte)EntityTypes.etEmployeeTimestamp + " AND EntityID = @id";
                    // The parameters are cleared before each new statement on the reused command
                    // and the id is added again.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", employeeTimestamp.EmployeeTimestampID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployeeTimestamp + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", employeeTimestamp.EmployeeTimestampID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (byte)EntityTypes.etEmployeeTimestamp + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", employeeTimestamp.EmployeeTimestampID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }

            // Outside cache mode the row is only marked: Status is set to deleted and DeletedAt,
            // DeletedBy and Version are recorded, so default reads no longer return it.
            var t = DateTime.UtcNow;

            var cmdDelete = _db.CreateCommand("UPDATE EmployeeTimestamp SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (byte)StatusValues.svDeleted + " WHERE EmployeeTimestampID = @id");

            _db.AddParameter(cmdDelete, "DeletedAt", t);
            _db.AddParameter(cmdDelete, "DeletedBy", CurrentUserID);
            // Version is written from the object as it stands; this method does not change it.
            _db.AddParameter(cmdDelete, "Version", employeeTimestamp.Version);
            _db.AddParameter(cmdDelete, "id", employeeTimestamp.EmployeeTimestampID);

            var result = cmdDelete.ExecuteNonQuery();
            if (result > 0)
            {
                // The object gets the deletion time and user only when a row was actually updated.
                employeeTimestamp.DeletedAt = t;
                employeeTimestamp.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }

        #endregion
    }
}
