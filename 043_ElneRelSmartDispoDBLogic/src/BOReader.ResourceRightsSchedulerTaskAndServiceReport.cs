/*
 * Reads and writes organizational-unit deletions, resource rights, scheduler tasks and service
 * reports through the command factory `_db` and the shared `_reader` field. Each query builds a
 * command, binds named parameters, stores its reader in `_reader`, maps each row with a load
 * helper starting at column 0, and closes the reader, so two of these reads must not run at the
 * same time on one BOReader. Deletes of units and reports branch on Database.IsCacheDB: cache mode
 * removes the row plus its Attribute, FileReference and Document rows, while the other mode marks
 * the row deleted through Status, DeletedAt and DeletedBy. Inserts and updates stamp audit fields
 * from CurrentUserID and UTC now and write results back into the caller's object through ref
 * parameters.
 */
using System;
using System.Net.Mail;
using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using System.Data.Common;
using System.ServiceModel;
using System.Runtime.Remoting.Contexts;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        /// <summary>
        /// Returns true when the unit was removed or marked deleted; the ref object gets DeletedAt
        /// and DeletedBy only on a successful soft delete, never in cache mode.
        /// </summary>
        public bool DeleteOrganizationalUnit(ref OrganizationalUnit organizationalUnit)
        {
            // Cache mode removes rows outright in four statements on one reused command; any
            // exception returns false, and since this method opens no transaction, statements that
            // already ran stay applied.
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM OrganizationalUnit WHERE OrganizationalUnitID = @id");
                    _db.AddParameter(cmd, "id", organizationalUnit.OrganizationalUnitID);
                    cmd.ExecuteNonQuery();

                    // The entity type is concatenated as an integer literal, so only the id is a
                    // parameter; the parameter list is cleared and rebuilt because the command
                    // object is reused from the previous step.
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etOrganizationalUnit + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", organizationalUnit.OrganizationalUnitID);
                    cmd.ExecuteNonQuery();

                    // FileReference rows must go before Document rows, because this subquery finds
                    // them through Document; reversing the two steps would make the subquery
                    // return nothing and leave those FileReference rows behind.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etOrganizationalUnit + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", organizationalUnit.OrganizationalUnitID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etOrganizationalUnit + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", organizationalUnit.OrganizationalUnitID);
                    cmd.ExecuteNonQuery();
                }
                catch(Exception)
                {
                    return false;
                }
                // True is returned even if no row matched the id, because the affected-row counts
                // above are ignored.
                return true;
            }


            // One timestamp is taken so the database row and the in-memory object receive the same
            // DeletedAt value.
            DateTime deleteTime = DateTime.UtcNow;

            // Version is written from the caller's object as it stands; this statement does not
            // increment it.
            DbCommand c = _db.CreateCommand("UPDATE OrganizationalUnit SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted + " WHERE OrganizationalUnitID = @id");
            _db.AddParameter(c, "DeletedAt", deleteTime);
            _db.AddParameter(c, "DeletedBy", CurrentUserID);
            _db.AddParameter(c, "Version", organizationalUnit.Version);            
            _db.AddParameter(c, "id", organizationalUnit.OrganizationalUnitID);
            // Zero affected rows, as when no unit has this id, returns false and leaves the object
            // untouched.
            if(c.ExecuteNonQuery() > 0)
            {
                organizationalUnit.DeletedAt = deleteTime;
                organizationalUnit.DeletedBy = CurrentUserID;
                return true;
            }
            return false;
        }

        /*
            ResourceRights
        */
        ResourceRights loadResourceRights(int offset)
        {
            // Maps four columns starting at offset; Access is read as a signed int and cast to
            // uint, so in the default unchecked context a stored -1 becomes 4294967295.
            ResourceRights r = new ResourceRights()
            {
                ResourceRightsID = _reader.GetInt64(offset),
                Resource = (ResourceTypes)_reader.GetInt32(offset + 1),
                Access = (uint)_reader.GetInt32(offset + 2),
                UserGroupID = _reader.GetInt64(offset + 3),
            };
            return r;
        }

        /// <summary>
        /// Joins UserGroup so rights belonging to a deleted group are excluded; an unknown or
        /// deleted group yields an empty list rather than null.
        /// </summary>
        public List<ResourceRights> GetResourceRights(long userGroupID)
        {
            List<ResourceRights> ret = new List<ResourceRights>();
            DbCommand c = _db.CreateCommand("SELECT rr.ResourceRightsID, rr.Resource, rr.Access, rr.UserGroupID FROM ResourceRights rr JOIN UserGroup ug ON rr.UserGroupID = ug.UserGroupID WHERE rr.UserGroupID = @id AND ug.Status <> "+((int)StatusValues.svDeleted).ToString());
            _db.AddParameter(c, "id", userGroupID);
            // The reader is kept in the shared `_reader` field because loadResourceRights reads
            // from that field instead of taking the reader as an argument.
            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                ret.Add(loadResourceRights(0));
            }
            _reader.Close();
            return ret;
        }

        /// <summary>
        /// In cache mode the caller's ResourceRightsID is inserted as given; otherwise the database
        /// generates the key and getIdentity copies it into rr after a successful insert.
        /// </summary>
        public bool InsertResourceRights(ref ResourceRights rr)
        {
            // The same flag toggles both the column list and the value list, which keeps the two
            // lists aligned; changing one without the other would shift every value into the wrong
            // column.
            DbCommand c = _db.CreateCommand("INSERT INTO ResourceRights ("+(Database.IsCacheDB ? "ResourceRightsID," : "")+"Resource, Access, UserGroupID) VALUES (" + (Database.IsCacheDB ? "@ResourceRightsID," : "") + "@Resource, @Access, @UserGroupID)");
            if(Database.IsCacheDB)
            {
                _db.AddParameter(c, "ResourceRightsID", rr.ResourceRightsID);
            }
            _db.AddParameter(c, "Resource", rr.Resource);
            _db.AddParameter(c, "Access", rr.Access);
            _db.AddParameter(c, "UserGroupID", rr.UserGroupID);
            if(c.ExecuteNonQuery() > 0)
            {
                if(!Database.IsCacheDB)
                    rr.ResourceRightsID = _db.getIdentity(c, "ResourceRightsID", "ResourceRights");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only Resource and Access are changed; UserGroupID stays as stored. Returns false when no
        /// row has the given ResourceRightsID.
        /// </summary>
        public bool UpdateResourceRights(ref ResourceRights rr)
        {
            DbCommand c = _db.CreateCommand("UPDATE ResourceRights SET Resource=@Resource, Access=@Access WHERE ResourceRightsID = @id");
            _db.AddParameter(c, "Resource", rr.Resource);
            _db.AddParameter(c, "Access", rr.Access);
            _db.AddParameter(c, "id", rr.ResourceRightsID);
            if (c.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the row outright in both database modes and reports nothing, so deleting an
        /// unknown id passes silently.
        /// </summary>
        public void DeleteResourceRights(long id)
        {
            DbCommand c = _db.CreateCommand("DELETE FROM ResourceRights WHERE ResourceRightsID = @id");
            _db.AddParameter(c, "id", id);
            c.ExecuteNonQuery();
        }
        /*
           SchedulerTask
        */

        SchedulerTask loadSchedulerTask(int offset)
        {
            // Maps sixteen columns in the order used by the SELECT lists of GetSchedulerTask and
            // GetSchedulerTasks; reordering either list breaks this mapping.
            SchedulerTask st = new SchedulerTask();
            st.TaskID = _reader.GetInt64(offset);
            st.Active = _reader.GetBoolean(offset + 1);
            st.Name = _reader.GetString(offset + 2);
            st.StartTime = _reader.GetDateTimeUTC(offset + 3);
            st.Repeat = _reader.GetBoolean(offset + 4);
            st.Interval = _reader.GetInt32(offset + 5);
            st.Action = _reader.GetInt32(offset + 6);
            st.Command = _reader.GetString(offset + 7);
            st.Parameter = _reader.GetString(offset + 8);
            st.CreatedBy = _reader.GetInt64(offset + 9);
            st.CreatedAt = _reader.GetDateTimeUTC(offset + 10);
            st.ModifiedBy = _reader.GetInt64(offset + 11);
            st.ModifiedAt = _reader.GetDateTimeUTC(offset + 12);
            // LastRun and ResultCode stay null on the object when their columns hold NULL.
            if (!_reader.IsDBNull(13))
            {
                st.LastRun = _reader.GetDateTimeUTC(offset + 13);
            }
            if (!_reader.IsDBNull(14))
            {
                st.ResultCode = _reader.GetInt32(14);
            }
            st.ResultMessage = _reader.GetString(15);
            return st;
        }

        /// <summary>
        /// Returns null when no task has the id.
        /// </summary>
        public SchedulerTask GetSchedulerTask(long id)
        {
            SchedulerTask ret = null;
            // Repeat and Interval are passed through EscapeName, unlike the other columns; the
            // other SELECT list and the INSERT and UPDATE statements treat them the same way.
            DbCommand c = _db.CreateCommand("SELECT TaskID,Active,Name,StartTime," + EscapeName("Repeat") + ", " + EscapeName("Interval") + ", Action,Command,Parameter,CreatedBy,CreatedAt,ModifiedBy,ModifiedAt,LastRun,ResultCode,ResultMessage FROM SchedulerTask WHERE TaskID = @id");
            _db.AddParameter(c, "id", id);
            _reader = c.ExecuteReader();
            if (_reader.Read())
            {
                ret = loadSchedulerTask(0);
            }
            _reader.Close();
            return ret;
        }

        /// <summary>
        /// A null action returns every task; a value limits the list to tasks with that Action.
        /// </summary>
        public List<SchedulerTask> GetSchedulerTasks(int? action)
        {
            List<SchedulerTask> ret = new List<SchedulerTask>();
            // The trailing space in this statement lets the WHERE clause be appended directly.
            DbCommand c = _db.CreateCommand("SELECT TaskID,Active,Name,StartTime," + EscapeName("Repeat") + "," + EscapeName("Interval") + ",Action,Command,Parameter,CreatedBy,CreatedAt,ModifiedBy,ModifiedAt,LastRun,ResultCode,ResultMessage FROM SchedulerTask ");
            if (action.HasValue)
            {
                c.CommandText += "WHERE action = @action";
                _db.AddParameter(c, "action", action.Value);
            }
            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                ret.Add(loadSchedulerTask(0));
            }
            _reader.Close();
            return ret;
        }

        /// <summary>
        /// Audit fields are set on the caller's object before the insert runs, so they remain
        /// changed even if the insert fails; CreatedAt and ModifiedAt receive the same instant.
        /// </summary>
        public bool InsertSchedulerTask(ref SchedulerTask st)
        {
            st.CreatedAt = DateTime.UtcNow;
            st.ModifiedAt = st.CreatedAt;
            st.CreatedBy = CurrentUserID;
            st.ModifiedBy = CurrentUserID;
            DbCommand c = _db.CreateCommand("INSERT INTO SchedulerTask (Active,Name,StartTime," + EscapeName("Repeat") + "," + EscapeName("Interval") + ",Action,Command,Parameter,CreatedBy,CreatedAt,ModifiedBy,ModifiedAt,LastRun,ResultCode,ResultMessage) VALUES (@Active,@Name,@StartTime,@Repeat,@Interval,@Action,@Command,@Parameter,@CreatedBy,@CreatedAt,@ModifiedBy,@ModifiedAt,@LastRun,@ResultCode,@ResultMessage)");
            _db.AddParameter(c, "Active", st.Active);
            _db.AddParameter(c, "Name", st.Name);
            _db.AddParameter(c, "StartTime", st.StartTime);
            _db.AddParameter(c, "Repeat", st.Repeat);
            _db.AddParameter(c, "Interval", st.Interval);
            _db.AddParameter(c, "Action", st.Action);
            _db.AddParameter(c, "Command", st.Command);
            _db.AddParameter(c, "Parameter", st.Parameter);
            _db.AddParameter(c, "CreatedBy", st.CreatedBy);
            _db.AddParameter(c, "CreatedAt", st.CreatedAt);
            _db.AddParameter(c, "ModifiedBy", st.ModifiedBy);
            _db.AddParameter(c, "ModifiedAt", st.ModifiedAt);
            // Nullable fields are bound as DBNull.Value when empty, so the column receives NULL
            // instead of a default value.
            if (st.LastRun.HasValue)
            {
                _db.AddParameter(c, "LastRun", st.LastRun.Value);
            }
            else
            {
                _db.AddParameter(c, "LastRun", DBNull.Value);
            }
            if (st.ResultCode.HasValue)
            {
                _db.AddParameter(c, "ResultCode", st.ResultCode.Value);
            }
            else
            {
                _db.AddParameter(c, "ResultCode", DBNull.Value);    
            }
            _db.AddParameter(c, "ResultMessage", st.ResultMessage);
            if (c.ExecuteNonQuery() > 0)
            {
                // Unlike the other inserts here there is no cache-mode branch: TaskID always comes
                // from getIdentity.
                st.TaskID = _db.getIdentity(c, "TaskID", "SchedulerTask");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every column is rewritten, including CreatedBy and CreatedAt taken from the object, so a
        /// caller passing an object with unset creation fields overwrites the stored ones.
        /// </summary>
        public bool UpdateSchedulerTask(ref SchedulerTask st)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand c = _db.CreateCommand("UPDATE SchedulerTask SET Active=@Active,Name=@Name,StartTime=@StartTime," + EscapeName("Repeat") + "=@Repeat," + EscapeName("Interval") + "=@Interval,Action=@Action,Command=@Command,Parameter=@Parameter,CreatedBy=@CreatedBy,CreatedAt=@CreatedAt,ModifiedBy=@ModifiedBy,ModifiedAt=@ModifiedAt,LastRun=@LastRun,ResultCode=@ResultCode,ResultMessage=@ResultMessage WHERE TaskID = @id");
            _db.AddParameter(c, "Active", st.Active);
            _db.AddParameter(c, "Name", st.Name);
            _db.AddParameter(c, "StartTime", st.StartTime);
            _db.AddParameter(c, "Repeat", st.Repeat);
            _db.AddParameter(c, "Interval", st.Interval);
            _db.AddParameter(c, "Action", st.Action);
            _db.AddParameter(c, "Command", st.Command);
            _db.AddParameter(c, "Parameter", st.Parameter);
            _db.AddParameter(c, "CreatedBy", st.CreatedBy);
            _db.AddParameter(c, "CreatedAt", st.CreatedAt);
            // ModifiedAt and ModifiedBy come from now and CurrentUserID rather than from the
            // object, and are copied back to it only when a row was updated.
            _db.AddParameter(c, "ModifiedAt", now);
            _db.AddParameter(c, "ModifiedBy", CurrentUserID);
            if (st.LastRun.HasValue)
            {
                _db.AddParameter(c, "LastRun", st.LastRun.Value);
            }
            else
            {
                _db.AddParameter(c, "LastRun", DBNull.Value);
            }
            if (st.ResultCode.HasValue)
            {
                _db.AddParameter(c, "ResultCode", st.ResultCode.Value);
            }
            else
            {
                _db.AddParameter(c, "ResultCode", DBNull.Value);
            }
            _db.AddParameter(c, "ResultMessage", st.ResultMessage);
            _db.AddParameter(c, "id", st.TaskID);
            if (c.ExecuteNonQuery() > 0)
            {
                st.ModifiedAt = now;
                st.ModifiedBy = CurrentUserID;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the task row outright and reports nothing; an unknown id passes silently.
        /// </summary>
        public void DeleteSchedulerTask(long id)
        {
            DbCommand c = _db.CreateCommand("DELETE FROM SchedulerTask WHERE TaskID = @id");
            _db.AddParameter(c, "id", id);
            c.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads twelve report-specific columns by position and hands offset + 12 to ReadEntityBase
        /// for the remaining columns, so the order of ServiceReport.Columns as combined in
        /// GetServiceReports must match these positions.
        /// </summary>
        ServiceReport loadServiceReport(int offset)
        {
            ServiceReport sr = new ServiceReport();
            sr.ServiceReportID = _reader.GetInt64(offset);
            sr.Subject = _reader.GetString(offset + 1);
            sr.Description = _reader.GetString(offset + 2);
            sr.TrackerTimestampID = _reader.GetInt64(offset + 3);
            sr.Timestamp = _reader.GetDateTimeUTC(offset + 4);
            // Longitude, Latitude and ServiceTaskID stay null on the object when their columns
            // hold NULL.
            if (!_reader.IsDBNull(offset + 5))
            {
                sr.Longitude = _reader.GetDouble(offset + 5);
            }
            if (!_reader.IsDBNull(offset + 6))
            {
                sr.Latitude = _reader.GetDouble(offset + 6);
            }
            sr.AssetID = _reader.GetInt64(offset + 7);
            sr.ReportType = (ReportTypes)_reader.GetInt32(offset + 8);
            if (!_reader.IsDBNull(offset + 9))
            {
                sr.ServiceTaskID = _reader.GetInt64(offset + 9);
            }
            sr.Comment = _reader.GetString(offset + 10);
            // Closed is stored as a byte and only the value 1 maps to true; 0 or any other value
            // such as 2 gives false.
            sr.Closed = _reader.GetByte(offset + 11) == 1;
            ReadEntityBase(sr, offset + 12);
            return sr;
        }

        /// <summary>
        /// Runs one statement with two scalar subqueries, excluding rows with Status 99, so at most
        /// one row comes back; both outputs stay 0 if no row is read.
        /// </summary>
        public void GetServiceReportCounts(out int openCount, out int closedCount)
        {
            openCount = 0;
            closedCount = 0;
            string sql = "SELECT (SELECT COUNT(*) FROM " + ServiceReport.TableName + " WHERE Closed = 0 AND Status != 99) as OpenCount, " +
                "\r\n    (SELECT COUNT(*) FROM " + ServiceReport.TableName + " WHERE Closed = 1 AND Status != 99) as ClosedCount;";

            DbCommand c = _db.CreateCommand(sql);
            this._reader = c.ExecuteReader();

            while (this._reader.Read())
            {
                // The counts are read with GetDecimal and converted; Convert.ToInt32 throws
                // OverflowException for a count above int.MaxValue.
                openCount = Convert.ToInt32(this._reader.GetDecimal(0));
                closedCount = Convert.ToInt32(this._reader.GetDecimal(1));
            }

            this._reader.Close();
        }

        /// <summary>
        /// Passes includeDeleted as false, so a report that is marked deleted yields null just like
        /// a missing one.
        /// </summary>
        public ServiceReport GetServiceReport(long serviceReportID)
        {
            List<ServiceReport> srList = this.GetServiceReports(serviceReportID, null, null, null, false, null, null, null);
            if (srList.Count > 0)
            {
                return srList[0];
            }
            return null;
        }

        public List<ServiceReport> GetServiceReports(long? serviceReportID, bool? onlyOpen, string importKey, long? version, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<ServiceReport> ret = new List<ServiceReport>();
            // The trailing space lets the WHERE, ORDER BY and limit fragments be appended
            // directly.
            DbCommand c = _db.CreateCommand("SELECT " + CombColumns(ServiceReport.Columns, null) + " FROM " + ServiceReport.TableName +" ");
            string where = !includeDeleted ? "Status <> " + ((int)StatusValues.svDeleted).ToString()+" " : "";
            if (serviceReportID.HasValue)
            {
                where += (where != "" ? " AND " : "") + "ServiceReportID = @id";
                _db.AddParameter(c, "id", serviceReportID.Value);                                            
            }
            else if (!String.IsNullOrEmpty(importKey))
            {
                where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(c, "importKey", importKey);
            }
            else if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(c, "version", version.Value);
            }

            // onlyOpen false behaves like null: no condition on Closed is added, and closed and
            // open reports are both returned.
            if (onlyOpen.HasValue
                && onlyOpen.Value == true)
            {
                where += (where != "" ? " AND " : "") + "Closed = 0";
            }

            if (filter != null)
            {
                // The counter starts at 0 and is passed by reference into AddFilterToCommand
                // together with the same command, which receives whatever parameters the filter
                // adds.
                int paramCount = 0;
                string filterStatement = AddFilterToCommand(c, filter, ServiceReport.Columns, ref paramCount);
                // An empty filter statement adds nothing, which avoids a dangling " AND ".
                if (filterStatement != "")
                {
                    where += (where != "" ? " AND " : "") + filterStatement;
                }
            }
            if (where != "")
            {
                c.CommandText += "WHERE " + where;
            }

            // The fragments must be appended in this order, WHERE, then ORDER BY, then the limit
            // SQL, to form valid SQL.
            c.CommandText += this.BuildOrderBy(orderBy, null);

            if (limit != null)
            {                
                c.CommandText += limit.SQL;
            }
            _reader = c.ExecuteReader();
            while (_reader.Read())
            {
                ret.Add(loadServiceReport(0));
            }
            _reader.Close();
            return ret;
        }

        /// <summary>
        /// Outside cache mode the audit fields are overwritten with now and CurrentUserID; in cache
        /// mode they and ServiceReportID are taken from the object as given.
        /// </summary>
        public bool InsertServiceReport(ref ServiceReport serviceReport)
        {
            if (!Database.IsCacheDB)
            {
                serviceReport.CreatedAt = DateTime.UtcNow;
                serviceReport.ModifiedAt = serviceReport.CreatedAt;
                serviceReport.CreatedBy = CurrentUserID;
                serviceReport.ModifiedBy = CurrentUserID;
            }

            // BuildInsert produces the statement from the table name, primary key and column list;
            // the parameters bound below use those column names.
            var c = _db.CreateCommand(this.BuildInsert(ServiceReport.TableName, ServiceReport.PrimaryKey, ServiceReport.Columns));

            if (Database.IsCacheDB)
            {
                _db.AddParameter(c, "ServiceReportID", serviceReport.ServiceReportID);
            }
            _db.AddParameter(c, "Subject", serviceReport.Subject);
            _db.AddParameter(c, "Description", serviceReport.Description);
            _db.AddParameter(c, "TrackerTimestampID", serviceReport.TrackerTimestampID);
            _db.AddParameter(c, "Timestamp", serviceReport.Timestamp);
            if (serviceReport.Longitude.HasValue)
            {
                _db.AddParameter(c, "Longitude", serviceReport.Longitude.Value);
            }
            else
            {
                _db.AddParameter(c, "Longitude", DBNull.Value);
            }
            if (serviceReport.Latitude.HasValue)
            {
                _db.AddParameter(c, "Latitude", serviceReport.Latitude.Value);
            }
            else
            {
                _db.AddParameter(c, "Latitude", DBNull.Value);
            }
            _db.AddParameter(c, "AssetID", serviceReport.AssetID);
            _db.AddParameter(c, "ReportType", serviceReport.ReportType);
            if (serviceReport.ServiceTaskID.HasValue)
            {
                _db.AddParameter(c, "ServiceTaskID", serviceReport.ServiceTaskID.Value);
            }
            else
            {
                _db.AddParameter(c, "ServiceTaskID", DBNull.Value);
            }
            // A null Comment or ImportKey is stored as an empty string rather than NULL, and
            // Closed is stored as 1 or 0, matching how loadServiceReport reads it back.
            _db.AddParameter(c, "Comment", serviceReport.Comment == null ? "" : serviceReport.Comment);
            _db.AddParameter(c, "Closed", serviceReport.Closed == true ? 1 : 0);

            _db.AddParameter(c, "ImportKey", serviceReport.ImportKey == null ? "" : serviceReport.ImportKey);
            // Status is bound as a byte value of the object's Status.
            _db.AddParameter(c, "Status", (byte)serviceReport.Status);
            _db.AddParameter(c, "Version", serviceReport.Version);
            _db.AddParameter(c, "CreatedAt", serviceReport.CreatedAt);
            _db.AddParameter(c, "CreatedBy", serviceReport.CreatedBy);
            _db.AddParameter(c, "ModifiedAt", serviceReport.ModifiedAt);
            _db.AddParameter(c, "ModifiedBy", serviceReport.ModifiedBy);
            if (c.ExecuteNonQuery() > 0)
            {
                // Outside cache mode the generated key is read back into the caller's object only
                // when a row was inserted.
                if (!Database.IsCacheDB)
                    serviceReport.ServiceReportID = _db.getIdentity(c, ServiceReport.PrimaryKey, ServiceReport.TableName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rewrites the report's columns by primary key; in cache mode ModifiedAt and ModifiedBy
        /// are kept from the object, otherwise they become now and CurrentUserID and are copied
        /// back to the object only on success.
        /// </summary>
        public bool UpdateServiceReport(ref ServiceReport serviceReport)
        {
            DateTime now = DateTime.UtcNow;
            var c = _db.CreateCommand(this.BuildUpdate(ServiceReport.TableName, ServiceReport.PrimaryKey, ServiceReport.Columns));
            _db.AddParameter(c, "Subject", serviceReport.Subject);
            _db.AddParameter(c, "Description", serviceReport.Description);
            _db.AddParameter(c, "TrackerTimestampID", serviceReport.TrackerTimestampID);
            _db.AddParameter(c, "Timestamp", serviceReport.Timestamp);
            if (serviceReport.Longitude.HasValue)
            {
                _db.AddParameter(c, "Longitude", serviceReport.Longitude.Value);
            }
            else
            {
                _db.AddParameter(c, "Longitude", DBNull.Value);
            }
            if (serviceReport.Latitude.HasValue)
            {
                _db.AddParameter(c, "Latitude", serviceReport.Latitude.Value);
            }
            else
            {
                _db.AddParameter(c, "Latitude", DBNull.Value);
            }
            _db.AddParameter(c, "AssetID", serviceReport.AssetID);
            _db.AddParameter(c, "ReportType", serviceReport.ReportType);
            if (serviceReport.ServiceTaskID.HasValue)
            {
                _db.AddParameter(c, "ServiceTaskID", serviceReport.ServiceTaskID.Value);
            }
            else
            {
                _db.AddParameter(c, "ServiceTaskID", DBNull.Value);
            }
            _db.AddParameter(c, "Comment", serviceReport.Comment == null ? "" : serviceReport.Comment);
            _db.AddParameter(c, "Closed", serviceReport.Closed == true ? 1 : 0);

            _db.AddParameter(c, "ImportKey", serviceReport.ImportKey == null ? "" : serviceReport.ImportKey);
            _db.AddParameter(c, "Status", (byte)serviceReport.Status);
            _db.AddParameter(c, "Version", serviceReport.Version);
            _db.AddParameter(c, "ModifiedAt", Database.IsCacheDB ? serviceReport.ModifiedAt : now);
            _db.AddParameter(c, "ModifiedBy", Database.IsCacheDB ? serviceReport.ModifiedBy : CurrentUserID);
            // DeletedAt and DeletedBy are written on every update, so an object with these fields
            // null clears them in the stored row.
            if (serviceReport.DeletedAt.HasValue)
                _db.AddParameter(c, "DeletedAt", serviceReport.DeletedAt.Value);
            else
                _db.AddParameter(c, "DeletedAt", DBNull.Value);

            if (serviceReport.DeletedBy.HasValue)
                _db.AddParameter(c, "DeletedBy", serviceReport.DeletedBy.Value);
            else
                _db.AddParameter(c, "DeletedBy", DBNull.Value);

            _db.AddParameter(c, "id", serviceReport.ServiceReportID);
            if (c.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    serviceReport.ModifiedAt = now;
                    serviceReport.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only cache mode deletes anything: all reports plus every Attribute, FileReference and
        /// Document row of the service-report entity type; the other mode returns false without
        /// touching the database.
        /// </summary>
        public bool ClearServiceReports()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    var c = _db.CreateCommand("DELETE FROM ServiceReport");
                    c.ExecuteNonQuery();

                    c.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etServiceReport).ToString();
                    c.ExecuteNonQuery();

                    // As in the single deletes, FileReference rows are removed before Document
                    // rows because the subquery locates them through Document.
                    c.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceReport).ToString() + ")";
                    c.ExecuteNonQuery();

                    c.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceReport).ToString();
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
        /// Mirrors DeleteOrganizationalUnit: cache mode removes the report and its dependent rows
        /// in four steps, otherwise the row is marked deleted.
        /// </summary>
        public bool DeleteServiceReport(ref ServiceReport serviceReport)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    var c = _db.CreateCommand("DELETE FROM ServiceReport WHERE ServiceReportID = @id");
                    _db.AddParameter(c, "id", serviceReport.ServiceReportID);
                    c.ExecuteNonQuery();

                    c.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etServiceReport).ToString() + " AND EntityID = @id";
                    c.Parameters.Clear();
                    _db.AddParameter(c, "id", serviceReport.ServiceReportID);
                    c.ExecuteNonQuery();

                    c.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceReport).ToString() + " AND EntityID = @id)";
                    c.Parameters.Clear();
                    _db.AddParameter(c, "id", serviceReport.ServiceReportID);
                    c.ExecuteNonQuery();

                    // Document rows go last because the FileReference step above finds its rows
                    // through them.
                    c.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceReport).ToString() + " AND EntityID = @id";
                    c.Parameters.Clear();
                    _db.AddParameter(c, "id", serviceReport.ServiceReportID);
                    c.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }


            // One timestamp feeds both the statement and the ref object, so the stored and
            // in-memory DeletedAt match.
            DateTime deleteTime = DateTime.UtcNow;

            // Version is written unchanged from the caller's object, and the ref object gets
            // DeletedAt and DeletedBy only when a row was updated.
            DbCommand cmd = _db.CreateCommand("UPDATE ServiceReport SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted + " WHERE ServiceReportID = @id");
            _db.AddParameter(cmd, "DeletedAt", deleteTime);
            _db.AddParameter(cmd, "DeletedBy", this.CurrentUserID);
            _db.AddParameter(cmd, "Version", serviceReport.Version);
            _db.AddParameter(cmd, "id", serviceReport.ServiceReportID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                serviceReport.DeletedAt = deleteTime;
                serviceReport.DeletedBy = this.CurrentUserID;
                return true;
            }
            return false;
        }

    }
}
