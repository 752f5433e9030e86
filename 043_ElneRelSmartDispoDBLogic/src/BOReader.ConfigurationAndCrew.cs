/*
 * Reads and writes categories, configurations, crews and crew location timespans through the
 * shared `_db` helper, with behaviour split on `Database.IsCacheDB`. In cache mode, deletes
 * physically remove the entity row together with its Attribute, FileReference and Document rows,
 * and caller-supplied IDs and audit fields are stored unchanged. Otherwise deletes are soft:
 * Status is set to deleted and DeletedAt/DeletedBy are stamped. Inserts and updates stamp audit
 * fields with UTC time and `CurrentUserID`, and inserts read the generated ID back. Queries assign
 * the shared `_reader` field, call a private load method per row that reads columns by offset and
 * hands the trailing common columns to `ReadEntityBase`, then close the reader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region Category methods

        /// <summary>
        /// In cache mode, returns true only if every DELETE ran without throwing. In the other
        /// mode, returns true when the soft-delete UPDATE matched at least one row, and false when
        /// no row has this CategoryID.
        /// </summary>
        public bool DeleteCategory(ref Category cat)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // The same command object is reused for all five statements. Only its text and
                    // parameters change between executions.
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Category WHERE CategoryID = @id");
                    _db.AddParameter(cmd, "id", cat.CategoryID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM CategoryExtend WHERE CategoryID = @id";
                    // The parameter list is cleared before "id" is added again. Without this, the
                    // reused command would carry two parameters with the same name.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", cat.CategoryID);
                    cmd.ExecuteNonQuery();

                    // documents and attributes
                    cmd.CommandText = $"DELETE FROM Attribute WHERE EntityType = {(int)EntityTypes.etCategory} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", cat.CategoryID);
                    cmd.ExecuteNonQuery();
                    // This must run before the Document delete below. Its subquery finds file
                    // references through the Document rows, so reversing the order would leave
                    // those FileReference rows behind.
                    cmd.CommandText = $"DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = {(int)EntityTypes.etCategory} AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", cat.CategoryID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = $"DELETE FROM Document WHERE EntityType = {(int)EntityTypes.etCategory} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", cat.CategoryID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any exception in the sequence yields false. Statements that completed before
                    // the failure stay executed, so a partial cleanup is possible.
                    return false;
                }

                return true;
            }

            // Soft delete: the row remains and only its status and deletion stamps change. Version
            // is overwritten with the caller's `cat.Version` value.
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand($"UPDATE Category SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status={(int)StatusValues.svDeleted} WHERE CategoryID = @id");
            _db.AddParameter(command, "DeletedAt", now);
            _db.AddParameter(command, "DeletedBy", CurrentUserID);
            _db.AddParameter(command, "Version", cat.Version);
            _db.AddParameter(command, "id", cat.CategoryID);

            int count = command.ExecuteNonQuery();
            // The in-memory object receives the deletion stamps only when the database row was
            // actually updated. The `ref` parameter exposes that change to the caller.
            if (count > 0)
            {
                cat.DeletedAt = now;
                cat.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }
        #endregion

        #region Configuration methods
        /// <summary>
        /// Column positions must match the SELECT list in `GetConfigurations`. With offset 0: ID is
        /// column 0, UserID is column 1, Name is column 2 and Value is column 3. `ReadEntityBase`
        /// then starts at column 4 (ImportKey) and reads the shared status, version and audit
        /// columns.
        /// </summary>
        private Configuration loadConfiguration(int offset)
        {
            Configuration conf = new Configuration();
            conf.ConfigurationID = _reader.GetInt64(offset);
            // A NULL UserID leaves the property at its default rather than throwing from
            // `GetInt64`.
            if (!_reader.IsDBNull(offset + 1))
                conf.UserID = _reader.GetInt64(offset + 1);
            conf.Name = _reader.GetString(offset + 2);
            conf.Value = _reader.GetString(offset + 3);
            ReadEntityBase(conf, offset + 4);

            return conf;
        }

        /// <summary>
        /// Deleted rows are excluded, and no ordering or limit is applied. When several rows match,
        /// the result is simply the first row the database returns; null means no match.
        /// </summary>
        public Configuration GetConfiguration(long? id, string name, long? userID)
        {
            List<Configuration> confs = this.GetConfigurations(id, name, userID, null, false, null, null);
            if (confs.Count > 0)
                return confs[0];

            return null;
        }

        /// <summary>
        /// The filters form a priority chain. An id overrides everything else; otherwise name
        /// and/or userID are used; only when all three are null does version apply. For example,
        /// id=5 with version=3 queries only ConfigurationID=5. A null userID means "no user
        /// filter", not "rows whose UserID is NULL".
        /// </summary>
        public List<Configuration> GetConfigurations(long? id, string name, long? userID, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Configuration> list = new List<Configuration>();

            // The trailing space after the table name keeps the appended "WHERE" from fusing with
            // it.
            DbCommand command = _db.CreateCommand($"SELECT ConfigurationID,UserID,Name,Value,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM Configuration ");
            // The condition string starts with the status clause unless deleted rows are wanted.
            // Each later clause is prefixed with " AND " only when something precedes it.
            string whereCond = (!includeDeleted ? $"Status <> {(int)StatusValues.svDeleted} " : "");

            if (id != null)
            {
                whereCond += (whereCond != "" ? " AND " : "") + "ConfigurationID = @id"; 
                _db.AddParameter(command, "id", id.Value);
            }
            else if (name != null || userID != null)
            {
                // Name and userID can be combined. With both set, the clause becomes "Name = @name
                // AND UserID = @userID".
                if (name != null)
                {
                    whereCond += (whereCond != "" ? " AND " : "") + "Name = @name";
                    _db.AddParameter(command, "name", name);
                }
                if (userID != null)
                {
                    whereCond += (whereCond != "" ? " AND " : "") + "UserID = @userID";
                    _db.AddParameter(command, "userID", userID.Value);
                }
            }
            else if (version != null)
            {
                // The comparison is strict. Passing the highest version already seen returns only
                // rows whose Version is larger than it.
                whereCond += (whereCond != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(command, "version", version.Value);
            }

            if (whereCond != "")
                command.CommandText += "WHERE " + whereCond;

            // The append order produces WHERE, then ORDER BY, then the limit clause.
            // `BuildOrderBy` supplies its own text; `limit.SQL` is appended only when a limit is
            // given.
            command.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
                command.CommandText += limit.SQL;

            // `loadConfiguration` reads from this shared field, so the field must be assigned
            // before the loop. It is closed afterwards so the next query can assign it again.
            _reader = command.ExecuteReader();

            while (_reader.Read())
                list.Add(this.loadConfiguration(0));

            _reader.Close();

            return list;
        }

        /// <summary>
        /// In the non-cache mode, CreatedAt and ModifiedAt receive the same UTC instant, and both
        /// user fields receive `CurrentUserID`. In cache mode, the values already on the object are
        /// stored.
        /// </summary>
        public bool InsertConfiguration(ref Configuration conf)
        {
            if (!Database.IsCacheDB)
            {
                conf.CreatedAt = DateTime.UtcNow;
                conf.ModifiedAt = conf.CreatedAt;
                conf.CreatedBy = CurrentUserID;
                conf.ModifiedBy = CurrentUserID;
            }

            // ConfigurationID is added to both the column list and the VALUES list under the same
            // condition, keeping them aligned. Outside cache mode the database generates the ID.
            DbCommand command = _db.CreateCommand("INSERT INTO Configuration (" + (Database.IsCacheDB ? "ConfigurationID," : "") + "UserID,Name,Value,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES (" + (Database.IsCacheDB ? "@ConfigurationID," : "") + "@UserID,@Name,@Value,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");
            if (Database.IsCacheDB)
                _db.AddParameter(command, "ConfigurationID", conf.ConfigurationID);
            if (conf.UserID != null)
                _db.AddParameter(command, "UserID", conf.UserID.Value);
            else
                _db.AddParameter(command, "UserID", System.DBNull.Value);
            _db.AddParameter(command, "Name", conf.Name);
            // A null Value or ImportKey is stored as an empty string, and a null UserID as DBNull.
            _db.AddParameter(command, "Value", conf.Value != null ? conf.Value : "");
            _db.AddParameter(command, "ImportKey", conf.ImportKey != null ? conf.ImportKey : "");
            _db.AddParameter(command, "Status", (byte)conf.Status);
            _db.AddParameter(command, "Version", conf.Version);
            _db.AddParameter(command, "CreatedAt", conf.CreatedAt);
            _db.AddParameter(command, "CreatedBy", conf.CreatedBy);
            _db.AddParameter(command, "ModifiedAt", conf.ModifiedAt);
            _db.AddParameter(command, "ModifiedBy", conf.ModifiedBy);

            int count = command.ExecuteNonQuery();
            if (count > 0)
            {
                // The generated key is read back on the same command and written into the caller's
                // object.
                if (!Database.IsCacheDB)
                    conf.ConfigurationID = _db.getIdentity(command, "ConfigurationID", "Configuration");
                return true;
            }

            return false;
        }

        /// <summary>
        /// The update rewrites every editable column by ConfigurationID but leaves Created* and
        /// Deleted* untouched. The method returns false when no row has that ID.
        /// </summary>
        public bool UpdateConfiguration(ref Configuration conf)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand("UPDATE Configuration SET UserID=@UserID,Name=@Name,Value=@Value,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE ConfigurationID = @id");
            if (conf.UserID != null)
                _db.AddParameter(command, "UserID", conf.UserID.Value);
            else
                _db.AddParameter(command, "UserID", System.DBNull.Value);
            _db.AddParameter(command, "Name", conf.Name);
            _db.AddParameter(command, "Value", conf.Value != null ? conf.Value : "");
            _db.AddParameter(command, "ImportKey", conf.ImportKey != null ? conf.ImportKey : "");
            _db.AddParameter(command, "Status", (byte)conf.Status);
            _db.AddParameter(command, "Version", conf.Version);
            // Cache mode keeps the object's own modification stamps. The other mode stamps now and
            // the current user, copying them onto the object only after a row matched.
            _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB ? conf.ModifiedAt : now);
            _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB ? conf.ModifiedBy : CurrentUserID);
            _db.AddParameter(command, "id", conf.ConfigurationID);

            int count = command.ExecuteNonQuery();
            if (count > 0)
            {
                if (!Database.IsCacheDB)
                {
                    conf.ModifiedAt = now;
                    conf.ModifiedBy = CurrentUserID;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Outside cache mode, nothing is executed and false is returned. In cache mode, every
        /// Configuration row is removed, along with all attributes, file references and documents
        /// of the configuration entity type.
        /// </summary>
        public bool ClearConfigurations()
        {
            // for client mode only
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Configuration");
                    cmd.ExecuteNonQuery();

                    // documents and attributes
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etConfiguration;
                    cmd.ExecuteNonQuery();
                    // As in the single deletes, file references are removed while their Document
                    // rows still exist to be found by the subquery.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etConfiguration + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etConfiguration;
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
        /// Follows the same two-mode pattern as `DeleteCategory`, but without an extension table to
        /// clean up.
        /// </summary>
        public bool DeleteConfiguration(ref Configuration conf)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Configuration WHERE ConfigurationID = @id");
                    _db.AddParameter(cmd, "id", conf.ConfigurationID);
                    cmd.ExecuteNonQuery();

                    // documents and attributes
                    cmd.CommandText = $"DELETE FROM Attribute WHERE EntityType = {(int)EntityTypes.etConfiguration} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", conf.ConfigurationID);
                    cmd.ExecuteNonQuery();
                    // This runs before the Document delete for the same reason as in
                    // `DeleteCategory`: the subquery relies on the Document rows.
                    cmd.CommandText = $"DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = {(int)EntityTypes.etConfiguration} AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", conf.ConfigurationID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = $"DELETE FROM Document WHERE EntityType = {(int)EntityTypes.etConfiguration} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", conf.ConfigurationID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand($"UPDATE Configuration SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status={(int)StatusValues.svDeleted} WHERE ConfigurationID = @id");
            _db.AddParameter(command, "DeletedAt", now);
            _db.AddParameter(command, "DeletedBy", CurrentUserID);
            _db.AddParameter(command, "Version", conf.Version);
            _db.AddParameter(command, "id", conf.ConfigurationID);

            int count = command.ExecuteNonQuery();
            if (count > 0)
            {
                conf.DeletedAt = now;
                conf.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This soft-deletes every configuration of one user except the three names listed in the
        /// statement, and does so in both modes. The WHERE has no status condition, so
        /// already-deleted rows are matched again and restamped. Every matched row receives the
        /// supplied version. The method returns true when at least one row changed.
        /// </summary>
        public bool DeleteUserConfigurations(long userId, long version)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand($"UPDATE Configuration SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status={(int)StatusValues.svDeleted} WHERE UserID = @id AND NOT Name IN ('KnownOrders','KnownDeliveries','TableEvalFilterSetList')");
            _db.AddParameter(command, "DeletedAt", now);
            _db.AddParameter(command, "DeletedBy", CurrentUserID);
            _db.AddParameter(command, "Version", version);
            _db.AddParameter(command, "id", userId);

            int count = command.ExecuteNonQuery();
            if (count > 0)
                return true;

            return false;
        }

        #endregion

        #region Crew methods
        /// <summary>
        /// The offsets assume `CombColumns(Crew.Columns)` yields, after the key: Name, Description,
        /// CrewType, CostCenter, LocationID, MultipleLocations, followed by the common columns read
        /// by `ReadEntityBase` from offset+7.
        /// </summary>
        private Crew loadCrew(int offset)
        {
            Crew crw = new Crew();
            crw.CrewID = _reader.GetInt64(offset);
            crw.Name = _reader.GetString(offset + 1);
            crw.Description = _reader.GetString(offset + 2);
            crw.CrewType = _reader.GetInt32(offset + 3);
            crw.CostCenter = _reader.GetString(offset + 4);
            if (!_reader.IsDBNull(offset + 5))
                crw.LocationID = _reader.GetInt64(offset + 5);
            // The flag is stored as a byte. Any non-zero value reads as true; the writers below
            // store 1 or 0.
            crw.MultipleLocations = _reader.GetByte(offset + 6) > 0;
            ReadEntityBase(crw, offset + 7);

            return crw;
        }

        /// <summary>
        /// Deleted crews are excluded, so a soft-deleted ID returns null just as an unknown one
        /// does.
        /// </summary>
        public Crew GetCrew(long crewID)
        {
            List<Crew> crews = this.GetCrews(crewID, null, null, false, null, null, null);
            if (crews.Count > 0)
                return crews[0];

            return null;
        }

        public List<Crew> GetCrews(long? crewID, string importKey, long? version, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Crew> crews = new List<Crew>();

            DbCommand command = _db.CreateCommand("SELECT " + CombColumns(Crew.Columns) + " FROM " + Crew.TableName + " ");
            string whereCond = (!includeDeleted ? $"Status <> {(int)StatusValues.svDeleted} " : "");

            if (crewID != null)
            {
                whereCond += (whereCond != "" ? " AND " : "") + "CrewID = @id"; 
                _db.AddParameter(command, "id", crewID.Value);
            }
            else if (!string.IsNullOrEmpty(importKey))
            {
                whereCond += (whereCond != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(command, "importKey", importKey);
            }
            else if (version != null)
            {
                whereCond += (whereCond != "" ? " AND " : "") + "Version > @version"; 
                _db.AddParameter(command, "version", version.Value);
            }
            if (filter != null)
            {
                // `AddFilterToCommand` adds its own parameters to the command and returns the
                // condition text, or "" when it contributes nothing. The counter starts at zero
                // for this command.
                int inCnt = 0;
                string cond = AddFilterToCommand(command, filter, Crew.Columns, ref inCnt);
                if (cond != "")
                {
                    whereCond += (whereCond != "" ? " AND " : "") + cond;
                }
            }

            if (whereCond != "")
                command.CommandText += "WHERE " + whereCond;

            command.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
                command.CommandText += limit.SQL;

            // As in `GetConfigurations`, `loadCrew` depends on this shared reader being positioned
            // on the current row.
            _reader = command.ExecuteReader();

            while (_reader.Read())
                crews.Add(this.loadCrew(0));

            _reader.Close();

            return crews;
        }

        public bool InsertCrew(ref Crew crew)
        {
            if (!Database.IsCacheDB)
            {
                crew.CreatedAt = DateTime.UtcNow;
                crew.ModifiedAt = crew.CreatedAt;
                crew.CreatedBy = CurrentUserID;
                crew.ModifiedBy = CurrentUserID;
            }

            // The statement text comes from `BuildInsert`. Every parameter name added below must
            // match a name that statement uses; CrewID is supplied only in cache mode.
            DbCommand command = _db.CreateCommand(BuildInsert(Crew.TableName, Crew.PrimaryKey, Crew.Columns));
            if (Database.IsCacheDB)
                _db.AddParameter(command, "CrewID", crew.CrewID);
            _db.AddParameter(command, "Name", crew.Name);
            _db.AddParameter(command, "Description", crew.Description);
            _db.AddParameter(command, "CrewType", crew.CrewType);
            _db.AddParameter(command, "CostCenter", crew.CostCenter);
            if (crew.LocationID != null)
                _db.AddParameter(command, "LocationID", crew.LocationID.Value);
            else
                _db.AddParameter(command, "LocationID", System.DBNull.Value);
            // The bool is written as 1 or 0, matching the byte read back in `loadCrew`.
            _db.AddParameter(command, "MultipleLocations", crew.MultipleLocations ? 1 : 0);
            _db.AddParameter(command, "ImportKey", crew.ImportKey != null ? crew.ImportKey : "");
            _db.AddParameter(command, "Status", (byte)crew.Status);
            _db.AddParameter(command, "Version", crew.Version);
            _db.AddParameter(command, "CreatedAt", crew.CreatedAt);
            _db.AddParameter(command, "CreatedBy", crew.CreatedBy);
            _db.AddParameter(command, "ModifiedAt", crew.ModifiedAt);
            _db.AddParameter(command, "ModifiedBy", crew.ModifiedBy);

            int count = command.ExecuteNonQuery();
            if (count > 0)
            {
                if (!Database.IsCacheDB)
                    crew.CrewID = _db.getIdentity(command, Crew.PrimaryKey, Crew.TableName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike `UpdateConfiguration`, this update also writes Status, DeletedAt and DeletedBy
        /// from the object. Null deletion stamps become DBNull, so saving a crew whose stamps were
        /// cleared also clears them in the database.
        /// </summary>
        public bool UpdateCrew(ref Crew crew)
        {
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand(BuildUpdate(Crew.TableName, Crew.PrimaryKey, Crew.Columns));
            _db.AddParameter(command, "Name", crew.Name);
            _db.AddParameter(command, "Description", crew.Description);
            _db.AddParameter(command, "CrewType", crew.CrewType);
            _db.AddParameter(command, "CostCenter", crew.CostCenter);
            if (crew.LocationID != null)
                _db.AddParameter(command, "LocationID", crew.LocationID.Value);
            else
                _db.AddParameter(command, "LocationID", System.DBNull.Value);
            _db.AddParameter(command, "MultipleLocations", crew.MultipleLocations ? 1 : 0);
            _db.AddParameter(command, "ImportKey", crew.ImportKey != null ? crew.ImportKey : "");
            _db.AddParameter(command, "Status", (byte)crew.Status);
            _db.AddParameter(command, "Version", crew.Version);
            // Only outside cache mode is the object's ModifiedAt/ModifiedBy replaced, and only
            // after the update matched a row.
            _db.AddParameter(command, "ModifiedAt", Database.IsCacheDB ? crew.ModifiedAt : now);
            _db.AddParameter(command, "ModifiedBy", Database.IsCacheDB ? crew.ModifiedBy : CurrentUserID);
            if (crew.DeletedAt != null)
                _db.AddParameter(command, "DeletedAt", crew.DeletedAt.Value);
            else
                _db.AddParameter(command, "DeletedAt", System.DBNull.Value);
            if (crew.DeletedBy != null)
                _db.AddParameter(command, "DeletedBy", crew.DeletedBy.Value);
            else
                _db.AddParameter(command, "DeletedBy", System.DBNull.Value);
            _db.AddParameter(command, "id", crew.CrewID);

            int count = command.ExecuteNonQuery();
            if (count > 0)
            {
                if (!Database.IsCacheDB)
                {
                    crew.ModifiedAt = now;
                    crew.ModifiedBy = CurrentUserID;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Outside cache mode, this returns false without touching the database. In cache mode, all
        /// crews are removed together with all Crew-typed attributes, file references and
        /// documents.
        /// </summary>
        public bool ClearCrews()
        {
            // for client mode only
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Crew");
                    cmd.ExecuteNonQuery();

                    // documents and attributes
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etCrew;
                    cmd.ExecuteNonQuery();
                    // The FileReference rows are removed before the Document rows so that the
                    // subquery can still find them.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etCrew + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etCrew;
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
        /// Follows the same two-mode delete pattern as `DeleteCategory`, keyed on CrewID.
        /// </summary>
        public bool DeleteCrew(ref Crew crew)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Crew WHERE CrewID = @id");
                    _db.AddParameter(cmd, "id", crew.CrewID);
                    cmd.ExecuteNonQuery();

                    // documents and attributes
                    cmd.CommandText = $"DELETE FROM Attribute WHERE EntityType = {(int)EntityTypes.etCrew} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", crew.CrewID);
                    cmd.ExecuteNonQuery();
                    // The ordering again matters: the Document rows must still exist for this
                    // subquery.
                    cmd.CommandText = $"DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = {(int)EntityTypes.etCrew} AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", crew.CrewID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = $"DELETE FROM Document WHERE EntityType = {(int)EntityTypes.etCrew} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", crew.CrewID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            // In the non-cache mode, the soft delete stamps the time and user and takes Version
            // from `crew.Version`. The object is updated only if a row matched.
            DateTime now = DateTime.UtcNow;
            DbCommand command = _db.CreateCommand($"UPDATE Crew SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status={(int)StatusValues.svDeleted} WHERE CrewID = @id");
            _db.AddParameter(command, "DeletedAt", now);
            _db.AddParameter(command, "DeletedBy", CurrentUserID);
            _db.AddParameter(command, "Version", crew.Version);
            _db.AddParameter(command, "id", crew.CrewID);

            int count = command.ExecuteNonQuery();
            if (count > 0)
            {
                crew.DeletedAt = now;
                crew.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }

        #endregion

        #region CrewLocationTimespan methods
        /// <summary>
        /// Reads the row from the shared reader starting at `offset`. Start is required, while End
        /// and LocationID may be NULL and are then left at their defaults. `ReadEntityBase` reads
        /// the common columns from offset+9.
        /// </summary>
        private CrewLocationTimespan loadCrewLocationTimespan(int offset)
        {
            CrewLocationTimespan clt = new CrewLocationTimespan();
            clt.CrewLocationTimespanID = _reader.GetInt64(offset);
            clt.Start = _reader.GetDateTimeUTC(offset + 1);
            if (!_reader.IsDBNull(offset + 2))
                clt.End = _reader.GetDateTimeUTC(offset + 2);
            clt.CrewID = _reader.GetInt64(offset + 3);
            if (!_reader.IsDBNull(offset + 4))
                clt.LocationID = _reader.GetInt64(offset + 4);
            clt.Reason = _reader.GetInt32(offset + 5);
            clt.Comment = _reader.GetString(offset + 6);
            // The column is read as a signed int and cast to uint, so all 32 bits carry over. In
            // the default unchecked context, -1 becomes 4294967295.
            clt.StateBits = (uint)_reader.GetInt32(offset + 7);
            clt.State = _reader.GetInt32(offset + 8);
            ReadEntityBase(clt, offset + 9);

            return clt;
        }

        /// <summary>
        /// Looks up by ID alone, passing null for every other filter, ordering and limit. The
        /// caller decides whether soft-deleted rows qualify; null is returned when nothing matches.
        /// </summary>
        public CrewLocationTimespan GetCrewLocationTimespan(long crewLocationTimespanID, bool inclDeleted)
        {
            List<CrewLocationTimespan> clts = this.GetCrewLocationTimespans(crewLocationTimespanID, null, null, null, null, null, inclDeleted, null, null, null);
            if (clts.Count > 0)
                return clts[0];

            return null;
        }
        #endregion
    }
}
