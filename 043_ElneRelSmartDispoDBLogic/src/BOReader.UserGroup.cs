/*
 * Persists user groups and the links between users and groups. Behaviour switches on
 * Database.IsCacheDB. In cache mode, group deletes physically remove the row along with its
 * rights, attributes, documents and file references, and the caller's audit values are stored as
 * given. Otherwise a delete only marks the row deleted and stamps DeletedAt/DeletedBy, and updates
 * stamp ModifiedAt/ModifiedBy with the current UTC time and CurrentUserID. Every query assigns the
 * shared _reader field and closes it before returning, and loadUserUserGroup reads that reader's
 * current row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    partial class BOReader : IDisposable
    {
        /// <summary>
        /// Writes every editable column of u, matched by UserGroupID, and returns true only if at
        /// least one row matched. The Version column receives u.Version unchanged, so any version
        /// bump must already be on the object.
        /// </summary>
        public bool UpdateUserGroup(ref BusinessObjects.UserGroup u)
        {

            // Captured once so the value written to the database and the value copied back onto u
            // are identical.
            DateTime now = DateTime.UtcNow;
            DbCommand cmd = _db.CreateCommand("UPDATE UserGroup SET Name=@Name,IsAdmin=@IsAdmin,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE UserGroupID = @id");
            _db.AddParameter(cmd, "Name", u.Name);  
            _db.AddParameter(cmd, "IsAdmin", u.IsAdmin);
            // A null ImportKey is stored as an empty string, so the column never receives a null
            // from this method.
            _db.AddParameter(cmd, "ImportKey", u.ImportKey == null ? "" : u.ImportKey);  
            _db.AddParameter(cmd, "Status", (byte)u.Status);  
            _db.AddParameter(cmd, "Version", u.Version);
            // In cache mode the audit values already on u are kept as they are; otherwise the
            // server time and current user replace them.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? u.ModifiedAt : now);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? u.ModifiedBy : CurrentUserID);

            _db.AddParameter(cmd, "id", u.UserGroupID);
            // When no row matches, nothing on u is changed and false is returned.
            if (cmd.ExecuteNonQuery() > 0)
            {
                // Copy the stamped audit values back through the ref parameter, matching what was
                // just written.
                if (!Database.IsCacheDB) 
                {
                    u.ModifiedAt = now;
                    u.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties all user-group data, but only in cache mode; in any other mode it returns false
        /// without touching the database.
        /// </summary>
        public bool ClearUserGroups()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM UserGroup");
                    cmd.ExecuteNonQuery();
                    // ResourceRights is emptied entirely, with no user-group filter.
                    cmd.CommandText = "DELETE FROM ResourceRights";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etUserGroup).ToString();
                    cmd.ExecuteNonQuery();
                    // FileReference rows must go before Document rows because this subquery finds
                    // them through Document; reversing the order would leave them behind.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etUserGroup).ToString() + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etUserGroup).ToString();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any failure returns false; statements that already ran in the sequence are
                    // not undone by this method.
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// In cache mode the group and its dependent rows are hard-deleted. Otherwise only a soft
        /// delete is done, and true means the group row matched.
        /// </summary>
        public bool DeleteUserGroup(ref BusinessObjects.UserGroup u)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM UserGroup WHERE UserGroupID = @id");
                    _db.AddParameter(cmd, "id", u.UserGroupID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM ResourceRights WHERE UserGroupID = @id";
                    // Parameters are cleared before each re-add so the reused command carries
                    // exactly one @id for the new statement text.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserGroupID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etUserGroup).ToString() + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserGroupID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etUserGroup).ToString() + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserGroupID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etUserGroup).ToString() + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", u.UserGroupID);  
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
                // Soft delete: the row stays but gets the deleted status, so readers that filter
                // on Status no longer see it.
                DateTime now = DateTime.UtcNow;
                DbCommand cmd = _db.CreateCommand("UPDATE UserGroup SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)BusinessObjects.StatusValues.svDeleted).ToString() + " WHERE UserGroupID = @id");
                _db.AddParameter(cmd, "DeletedAt", now);  
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);  
                _db.AddParameter(cmd, "Version", u.Version);
                _db.AddParameter(cmd, "id", u.UserGroupID);
                // On success only DeletedAt and DeletedBy are copied back onto u.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    u.DeletedAt = now;
                    u.DeletedBy = CurrentUserID;
                    return true;
                }
                return false;
            }
        }

        // UserUserGroup
        private BusinessObjects.UserUserGroup loadUserUserGroup(int offset)
        {
            // Expects the current _reader row to hold UserUserGroupID, UserID and UserGroupID in
            // that order, starting at offset.
            return new BusinessObjects.UserUserGroup()
            {
                UserUserGroupID = _reader.GetInt64(offset),
                UserID = _reader.GetInt64(offset + 1),
                UserGroupID = _reader.GetInt64(offset + 2)
            };
        }

        /// <summary>
        /// Returns the first match for the link ID, or null when none exists.
        /// </summary>
        public BusinessObjects.UserUserGroup GetUserUserGroup(long userUserGroupID)
        {
            List<BusinessObjects.UserUserGroup> l = GetUserUserGroups(userUserGroupID, null, null);
            if (l.Count > 0) return l[0];
            return null;
        }

        /// <summary>
        /// Lists the group IDs linked to one user; the list is empty when the user has no links.
        /// </summary>
        public List<long> GetUserUserGroupIDs(long userID)
        {
            List<long> l = new List<long>();
            DbCommand cmd = _db.CreateCommand("SELECT UserGroupID FROM UserUserGroup ");
            cmd.CommandText += "WHERE UserID = @id";
            _db.AddParameter(cmd, "id", userID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                l.Add(_reader.GetInt64(0));
            }
            _reader.Close();
            return l;
        }

        /// <summary>
        /// Only one filter is applied, chosen in priority order: link ID, then user ID, then group
        /// ID. For example, (null, 7, 3) filters on UserID = 7 only and ignores 3. With all three
        /// null, every link row is returned.
        /// </summary>
        public List<BusinessObjects.UserUserGroup> GetUserUserGroups(long? userUserGroupID, long? userID, long? userGroupID)
        {
            List<BusinessObjects.UserUserGroup> l = new List<BusinessObjects.UserUserGroup>();

            DbCommand cmd = _db.CreateCommand("SELECT UserUserGroupID, UserID, UserGroupID FROM UserUserGroup ");
            if (userUserGroupID != null)
            {
                cmd.CommandText += "WHERE UserUserGroupID = @id";
                _db.AddParameter(cmd, "id", userUserGroupID.Value);
            }
            else if (userID != null)
            {
                cmd.CommandText += "WHERE UserID = @id";
                _db.AddParameter(cmd, "id", userID.Value);
            }
            else if (userGroupID != null)
            {
                cmd.CommandText += "WHERE UserGroupID = @id";
                _db.AddParameter(cmd, "id", userGroupID.Value);
            }

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                l.Add(loadUserUserGroup(0));
            }

            _reader.Close();
            return l;
        }

        /// <summary>
        /// On success the new identity is read back into userUserGroupID through the ref parameter.
        /// </summary>
        public bool InsertUserUserGroup(ref BusinessObjects.UserUserGroup userUserGroup)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO UserUserGroup (UserID,UserGroupID) VALUES (@UserID,@UserGroupID)");

            _db.AddParameter(cmd, "UserID", userUserGroup.UserID);  
            _db.AddParameter(cmd, "UserGroupID", userUserGroup.UserGroupID);  

            if (cmd.ExecuteNonQuery() > 0)
            {
                userUserGroup.UserUserGroupID = _db.getIdentity(cmd, "UserUserGroupID", "UserUserGroup");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rewrites both foreign keys of the link row and reports whether a row with that ID
        /// matched.
        /// </summary>
        public bool UpdateUserUserGroup(ref BusinessObjects.UserUserGroup userUserGroup)
        {
           DbCommand cmd = _db.CreateCommand("UPDATE UserUserGroup SET UserID=@UserID,UserGroupID=@UserGroupID WHERE UserUserGroupID = @id");

            _db.AddParameter(cmd, "UserID", userUserGroup.UserID);  
            _db.AddParameter(cmd, "UserGroupID", userUserGroup.UserGroupID);  

            _db.AddParameter(cmd, "id", userUserGroup.UserUserGroupID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a single link row; the affected row count is not checked, so a missing ID passes
        /// silently.
        /// </summary>
        public void DeleteUserUserGroup(ref BusinessObjects.UserUserGroup userUserGroup)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM UserUserGroup WHERE UserUserGroupID = @id");
            _db.AddParameter(cmd, "id", userUserGroup.UserUserGroupID);
            cmd.ExecuteNonQuery();
        }
    }
}
