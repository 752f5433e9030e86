using ElneRel.SmartDispo.BusinessObjects;
using static ElneRel.SmartDispo.Client.ServiceClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient : PropertyNotifyBase
    {
        #region AttributeType

        public async Task<AttributeType> GetAttributeTypeAsync2(long attributeTypeID)
        {
            // Runs the synchronous cache read on a thread-pool thread so a UI caller is not
            // blocked.
            return await Task.Factory.StartNew(() => this.GetAttributeType(attributeTypeID));
        }

        public List<AttributeType> GetAttributeTypes(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // Reads from the local metadata cache, not the server; unlike asset and tracker types,
            // no attribute decryption is applied.
            return _metaService.GetAttributeTypes(null, null, null, null, false, orderBy, limit);
        }

        public async Task<List<AttributeType>> GetAttributeTypesAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => this.GetAttributeTypes(orderBy, limit));
        }

        public AttributeType CreateAttributeType(AttributeType attributeType)
        {
            AttributeType res = this._cache.InternalClient.CreateAttributeType(attributeType);

            if (res != null)
            {
                // Writes go to the server first and reach the cache only on a non-null result, so
                // a failed or rejected write leaves the cache untouched; Lock/Unlock bracket only
                // the cache update, never the server call, and finally guarantees the unlock if
                // the update throws.
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<AttributeType> CreateAttributeTypeAsync2(AttributeType attributeType)
        {
            AttributeType res = await this._cache.InternalClient.CreateAttributeTypeAsync2(attributeType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public AttributeType UpdateAttributeType(AttributeType attributeType)
        {
            AttributeType res = this._cache.InternalClient.UpdateAttributeType(attributeType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<AttributeType> UpdateAttributeTypeAsync2(AttributeType attributeType)
        {
            AttributeType res = await this._cache.InternalClient.UpdateAttributeTypeAsync2(attributeType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public bool DeleteAttributeType(AttributeType attributeType)
        {
            bool res = this._cache.InternalClient.DeleteAttributeType(attributeType);

            if (res)
            {
                // A delete is recorded in the cache as Status 99 on the caller's object rather
                // than by removing the entry; the caller's instance is changed as a side effect
                // and only after the server reports success.
                attributeType.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeType(attributeType);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<bool> DeleteAttributeTypeAsync2(AttributeType attributeType)
        {
            bool res = await this._cache.InternalClient.DeleteAttributeTypeAsync2(attributeType);

            if (res)
            {
                attributeType.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAttributeType(attributeType);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public AttributeTypeUsageResult GetAttributeTypeUsage(AttributeType attributeType)
        {
            return this._cache.InternalClient.GetAttributeTypeUsage(attributeType.AttributeTypeID);
        }

        public AttributeTypeUsageResult GetAttributeTypeUsage(long attributeTypeID)
        {
            return this._cache.InternalClient.GetAttributeTypeUsage(attributeTypeID);
        }

#if REPEATED_IN_PERSONNEL // DBLogicCachedClient.Personnel.cs holds the fuller versions
        /// <summary>
        /// Despite the async signature this runs synchronously on the calling thread and the server
        /// call blocks it; the task is already complete when returned.
        /// </summary>
        public async Task<AttributeTypeUsageResult> GetAttributeTypeUsageAsync(AttributeType attributeType)
        {
            return this._cache.InternalClient.GetAttributeTypeUsage(attributeType.AttributeTypeID);
        }

        public async Task<AttributeTypeUsageResult> GetAttributeTypeUsageAsync(long attributeTypeID)
        {
            return this._cache.InternalClient.GetAttributeTypeUsage(attributeTypeID);
        }
#endif

        #endregion

        #region AssetType

        public AssetType GetAssetType(long assetTypeID)
        {
            List<AssetType> types = this._metaService.GetAssetTypes(assetTypeID, null, null, false);
            // Decryption runs before the null check, so it must accept a null list; an empty or
            // null result yields null.
            ServiceBase.DecryptAttributes(types);
            if (types != null && types.Count > 0)
            {
                return types[0];
            }
            return null;
        }

        public async Task<AssetType> GetAssetTypeAsync2(long assetTypeID)
        {
            return await Task.Factory.StartNew(() => this.GetAssetType(assetTypeID));
        }

        public List<AssetType> GetAssetTypes(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<AssetType> assetTypes = this._metaService.GetAssetTypes(null, null, null, false, orderBy, limit);
            ServiceBase.DecryptAttributes(assetTypes);
            return assetTypes;
        }

        public async Task<List<AssetType>> GetAssetTypesAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => this.GetAssetTypes(orderBy, limit));
        }

        public AssetType CreateAssetType(AssetType assetType)
        {
            // The caller's object is encrypted only for the duration of the server call and
            // decrypted again right after, so the caller keeps plain values; the finally restores
            // it even if the call throws.
            ServiceBase.EncryptAttributes(assetType);
            AssetType res;
            try
            {
                res = this._cache.InternalClient.CreateAssetType(assetType);
            }
            finally
            {
                // Restores the caller's object whether or not the server returned a result, so a null
                // result still leaves the input readable.
                ServiceBase.DecryptAttributes(assetType);
            }

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAssetType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                // The cache receives the server result still encrypted and only afterwards is it
                // decrypted for the caller, so cached protected values stay in encrypted form;
                // moving this above the cache update would store plain values.
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public async Task<AssetType> CreateAssetTypeAsync2(AssetType assetType)
        {
            ServiceBase.EncryptAttributes(assetType);
            AssetType res = await this._cache.InternalClient.CreateAssetTypeAsync2(assetType);
            ServiceBase.DecryptAttributes(assetType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAssetType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public AssetType UpdateAssetType(AssetType assetType)
        {
            ServiceBase.EncryptAttributes(assetType);
            AssetType res = this._cache.InternalClient.UpdateAssetType(assetType);
            ServiceBase.DecryptAttributes(assetType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAssetType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public async Task<AssetType> UpdateAssetTypeAsync2(AssetType assetType)
        {
            ServiceBase.EncryptAttributes(assetType);
            AssetType res = await this._cache.InternalClient.UpdateAssetTypeAsync2(assetType);
            ServiceBase.DecryptAttributes(assetType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAssetType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public bool DeleteAssetType(AssetType assetType)
        {
            bool res = this._cache.InternalClient.DeleteAssetType(assetType);

            if (res)
            {
                // Status 99 marks the cached entry as deleted; protected attributes are not
                // encrypted here, so the cache receives the caller's object as it stands.
                assetType.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAssetType(assetType);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<bool> DeleteAssetTypeAsync2(AssetType assetType)
        {
            bool res = await this._cache.InternalClient.DeleteAssetTypeAsync2(assetType);

            if (res)
            {
                assetType.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateAssetType(assetType);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        #endregion

        #region TrackerType

        public TrackerType GetTrackerType(long trackerTypeID)
        {
            // Unlike GetAssetType, types is used without a null check, so a null list from the
            // metadata service throws here.
            List<TrackerType> types = this._metaService.GetTrackerTypes(trackerTypeID, null, null, false);
            ServiceBase.DecryptAttributes(types);
            if (types.Count > 0)
            {
                return types[0];
            }
            return null;
        }

        public async Task<TrackerType> GetTrackerTypeAsync2(long trackerTypeID)
        {
            return await Task.Factory.StartNew(() => this.GetTrackerType(trackerTypeID));
        }

        public List<TrackerType> GetTrackerTypes(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<TrackerType> trackerTypes = this._metaService.GetTrackerTypes(null, null, null, false, orderBy, limit);
            ServiceBase.DecryptAttributes(trackerTypes);
            return trackerTypes;
        }

        public async Task<List<TrackerType>> GetTrackerTypesAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => this.GetTrackerTypes(orderBy, limit));
        }

        public TrackerType CreateTrackerType(TrackerType trackerType)
        {
            ServiceBase.EncryptAttributes(trackerType);
            TrackerType res = this._cache.InternalClient.CreateTrackerType(trackerType);
            ServiceBase.DecryptAttributes(trackerType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateTrackerType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public async Task<TrackerType> CreateTrackerTypeAsync2(TrackerType trackerType)
        {
            ServiceBase.EncryptAttributes(trackerType);
            TrackerType res = await this._cache.InternalClient.CreateTrackerTypeAsync2(trackerType);
            ServiceBase.DecryptAttributes(trackerType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateTrackerType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public TrackerType UpdateTrackerType(TrackerType trackerType)
        {
            ServiceBase.EncryptAttributes(trackerType);
            TrackerType res = this._cache.InternalClient.UpdateTrackerType(trackerType);
            ServiceBase.DecryptAttributes(trackerType);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateTrackerType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public async Task<TrackerType> UpdateTrackerTypeAsync2(TrackerType trackerType)
        {
            ServiceBase.EncryptAttributes(trackerType);
            TrackerType res = await this._cache.InternalClient.UpdateTrackerTypeAsync2(trackerType);
            ServiceBase.DecryptAttributes(trackerType);
            
            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateTrackerType(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
                ServiceBase.DecryptAttributes(res);
            }

            return res;
        }

        public bool DeleteTrackerType(TrackerType trackerType)
        {
            bool res = this._cache.InternalClient.DeleteTrackerType(trackerType);

            if (res)
            {
                trackerType.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateTrackerType(trackerType);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<bool> DeleteTrackerTypeAsync2(TrackerType trackerType)
        {
            bool res = await this._cache.InternalClient.DeleteTrackerTypeAsync2(trackerType);

            if (res)
            {
                trackerType.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateTrackerType(trackerType);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        #endregion

        #region Configuration

        public Configuration GetConfiguration(long configurationID)
        {
            // Only the first match is returned when several configurations share the filter; an
            // empty list yields null.
            List<Configuration> configs = this._metaService.GetConfigurations(configurationID, null, false, null, null, false);
            if (configs.Count > 0)
            {
                return configs[0];
            }
            return null;
        }

        public async Task<Configuration> GetConfigurationAsync2(long configurationID)
        {
            return await Task.Factory.StartNew(() => this.GetConfiguration(configurationID));
        }

        /// <summary>
        /// userID null is passed through as-is to the metadata filter; when several configurations
        /// match the name, the first one in returned order wins.
        /// </summary>
        public Configuration GetConfiguration(string name, long? userID)
        {
            List<Configuration> configs = this._metaService.GetConfigurations(null, name, false, userID, null, false);
            if (configs.Count > 0)
            {
                return configs[0];
            }
            return null;
        }

        public async Task<Configuration> GetConfigurationAsync2(string name, long? userID)
        {
            return await Task.Factory.StartNew(() => this.GetConfiguration(name, userID));
        }

        public List<Configuration> GetConfigurations(long? userID, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return this._metaService.GetConfigurations(null, null, false, userID, null, false, orderBy, limit);
        }

        public async Task<List<Configuration>> GetConfigurationsAsync2(long? userID, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => this.GetConfigurations(userID, orderBy, limit));
        }

        public Configuration CreateConfiguration(Configuration configuration)
        {
            // While blockUpdateConfig is set, every configuration write returns null (or false for
            // deletes) without contacting the server or the cache; nothing shown here resets it.
            if(this.blockUpdateConfig)
            {
                return null;
            }
            Configuration res = this._cache.InternalClient.CreateConfiguration(configuration);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateConfiguration(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<Configuration> CreateConfigurationAsync2(Configuration configuration)
        {
            if (this.blockUpdateConfig)
            {
                return null;
            }
            Configuration res = await this._cache.InternalClient.CreateConfigurationAsync2(configuration);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateConfiguration(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public Configuration UpdateConfiguration(Configuration configuration)
        {
            if (this.blockUpdateConfig)
            {
                return null;
            }
            Configuration res = this._cache.InternalClient.UpdateConfiguration(configuration);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateConfiguration(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<Configuration> UpdateConfigurationAsync2(Configuration configuration)
        {
            if (this.blockUpdateConfig)
            {
                return null;
            }
            Configuration res = await this._cache.InternalClient.UpdateConfigurationAsync2(configuration);

            if (res != null)
            {
                this._cache.Lock();
                try
                {
                    this._cache.UpdateConfiguration(res);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public bool DeleteConfiguration(Configuration configuration)
        {
            if (this.blockUpdateConfig)
            {
                return false;
            }
            bool res = this._cache.InternalClient.DeleteConfiguration(configuration);

            if (res)
            {
                configuration.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateConfiguration(configuration);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public async Task<bool> DeleteConfigurationAsync2(Configuration configuration)
        {
            if (this.blockUpdateConfig)
            {
                return false;
            }
            bool res = await this._cache.InternalClient.DeleteConfigurationAsync2(configuration);

            if (res)
            {
                configuration.Status = (int)StatusValues.svDeleted;
                this._cache.Lock();
                try
                {
                    this._cache.UpdateConfiguration(configuration);
                }
                finally
                {
                    this._cache.Unlock();
                }
            }

            return res;
        }

        public bool DeleteUserConfigurations(User user)
        {
            // The flag is set before the server call and stays set even if that call throws, so
            // later configuration writes on this client are suppressed from here on.
            this.blockUpdateConfig = true;
            this._cache.InternalClient.DeleteUserConfigurations(user);
            // Always returns true; a server failure surfaces only as an exception, and the cache
            // is not updated for the removed configurations.
            return true;
        }

        public async Task<bool> DeleteUserConfigurationsAsync(User user)
        {
            this.blockUpdateConfig = true;
            await this._cache.InternalClient.DeleteUserConfigurationsAsync(user);
            return true;
        }

        #endregion

        #region SchedulerTask

        /// <summary>
        /// Scheduler tasks are not cached: every call goes straight to the server and no cache
        /// update follows a write.
        /// </summary>
        public List<SchedulerTask> GetSchedulerTasks(int? action)
        {
            return this._cache.InternalClient.GetSchedulerTasks(action);
        }

        public async Task<List<SchedulerTask>> GetSchedulerTasksAsync2(int? action)
        {
            return await this._cache.InternalClient.GetSchedulerTasksAsync2(action);
        }

        public SchedulerTask CreateSchedulerTask(SchedulerTask schedulerTask)
        {
            return this._cache.InternalClient.CreateSchedulerTask(schedulerTask);
        }

        public async Task<SchedulerTask> CreateSchedulerTaskAsync2(SchedulerTask schedulerTask)
        {
            return await this._cache.InternalClient.CreateSchedulerTaskAsync2(schedulerTask);
        }

        public SchedulerTask UpdateSchedulerTask(SchedulerTask schedulerTask)
        {
            return this._cache.InternalClient.UpdateSchedulerTask(schedulerTask);
        }

        public async Task<SchedulerTask> UpdateSchedulerTaskAsync2(SchedulerTask schedulerTask)
        {
            return await this._cache.InternalClient.UpdateSchedulerTaskAsync2(schedulerTask);
        }

        public bool DeleteSchedulerTask(SchedulerTask schedulerTask)
        {
            return this._cache.InternalClient.DeleteSchedulerTask(schedulerTask);
        }

        public async Task<bool> DeleteSchedulerTaskAsync2(SchedulerTask schedulerTask)
        {
            return await this._cache.InternalClient.DeleteSchedulerTaskAsync2(schedulerTask);
        }

        #endregion

        #region Category

        public Category GetCategory(long categoryID)
        {
            List<Category> result =  this._metaService.GetCategories(categoryID, null, null, null, false);
            if (result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        public async Task<Category> GetCategoryAsync2(long categoryID)
        {
            return await Task.Factory.StartNew(() => GetCategory(categoryID));
        }

        /// <summary>
        /// fromServer bypasses the local cache and reads categories from the server; the result is
        /// not written back into the cache.
        /// </summary>
        public List<Category> GetCategories(List<OrderByItem> orderBy, SelectLimit limit = null, bool fromServer = false)
        {
            if (fromServer)
            {
                return this._cache.InternalClient.GetCategories(null, false, orderBy, limit);
            }
            // The default path reads only the local cache, which can lag behind the server until
            // it is refreshed.
            return this._metaService.GetCategories(null, null, null, null, false, orderBy, limit);
        }

        #endregion
    }
}
