/*
 * Reads and writes users and user groups for CachedClient, using the same pattern as the
 * attribute-group code. Lookups go through _userService against the cache's local database and
 * reader, are decrypted, and return the first match or null. The async lookups run the synchronous
 * ones on a StartNew task. Create and update encrypt the argument for the remote call in
 * _cache.InternalClient and decrypt it again, then store a non-null result in the cache under
 * _cache.Lock and decrypt that result before returning it. Delete writes the caller's object back
 * to the cache with status svDeleted once the service reports success.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient
    {
        #region User
        public User GetUser(long? userID, string username)
        {
            // Both userID and username go to the service as filters; when several users match only
            // the first is returned, and a null or empty list gives null.
            List<User> tmp = this._userService.GetUsers(userID, username, null, null, false, true);
            ServiceBase.DecryptAttributes(tmp);
            if (tmp != null && tmp.Count > 0)
                return tmp[0];

            return null;
        }

        public async System.Threading.Tasks.Task<User> GetUserAsync2(long? userID, string username)
        {
            // The synchronous lookup runs on a thread-pool task, so the local read does not block
            // the caller's thread.
            return await System.Threading.Tasks.Task.Factory.StartNew<User>(() =>
            {
                return this.GetUser(userID, username);
            });
        }

        /// <summary>
        /// Works like a search engine. The method returns a selected number of User objects,
        /// which listed in ascending order with reference to the OrderBy paramater. The method 
        /// uses the Offset and Rows parameter to select a certain amount of data from the entire 
        /// result set. The data can be filtered with the Filters parameter.
        /// </summary>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<User> GetUsers(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // All identity filters are null, so the whole user set is sorted by orderBy and paged
            // by limit; a null limit is passed on as null.
            List<User> tmp = this._userService.GetUsers(null, null, null, null, false, true, orderBy, limit);
            ServiceBase.DecryptAttributes(tmp);
            return tmp;
        }

        public async System.Threading.Tasks.Task<List<User>> GetUsersAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew<List<User>>(() =>
            {
                return this.GetUsers(orderBy, limit);
            });
        }

        public User CreateUser(User user)
        {
            // Encrypt before sending, then decrypt the caller's object straight after, so it is
            // readable again whether the call returned a user or null.
            ServiceBase.EncryptAttributes(user);
            User tmp = this._cache.InternalClient.CreateUser(user);
            ServiceBase.DecryptAttributes(user);
            if (tmp != null)
            {
                // The cache gets tmp before it is decrypted; the try/finally guarantees Unlock
                // even when the cache update throws, so other cache users are not left blocked.
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUser(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                // Decryption comes after the cache update and only for a non-null result.
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public async System.Threading.Tasks.Task<User> CreateUserAsync2(User user)
        {
            ServiceBase.EncryptAttributes(user);
            // The async create awaits the remote call before taking the lock, so the lock is never
            // held while waiting on the service.
            User tmp = await this._cache.InternalClient.CreateUserAsync2(user);
            ServiceBase.DecryptAttributes(user);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUser(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        /// <summary>
        /// This usermethod updates user objects meaning it saves all changes to the connected
        /// database.
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public User UpdateUser(User user)
        {
            ServiceBase.EncryptAttributes(user);
            // Update mirrors CreateUser step for step; only the remote call differs.
            User tmp = this._cache.InternalClient.UpdateUser(user);
            ServiceBase.DecryptAttributes(user);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUser(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public async System.Threading.Tasks.Task<User> UpdateUserAsync2(User user)
        {
            ServiceBase.EncryptAttributes(user);
            User tmp = await this._cache.InternalClient.UpdateUserAsync2(user);
            // Restores the caller's object after the awaited update, before the cached result is
            // decrypted.
            ServiceBase.DecryptAttributes(user);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUser(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        /// <summary>
        /// This usermethod deletes user objects.
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool DeleteUser(User user)
        {
            bool success = this._cache.InternalClient.DeleteUser(user);
            // Only a true result changes the cache; false returns without touching the user or the
            // cache.
            if (success == true)
            {
                // Marks the caller's user object as deleted and stores that object, so the
                // deletion reaches the cache as a status change on the caller's own object.
                user.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUser(user);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return success;
        }

        public async System.Threading.Tasks.Task<bool> DeleteUserAsync2(User user)
        {
            // As in DeleteUser, no encryption or decryption is applied to the argument.
            bool success = await this._cache.InternalClient.DeleteUserAsync2(user);
            if (success == true)
            {
                user.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUser(user);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return success;
        }
        #endregion

        #region UserGroup
        public UserGroup GetUserGroup(long? userGroupID)
        {
            // Only the group ID is used as a filter; the first match is returned, or null for a
            // null or empty list.
            List<UserGroup> tmp = this._userService.GetUserGroups(userGroupID, null, null, false);
            ServiceBase.DecryptAttributes(tmp);
            if (tmp != null && tmp.Count > 0)
                return tmp[0];

            return null;
        }

        public async System.Threading.Tasks.Task<UserGroup> GetUserGroupAsync2(long? userGroupID)
        {
            // Runs GetUserGroup on a StartNew task; exceptions from the lookup surface when the
            // task is awaited.
            return await System.Threading.Tasks.Task.Factory.StartNew<UserGroup>(() =>
            {
                return this.GetUserGroup(userGroupID);
            });
        }

        /// <summary>
        /// Works like a search engine. The method returns a selected number of UserGroup objects, which listed in ascending order with reference to the OrderBy paramater. The method uses the Offset and Rows parameter to select a certain amount of data from the entire result set. The data can be filtered with the Filters parameter.
        /// </summary>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<UserGroup> GetUserGroups(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // With the ID filter null, orderBy and limit alone decide which groups come back and
            // in what order.
            List<UserGroup> tmp = this._userService.GetUserGroups(null, null, null, false, orderBy, limit);
            ServiceBase.DecryptAttributes(tmp);
            return tmp;
        }

        public async System.Threading.Tasks.Task<List<UserGroup>> GetUserGroupsAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew<List<UserGroup>>(() =>
            {
                return this.GetUserGroups(orderBy, limit);
            });
        }

        public UserGroup CreateUserGroup(UserGroup userGroup)
        {
            // Same encrypt, call and decrypt sequence as CreateUser, with the result stored
            // through _cache.UpdateUserGroup.
            ServiceBase.EncryptAttributes(userGroup);
            UserGroup tmp = this._cache.InternalClient.CreateUserGroup(userGroup);
            ServiceBase.DecryptAttributes(userGroup);
            if (tmp != null)
            {
                // Unlock sits in finally, so a throwing cache update cannot leave the lock held.
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUserGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public async System.Threading.Tasks.Task<UserGroup> CreateUserGroupAsync2(UserGroup userGroup)
        {
            ServiceBase.EncryptAttributes(userGroup);
            // The lock is taken only after the await completes.
            UserGroup tmp = await this._cache.InternalClient.CreateUserGroupAsync2(userGroup);
            ServiceBase.DecryptAttributes(userGroup);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUserGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        /// <summary>
        /// This usermethod updates user objects meaning it saves all changes to the connected
        /// database.
        /// </summary>
        /// <param name="userGroup"></param>
        /// <returns></returns>
        public UserGroup UpdateUserGroup(UserGroup userGroup)
        {
            ServiceBase.EncryptAttributes(userGroup);
            // Update uses the same sequence; a null result leaves the cache unchanged and returns
            // null.
            UserGroup tmp = this._cache.InternalClient.UpdateUserGroup(userGroup);
            ServiceBase.DecryptAttributes(userGroup);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUserGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public async System.Threading.Tasks.Task<UserGroup> UpdateUserGroupAsync2(UserGroup userGroup)
        {
            ServiceBase.EncryptAttributes(userGroup);
            UserGroup tmp = await this._cache.InternalClient.UpdateUserGroupAsync2(userGroup);
            ServiceBase.DecryptAttributes(userGroup);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUserGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        /// <summary>
        /// This usermethod deletes user objects.
        /// </summary>
        /// <param name="userGroup"></param>
        /// <returns></returns>
        public bool DeleteUserGroup(UserGroup userGroup)
        {
            bool success = this._cache.InternalClient.DeleteUserGroup(userGroup);
            if (success == true)
            {
                // The deletion reaches the cache as svDeleted status on the caller's own group
                // object, which the caller also sees after return.
                userGroup.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUserGroup(userGroup);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return success;
        }

        public async System.Threading.Tasks.Task<bool> DeleteUserGroupAsync2(UserGroup userGroup)
        {
            // The async delete awaits the service, then marks and caches exactly as
            // DeleteUserGroup does.
            bool success = await this._cache.InternalClient.DeleteUserGroupAsync2(userGroup);
            if (success == true)
            {
                userGroup.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateUserGroup(userGroup);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return success;
        }
        #endregion
    }
}
