/*
 * Keeps a local database cache in step with entities received from the service. Named state rows
 * hold per-entity version counters and a backend identifier, and every read or write of them runs
 * under the database lock. For most entity kinds there are three layers. A private update method
 * deletes or replaces one cached row and can run in its own transaction or inside a caller's. An
 * Update wrapper runs it with its own transaction and raises the change callback on the
 * dispatcher. An Insert…ToCache method runs a whole list inside one transaction and returns the
 * entries that changed. Update results are -1 for deleted, 1 for replaced and 0 for unchanged or
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using PELLERIX.Common;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace ElneRel.SmartDispo.DBLogic {
    public partial class DataCache : PropertyNotifyBase, IDisposable {
        public void Unblock() => IsBlocked = false;

        public ServiceClient InternalClient { get { return _client; } }
        public CachedClient CachedClient { get { return _cachedClient; } }
        internal Database DB { get { return _db; } }
        internal BOReader Reader { get { return _reader; } }
        /// <summary>
        /// Lock and Unlock must be called in pairs. GetIntState, GetStringState and SetState take
        /// this same database lock around each access.
        /// </summary>
        internal void Lock() => _db.Lock();
        internal void Unlock() => _db.Unlock();

        /// <summary>
        /// Blocks the calling thread, polling every 100 ms. It first waits until IsWorking is
        /// false, then raises _UpdateNow and waits until it is false again. This method never
        /// clears the flag, so it returns only after another thread resets _UpdateNow.
        /// </summary>
        public void UpdateNow() {
            while (IsWorking) {
                System.Threading.Thread.Sleep(100);
            }
            _UpdateNow = true;
            while (_UpdateNow) {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Reads the IntValue of the first State row with this name. A missing list, an empty list
        /// or a null IntValue all yield 0, so a counter that was never set reads as 0. The lock is
        /// released in the finally block even when the reader throws; the exception itself still
        /// reaches the caller.
        /// </summary>
        private long GetIntState(string name) {
            _db.Lock();
            try {
                List<State> states = _reader.GetStates(name);
                if (states != null && states.Count > 0) {
                    if (states[0].IntValue != null) {
                        return (long)states[0].IntValue;
                    }
                }
            } finally {
                _db.Unlock();
            }
            return 0;
        }

        /// <summary>
        /// Returns the first matching row's StringValue. It returns null both when no row exists
        /// and when the row's string is null, so callers cannot tell the two apart.
        /// </summary>
        private string? GetStringState(string name) {
            _db.Lock();
            try {
                List<State> states = _reader.GetStates(name);
                if (states != null && states.Count > 0) {
                    return states[0].StringValue;
                }
            } finally {
                _db.Unlock();
            }
            return null;
        }

        /// <summary>
        /// Upserts one named state row. If rows already exist, the first one is reused. Otherwise a
        /// new State with ID -1 is created, and the negative ID routes it to InsertState instead of
        /// UpdateState. Both value columns are overwritten, so setting a version (int, null) clears
        /// any string stored under that name. For example, SetState("CURRENT_USER_VERSION", 42,
        /// null) inserts on the first call and updates the same row on later calls.
        /// </summary>
        private void SetState(string name, long? intValue, string? stringValue) {
            _db.Lock();
            try {
                List<State> states = _reader.GetStates(name);
                State? state = states is not null && states.Count > 0 ? states[0] : new() { Name = name, ID = -1 };
                state.IntValue = intValue;
                state.StringValue = stringValue;
                if (state.ID < 0) {
                    _reader.InsertState(ref state);
                } else {
                    _reader.UpdateState(ref state);
                }
            } finally {
                _db.Unlock();
            }
        }

        private string? GetInstanceIdentifier() => GetStringState("BACKEND_IDENTIFIER");

        /// <summary>
        /// Stored as a string-only state, so any IntValue on the BACKEND_IDENTIFIER row is reset to
        /// null.
        /// </summary>
        private void SetInstanceIdentifier(string identifier) => SetState("BACKEND_IDENTIFIER", null, identifier);

        /// <summary>
        /// Each of these properties reads and writes its own state row through a separate lock and
        /// database round trip. An increment such as CurrentUserVersion++ therefore takes the lock
        /// twice and is not atomic. A counter that has no row yet reads 0.
        /// </summary>
        private long CurrentUserVersion { get { return GetIntState("CURRENT_USER_VERSION"); } set { SetState("CURRENT_USER_VERSION", value, null); } }
        private long CurrentUserGroupVersion { get { return GetIntState("CURRENT_USERGROUP_VERSION"); } set { SetState("CURRENT_USERGROUP_VERSION", value, null); } }
        private long CurrentAssetTypeVersion { get { return GetIntState("CURRENT_ASSETTYPE_VERSION"); } set { SetState("CURRENT_ASSETTYPE_VERSION", value, null); } }
        private long CurrentAttributeTypeVersion { get { return GetIntState("CURRENT_ATTRIBUTETYPE_VERSION"); } set { SetState("CURRENT_ATTRIBUTETYPE_VERSION", value, null); } }
        private long CurrentTrackerTypeVersion { get { return GetIntState("CURRENT_TRACKERTYPE_VERSION"); } set { SetState("CURRENT_TRACKERTYPE_VERSION", value, null); } }
        private long CurrentAssetVersion { get { return GetIntState("CURRENT_ASSET_VERSION"); } set { SetState("CURRENT_ASSET_VERSION", value, null); } }
        private long CurrentAssetTimestampVersion { get { return GetIntState("CURRENT_ASSETTIMESTAMP_VERSION"); } set { SetState("CURRENT_ASSETTIMESTAMP_VERSION", value, null); } }
        private long CurrentCategoryVersion { get { return GetIntState("CURRENT_CATEGORY_VERSION"); } set { SetState("CURRENT_CATEGORY_VERSION", value, null); } }
        private long CurrentConfigurationVersion { get { return GetIntState("CURRENT_CONFIGURATION_VERSION"); } set { SetState("CURRENT_CONFIGURATION_VERSION", value, null); } }
        private long CurrentLocationVersion { get { return GetIntState("CURRENT_LOCATION_VERSION"); } set { SetState("CURRENT_LOCATION_VERSION", value, null); } }
        private long CurrentTrackerVersion { get { return GetIntState("CURRENT_TRACKER_VERSION"); } set { SetState("CURRENT_TRACKER_VERSION", value, null); } }
        private long CurrentAttributeGroupVersion { get { return GetIntState("CURRENT_ATTRIBUTEGROUP_VERSION"); } set { SetState("CURRENT_ATTRIBUTEGROUP_VERSION", value, null); } }
        private long CurrentOrderVersion { get { return GetIntState("CURRENT_ORDER_VERSION"); } set { SetState("CURRENT_ORDER_VERSION", value, null); } }
        private long CurrentDeliveryVersion { get { return GetIntState("CURRENT_DELIVERY_VERSION"); } set { SetState("CURRENT_DELIVERY_VERSION", value, null); } }
        private long CurrentOrderItemVersion { get { return GetIntState("CURRENT_ORDERITEM_VERSION"); } set { SetState("CURRENT_ORDERITEM_VERSION", value, null); } }
        private long CurrentDeliveryItemVersion { get { return GetIntState("CURRENT_DELIVERYITEM_VERSION"); } set { SetState("CURRENT_DELIVERYITEM_VERSION", value, null); } }
        private long CurrentFormVersion { get { return GetIntState("CURRENT_FORM_VERSION"); } set { SetState("CURRENT_FORM_VERSION", value, null); } }
        private long CurrentServiceTypeVersion { get { return GetIntState("CURRENT_SERVICETYPE_VERSION"); } set { SetState("CURRENT_SERVICETYPE_VERSION", value, null); } }
        private long CurrentAssetTimestampRowVersion { get { return GetIntState("CURRENT_ASSETTIMESTAMPROW_VERSION"); } set { SetState("CURRENT_ASSETTIMESTAMPROW_VERSION", value, null); } }
        public long CurrentOrganizationalUnitVersion { get { return GetIntState("CURRENT_ORGANIZATIONALUNIT_VERSION"); } set { SetState("CURRENT_ORGANIZATIONALUNIT_VERSION", value, null); } }
        public long CurrentEmployeeVersion { get { return GetIntState("CURRENT_EMPLOYEE_VERSION"); } set { SetState("CURRENT_EMPLOYEE_VERSION", value, null); } }
        public long CurrentCrewVersion { get { return GetIntState("CURRENT_CREW_VERSION"); } set { SetState("CURRENT_CREW_VERSION", value, null); } }
        public long CurrentWorkTimeShiftVersion { get { return GetIntState("CURRENT_WORKTIMESHIFT_VERSION"); } set { SetState("CURRENT_WORKTIMESHIFT_VERSION", value, null); } }
        public long CurrentEnumerationsVersion { get { return GetIntState("CURRENT_ENUMERATIONS_VERSION"); } set { SetState("CURRENT_ENUMERATIONS_VERSION", value, null); } }

        /// <summary>
        /// From here on the version counters live only in instance fields. Setting them writes
        /// nothing to the state table, unlike the properties above.
        /// </summary>
        public long CurrentServiceTaskVersion { get { return _currentServiceTaskVersion; } set { _currentServiceTaskVersion = value; } }

        public long CurrentAssetAvailabilityVersion { get { return _currentAssetAvailabilityVersion; } set { _currentAssetAvailabilityVersion = value; } }

        public long CurrentInventoryVersion { get { return _currentInventoryVersion; } set { _currentInventoryVersion = value; } }

        public long CurrentServiceReportVersion { get { return _currentServiceReportVersion; } set { _currentServiceReportVersion = value; } }

        public long CurrentEmployeeAbsenceTimespanVersion { get { return _currentEmployeeAbsenceTimespanVersion; } set { _currentEmployeeAbsenceTimespanVersion = value; } }

        public long CurrentEmployeeLocationTimespanVersion { get { return _currentEmployeeLocationTimespanVersion; } set { _currentEmployeeLocationTimespanVersion = value; } }

        public long CurrentCrewLocationTimespanVersion { get { return _currentCrewLocationTimespanVersion; } set { _currentCrewLocationTimespanVersion = value; } }

        public long CurrentEmployeeTimestampVersion { get { return _currentEmployeeTimestampVersion; } set { _currentEmployeeTimestampVersion = value; } }

        /// <summary>
        /// Deletes the cached row when the group's status is deleted and returns -1 whether or not
        /// a row existed. Otherwise it compares the cached version from GetVersion with
        /// group.Version. If they differ, the row is deleted and reinserted and the method returns
        /// 1; if they are equal, nothing is written and it returns 0. A false result from Delete or
        /// Insert, or any swallowed exception, also gives 0. With useTX that case rolls back the
        /// transaction and undoes a completed delete. With useTX false nothing is rolled back here,
        /// so such a delete stays in the caller's transaction.
        /// </summary>
        private int updateUserGroup(UserGroup group, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (group.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteUserGroupCache(group);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion("UserGroupCache", "UserGroupID", group.UserGroupID) != group.Version) {
                    if (_reader.DeleteUserGroupCache(group)) {
                        if (_reader.InsertUserGroupCache(group)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Notifies listeners only when a row was deleted or replaced (result -1 or 1). The single
        /// group is passed in a one-element list through the dispatcher at Normal priority.
        /// </summary>
        internal int UpdateUserGroup(UserGroup ug) {
            int result = updateUserGroup(ug, true);
            if (result != 0 && _onUserGroupsChanged != null) {
                CallDispatcherDelegate(_onUserGroupsChanged, new object[] { new List<EntityBase>() { ug } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Runs every group inside one transaction. updateUserGroup swallows its own exceptions, so
        /// a failing entry just drops out of the result and the loop goes on. The catch here
        /// handles exceptions raised outside it, such as a failed commit, and then returns null
        /// after a rollback. On success the returned list holds only the changed groups, and it can
        /// be empty.
        /// </summary>
        private List<UserGroup>? InsertUserGroupsToCache(List<UserGroup> groups) {
            List<UserGroup> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < groups.Count; i++) {
                    UserGroup? group = groups[i];
                    if (updateUserGroup(group, false) != 0) {
                        result.Add(group);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::InsertUserGroupToCache: {ex.Message}", ex.StackTrace);
                result = null;
            }
            // Reached only after the catch above, so the rollback discards every entry written in
            // this batch.
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Inserts each attribute row and then syncs its file reference with useTX false, so both
        /// writes share the caller's transaction. A null list does nothing. Because
        /// updateFileReference calls back into InsertAttributes for the reference's own attributes,
        /// nested references are handled recursively. With useTX false its exceptions are not
        /// caught, so they reach this method's caller.
        /// </summary>
        private void InsertAttributes(List<Attribute>? attributes) {
            if (attributes is not null) {
                for (int i = 0; i < attributes.Count; i++) {
                    Attribute? attribute = attributes[i];
                    _reader.InsertAttribute(ref attribute);
                    if (attribute.FileReference is not null) {
                        updateFileReference(attribute.FileReference, false);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as InsertAttributes for documents. Each document row is
        /// inserted first, and then its file reference is synced inside the same transaction.
        /// </summary>
        private void InsertDocuments(ObservableCollection<Document>? documents) {
            if (documents is not null) {
                for (int i = 0; i < documents.Count; i++) {
                    Document document = documents[i];
                    _reader.InsertDocument(ref document);
                    var fr = document.FileReference;
                    if (fr is not null) {
                        updateFileReference(fr, false);
                    }
                }
            }
        }

        /// <summary>
        /// Same return codes as updateUserGroup, but with useTX false an exception reaches the
        /// caller, so a nested file reference that fails fails its parent as a whole. The
        /// DeleteFileReference call also runs on the update path, so its second argument applies
        /// there as well. Attributes are inserted only after the file reference row itself was
        /// inserted.
        /// </summary>
        private int updateFileReference(FileReference fr, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (fr.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteFileReference(ref fr, true);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion(EntityTypes.etFileReference, fr.FileReferenceID) != fr.Version) {
                    if (_reader.DeleteFileReference(ref fr, true)) {
                        if (_reader.InsertFileReference(ref fr)) {
                            // Runs after InsertFileReference succeeds and before the commit.
                            // Attribute rows and their nested references therefore commit or roll
                            // back together with this reference.
                            InsertAttributes(fr.Attributes);
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) when (useTX) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Public counterpart of the internal wrappers. It runs in its own transaction and raises
        /// _onFileReferenceChanged only for a result of -1 or 1.
        /// </summary>
        public int UpdateFileReference(FileReference fr) {
            int result = updateFileReference(fr, true);
            if (result != 0 && _onFileReferenceChanged != null) {
                CallDispatcherDelegate(_onFileReferenceChanged, new object[] { new List<EntityBase>() { fr } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Same batch rules as InsertUserGroupsToCache, except that an entry that throws fails the
        /// whole batch. Nested attribute file references are not added to the returned list, only
        /// the top-level entries.
        /// </summary>
        private List<FileReference>? InsertFileReferencesToCache(List<FileReference> fileReferences) {
            List<FileReference> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < fileReferences.Count; i++) {
                    FileReference? fr = fileReferences[i];
                    if (updateFileReference(fr, false) != 0) {
                        result.Add(fr);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::{nameof(InsertFileReferencesToCache)}: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Uses the same flow and return codes as updateUserGroup, applied to the UserCache rows
        /// keyed by UserID.
        /// </summary>
        private int updateUser(User user, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (user.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteUserCache(user);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion("UserCache", "UserID", user.UserID) != user.Version) {
                    if (_reader.DeleteUserCache(user)) {
                        if (_reader.InsertUserCache(user)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Raises _onUsersChanged with the single user only when updateUser reports a deletion or
        /// replacement.
        /// </summary>
        internal int UpdateUser(User u) {
            int result = updateUser(u, true);
            if (result != 0 && _onUsersChanged != null) {
                CallDispatcherDelegate(_onUsersChanged, new object[] { new List<EntityBase>() { u } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Follows the same batch rules as InsertUserGroupsToCache. Failing users are skipped, and
        /// a null result means the batch was rolled back.
        /// </summary>
        private List<User>? InsertUsersToCache(List<User> users) {
            List<User> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < users.Count; i++) {
                    User? user = users[i];
                    if (updateUser(user, false) != 0) {
                        result.Add(user);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::{nameof(InsertUsersToCache)}: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Runs updateAssetType in its own transaction and notifies asset type listeners only on a
        /// non-zero result.
        /// </summary>
        internal int UpdateAssetType(AssetType at) {
            int result = updateAssetType(at, true);
            if (result != 0 && _onAssetTypesChanged != null) {
                CallDispatcherDelegate(_onAssetTypesChanged, new object[] { new List<EntityBase>() { at } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Uses the same delete or replace logic as updateUserGroup, applied to AssetTypeCache
        /// keyed by AssetTypeID.
        /// </summary>
        private int updateAssetType(AssetType at, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (at.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteAssetTypeCache(at);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion("AssetTypeCache", "AssetTypeID", at.AssetTypeID) != at.Version) {
                    if (_reader.DeleteAssetTypeCache(at)) {
                        if (_reader.InsertAssetTypeCache(at)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Handles asset types in one transaction. It returns the changed entries, or null after a
        /// rollback when an exception escapes the loop or the commit.
        /// </summary>
        private List<AssetType>? InsertAssetTypesToCache(List<AssetType> assetTypes) {
            List<AssetType> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < assetTypes.Count; i++) {
                    AssetType? at = assetTypes[i];
                    if (updateAssetType(at, false) != 0) {
                        result.Add(at);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::InsertAssetTypeToCache: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Notifies attribute type listeners only when the cached row was deleted or replaced.
        /// </summary>
        internal int UpdateAttributeType(AttributeType at) {
            int result = updateAttributeType(at, true);
            if (result != 0 && _onAttributeTypesChanged != null) {
                CallDispatcherDelegate(_onAttributeTypesChanged, new object[] { new List<EntityBase>() { at } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Uses the same version-compare logic as updateUserGroup, applied to AttributeTypeCache
        /// keyed by AttributeTypeID.
        /// </summary>
        private int updateAttributeType(AttributeType at, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (at.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteAttributeTypeCache(at);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion("AttributeTypeCache", "AttributeTypeID", at.AttributeTypeID) != at.Version) {
                    if (_reader.DeleteAttributeTypeCache(at)) {
                        if (_reader.InsertAttributeTypeCache(at)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Follows the same batch rules as InsertUserGroupsToCache for attribute types.
        /// </summary>
        private List<AttributeType>? InsertAttributeTypesToCache(List<AttributeType> attributeTypes) {
            List<AttributeType> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < attributeTypes.Count; i++) {
                    AttributeType? at = attributeTypes[i];
                    if (updateAttributeType(at, false) != 0) {
                        result.Add(at);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::InsertAttributeTypeToCache: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Uses the same version-compare logic as updateUserGroup, applied to TrackerTypeCache
        /// keyed by TrackerTypeID.
        /// </summary>
        private int updateTrackerType(TrackerType tt, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (tt.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteTrackerTypeCache(tt);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion("TrackerTypeCache", "TrackerTypeID", tt.TrackerTypeID) != tt.Version) {
                    if (_reader.DeleteTrackerTypeCache(tt)) {
                        if (_reader.InsertTrackerTypeCache(tt)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs updateTrackerType with its own transaction and raises the tracker type callback
        /// only on a non-zero result.
        /// </summary>
        internal int UpdateTrackerType(TrackerType tt) {
            int result = updateTrackerType(tt, true);
            if (result != 0 && _onTrackerTypesChanged != null) {
                CallDispatcherDelegate(_onTrackerTypesChanged, new object[] { new List<EntityBase>() { tt } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Follows the same batch rules as InsertUserGroupsToCache for tracker types.
        /// </summary>
        private List<TrackerType>? InsertTrackerTypesToCache(List<TrackerType> trackerTypes) {
            List<TrackerType> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < trackerTypes.Count; i++) {
                    TrackerType? tt = trackerTypes[i];
                    if (updateTrackerType(tt, false) != 0) {
                        result.Add(tt);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::InsertTrackerTypeToCache: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Runs updateAsset in its own transaction and notifies asset listeners with the one asset
        /// when it changed.
        /// </summary>
        internal int UpdateAsset(Asset a) {
            int result = updateAsset(a, true);
            if (result != 0 && _onAssetsChanged != null) {
                CallDispatcherDelegate(_onAssetsChanged, new object[] { new List<EntityBase>() { a } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Uses the same delete or replace logic as updateUserGroup, applied to AssetCache keyed by
        /// AssetID.
        /// </summary>
        private int updateAsset(Asset a, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                if (a.Status == (int)StatusValues.svDeleted) {
                    _reader.DeleteAssetCache(a);
                    if (useTX) {
                        _db.CommitTransaction();
                    }
                    return -1;
                } else if (_reader.GetVersion("AssetCache", "AssetID", a.AssetID) != a.Version) {
                    if (_reader.DeleteAssetCache(a)) {
                        if (_reader.InsertAssetCache(a)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Follows the same batch rules as InsertUserGroupsToCache for assets.
        /// </summary>
        private List<Asset>? InsertAssetsToCache(List<Asset> assets) {
            List<Asset> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < assets.Count; i++) {
                    Asset? a = assets[i];
                    if (updateAsset(a, false) != 0) {
                        result.Add(a);
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::InsertAssetToCache: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Notifies timestamp listeners only when updateAssetTimestamp returns -1 or 1.
        /// </summary>
        internal int UpdateAssetTimestamp(AssetTimestamp at) {
            int result = updateAssetTimestamp(at, true);
            if (result != 0 && _onAssetTimestampsChanged != null) {
                CallDispatcherDelegate(_onAssetTimestampsChanged, new object[] { new List<EntityBase>() { at } }, DispatcherPriority.Normal);
            }
            return result;
        }

        /// <summary>
        /// Unlike the other update methods, this one reads the cached version before branching. A
        /// deleted timestamp is removed only when GetVersion returns a value above -1. For example,
        /// if v is -1, the method returns 0, rolls back when useTX is set, and raises no
        /// notification. Any other status is replaced when v differs from a.Version.
        /// </summary>
        private int updateAssetTimestamp(AssetTimestamp a, bool useTX) {
            if (useTX) {
                _db.BeginTransaction();
            }
            try {
                long v = _reader.GetVersion(EntityTypes.etAssetTimestamp, a.AssetTimestampID);
                if (a.Status == (int)StatusValues.svDeleted) {
                    if (v > -1) {
                        _reader.DeleteAssetTimestamp(ref a);
                        if (useTX) {
                            _db.CommitTransaction();
                        }
                        return -1;
                    }
                } else if (v != a.Version) {
                    if (_reader.DeleteAssetTimestamp(ref a)) {
                        if (_reader.InsertAssetTimestamp(ref a)) {
                            if (useTX) {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            } catch (Exception) { }
            if (useTX) {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Sums the Timestamps counts across all groups. For example, groups holding 3 and 5
        /// timestamps give 8, and an empty list gives 0. A group whose Timestamps is null makes it
        /// throw.
        /// </summary>
        private int getTimestampCount(List<AssetTimestamps> atsList) {
            int result = 0;
            foreach (var ats in atsList) {
                result += ats.Timestamps.Count;
            }
            return result;
        }

        /// <summary>
        /// Flattens the grouped input and updates every timestamp inside one transaction. The
        /// result holds the individual changed AssetTimestamp entries, not their groups. A group
        /// with a null Timestamps list throws in the foreach, which makes the method return null
        /// after a rollback.
        /// </summary>
        private List<AssetTimestamp>? InsertAssetTimestampsToCache(List<AssetTimestamps> assetTimestamps) {
            List<AssetTimestamp> result = [];
            _db.BeginTransaction();
            try {
                for (int i = 0; i < assetTimestamps.Count; i++) {
                    foreach (AssetTimestamp? at in assetTimestamps[i].Timestamps) {
                        if (updateAssetTimestamp(at, false) != 0) {
                            result.Add(at);
                        }
                    }
                }
                _db.CommitTransaction();
                return result;
            } catch (Exception ex) {
                tracer.Fail($"{nameof(DataCache)}::{nameof(InsertAssetTimestampsToCache)}: {ex.Message}", ex.StackTrace);
                result = null;
            }
            _db.RollbackTransaction();
            return result;
        }

        /// <summary>
        /// Raises _onCategoriesChanged with the one category only when updateCategory reports a
        /// non-zero result.
        /// </summary>
        internal int UpdateCategory(Category c) {
            int result = updateCategory(c, true);
            if (result != 0 && _onCategoriesChanged != null) {
                CallDispatcherDelegate(_onCategoriesChanged, new object[] { new List<EntityBase>() { c } }, DispatcherPriority.Normal);
            }
            return result;
        }
    }
}
