/*
 * Moves service task rows and their condition rows between the database and the business objects
 * for the BOReader partial class. Each query builds SQL from the business types' table names and
 * column lists and binds values through _db.AddParameter. Results are streamed through the shared
 * _reader field, which each method opens, drains and closes within one call, and the private load
 * helpers turn the current row into an object by column position. On the cache database, IDs and
 * audit fields come from the caller and deletes remove rows. Elsewhere, audit fields are stamped
 * with the current UTC time and CurrentUserID, new IDs are fetched after insert, and deletes only
 * set Status to deleted, which the reads, counts and bulk updates here filter out.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ElneRel.SmartDispo.DBLogic
{
        public partial class BOReader : IDisposable
        {
        #region Services
        /// <summary>
        /// Builds a ServiceTask from the row _reader is positioned on, reading columns by position
        /// starting at offset, so it must only be called after a successful _reader.Read().
        /// Positions 0 to 20 must follow the order of ServiceTask.Columns, because GetServiceTasks
        /// selects exactly that list; adding or reordering a column there means shifting every
        /// index here and the start passed to ReadEntityBase.
        /// </summary>
        private ElneRel.SmartDispo.BusinessObjects.ServiceTask loadServiceTask(int offset)
        {
            ServiceTask serviceTask = new ServiceTask();
            serviceTask.ServiceTaskID = _reader.GetInt64(offset + 0);
            serviceTask.ServiceTypeID = _reader.GetInt64(offset + 1);
            serviceTask.AssetID = _reader.GetInt64(offset + 2);
            serviceTask.Name = _reader.GetString(offset + 3);
            serviceTask.Description = _reader.GetString(offset + 4);
            // Nullable columns are only read when not DBNull; otherwise the property keeps
            // whatever value a new ServiceTask starts with.
            if (!_reader.IsDBNull(offset + 5))
            {
                serviceTask.Form = _reader.GetInt64(offset + 5);
            }
            serviceTask.State = (ServiceStates)_reader.GetInt32(offset + 6);
            if (!_reader.IsDBNull(offset + 7))
                serviceTask.ServiceDate = _reader.GetDateTimeUTC(offset + 7);
            if (!_reader.IsDBNull(offset + 8))
                serviceTask.Result = _reader.GetInt32(offset + 8);
            if (!_reader.IsDBNull(offset + 9))
                serviceTask.ResponsibleUserID = _reader.GetInt64(offset + 9);
            if (!_reader.IsDBNull(offset + 10))
                serviceTask.FinishedUserID = _reader.GetInt64(offset + 10);
            if (!_reader.IsDBNull(offset + 11))
                serviceTask.FinishedDate = _reader.GetDateTimeUTC(offset + 11);
            if (!_reader.IsDBNull(offset + 12))
                serviceTask.FinalUserID = _reader.GetInt64(offset + 12);
            if (!_reader.IsDBNull(offset + 13))
                serviceTask.FinalDate = _reader.GetDateTimeUTC(offset + 13);
            // These three text columns are read without a DBNull check; insert and update write ""
            // instead of null for them, so rows written by this class always hold a string here.
            serviceTask.WhereText = _reader.GetString(offset + 14);
            serviceTask.Ticketnumber = _reader.GetString(offset + 15);
            serviceTask.FreeText = _reader.GetString(offset + 16);
            if (!_reader.IsDBNull(offset + 17))
                serviceTask.ServiceStarted = _reader.GetDateTimeUTC(offset + 17);
            if (!_reader.IsDBNull(offset + 18))
                serviceTask.StartedBy = _reader.GetInt64(offset + 18);
            if (!_reader.IsDBNull(offset + 19))
                serviceTask.EstimatedEnd = _reader.GetDateTimeUTC(offset + 19);
            if (!_reader.IsDBNull(offset + 20))
                serviceTask.Cost = _reader.GetDouble(offset + 20);
            // Every column from offset + 21 onward is handed to ReadEntityBase, which fills the
            // fields shared by all entities.
            ReadEntityBase(serviceTask, offset + 21);
            return serviceTask;
        }

        /// <summary>
        /// Get a ServiceTask from the Database
        /// </summary>
        /// <param name="serviceTaskID">the id of the serviceTask that is to be selected</param>
        /// <returns></returns>
        public ServiceTask GetServiceTask(long serviceTaskID)
        {
            // Looks up by id alone with includeDeleted false, so a task whose Status is deleted
            // comes back as null, the same as an id that does not exist.
            List<ServiceTask> serviceTasks = GetServiceTasks(serviceTaskID, null, null, null, null, false);
            if (serviceTasks.Count > 0)
                return serviceTasks[0];
            else
                return null;
        }

     
        public List<ServiceTask> GetServiceTasks(long? serviceTaskID, long? assetID, bool? onlyOpen, string importKey, long? version, bool includeDeleted, SelectFilter filter = null, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            List<ServiceTask> serviceTasks = new List<ServiceTask>();
            // The trailing space after the table name lets the WHERE, ORDER BY or limit text be
            // appended directly.
            DbCommand dbCommand = _db.CreateCommand("SELECT " + CombColumns(ServiceTask.Columns) + " FROM " + ServiceTask.TableName + " ");
            // Starts the condition with the deleted-status exclusion unless deleted rows are
            // wanted; the checks below prefix " AND " only when something is already present.
            string whereLogic = !includeDeleted ? "Status <> " + ((int)StatusValues.svDeleted).ToString() + " " : "";
            // The else-if chain means a passed serviceTaskID makes importKey, assetID and version
            // ignored, even if they are also set.
            if (serviceTaskID.HasValue)
            {
                whereLogic += (whereLogic != "" ? " AND " : "") + "ServiceTaskID = @id";
                _db.AddParameter(dbCommand, "id", serviceTaskID.Value);
            }
            else if (!string.IsNullOrEmpty(importKey))
            {
                whereLogic += (whereLogic != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(dbCommand, "importKey", importKey);
            }
            else if (assetID != null)
            {
                // Reuses the parameter name "id"; this cannot clash with the task id branch
                // because only one branch of the chain runs.
                whereLogic += (whereLogic != "" ? " AND " : "") + "AssetID = @id";
                _db.AddParameter(dbCommand, "id", assetID.Value);
            }
            else if (version.HasValue)
            {
                // Strictly greater: rows whose Version equals the given value are not returned.
                whereLogic += (whereLogic != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(dbCommand, "version", version.Value);
            }
            // An open task is one whose Result is NULL; null or false for onlyOpen adds no
            // condition.
            if (onlyOpen.HasValue && onlyOpen.Value)
            {
                whereLogic += (whereLogic != "" ? " AND " : "") + "Result IS NULL";
            }
            if (filter != null)
            {
                int i = 0;
                // AddFilterToCommand adds its own parameters to dbCommand and returns the SQL
                // fragment; i starts at 0 and is passed by reference into it.
                string sql = AddFilterToCommand(dbCommand, filter, ServiceTask.Columns, ref i);
                if (sql != "")
                {
                    whereLogic += (whereLogic != "" ? " AND " : "") + sql;
                }
            }
            // When includeDeleted is true and no other criterion applies, no WHERE clause is
            // emitted and every row is selected.
            if (whereLogic != "")
                dbCommand.CommandText += "WHERE " + whereLogic;
            // ORDER BY must come before the limit text, which is appended last.
            dbCommand.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
                dbCommand.CommandText += limit.SQL;
            // The reader is stored in the shared field because loadServiceTask reads from _reader
            // rather than taking it as an argument.
            _reader = dbCommand.ExecuteReader();
            while (_reader.Read())
            {
                serviceTasks.Add(loadServiceTask(0));
            }
            _reader.Close();

            return serviceTasks;
        }

        /// <summary>
        /// Counts tasks that use the given form, already have a Result and are not marked deleted.
        /// The count is read as a decimal and converted to int; 0 is returned if no row comes back.
        /// </summary>
        public int CountClosedServiceTasksWithFormID(long formID)
        {
            int anz = 0;
            DbCommand dbCommand = _db.CreateCommand("SELECT COUNT(*) FROM ServiceTask WHERE Form = @formID AND NOT Result IS NULL AND Status != " + ((int)StatusValues.svDeleted).ToString());
            _db.AddParameter(dbCommand, "formID", formID);
            _reader = dbCommand.ExecuteReader();

            if (_reader.Read())
            {
                anz = Convert.ToInt32(_reader.GetDecimal(0));
            }
            _reader.Close();

            return anz;
        }

        /// <summary>
        /// Counts every non-deleted task of the given service type, open or closed alike.
        /// </summary>
        public int CountServiceTasksWithServiceTypeID(long serviceTypeID)
        {
            int anz = 0;
            DbCommand dbCommand = _db.CreateCommand("SELECT COUNT(*) FROM ServiceTask WHERE ServiceTypeID = @serviceTypeID AND Status != " + ((int)StatusValues.svDeleted).ToString());
            _db.AddParameter(dbCommand, "serviceTypeID", serviceTypeID);
            _reader = dbCommand.ExecuteReader();

            if (_reader.Read())
            {
                anz = Convert.ToInt32(_reader.GetDecimal(0));
            }
            _reader.Close();
            return anz;
        }

        /// <summary>
        /// One round trip with two scalar subqueries: column 0 is the closed count (Result set) and
        /// column 1 the open count (Result NULL), both skipping deleted rows. For five tasks of the
        /// type where two have a Result, two have none and one without a Result is deleted,
        /// closedTasks is 2 and openTasks is 2.
        /// </summary>
        public void CountServiceTasksWithServiceTypeID(long serviceTypeID, out int openTasks, out int closedTasks)
        {
            openTasks = 0;
            closedTasks = 0;
            // The same @serviceTypeID parameter is referenced by both subqueries, so it is bound
            // only once.
            string statement = "SELECT " +
                "(SELECT COUNT(*) FROM " + ServiceTask.TableName + " WHERE ServiceTypeID = @serviceTypeID AND NOT Result IS NULL " +
                    "AND Status != " + ((int)StatusValues.svDeleted).ToString() + ") as ClosedTasks, " +
                "(SELECT COUNT(*) FROM " + ServiceTask.TableName + " WHERE ServiceTypeID = @serviceTypeID AND Result IS NULL " +
                    "AND Status != " + ((int)StatusValues.svDeleted).ToString() + ") as OpenTasks";
            DbCommand dbCommand = _db.CreateCommand(statement);
            _db.AddParameter(dbCommand, "serviceTypeID", serviceTypeID);
            _reader = dbCommand.ExecuteReader();

            if (_reader.Read())
            {
                // The column indexes follow the SELECT order, closed first, which is the reverse
                // of the out parameter order.
                closedTasks = Convert.ToInt32(_reader.GetDecimal(0));
                openTasks = Convert.ToInt32(_reader.GetDecimal(1));
            }
            _reader.Close();
        }

        /// <summary>
        /// Moves open, non-deleted tasks from one service type to another and stamps them all with
        /// the given version. Tasks that already have a Result keep the old type, so a caller
        /// counting by type afterwards still finds those closed tasks under oldServiceTypeID.
        /// </summary>
        public void UpdateServiceTasksTypeID(long oldServiceTypeID, long newServiceTypeID, long version)
        {
            // only not finished and not deleted
            string statement = "UPDATE " + ServiceTask.TableName + " SET " +
                 "ServiceTypeID = @newServiceTypeID, Version = @version " +
                "WHERE Result IS NULL AND Status != " + ((int)StatusValues.svDeleted).ToString() + " AND ServiceTypeID = @oldServiceTypeID";
            DbCommand dbCommand = _db.CreateCommand(statement);
            _db.AddParameter(dbCommand, "oldServiceTypeID", oldServiceTypeID);
            _db.AddParameter(dbCommand, "newServiceTypeID", newServiceTypeID);
            _db.AddParameter(dbCommand, "version", version);
            dbCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Re-points every task condition row from one service type condition id to another, with
        /// no restriction on the owning task's Result or Status.
        /// </summary>
        public void UpdateServiceTaskConditions(long oldCondTypeID, long newCondTypeID)
        {
            string statement = "UPDATE " + ServiceTask_Condition.TableName + " SET " +
                "ServiceTypeConditionID = @newID WHERE ServiceTypeConditionID = @oldID";
            DbCommand dbCommand = _db.CreateCommand(statement);
            _db.AddParameter(dbCommand, "newID", newCondTypeID);
            _db.AddParameter(dbCommand, "oldID", oldCondTypeID);
            dbCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Switches the form only on tasks that are neither finished nor started and not deleted,
        /// so tasks already in progress keep the form they began with.
        /// </summary>
        public bool UpdateServiceTasksFormID(long oldFormID, long newFormID, long version)
        {
            string statement = "UPDATE " + ServiceTask.TableName + " SET " +
                "Form = @newFormID, Version = @version " +
                "WHERE Result IS NULL AND ServiceStarted IS NULL AND Status != " + ((int)StatusValues.svDeleted).ToString() + " AND Form = @oldFormID";
            DbCommand dbCommand = _db.CreateCommand(statement);
            _db.AddParameter(dbCommand, "oldFormID", oldFormID);
            _db.AddParameter(dbCommand, "newFormID", newFormID);
            _db.AddParameter(dbCommand, "Version", version);
            dbCommand.ExecuteNonQuery();
            // Returns true once the statement has run, whatever the number of rows affected.
            return true;
        }

        /// <summary>
        /// Inserts the task and, outside the cache database, fills in its generated ServiceTaskID
        /// and audit fields on the passed object. Returns false when no row was inserted.
        /// </summary>
        public bool InsertServiceTask(ref ServiceTask serviceTask)
        {
            // check if MobileClient
            if (!Database.IsCacheDB)
            {
                // CreatedAt and ModifiedAt get the same instant, and the creator is also recorded
                // as the last modifier.
                serviceTask.CreatedAt = DateTime.UtcNow;
                serviceTask.ModifiedAt = serviceTask.CreatedAt;
                serviceTask.CreatedBy = CurrentUserID;
                serviceTask.ModifiedBy = CurrentUserID;
            }

            // The cache database supplies ServiceTaskID explicitly, so the id column and its
            // parameter are added only there; the column list and the VALUES list must stay in the
            // same order.
            DbCommand dbCommand = _db.CreateCommand("INSERT INTO " + ServiceTask.TableName + " (" +
                (Database.IsCacheDB ? "ServiceTaskID," : "") +
                "ServiceTypeID,AssetID,Name,Description,Form," +
                       "State,ServiceDate,Result,ResponsibleUserID,FinishedUserID,FinishedDate, FinalUserID, FinalDate, WhereText," +
                       "Ticketnumber,FreeText,ServiceStarted,StartedBy,EstimatedEnd,Cost,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy" +
                       ") VALUES (" +
                (Database.IsCacheDB ? "@ServiceTaskID," : "") +
                "@ServiceTypeID,@AssetID,@Name,@Description,@Form," +
                      "@State,@ServiceDate,@Result,@ResponsibleUserID, @FinishedUserID,@FinishedDate,@FinalUserID, @FinalDate, @WhereText," +
                      "@Ticketnumber,@FreeText,@ServiceStarted,@StartedBy,@EstimatedEnd,@Cost,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)"
            );
            // Parameters are added in the order the columns appear, which keeps this readable
            // against the statement above.
            if (Database.IsCacheDB)
            {
                _db.AddParameter(dbCommand, "ServiceTaskID", serviceTask.ServiceTaskID);
            }
            _db.AddParameter(dbCommand, "ServiceTypeID", serviceTask.ServiceTypeID);
            _db.AddParameter(dbCommand, "AssetID", serviceTask.AssetID);
            _db.AddParameter(dbCommand, "Name", serviceTask.Name);
            _db.AddParameter(dbCommand, "Description", serviceTask.Description);
            if (serviceTask.Form != null)
                _db.AddParameter(dbCommand, "Form", serviceTask.Form.Value);
            else
                _db.AddParameter(dbCommand, "Form", DBNull.Value);
            // The enum is stored as its int value, matching the GetInt32 cast in loadServiceTask.
            _db.AddParameter(dbCommand, "State", (int)serviceTask.State);
            if (serviceTask.ServiceDate != null)
                _db.AddParameter(dbCommand, "ServiceDate", serviceTask.ServiceDate.Value);
            else
                _db.AddParameter(dbCommand, "ServiceDate", DBNull.Value);
            if (serviceTask.Result != null)
                _db.AddParameter(dbCommand, "Result", serviceTask.Result.Value);
            else
                _db.AddParameter(dbCommand, "Result", DBNull.Value);
            if (serviceTask.ResponsibleUserID != null)
                _db.AddParameter(dbCommand, "ResponsibleUserID", serviceTask.ResponsibleUserID.Value);
            else
                _db.AddParameter(dbCommand, "ResponsibleUserID", DBNull.Value);
            if (serviceTask.FinishedUserID != null)
                _db.AddParameter(dbCommand, "FinishedUserID", serviceTask.FinishedUserID.Value);
            else
                _db.AddParameter(dbCommand, "FinishedUserID", DBNull.Value);
            if (serviceTask.FinishedDate != null)
                _db.AddParameter(dbCommand, "FinishedDate", serviceTask.FinishedDate.Value);
            else
                _db.AddParameter(dbCommand, "FinishedDate", DBNull.Value);
            if (serviceTask.FinalUserID != null)
                _db.AddParameter(dbCommand, "FinalUserID", serviceTask.FinalUserID);
            else
                _db.AddParameter(dbCommand, "FinalUserID", DBNull.Value);
            if (serviceTask.FinalDate != null)
                _db.AddParameter(dbCommand, "FinalDate", serviceTask.FinalDate.Value);
            else
                _db.AddParameter(dbCommand, "FinalDate", DBNull.Value);

            // Null text becomes "" so these columns never hold NULL, which loadServiceTask relies
            // on when it reads them with GetString.
            _db.AddParameter(dbCommand, "WhereText", serviceTask.WhereText == null ? "" : serviceTask.WhereText);
            _db.AddParameter(dbCommand, "Ticketnumber", serviceTask.Ticketnumber == null ? "" : serviceTask.Ticketnumber);
            _db.AddParameter(dbCommand, "FreeText", serviceTask.FreeText == null ? "" : serviceTask.FreeText);
            if (serviceTask.ServiceStarted != null)
                _db.AddParameter(dbCommand, "ServiceStarted", serviceTask.ServiceStarted.Value);
            else
                _db.AddParameter(dbCommand, "ServiceStarted", DBNull.Value);
            if (serviceTask.StartedBy != null)
                _db.AddParameter(dbCommand, "StartedBy", serviceTask.StartedBy.Value);
            else
                _db.AddParameter(dbCommand, "StartedBy", DBNull.Value);
            if (serviceTask.EstimatedEnd != null)
                _db.AddParameter(dbCommand, "EstimatedEnd", serviceTask.EstimatedEnd.Value);
            else
                _db.AddParameter(dbCommand, "EstimatedEnd", DBNull.Value);
            if (serviceTask.Cost != null)
                _db.AddParameter(dbCommand, "Cost", serviceTask.Cost.Value);
            else
                _db.AddParameter(dbCommand, "Cost", DBNull.Value);

            _db.AddParameter(dbCommand, "ImportKey", serviceTask.ImportKey == null ? "" : serviceTask.ImportKey);
            // Status is stored as a byte, and the Deleted filters compare it with the int value of
            // StatusValues.svDeleted.
            _db.AddParameter(dbCommand, "Status", (byte)serviceTask.Status);
            _db.AddParameter(dbCommand, "Version", serviceTask.Version);
            // These audit values are either the ones stamped above or, on the cache database,
            // whatever the caller set.
            _db.AddParameter(dbCommand, "CreatedAt", serviceTask.CreatedAt);
            _db.AddParameter(dbCommand, "CreatedBy", serviceTask.CreatedBy);
            _db.AddParameter(dbCommand, "ModifiedAt", serviceTask.ModifiedAt);
            _db.AddParameter(dbCommand, "ModifiedBy", serviceTask.ModifiedBy);

            // The identity is only fetched when a row was actually inserted.
            if (dbCommand.ExecuteNonQuery() > 0)
            {
                // MobileClient has fixed Ids
                if (!Database.IsCacheDB)
                {
                    // Outside the cache database the database generates the id, and it is read
                    // back here through the same command.
                    serviceTask.ServiceTaskID = _db.getIdentity(dbCommand, "ServiceTaskID", "ServiceTask");
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Overwrites every editable column of the row with ServiceTaskID equal to the object's id
        /// and returns whether a row matched. CreatedAt and CreatedBy are not part of the SET list,
        /// so they never change here. Version is written as given, and the WHERE clause compares
        /// only the id.
        /// </summary>
        public bool UpdateServiceTask(ref ServiceTask serviceTask)
        {
            // Taken once so the value written to the row and the one copied back to the object are
            // identical.
            DateTime newModifiedAt = DateTime.UtcNow;
            DbCommand dbCommand = _db.CreateCommand("UPDATE " + ServiceTask.TableName + " SET " +
                "ServiceTypeID=@ServiceTypeID,AssetID=@AssetID,Name=@Name,Description=@Description,Form=@Form," +
                    "State=@State,ServiceDate=@ServiceDate,Result=@Result,ResponsibleUserID=@ResponsibleUserID,FinishedUserID=@FinishedUserID,FinishedDate=@FinishedDate," +
                    " FinalUserID=@FinalUserID, FinalDate=@FinalDate, WhereText=@WhereText,Ticketnumber=@Ticketnumber,FreeText=@FreeText,ServiceStarted=@ServiceStarted,StartedBy=@StartedBy," +
                    "EstimatedEnd=@EstimatedEnd,Cost=@Cost,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE ServiceTaskID = @id");
            _db.AddParameter(dbCommand, "ServiceTypeID", serviceTask.ServiceTypeID);
            _db.AddParameter(dbCommand, "AssetID", serviceTask.AssetID);
            _db.AddParameter(dbCommand, "Name", serviceTask.Name);
            _db.AddParameter(dbCommand, "Description", serviceTask.Description);
            if (serviceTask.Form != null)
                _db.AddParameter(dbCommand, "Form", serviceTask.Form.Value);
            else
                _db.AddParameter(dbCommand, "Form", DBNull.Value);
            _db.AddParameter(dbCommand, "State", (int)serviceTask.State);
            if (serviceTask.ServiceDate != null)
                _db.AddParameter(dbCommand, "ServiceDate", serviceTask.ServiceDate.Value);
            else
                _db.AddParameter(dbCommand, "ServiceDate", DBNull.Value);
            if (serviceTask.Result != null)
                _db.AddParameter(dbCommand, "Result", serviceTask.Result.Value);
            else
                _db.AddParameter(dbCommand, "Result", DBNull.Value);
            if (serviceTask.ResponsibleUserID != null)
                _db.AddParameter(dbCommand, "ResponsibleUserID", serviceTask.ResponsibleUserID.Value);
            else
                _db.AddParameter(dbCommand, "ResponsibleUserID", DBNull.Value);
            if (serviceTask.FinishedUserID != null)
                _db.AddParameter(dbCommand, "FinishedUserID", serviceTask.FinishedUserID.Value);
            else
                _db.AddParameter(dbCommand, "FinishedUserID", DBNull.Value);
            if (serviceTask.FinishedDate != null)
                _db.AddParameter(dbCommand, "FinishedDate", serviceTask.FinishedDate.Value);
            else
                _db.AddParameter(dbCommand, "FinishedDate", DBNull.Value);
            if (serviceTask.FinalUserID != null)
                _db.AddParameter(dbCommand, "FinalUserID", serviceTask.FinalUserID);
            else
                _db.AddParameter(dbCommand, "FinalUserID", DBNull.Value);
            if (serviceTask.FinalDate != null)
                _db.AddParameter(dbCommand, "FinalDate", serviceTask.FinalDate.Value);
            else
                _db.AddParameter(dbCommand, "FinalDate", DBNull.Value);

            _db.AddParameter(dbCommand, "WhereText", serviceTask.WhereText == null ? "" : serviceTask.WhereText);
            _db.AddParameter(dbCommand, "Ticketnumber", serviceTask.Ticketnumber == null ? "" : serviceTask.Ticketnumber);
            _db.AddParameter(dbCommand, "FreeText", serviceTask.FreeText == null ? "" : serviceTask.FreeText);
            if (serviceTask.ServiceStarted != null)
                _db.AddParameter(dbCommand, "ServiceStarted", serviceTask.ServiceStarted.Value);
            else
                _db.AddParameter(dbCommand, "ServiceStarted", DBNull.Value);
            if (serviceTask.StartedBy != null)
                _db.AddParameter(dbCommand, "StartedBy", serviceTask.StartedBy.Value);
            else
                _db.AddParameter(dbCommand, "StartedBy", DBNull.Value);
            if (serviceTask.EstimatedEnd != null)
                _db.AddParameter(dbCommand, "EstimatedEnd", serviceTask.EstimatedEnd.Value);
            else
                _db.AddParameter(dbCommand, "EstimatedEnd", DBNull.Value);
            if (serviceTask.Cost != null)
                _db.AddParameter(dbCommand, "Cost", serviceTask.Cost.Value);
            else
                _db.AddParameter(dbCommand, "Cost", DBNull.Value);

            _db.AddParameter(dbCommand, "ImportKey", serviceTask.ImportKey == null ? "" : serviceTask.ImportKey);
            _db.AddParameter(dbCommand, "Status", (byte)serviceTask.Status);
            _db.AddParameter(dbCommand, "Version", serviceTask.Version);
            // The cache database keeps the caller's modification audit; elsewhere the current time
            // and CurrentUserID are written.
            _db.AddParameter(dbCommand, "ModifiedAt", Database.IsCacheDB ? serviceTask.ModifiedAt : newModifiedAt);
            _db.AddParameter(dbCommand, "ModifiedBy", Database.IsCacheDB ? serviceTask.ModifiedBy : CurrentUserID);
            _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
            // The object's audit fields are only changed when the update hit a row, so a failed
            // update leaves it as it was.
            if (dbCommand.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    serviceTask.ModifiedAt = newModifiedAt;
                    serviceTask.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties every service task and its related rows, but only on the cache database;
        /// elsewhere it does nothing and returns false. Any exception makes it return false, and
        /// statements that already ran are not undone by this method.
        /// </summary>
        public bool ClearServiceTasks()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    //ServiceTasks
                    DbCommand dbCommand = _db.CreateCommand("DELETE FROM ServiceTask");
                    dbCommand.ExecuteNonQuery();

                    //ServiceTask_Condition
                    dbCommand.CommandText = "DELETE FROM ServiceTask_Condition";
                    dbCommand.ExecuteNonQuery();

                    //Attribute
                    dbCommand.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etServiceTask).ToString();
                    // Only attributes whose EntityType is a service task are removed; attributes
                    // of other entity types stay.
                    dbCommand.ExecuteNonQuery();

                    //FileReference
                    dbCommand.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceTask).ToString() + ")";
                    // This must run before the Document delete below, because it finds its
                    // FileReference rows through those Document rows; swapping the two would leave
                    // the file references behind.
                    dbCommand.ExecuteNonQuery();

                    //Document
                    dbCommand.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceTask).ToString();
                    dbCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            // Reached only when not on the cache database.
            return false;
        }

        /// <summary>
        /// Deletes an ServiceTask in Database. In the cache database the rows are removed,
        /// otherwise only the EntityState is set to deleted.
        /// </summary>
        /// <param name="serviceTask">the ServiceTask that shoud be deleted</param>
        /// <returns></returns>
        public bool DeleteServiceTask(ref ServiceTask serviceTask)
        {
            // On the cache database the task and its conditions, attributes, documents and file
            // references are physically removed; elsewhere the row is only marked deleted.
            if (Database.IsCacheDB)
            {
                try
                {
                    //ServiceTask_Condition
                    DbCommand dbCommand = _db.CreateCommand("DELETE FROM ServiceTask_Condition WHERE ServiceTaskID = @id");
                    // Conditions are removed first, before the task row they belong to.
                    _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
                    dbCommand.ExecuteNonQuery();

                    //ServiceTask
                    dbCommand = _db.CreateCommand("DELETE FROM ServiceTask WHERE ServiceTaskID = @id");
                    // The parameters are cleared before each re-add because the same command
                    // object is reused for the following statements, each needing a single "id".
                    dbCommand.Parameters.Clear();
                    _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
                    dbCommand.ExecuteNonQuery();

                    //Attribute
                    dbCommand.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etServiceTask).ToString() + " AND EntityID = @id";
                    dbCommand.Parameters.Clear();
                    _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
                    dbCommand.ExecuteNonQuery();

                    //FileReference
                    dbCommand.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceTask).ToString() + " AND EntityID = @id)";
                    dbCommand.Parameters.Clear();
                    _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
                    // Runs before the Document delete for the same reason as in ClearServiceTasks:
                    // the subquery needs the Document rows that are removed next.
                    dbCommand.ExecuteNonQuery();

                    //Document
                    dbCommand.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etServiceTask).ToString() + " AND EntityID = @id";
                    dbCommand.Parameters.Clear();
                    _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
                    dbCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // An exception part-way through returns false, and the statements that already
                    // ran stay applied.
                    return false;
                }
            }
            else
            {
                // Soft delete: the row stays and only its status and deletion audit change, so
                // GetServiceTasks hides it unless includeDeleted is true.
                DateTime newDeletedAt = DateTime.UtcNow;
                // Version takes the caller's value as it stands; ModifiedAt and ModifiedBy are not
                // changed by a delete.
                DbCommand dbCommand = _db.CreateCommand("UPDATE ServiceTask SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)StatusValues.svDeleted).ToString() + " WHERE ServiceTaskID = @id");
                _db.AddParameter(dbCommand, "DeletedAt", newDeletedAt);
                _db.AddParameter(dbCommand, "DeletedBy", CurrentUserID);
                _db.AddParameter(dbCommand, "Version", serviceTask.Version);
                _db.AddParameter(dbCommand, "id", serviceTask.ServiceTaskID);
                // DeletedAt and DeletedBy are only copied to the object when a row with that id
                // existed.
                if (dbCommand.ExecuteNonQuery() > 0)
                {
                    serviceTask.DeletedAt = newDeletedAt;
                    serviceTask.DeletedBy = CurrentUserID;
                    return true;
                }
                else
                    return false;
            }
            // Reached only after a cache database delete that threw nothing, whatever the number
            // of rows removed.
            return true;
        }

        #endregion

        #region ServiceTypeCondition
        /// <summary>
        /// Builds a ServiceTask_Condition from _reader's current row by position, starting at
        /// offset; the positions must follow ServiceTask_Condition.Columns, which
        /// GetServiceTask_Conditions selects.
        /// </summary>
        private ServiceTask_Condition loadServiceTask_Condition(int offset)
        {
            ServiceTask_Condition serviceTask_Condition = new ServiceTask_Condition();
            serviceTask_Condition.ServiceTaskConditionID = _reader.GetInt64(offset + 0);
            serviceTask_Condition.ServiceTaskID = _reader.GetInt64(offset + 1);
            serviceTask_Condition.ServiceTypeConditionID = _reader.GetInt64(offset + 2);
            // The condition type is stored as an int and cast to the enum.
            serviceTask_Condition.ConditionType = (ConditionTypes)_reader.GetInt32(offset + 3);
            // The attribute type, base value and base date are each optional and only set when the
            // column is not DBNull.
            if (!_reader.IsDBNull(offset + 4))
                serviceTask_Condition.CurrentAttributeTypeID = _reader.GetInt64(offset + 4);
            if (!_reader.IsDBNull(offset + 5))
                serviceTask_Condition.BaseValue = _reader.GetDouble(offset + 5);
            if (!_reader.IsDBNull(offset + 6))
                serviceTask_Condition.BaseDate = _reader.GetDateTimeUTC(offset + 6);
            return serviceTask_Condition;
        }

        /// <summary>
        /// Returns every condition row of the given task, or an empty list when there are none. It
        /// applies no status filter, so it also returns the conditions of a task that is marked
        /// deleted.
        /// </summary>
        public List<ServiceTask_Condition> GetServiceTask_Conditions(long serviceTaskID)
        {
            List<ServiceTask_Condition> serviceTask_Conditions = new List<ServiceTask_Condition>();
            DbCommand dbCommand = _db.CreateCommand("SELECT " + CombColumns(ServiceTask_Condition.Columns) + " FROM " + ServiceTask_Condition.TableName + " WHERE ServiceTaskID = @id");
            _db.AddParameter(dbCommand, "id", serviceTaskID);
            _reader = dbCommand.ExecuteReader();
            // Each row is turned into an object while the reader is open; the reader is closed
            // before the list is returned.
            while (_reader.Read())
            {
                serviceTask_Conditions.Add(loadServiceTask_Condition(0));
            }
            _reader.Close();
            return serviceTask_Conditions;
        }
        #endregion
    }

}
