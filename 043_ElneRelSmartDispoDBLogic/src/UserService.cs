/*
 * Looks up users and user groups in the reader's caches while holding the database lock. The
 * single-entity getters call the list methods with one identifying value and return the first
 * entry, or null when the list is empty. Lists are first selected by ID, name or version, then
 * narrowed by import key.
 */
using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public class UserService : ServiceBase
    {
        public UserService(bool loadSession, bool throwSessionException = true)
            : base(loadSession, throwSessionException)
        {
        }

        public UserService(ServiceBase sb) : base(sb)
        {
        }

        public UserService(Database db, BOReader reader) : base(db, reader)
        {
        }

        public User GetUser(long userID)
        {
            // Archived users are included, so an archived user can still be fetched by ID.
            List<User> users = GetUsers(userID, null, null, null, false, true, null, null);
            
            if (users.Count > 0)
            {
                return users[0];
            }

            return null;
        }

        public User GetUser(string importKey)
        {
            // A null or empty key returns null at once. Passed on, the list call would have no ID,
            // name or version to select by, so the key would be its only filter.
            if (string.IsNullOrEmpty(importKey))
                return null;
            List<User> users = GetUsers(null, null, importKey, null, false, true, null, null);
            if (users.Count > 0)
            {
                return users[0];
            }

            return null;
        }        
        public List<User> GetUsers(long? userID, string username, string importKey, long? version,
                                   bool includeDeleted, bool includeArchived,
                                   List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            // The lock is taken before the reader's caches are read and is released in the finally
            // block. An exception while reading or filtering therefore cannot leave it held.
            DB.Lock();
            List<User> tmpUsers = null;
            try
            {
                // An ID or name lookup yields at most one user, and an empty list (not null) when
                // none matches. Otherwise userID is null, so version narrows the cached set. An
                // import key narrows either result further.
                if (userID != null || username != null)
                {
                    var user = Reader.GetUserCache(userID, username);
                    tmpUsers = new List<User>();
                    if (user != null)
                    {
                        tmpUsers.Add(user);
                    }
                }
                else
                    tmpUsers = Reader.GetUserCaches(userID, version);
                // Both branches reach this line inside the lock, so the import-key filter runs on
                // the same locked read as the lookup.
                tmpUsers = WithImportKey(tmpUsers, importKey);
            }
            finally
            {
                DB.Unlock();
            }
            return tmpUsers;
        }

        public UserGroup GetUserGroup(long userGroupID)
        {
            List<UserGroup> userGroups = GetUserGroups(userGroupID, null, null, false, null, null);
            
            if (userGroups.Count > 0)
            {
                return userGroups[0];
            }

            return null;
        }

        public UserGroup GetUserGroup(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            // This uses the same early return as the user import-key lookup. Here the list call
            // receives neither an ID nor a version.
            List<UserGroup> userGroups = GetUserGroups(null, importKey, null, false, null, null);
            if (userGroups.Count > 0)
            {
                return userGroups[0];
            }

            return null;
        }        
        public List<UserGroup> GetUserGroups(long? userGroupID, string importKey, long? version,
                                   bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<UserGroup> tmpUserGroups = null;
            try
            {
                // Groups have no separate single-item branch like users do. The ID and version
                // both go to one cache query, and the import key then narrows its result.
                tmpUserGroups = Reader.GetUserGroupCaches(userGroupID, version);
                tmpUserGroups = WithImportKey(tmpUserGroups, importKey);
            }
            finally
            {
                // The lock is released in finally, as in the user lookup, even if the cache read
                // throws.
                DB.Unlock();
            }
            return tmpUserGroups;
        }
    }
}
