/*
 * Reads and writes tracker types, users and user groups in the database through the shared `_db`
 * helper, turning result rows into business objects and objects back into SQL parameters. Each Get
 * method builds a SELECT with an optional WHERE, ORDER BY and limit. It runs the query on the
 * shared `_reader` field and hands every row to a load method that maps columns by position, so
 * the SELECT column order and the load methods must stay in step. Writes branch on
 * `Database.IsCacheDB`. There, IDs and audit fields come from the object and deletes remove rows;
 * otherwise the database assigns IDs, audit fields are stamped with UtcNow and `CurrentUserID`,
 * and deletes only mark the row as deleted.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader: IDisposable
    {        
        #region Tracker Type
        public List<TrackerType> GetTrackerTypes(long? trackerTypeID, string type, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            var trackerTypes = new List<TrackerType>();
            // The trailing space after the table name lets "WHERE", and the ORDER BY or limit
            // text, be appended directly.
            var cmd = _db.CreateCommand("SELECT TrackerTypeID,Name,Type,IsPassive,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM TrackerType ");
            // Unless deleted rows are wanted, the clause starts with the status test. Every later
            // filter checks whether `wc` is empty to decide if it needs an "AND" joiner.
            var wc = !includeDeleted ? "Status <> " + (byte)StatusValues.svDeleted + " " : "";
            
            if (trackerTypeID != null)
            {
                wc += (wc != "" ? " AND " : "") + "TrackerTypeID = @id";
                _db.AddParameter(cmd, "id", trackerTypeID.Value);
            }
            else if (!string.IsNullOrEmpty(type))
            {
                wc += (wc != "" ? " AND " : "") + "Type = @type";
                _db.AddParameter(cmd, "type", type);
            }
            else if (version != null)
            {
                // The version filter is strictly greater, so passing the highest version already
                // held returns only rows with a higher version.
                wc += (wc != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }
            
            if (wc != "")
            {
                // No WHERE keyword is written when `includeDeleted` is true and no filter was
                // given, so every row is returned.
                cmd.CommandText += "WHERE " + wc;
            }
            cmd.CommandText += BuildOrderBy(orderBy, null);
            if (limit != null)
            {
                // The limit text goes after ORDER BY, so it applies to the sorted result.
                cmd.CommandText += limit.SQL;
            }

            // execute command
            _reader = cmd.ExecuteReader();

            // read tracker types
            while (_reader.Read())
            {
                // Each row is mapped starting at column 0, in the order of the SELECT list above.
                trackerTypes.Add(loadTrackerType(0));
            }
            // The reader is kept in the shared `_reader` field, so it is closed here before the
            // next query reuses that field.
            _reader.Close();
            return trackerTypes;
        }

       
    /// <summary>
    /// Inserts a tracker type and writes the generated ID and audit values back into the object
    /// passed by ref. Returns true only when the INSERT affected at least one row.
    /// </summary>
    public bool InsertTrackerType(ref TrackerType trackerType)
        {
            // create create infos
            if (!Database.IsCacheDB)
            {
                // Outside the cache database, the creation and modification stamps are set to the
                // same UtcNow instant by the current user. In the cache database, the caller's
                // values are stored unchanged.
                trackerType.CreatedAt = DateTime.UtcNow;
                trackerType.ModifiedAt = trackerType.CreatedAt;
                trackerType.CreatedBy = CurrentUserID;
                trackerType.ModifiedBy = CurrentUserID;
            }

            // create command
            var cmd = _db.CreateCommand(
                    "INSERT INTO TrackerType (" + (Database.IsCacheDB ? "TrackerTypeID," : "") +
                    "Name,Type,IsPassive,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy" +
                    ") VALUES (" + (Database.IsCacheDB ? "@TrackerTypeID," : "") +
                        "@Name,@Type,@IsPassive,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy" +
                    ")");

            // add parameter
            if (Database.IsCacheDB)
            {
                // Only the cache database receives an explicit ID; the column and placeholder are
                // likewise added to the SQL text only in that mode.
                _db.AddParameter(cmd, "TrackerTypeID", trackerType.TrackerTypeID);
            }
            _db.AddParameter(cmd, "Name", trackerType.Name);
            _db.AddParameter(cmd, "Type", trackerType.Type);
            _db.AddParameter(cmd, "IsPassive", trackerType.IsPassive);
            // A null import key is stored as an empty string, so the column never receives null
            // from this method.
            _db.AddParameter(cmd, "ImportKey", (trackerType.ImportKey == null ? "" : trackerType.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)trackerType.Status);
            _db.AddParameter(cmd, "Version", trackerType.Version);
            _db.AddParameter(cmd, "CreatedAt", trackerType.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", trackerType.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", trackerType.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", trackerType.ModifiedBy);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The ID is read back from the database after the insert and is only assigned
                    // once the INSERT succeeded.
                    trackerType.TrackerTypeID = _db.getIdentity(cmd, "TrackerTypeID", "TrackerType");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates all editable columns of the tracker type row with the object's `TrackerTypeID`.
        /// It returns false when no row has that ID.
        /// </summary>
        public bool UpdateTrackerType(ref TrackerType trackerType)
        {
            // One timestamp is taken up front so the value written to the database and the value
            // copied into the object are identical.
            var n = DateTime.UtcNow;
            var cmd = _db.CreateCommand("UPDATE TrackerType SET Name=@Name,Type=@Type,IsPassive=@IsPassive,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE TrackerTypeID = @id");

            _db.AddParameter(cmd, "Name", trackerType.Name);
            _db.AddParameter(cmd, "Type", trackerType.Type);
            _db.AddParameter(cmd, "IsPassive", trackerType.IsPassive);
            _db.AddParameter(cmd, "ImportKey", (trackerType.ImportKey == null ? "" : trackerType.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)trackerType.Status);
            _db.AddParameter(cmd, "Version", trackerType.Version);
            // The cache database keeps the caller's modification stamp; otherwise the stamp
            // becomes now and the current user.
            _db.AddParameter(cmd, "ModifiedAt", (Database.IsCacheDB ? trackerType.ModifiedAt : n));
            _db.AddParameter(cmd, "ModifiedBy", (Database.IsCacheDB ? trackerType.ModifiedBy : CurrentUserID));
            _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The object's audit fields are refreshed only after a successful update
                    // outside the cache database.
                    trackerType.ModifiedAt = n;
                    trackerType.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the tracker type table and every attribute, document and file reference tied to
        /// the tracker type entity type. This runs only on the cache database and returns false
        /// elsewhere without running anything.
        /// </summary>
        public bool ClearTrackerTypes()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // clear trackerTypes          
                    DbCommand cmd = _db.CreateCommand("DELETE FROM TrackerType");
                    // The same command object is reused; each step replaces its text and executes
                    // it in turn.
                    cmd.ExecuteNonQuery();

                    // delete tracker attributes
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int) EntityTypes.etTrackerType;
                    cmd.ExecuteNonQuery();

                    // delete tracker files
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN " +
                                      "(SELECT FileReferenceID FROM Document WHERE EntityType = " + (int) EntityTypes.etTrackerType + ")";
                    // File references are deleted before documents because the subquery finds them
                    // through the Document rows, which the next step removes.
                    cmd.ExecuteNonQuery();

                    // delete tracker documents
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int) EntityTypes.etTrackerType;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any exception stops the remaining deletes and is reported only as a false
                    // result.
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a tracker type. On the cache database the row and its attributes, files and
        /// documents are deleted; elsewhere the row is marked as deleted.
        /// </summary>
        public bool DeleteTrackerType(ref TrackerType trackerType)
        {
            if (Database.IsCacheDB)
            {
                // delete tracker type from database
                try
                {
                    // delete tracker type
                    DbCommand cmd = _db.CreateCommand("DELETE FROM TrackerType WHERE TrackerTypeID = @id");
                    _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);
                    // The result count is not checked here, so a missing ID still returns true in
                    // cache mode.
                    cmd.ExecuteNonQuery();

                    // delete tracker attributes
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int) EntityTypes.etTrackerType + " AND EntityID = @id";
                    // Parameters are cleared before each re-add because the reused command already
                    // holds an "id" parameter from the previous step.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);
                    cmd.ExecuteNonQuery();

                    // delete tracker files
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN " +
                                      "(SELECT FileReferenceID FROM Document WHERE EntityType = " + (int) EntityTypes.etTrackerType + 
                                      " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);
                    // As in the clear method, file references go first, while the Document rows
                    // their subquery reads still exist.
                    cmd.ExecuteNonQuery();

                    // delete tracker documents
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int) EntityTypes.etTrackerType + 
                                      " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);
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
                var n = DateTime.UtcNow;
                // Soft delete sets the status to the deleted value, records who deleted the row
                // and when, and stores the object's `Version`. Rows with this status are then
                // skipped by the Get method unless `includeDeleted` is true.
                var cmd = _db.CreateCommand("UPDATE TrackerType SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (byte) StatusValues.svDeleted + " WHERE TrackerTypeID = @id");

                _db.AddParameter(cmd, "DeletedAt", n);
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                _db.AddParameter(cmd, "Version", trackerType.Version);
                _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);

                if (cmd.ExecuteNonQuery() > 0)
                {
                    // The deletion stamps are copied into the object only when a row was actually
                    // updated.
                    trackerType.DeletedAt = n;
                    trackerType.DeletedBy = CurrentUserID;
                    return true;
                }
                return false;
            }
        }
        #endregion Tracker Type

        #region User
        /// <summary>
        /// Builds a `User` from the current `_reader` row, using column positions that follow the
        /// SELECT list in `GetUsers`.
        /// </summary>
        private User loadUser()
        {
            var user = new User();

            user.UserID = _reader.GetInt64(0);
            user.Username = _reader.GetString(1);
            user.Password = _reader.GetString(2);
            user.Firstname = _reader.GetString(3);
            user.Surname = _reader.GetString(4);
            user.Salutation = _reader.GetString(5);
            user.EMail = _reader.GetString(6);
            user.Mobile = _reader.GetString(7);
            user.Title = _reader.GetString(8);
            user.Comments = _reader.GetString(9);
            user.AllowedClients = _reader.GetInt32(10);
            // The flag is stored as a byte and read as true only for 1; any other value gives
            // false.
            user.AllowExpertInventory = _reader.GetByte(11) == 1;

            // read link fields
            if (!_reader.IsDBNull(12))
            {
                // A null EmployeeID column leaves the property unset, so the link stays empty.
                user.EmployeeID = _reader.GetInt64(12);
            }
            // Columns from index 13 on are ImportKey, Status, Version and the created, deleted and
            // modified audit fields, in that order, which `ReadEntityBase` reads from this start
            // index.
            ReadEntityBase(user, 13);
            return user;
        }

        /// <summary>
        /// Looks up one user by ID or, when `id` is null, by username, including archived users but
        /// not deleted ones. It returns the first match or null. If both keys are null, no key
        /// filter applies and the first non-deleted user row is returned.
        /// </summary>
        public User GetUser(long? id, string username)
        {
            var users = GetUsers(id, username, null, null, false, true, null, null);
            if (users.Count > 0)
            {
                return users[0];
            }
            return null;
        }

        /// <summary>
        /// Returns users filtered by status and by at most one key, checked in the order ID,
        /// username, import key, version. Unlike the tracker type query, `username` is used
        /// whenever it is non-null, even if empty.
        /// </summary>
        public List<User> GetUsers(long? id, string username, string importKey, long? version, bool includeDeleted, bool includeArchived, List<OrderByItem> orderBy, SelectLimit limit)
        {
            var users = new List<User>();
            var cmd = _db.CreateCommand("SELECT UserID,Username,Password,Firstname,Surname,Salutation,EMail,Mobile,Title,Comments,AllowedClients,AllowExpertInventory,EmployeeID,ImportKey,Status,Version" +
                ",CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM User ");
            var wc = !includeDeleted ? "Status <> " + (byte) StatusValues.svDeleted + " " : "";
            // With both flags false, the clause becomes "Status <> deleted AND Status <> archive";
            // the trailing space from the first part supplies the gap before "AND". With only
            // `includeDeleted` true, just the archive test remains.
            wc += !includeArchived ? (wc != "" ? "AND " : "") + "Status <> " + (byte) StatusValues.svArchive + " " : "";

            if (id != null)
            {
                wc += (wc != "" ? " AND " : "") + "UserID = @id";
                _db.AddParameter(cmd, "id", id.Value);
            }
            else if (username != null)
            {
                wc += (wc != "" ? " AND " : "") + "Username = @username";
                _db.AddParameter(cmd, "username", username);
            }
            else if (importKey != null)
            {
                wc += (wc != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(cmd, "importKey", importKey);
            }
            else if (version != null)
            {
                wc += (wc != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (wc != "")
            {
                cmd.CommandText += "WHERE " + wc;
            }
            cmd.CommandText += BuildOrderBy(orderBy, null);
            if (limit != null)
            {
                cmd.CommandText += limit.SQL;
            }

            // execute command
            _reader = cmd.ExecuteReader();

            // read users
            while (_reader.Read())
            {
                // Rows are read in order and appended, so the list follows any ORDER BY given.
                users.Add(loadUser());
            }
            // The shared reader is closed before returning so a later query can assign `_reader`
            // again.
            _reader.Close();
            return users;
        }

        /// <summary>
        /// Inserts a user. It follows the same cache or non-cache rules as the tracker type insert
        /// and writes the generated `UserID` back into the object passed by ref.
        /// </summary>
        public bool InsertUser(ref User u)
        {
            // create create infos
            if (!Database.IsCacheDB)
            {
                u.CreatedAt = DateTime.UtcNow;
                u.ModifiedAt = u.CreatedAt;
                u.CreatedBy = CurrentUserID;
                u.ModifiedBy = CurrentUserID;
            }
            var cmd = _db.CreateCommand(
                "INSERT INTO User (" + (Database.IsCacheDB ? "UserID," : "") + 
                    "Username,Password,Firstname,Surname,Salutation,EMail,Mobile,Title,Comments,AllowedClients,AllowExpertInventory,EmployeeID,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy" +
                ") VALUES (" + (Database.IsCacheDB ? "@UserID," : "") +
                    "@Username,@Password,@Firstname,@Surname,@Salutation,@EMail,@Mobile,@Title,@Comments,@AllowedClients,@AllowExpertInventory,@EmployeeID,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy" + 
                ")");

            // add parameter
            if (Database.IsCacheDB)
            {
                _db.AddParameter(cmd, "UserID", u.UserID);
            }
            _db.AddParameter(cmd, "Username", u.Username);
            _db.AddParameter(cmd, "Password", u.Password);
            _db.AddParameter(cmd, "Firstname", u.Firstname);
            _db.AddParameter(cmd, "Surname", u.Surname);
            _db.AddParameter(cmd, "Salutation", u.Salutation);
            _db.AddParameter(cmd, "EMail", u.EMail);
            _db.AddParameter(cmd, "Mobile", u.Mobile);
            _db.AddParameter(cmd, "Title", u.Title);
            _db.AddParameter(cmd, "Comments", u.Comments);
            _db.AddParameter(cmd, "AllowedClients", u.AllowedClients);
            // The boolean is written as 1 or 0, which `loadUser` reads back by comparing with 1.
            _db.AddParameter(cmd, "AllowExpertInventory", u.AllowExpertInventory ? 1 : 0);
            if (u.EmployeeID != null)
            {
                _db.AddParameter(cmd, "EmployeeID", u.EmployeeID.Value);
            }
            else
            {
                // A missing employee link is passed as `DBNull.Value` so the column is stored as
                // SQL NULL.
                _db.AddParameter(cmd, "EmployeeID", DBNull.Value);
            }
            _db.AddParameter(cmd, "ImportKey", (u.ImportKey == null ? "" : u.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)u.Status);
            _db.AddParameter(cmd, "Version", u.Version);
            _db.AddParameter(cmd, "CreatedAt", u.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", u.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", u.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", u.ModifiedBy);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    u.UserID = _db.getIdentity(cmd, "UserID", "User");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates a user row by `UserID`. The password column is changed only when `Password` is
        /// not an empty string, so an empty password keeps the stored one.
        /// </summary>
        public bool UpdateUser(ref User u)
        {
            var n = DateTime.UtcNow;
            // The SET list and the parameters below must agree: the Password assignment and its
            // parameter are both added under the same non-empty test.
            var cmd = _db.CreateCommand("UPDATE User SET Username=@Username" + 
                (u.Password != ""? ",Password=@Password" : "") +
                ",Firstname=@Firstname,Surname=@Surname" + 
                ",Salutation=@Salutation,EMail=@EMail,Mobile=@Mobile" +
                ",Title=@Title,Comments=@Comments,AllowedClients=@AllowedClients,AllowExpertInventory=@AllowExpertInventory,EmployeeID=@EmployeeID,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE UserID = @id");

            _db.AddParameter(cmd, "Username", u.Username);
            if (u.Password != "")
            {
                _db.AddParameter(cmd, "Password", u.Password);
            }
            _db.AddParameter(cmd, "Firstname", u.Firstname);
            _db.AddParameter(cmd, "Surname", u.Surname);
            _db.AddParameter(cmd, "Salutation", u.Salutation);
            _db.AddParameter(cmd, "EMail", u.EMail);
            _db.AddParameter(cmd, "Mobile", u.Mobile);
            _db.AddParameter(cmd, "Title", u.Title);
            _db.AddParameter(cmd, "Comments", u.Comments);
            _db.AddParameter(cmd, "AllowedClients", u.AllowedClients);
            _db.AddParameter(cmd, "AllowExpertInventory", u.AllowExpertInventory ? 1 : 0);
            if (u.EmployeeID != null)
            {
                _db.AddParameter(cmd, "EmployeeID", u.EmployeeID.Value);
            }
            else
            {
                _db.AddParameter(cmd, "EmployeeID", DBNull.Value);
            }
            _db.AddParameter(cmd, "ImportKey", (u.ImportKey == null ? "" : u.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)u.Status);
            _db.AddParameter(cmd, "Version", u.Version);
            // As with tracker types, the cache database keeps the caller's modification stamp,
            // while other databases record now and the current user.
            _db.AddParameter(cmd, "ModifiedAt", (Database.IsCacheDB ? u.ModifiedAt : n));
            _db.AddParameter(cmd, "ModifiedBy", (Database.IsCacheDB ? u.ModifiedBy : CurrentUserID));
            _db.AddParameter(cmd, "id", u.UserID);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    u.ModifiedAt = n;
                    u.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the user table on the cache database, along with all group assignments, location
        /// rights, and user attributes, files and documents. It returns false without deleting
        /// anything on other databases.
        /// </summary>
        public bool ClearUsers()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // clear users          
                    DbCommand cmd = _db.CreateCommand("DELETE FROM User");
                    cmd.ExecuteNonQuery();

                    // clear user assignments
                    cmd.CommandText = "DELETE FROM UserUserGroup";
                    // These two tables are cleared completely, not filtered by entity type.
                    cmd.ExecuteNonQuery();

                    // clear item rights
                    cmd.CommandText = "DELETE FROM LocationRights";
                    cmd.ExecuteNonQuery();

                    // delete user attributes
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etUser;
                    cmd.ExecuteNonQuery();

                    // delete user files
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN " +
                                      "(SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etUser + ")";
                    // File references must go before the Document rows their subquery reads.
                    cmd.ExecuteNonQuery();

                    // delete user documents
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etUser;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any failure stops the remaining steps and yields false.
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes a user and, on the cache database, also the user's group assignments, location
        /// rights, attributes, files and documents keyed by `UserID`. Other databases only mark the
        /// user row as deleted.
        /// </summary>
        public bool DeleteUser(ref User u)
        {
            if (Database.IsCacheDB)
            {
                // delete user from database
                try
                {
                    // delete user
                    DbCommand cmd = _db.CreateCommand("DELETE FROM User WHERE UserID = @id");
                    _db.AddParameter(cmd, "id", u.UserID);
                    cmd.ExecuteNonQuery();

                    // delete user group assignments
                    cmd.CommandText = "DELETE FROM UserUserGroup WHERE UserID = @id";
                    // The command is reused, so the old "id" parameter is removed before the same
                    // name is added again.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserID);
                    cmd.ExecuteNonQuery();

                    // delete item rights
                    cmd.CommandText = "DELETE FROM LocationRights WHERE UserID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserID);
                    cmd.ExecuteNonQuery();

                    // delete user attributes
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int) EntityTypes.etUser + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserID);
                    cmd.ExecuteNonQuery();

                    // delete user files
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN " +
                                      "(SELECT FileReferenceID FROM Document WHERE EntityType = " + (int) EntityTypes.etUser + 
                                      " AND EntityID = @id)";
                    // File references are removed while the matching Document rows still exist for
                    // the subquery.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserID);
                    cmd.ExecuteNonQuery();

                    // delete user documents
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int) EntityTypes.etUser + 
                                      " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserID);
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
                var n = DateTime.UtcNow;
                // Soft delete sets the deleted status together with the deletion stamps and the
                // object's `Version`. It returns false if no row has this `UserID`.
                var cmd = _db.CreateCommand("UPDATE User SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (byte) StatusValues.svDeleted + " WHERE UserID = @id");

                _db.AddParameter(cmd, "DeletedAt", n);
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                _db.AddParameter(cmd, "Version", u.Version);
                _db.AddParameter(cmd, "id", u.UserID);

                if (cmd.ExecuteNonQuery() > 0)
                {
                    u.DeletedAt = n;
                    u.DeletedBy = CurrentUserID;
                    return true;
                }
                return false;
            }
        }
        #endregion User

        #region User Group
        /// <summary>
        /// Maps the current `_reader` row to a `UserGroup`. The ID, name and admin flag are in
        /// columns 0 to 2, and the shared entity fields start at column 3, matching the SELECT in
        /// `GetUserGroups`.
        /// </summary>
        private UserGroup loadUserGroup()
        {
            var u  = new UserGroup();

            u.UserGroupID = _reader.GetInt64(0);
            u.Name = _reader.GetString(1);
            u.IsAdmin = _reader.GetBoolean(2);
            ReadEntityBase(u, 3);
            return u;
        }

        /// <summary>
        /// Returns the non-deleted group with this ID, or null. When `id` is null, it returns the
        /// first non-deleted group row found.
        /// </summary>
        public UserGroup GetUserGroup(long? id)
        {
            var groups = GetUserGroups(id, null, null, false, null, null);
            if (groups.Count > 0)
            {
                return groups[0];
            }
            return null;
        }

        /// <summary>
        /// Returns user groups filtered by the deleted status and by at most one key, checked in
        /// the order ID, import key, version. Groups have no archive filter.
        /// </summary>
        public List<UserGroup> GetUserGroups(long? id, string importKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            var ugs = new List<UserGroup>();
            var cmd = _db.CreateCommand("SELECT UserGroupID,Name,IsAdmin,ImportKey,Status,Version" +
                ",CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM UserGroup ");
            var wc = !includeDeleted ? "Status <> " + (byte)StatusValues.svDeleted + " " : "";

            if (id != null)
            {
                wc += (wc != "" ? " AND " : "") + "UserGroupID = @id";
                _db.AddParameter(cmd, "id", id.Value);
            }
            else if (importKey != null)
            {
                wc += (wc != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(cmd, "importKey", importKey);
            }
            else if (version != null)
            {
                wc += (wc != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (wc != "")
            {
                cmd.CommandText += "WHERE " + wc;
            }
            // ORDER BY and the limit are appended after the optional WHERE, in the same way as the
            // other Get methods.
            cmd.CommandText += BuildOrderBy(orderBy, null);
            if (limit != null)
            {
                cmd.CommandText += limit.SQL;
            }

            // execute command
            _reader = cmd.ExecuteReader();

            // read usergroups
            while (_reader.Read())
            {
                ugs.Add(loadUserGroup());
            }
            // Closing here frees the shared `_reader` field for the next query.
            _reader.Close();

            return ugs;
        }

        /// <summary>
        /// Inserts a user group. It follows the same cache or non-cache rules as the other inserts
        /// and writes the database-assigned `UserGroupID` into the object only outside the cache
        /// database.
        /// </summary>
        public bool InsertUserGroup(ref UserGroup u)
        {
            // create create infos
            if (!Database.IsCacheDB)
            {
                u.CreatedAt = DateTime.UtcNow;
                u.ModifiedAt = u.CreatedAt;
                u.CreatedBy = CurrentUserID;
                u.ModifiedBy = CurrentUserID;
            }
            var cmd = _db.CreateCommand(
                "INSERT INTO UserGroup (" + (Database.IsCacheDB ? "UserGroupID," : "") +
                    "Name,IsAdmin,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy" +
                ") VALUES (" + (Database.IsCacheDB ? "@UserGroupID," : "") +
                    "@Name,@IsAdmin,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy" +
                ")");

            // add parameter
            if (Database.IsCacheDB)
            {
                _db.AddParameter(cmd, "UserGroupID", u.UserGroupID);
            }
            _db.AddParameter(cmd, "Name", u.Name);
            // The admin flag is passed as a bool here, unlike the user flag, which is written as 1
            // or 0.
            _db.AddParameter(cmd, "IsAdmin", u.IsAdmin);
            _db.AddParameter(cmd, "ImportKey", (u.ImportKey == null ? "" : u.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)u.Status);
            _db.AddParameter(cmd, "Version", u.Version);
            _db.AddParameter(cmd, "CreatedAt", u.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", u.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", u.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", u.ModifiedBy);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The identity is fetched only after at least one row was inserted; a failed
                    // insert leaves the object's ID unchanged and returns false.
                    u.UserGroupID = _db.getIdentity(cmd, "UserGroupID", "UserGroup");
                }
                return true;
            }
            return false;
	    }
        #endregion User Group
    }
}
