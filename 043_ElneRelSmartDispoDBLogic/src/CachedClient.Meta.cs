/*
 * Reads and writes attribute groups, and reads one attribute type, for CachedClient.
 * Attribute-group reads go through _metaService, built on the cache's local database and reader,
 * and are decrypted before return. The async read forms just run the synchronous ones on a
 * Task.Factory.StartNew task. Writes go to the remote client in _cache.InternalClient: the
 * argument is encrypted for the call and decrypted again afterwards, and a non-null result is
 * written into the local cache under _cache.Lock before being decrypted and returned. Deletes
 * instead mark the caller's object as deleted and write that into the cache.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System.Collections.Generic;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient
    {
        #region Attribute groups
        public AttributeGroup GetAttributeGroup(long attributeGroupID)
        {
            // Filters by ID through GetAttributeGroups; the first match is returned, or null when
            // the list is empty.
            List<AttributeGroup> tmp = this._metaService.GetAttributeGroups(attributeGroupID, null, false);
            ServiceBase.DecryptAttributes(tmp);
            if (tmp.Count > 0)
                return tmp[0];
            else
                return null;
        }

        public async System.Threading.Tasks.Task<AttributeGroup> GetAttributeGroupAsync2(long attributeGroupID)
        {
            // Runs the synchronous lookup on a thread-pool task, so the database read and
            // decryption happen off the caller's thread.
            return await System.Threading.Tasks.Task.Factory.StartNew<AttributeGroup>(() =>
            {
                return this.GetAttributeGroup(attributeGroupID);
            });
        }

        public List<AttributeGroup> GetAttributeGroups(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // With the ID filter left null, only orderBy and limit shape which groups come back
            // and in what order.
            List<AttributeGroup> tmp = this._metaService.GetAttributeGroups(null, null, false, orderBy, limit);
            ServiceBase.DecryptAttributes(tmp);
            return tmp;
        }

        public async System.Threading.Tasks.Task<List<AttributeGroup>> GetAttributeGroupsAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew<List<AttributeGroup>>(() =>
            {
                return this.GetAttributeGroups(orderBy, limit);
            });
        }

        public AttributeGroup CreateAttributeGroup(AttributeGroup attributeGroup)
        {
            // Encrypt for the call, then decrypt right after it so the caller's object is handed
            // back in its readable form whatever the service returned.
            ServiceBase.EncryptAttributes(attributeGroup);
            AttributeGroup tmp = this._cache.InternalClient.CreateAttributeGroup(attributeGroup);
            ServiceBase.DecryptAttributes(attributeGroup);
            // A null result from the service leaves the cache untouched and is returned as null.
            if (tmp != null)
            {
                // The cache is updated with tmp before DecryptAttributes runs on it, so the cache
                // receives the object as the service returned it; finally releases the lock even
                // if the update throws.
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public async System.Threading.Tasks.Task<AttributeGroup> CreateAttributeGroupAsync2(AttributeGroup attributeGroup)
        {
            ServiceBase.EncryptAttributes(attributeGroup);
            // Same steps as CreateAttributeGroup; the lock is taken only after the await, so it is
            // never held across the remote call.
            AttributeGroup tmp = await this._cache.InternalClient.CreateAttributeGroupAsync2(attributeGroup);
            ServiceBase.DecryptAttributes(attributeGroup);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public AttributeGroup UpdateAttributeGroup(AttributeGroup attributeGroup)
        {
            ServiceBase.EncryptAttributes(attributeGroup);
            // Update follows the create path: encrypted for the call, restored after it, and the
            // returned copy cached, then decrypted.
            AttributeGroup tmp = this._cache.InternalClient.UpdateAttributeGroup(attributeGroup);
            ServiceBase.DecryptAttributes(attributeGroup);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public async System.Threading.Tasks.Task<AttributeGroup> UpdateAttributeGroupAsync2(AttributeGroup attributeGroup)
        {
            ServiceBase.EncryptAttributes(attributeGroup);
            AttributeGroup tmp = await this._cache.InternalClient.UpdateAttributeGroupAsync2(attributeGroup);
            ServiceBase.DecryptAttributes(attributeGroup);
            if (tmp != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeGroup(tmp);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(tmp);
            }
            return tmp;
        }

        public bool DeleteAttributeGroup(AttributeGroup attributeGroup)
        {
            bool success = this._cache.InternalClient.DeleteAttributeGroup(attributeGroup);
            // Nothing in the cache changes when the service reports failure.
            if (success == true)
            {
                // The deletion reaches the cache as a status change: svDeleted is set on the
                // caller's own object and that object is stored, so the caller also sees the new
                // status.
                attributeGroup.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeGroup(attributeGroup);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return success;
        }

        public async System.Threading.Tasks.Task<bool> DeleteAttributeGroupAsync2(AttributeGroup attributeGroup)
        {
            bool success = await this._cache.InternalClient.DeleteAttributeGroupAsync2(attributeGroup);
            if (success == true)
            {
                attributeGroup.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeGroup(attributeGroup);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return success;
        }
        #endregion

        #region Attribute types
        public AttributeType GetAttributeType(long attributeTypeID)
        {
            // Looks up one type by ID and returns the first entry, or null when none matches.
            List<AttributeType> tmp = this._metaService.GetAttributeTypes(attributeTypeID, null, null, null, false);
            if (tmp.Count > 0)
                return tmp[0];
            else
                return null;

        }
        #endregion
    }
}
