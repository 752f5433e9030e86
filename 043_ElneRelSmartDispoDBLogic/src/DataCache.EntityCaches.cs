/*
 * Nested adapter classes give DataCache one common interface over many entity kinds. Each subclass
 * of EntityCacheBase forwards its work to the owning DataCache: clearing and counting go to its
 * Reader, paged and single-entity fetches go to its InternalClient, and version reads and writes
 * go to one Current...Version property. Inserts go to the matching Insert...ToCache method, and
 * change notices go to the matching _on...Changed delegate through CallDispatcherDelegate. The
 * adapters keep no state besides the DataCache reference, so all adapters of one DataCache share
 * its versions, reader, client and delegates. Code holding an EntityCacheBase can fetch, store,
 * version and announce entities without knowing their concrete type.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using PELLERIX.Trace;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class DataCache : PELLERIX.Common.PropertyNotifyBase, IDisposable
    {
        #region EntityCache Classes
        /// <summary>
        /// Base of the per-type adapters. Each abstract member is an operation that every entity
        /// kind must map onto DataCache, and GetCount is the one member with a default body.
        /// </summary>
        private abstract class EntityCacheBase
        { 
            /// <summary>
            /// Owning DataCache, set only by the constructor. Every member of every subclass
            /// reaches the reader, client, version properties and delegates through it, so it must
            /// be non-null before any member runs.
            /// </summary>
            protected DataCache _cache;

            /// <summary>
            /// Overrides return whatever the Reader's clear method for their type reports. The
            /// meaning of true or false is decided by that Reader method, not here.
            /// </summary>
            public abstract bool Clear();
            /// <summary>
            /// Overrides fetch one page of entities for the given version from InternalClient, with
            /// offset and limit wrapped in a SelectLimit and inlcDeleted passed through unchanged.
            /// ToList&lt;EntityBase&gt; copies the client's result into a new list, upcasting each
            /// item.
            /// </summary>
            public abstract System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit);
            /// <summary>
            /// Synchronous fetch of one entity by id from InternalClient. The result is passed on
            /// as EntityBase without any check here.
            /// </summary>
            public abstract EntityBase Get(long id);
            /// <summary>
            /// Overrides await the client's async single-entity call and return the result typed as
            /// EntityBase.
            /// </summary>
            public abstract System.Threading.Tasks.Task<EntityBase> GetAsync(long id);
            /// <summary>
            /// Reads the version property on DataCache that belongs to this entity kind.
            /// </summary>
            public abstract long CurrentVersion();
            /// <summary>
            /// Writes the same property that CurrentVersion reads, so the next CurrentVersion call
            /// returns v unless other code writes that property in between.
            /// </summary>
            public abstract void SetVersion(long v);
            /// <summary>
            /// Overrides convert the list to the concrete entity type with LINQ Cast before calling
            /// DataCache's insert method. An element of another type makes Cast throw
            /// InvalidCastException while ToList enumerates, so the insert method is never called
            /// for that batch. Whatever the insert method returns is copied back into a
            /// List&lt;EntityBase&gt;.
            /// </summary>
            public abstract System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj);
            /// <summary>
            /// Overrides pass the list to the type's change delegate on DataCache through
            /// CallDispatcherDelegate. They do nothing when that delegate field is null.
            /// </summary>
            public abstract void Trigger(System.Collections.Generic.List<EntityBase> objs);

            /// <summary>
            /// Table name taken from the entity class's static TableName. The base GetCount uses it
            /// as its counting key.
            /// </summary>
            public abstract string TableName();
            /// <summary>
            /// Enum value naming the entity kind this adapter serves.
            /// </summary>
            public abstract EntityTypes EntityType();
            /// <summary>
            /// Stores the owning DataCache. Subclasses only chain to this constructor.
            /// </summary>
            public EntityCacheBase(DataCache cache)
            {
                _cache = cache;
            }
            /// <summary>
            /// Default count asks the Reader to count under TableName(). Most adapters below
            /// override it with a fixed key such as "ConfigurationCache", so they count under a
            /// name different from the entity's table name.
            /// </summary>
            public virtual int GetCount()
            {
                return _cache.Reader.GetCount(TableName());
            }
        }

        /// <summary>
        /// Adapter for Configuration entities. It follows the common pattern with the
        /// configuration-specific reader, client, version, insert and delegate members.
        /// </summary>
        private class ConfigurationCache : EntityCacheBase
        {
            public
                ConfigurationCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                // Uses ClearConfigurationCaches, the reader method for this kind.
                return _cache.Reader.ClearConfigurationCaches();
            }
            /// <summary>
            /// GetConfigurations takes an extra leading argument, passed as null, before version.
            /// Ordering is also passed as null, so the client decides the order of the page.
            /// </summary>
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                return _cache.InternalClient.GetConfigurations(null, version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetConfiguration(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetConfigurationAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentConfigurationVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentConfigurationVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Cast<Configuration> requires every element to be a Configuration, or null, since
                // nulls pass Cast for reference types.
                return _cache.InsertConfigurationsToCache(obj.Cast<Configuration>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                // The list is placed in a one-element object array, so CallDispatcherDelegate gets
                // it as the single argument for the delegate.
                object[] o = new object[1];
                o[0] = objs;
                // The null check means nothing is dispatched when no listener is stored in
                // _onConfigurationsChanged. When a listener is stored, the call is made at Normal
                // dispatcher priority.
                if (_cache._onConfigurationsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onConfigurationsChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return Configuration.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etConfiguration;
            }
            /// <summary>
            /// Counts under the key "ConfigurationCache" instead of Configuration.TableName, which
            /// the base version would use.
            /// </summary>
            public override int GetCount()
            {
                return _cache.Reader.GetCount("ConfigurationCache");
            }

        }
        /// <summary>
        /// Adapter for UserGroup entities. Unlike the configuration adapter, its page call has no
        /// leading null argument before version.
        /// </summary>
        private class UserGroupCache : EntityCacheBase
        {
            public
                UserGroupCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                // Clears through ClearUserGroups, the reader method for this kind.
                return _cache.Reader.ClearUserGroups();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // No ordering is passed (null), so page order is left to the client.
                return _cache.InternalClient.GetUserGroups(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetUserGroup(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetUserGroupAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentUserGroupVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentUserGroupVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be a UserGroup for the Cast to succeed.
                return _cache.InsertUserGroupsToCache(obj.Cast<UserGroup>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onUserGroupsChanged only when a listener is set, at Normal
                // priority.
                if (_cache._onUserGroupsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onUserGroupsChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return UserGroup.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etUserGroup;
            }
            public override int GetCount()
            {
                // Counts under "UserGroupCache" rather than UserGroup.TableName.
                return _cache.Reader.GetCount("UserGroupCache");
            }
        }
        /// <summary>
        /// Adapter for User entities.
        /// </summary>
        private class UserCache : EntityCacheBase
        {
            public
                UserCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearUserCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // GetUsers takes an extra boolean passed as true after inlcDeleted. Ordering is
                // null.
                return _cache.InternalClient.GetUsers(version, inlcDeleted, true, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                // GetUser and GetUserAsync2 both take a second argument, passed here as null.
                return _cache.InternalClient.GetUser(id, null);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetUserAsync2(id, null);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentUserVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentUserVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be a User for the Cast to succeed.
                return _cache.InsertUsersToCache(obj.Cast<User>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onUsersChanged only when a listener is set.
                if (_cache._onUsersChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onUsersChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return User.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etUser;
            }
            public override int GetCount()
            {
                // Counts under "UserCache" rather than User.TableName.
                return _cache.Reader.GetCount("UserCache");
            }
        }
        /// <summary>
        /// Adapter for AssetType entities, following the same pattern with no ordering on page
        /// fetches.
        /// </summary>
        private class AssetTypeCache : EntityCacheBase
        {
            public
                AssetTypeCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearAssetTypeCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Ordering is passed as null.
                return _cache.InternalClient.GetAssetTypes(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetAssetType(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetAssetTypeAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentAssetTypeVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentAssetTypeVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be an AssetType for the Cast to succeed.
                return _cache.InsertAssetTypesToCache(obj.Cast<AssetType>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onAssetTypesChanged only when a listener is set.
                if (_cache._onAssetTypesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onAssetTypesChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return AssetType.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etAssetType;
            }
            public override int GetCount()
            {
                // Counts under "AssetTypeCache" rather than AssetType.TableName.
                return _cache.Reader.GetCount("AssetTypeCache");
            }
        }
        /// <summary>
        /// Adapter for AttributeType entities.
        /// </summary>
        private class AttributeTypeCache : EntityCacheBase
        {
            public
                AttributeTypeCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearAttributeTypeCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Unlike most adapters, pages are requested with
                // OrderByItem.GetDefault("AttributeTypeID"). Successive offset and limit pages
                // therefore share one ordering by that column; for example, offset 0 with limit
                // 100 and then offset 100 with limit 100 read consecutive slices of the same
                // order.
                return _cache.InternalClient.GetAttributeTypes(version, inlcDeleted, OrderByItem.GetDefault("AttributeTypeID"), new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetAttributeType(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetAttributeTypeAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentAttributeTypeVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentAttributeTypeVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be an AttributeType for the Cast to succeed.
                return _cache.InsertAttributeTypesToCache(obj.Cast<AttributeType>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onAttributeTypesChanged only when a listener is set.
                if (_cache._onAttributeTypesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onAttributeTypesChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return AttributeType.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etAttributeType;
            }
            public override int GetCount()
            {
                // Counts under "AttributeTypeCache" rather than AttributeType.TableName.
                return _cache.Reader.GetCount("AttributeTypeCache");
            }
        }
        /// <summary>
        /// Adapter for AttributeGroup entities, with no ordering on page fetches.
        /// </summary>
        private class AttributeGroupCache : EntityCacheBase
        {
            public
                AttributeGroupCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearAttributeGroupCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Ordering is passed as null.
                return _cache.InternalClient.GetAttributeGroups(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetAttributeGroup(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetAttributeGroupAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentAttributeGroupVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentAttributeGroupVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be an AttributeGroup for the Cast to succeed.
                return _cache.InsertAttributeGroupsToCache(obj.Cast<AttributeGroup>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onAttributeGroupsChanged only when a listener is set.
                if (_cache._onAttributeGroupsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onAttributeGroupsChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return AttributeGroup.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etAttributeGroup;
            }
            public override int GetCount()
            {
                // Counts under "AttributeGroupCache" rather than AttributeGroup.TableName.
                return _cache.Reader.GetCount("AttributeGroupCache");
            }
        }
        /// <summary>
        /// Adapter for TrackerType entities, with no ordering on page fetches.
        /// </summary>
        private class TrackerTypeCache : EntityCacheBase
        {
            public
                TrackerTypeCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearTrackerTypeCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Ordering is passed as null.
                return _cache.InternalClient.GetTrackerTypes(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetTrackerType(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetTrackerTypeAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentTrackerTypeVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentTrackerTypeVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be a TrackerType for the Cast to succeed.
                return _cache.InsertTrackerTypesToCache(obj.Cast<TrackerType>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onTrackerTypesChanged only when a listener is set.
                if (_cache._onTrackerTypesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onTrackerTypesChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return TrackerType.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etTrackerType;
            }
            public override int GetCount()
            {
                // Counts under "TrackerTypeCache" rather than TrackerType.TableName.
                return _cache.Reader.GetCount("TrackerTypeCache");
            }
        }
        /// <summary>
        /// Adapter for Category entities, with no ordering on page fetches.
        /// </summary>
        private class CategoryCache : EntityCacheBase
        {
            public
                CategoryCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearCategoryCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Ordering is passed as null.
                return _cache.InternalClient.GetCategories(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetCategory(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetCategoryAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentCategoryVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentCategoryVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be a Category for the Cast to succeed. The list then goes to
                // InsertCategoriesToCache.
                return _cache.InsertCategoriesToCache(obj.Cast<Category>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onCategoriesChanged only when a listener is set.
                if (_cache._onCategoriesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onCategoriesChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return Category.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etCategory;
            }
            public override int GetCount()
            {
                // Counts under "CategoryCache" rather than Category.TableName.
                return _cache.Reader.GetCount("CategoryCache");
            }
        }
        /// <summary>
        /// Adapter for OrganizationalUnit entities, with no ordering on page fetches.
        /// </summary>
        private class OrganizationalUnitCache : EntityCacheBase
        {
            public
                OrganizationalUnitCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                return _cache.Reader.ClearOrganizationalUnitCaches();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Ordering is passed as null.
                return _cache.InternalClient.GetOrganizationalUnits(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetOrganizationalUnit(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                // The async fetch calls GetOrganizationalUnitAsync, not an Async2 method like the
                // other adapters.
                return await _cache.InternalClient.GetOrganizationalUnitAsync(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentOrganizationalUnitVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentOrganizationalUnitVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be an OrganizationalUnit for the Cast to succeed.
                return _cache.InsertOrganizationalUnitsToCache(obj.Cast<OrganizationalUnit>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onOrganizationalUnitsChanged only when a listener is set.
                if (_cache._onOrganizationalUnitsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onOrganizationalUnitsChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return OrganizationalUnit.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etOrganizationalUnit;
            }
            public override int GetCount()
            {
                // Counts under "OrganizationalUnitCache" rather than OrganizationalUnit.TableName.
                return _cache.Reader.GetCount("OrganizationalUnitCache");
            }
        }
        /// <summary>
        /// Adapter for Asset entities.
        /// </summary>
        private class AssetCache : EntityCacheBase
        {
            public AssetCache(DataCache cache) : base(cache) { }
            public override bool Clear()
            {
                // Clears through ClearAssetsCache, the reader method for this kind.
                return _cache.Reader.ClearAssetsCache();
            }
            public override System.Collections.Generic.List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Like the user adapter, it passes an extra true after inlcDeleted. Like the
                // attribute-type adapter, it orders pages by the default ordering on "AssetID", so
                // offset paging follows one ordering by that column.
                return _cache.InternalClient.GetAssets(version, inlcDeleted, true, OrderByItem.GetDefault("AssetID"), new SelectLimit(offset, limit)).ToList<EntityBase>();
            }
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetAsset(id);
            }
            public override async System.Threading.Tasks.Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetAssetAsync2(id);
            }
            public override long CurrentVersion()
            {
                return _cache.CurrentAssetVersion;
            }
            public override void SetVersion(long v)
            {
                _cache.CurrentAssetVersion = v;
            }

            public override System.Collections.Generic.List<EntityBase> Insert(System.Collections.Generic.List<EntityBase> obj)
            {
                // Each element must be an Asset for the Cast to succeed.
                return _cache.InsertAssetsToCache(obj.Cast<Asset>().ToList()).ToList<EntityBase>();
            }
            public override void Trigger(System.Collections.Generic.List<EntityBase> objs)
            {
                object[] o = new object[1];
                o[0] = objs;
                // Dispatches to _onAssetsChanged only when a listener is set.
                if (_cache._onAssetsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onAssetsChanged, o, System.Windows.Threading.DispatcherPriority.Normal);
            }
            public override string TableName()
            {
                return Asset.TableName;
            }
            public override EntityTypes EntityType()
            {
                return EntityTypes.etAsset;
            }
            public override int GetCount()
            {
                // Counts under "AssetCache" rather than Asset.TableName.
                return _cache.Reader.GetCount("AssetCache");
            }
        }

        private partial class LocationCache : EntityCacheBase
        {
            /// <summary>
            /// Adapter for locations. It is declared partial, and only its constructor and Clear
            /// appear here.
            /// </summary>
            public
                LocationCache(DataCache cache) : base(cache) { }
            /// <summary>
            /// Clears through ClearLocationCaches on the reader.
            /// </summary>
            public override bool Clear()
            {
                return _cache.Reader.ClearLocationCaches();
            }
        }
        #endregion
    }
}
