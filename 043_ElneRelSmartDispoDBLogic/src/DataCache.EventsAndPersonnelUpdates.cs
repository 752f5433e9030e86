/*
 * Keeps local cache tables for employees, crews, work-time shifts and enumerations in step with
 * incoming entities, and exposes the change events that report those updates. Each internal Update
 * method runs its private worker inside its own transaction. When the worker reports a change, it
 * posts a one-item list to the matching event through CallDispatcherDelegate at Normal priority.
 * The batch Insert...ToCache methods instead call the same workers under one shared transaction
 * and hand back the changed items rather than raising events. UpdateSingleEntity and its async
 * twin find the entity cache for a type, fetch the entity by id, write it under the database lock
 * and fire that cache's trigger.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using ElneRel.SmartDispo.BusinessObjects;
using PELLERIX.Common;
using PELLERIX.Trace;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class DataCache : PropertyNotifyBase, IDisposable
    {
        #region events

        /// <summary>
        /// Every event here uses explicit add/remove accessors that combine handlers into a private
        /// delegate field. The Update methods can then null-check that field and pass it straight
        /// to CallDispatcherDelegate.
        /// </summary>
        public event DataChangedHandler OnFileReferenceChanged
        {
            add { _onFileReferenceChanged += value; }
            remove { _onFileReferenceChanged -= value; }
        }

        public event DataChangedHandler OnUsersChanged
        {
            add { _onUsersChanged += value; }
            remove { _onUsersChanged -= value; }
        }

        public event DataChangedHandler OnUserGroupsChanged
        {
            add { _onUserGroupsChanged += value; }
            remove { _onUserGroupsChanged -= value; }
        }

        public event DataChangedHandler OnAssetTypesChanged
        {
            add { _onAssetTypesChanged += value; }
            remove { _onAssetTypesChanged -= value; }
        }

        public event DataChangedHandler OnAttributeTypesChanged
        {
            add { _onAttributeTypesChanged += value; }
            remove { _onAttributeTypesChanged -= value; }
        }

        public event DataChangedHandler OnTrackerTypesChanged
        {
            add { _onTrackerTypesChanged += value; }
            remove { _onTrackerTypesChanged -= value; }
        }

        public event DataChangedHandler OnAssetsChanged
        {
            add { _onAssetsChanged += value; }
            remove { _onAssetsChanged -= value; }
        }

        public event DataChangedHandler OnEmployeesChanged
        {
            add { _onEmployeesChanged += value; }
            remove { _onEmployeesChanged -= value; }
        }

        public event DataChangedHandler OnCrewsChanged
        {
            add { _onCrewsChanged += value; }
            remove { _onCrewsChanged -= value; }
        }

        public event DataChangedHandler OnWorkTimeShiftsChanged
        {
            add { _onWorkTimeShiftsChanged += value; }
            remove { _onWorkTimeShiftsChanged -= value; }
        }

        public event DataChangedHandler OnAssetTimestampsChanged
        {
            add { _onAssetTimestampsChanged += value; }
            remove { _onAssetTimestampsChanged -= value; }
        }

        public event DataChangedHandler OnCategoriesChanged
        {
            add { _onCategoriesChanged += value; }
            remove { _onCategoriesChanged -= value; }
        }

        public event DataChangedHandler OnConfigurationsChanged
        {
            add { _onConfigurationsChanged += value; }
            remove { _onConfigurationsChanged -= value; }
        }

        public event DataChangedHandler OnLocationsChanged
        {
            add { _onLocationsChanged += value; }
            remove { _onLocationsChanged -= value; }
        }

        public event DataChangedHandler OnTrackersChanged
        {
            add { _onTrackersChanged += value; }
            remove { _onTrackersChanged -= value; }
        }

        public event DataChangedHandler OnAttributeGroupsChanged
        {
            add { _onAttributeGroupsChanged += value; }
            remove { _onAttributeGroupsChanged -= value; }
        }

        public event DataChangedHandler OnOrdersChanged
        {
            add { _onOrdersChanged += value; }
            remove { _onOrdersChanged -= value; }
        }

        public event DataChangedHandler OnDeliveriesChanged
        {
            add { _onDeliveriesChanged += value; }
            remove { _onDeliveriesChanged -= value; }
        }

        public event DataChangedHandler OnOrderItemsChanged
        {
            add { _onOrderItemsChanged += value; }
            remove { _onOrderItemsChanged -= value; }
        }

        public event DataChangedHandler OnDeliveryItemsChanged
        {
            add { _onDeliveryItemsChanged += value; }
            remove { _onDeliveryItemsChanged -= value; }
        }

        public event DataChangedHandler OnFormsChanged
        {
            add { _onFormsChanged += value; }
            remove { _onFormsChanged -= value; }
        }

        public event DataChangedHandler OnServiceTypesChanged
        {
            add { _onServiceTypesChanged += value; }
            remove { _onServiceTypesChanged -= value; }
        }

        public event DataChangedHandler OnAssetTimestampRowsChanged
        {
            add { _onAssetTimestampRowsChanged += value; }
            remove { _onAssetTimestampRowsChanged -= value; }
        }

        public event DataChangedHandler OnOrganizationalUnitsChanged
        {
            add { _onOrganizationalUnitsChanged += value; }
            remove { _onOrganizationalUnitsChanged -= value; }
        }

        public event DataChangedHandler OnEnumerationsChanged
        {
            add { _onEnumerationsChanged += value; }
            remove { _onEnumerationsChanged -= value; }
        }

        /// <summary>
        /// These events use NonCachedDataChangedHandler instead of DataChangedHandler, so
        /// subscribers need a handler of that delegate type; their backing fields follow the same
        /// add/remove pattern.
        /// </summary>
        public event NonCachedDataChangedHandler OnServiceTasksChanged
        {
            add { _onServiceTasksChanged += value; }
            remove { _onServiceTasksChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnAssetAvailabilitiesChanged
        {
            add { _onAssetAvailabilitiesChanged += value; }
            remove { _onAssetAvailabilitiesChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnInventoriesChanged
        {
            add { _onInventoriesChanged += value; }
            remove { _onInventoriesChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnServiceReportsChanged
        {
            add { _onServiceReportsChanged += value; }
            remove { _onServiceReportsChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnEmployeeAbsenceTimespansChanged
        {
            add { _onEmployeeAbsenceTimespansChanged += value; }
            remove { _onEmployeeAbsenceTimespansChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnEmployeeLocationTimespansChanged
        {
            add { _onEmployeeLocationTimespansChanged += value; }
            remove { _onEmployeeLocationTimespansChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnEmployeeTimestampsChanged
        {
            add { _onEmployeeTimestampsChanged += value; }
            remove { _onEmployeeTimestampsChanged -= value; }
        }

        public event NonCachedDataChangedHandler OnCrewLocationTimespansChanged
        {
            add { _onCrewLocationTimespansChanged += value; }
            remove { _onCrewLocationTimespansChanged -= value; }
        }

        /// <summary>
        /// The sync start and end notifications use a third delegate type, DataCacheEventHandler,
        /// stored in the same way.
        /// </summary>
        public event DataCacheEventHandler OnCacheSyncStarted
        {
            add { _onCacheSyncStarted += value; }
            remove { _onCacheSyncStarted -= value; }
        }

        public event DataCacheEventHandler OnCacheSyncEnded
        {
            add { _onCacheSyncEnded += value; }
            remove { _onCacheSyncEnded -= value; }
        }

        #endregion events

        /// <summary>
        /// Plain accessor over _syncInterval with no range check: zero or negative values are
        /// stored exactly as given.
        /// </summary>
        public int SyncInterval
        {
            get { return _syncInterval; }
            set { _syncInterval = value; }
        }

        /// <summary>
        /// Only raises the _doSync flag and returns at once; no synchronisation work happens inside
        /// this method.
        /// </summary>
        public void DoSync()
        {
            _doSync = true;
        }

        #region Employee

        /// <summary>
        /// A result of 1 means the cached row was replaced, -1 means it was deleted, and 0 means it
        /// was unchanged or the update failed. Both nonzero results notify subscribers, so
        /// deletions are reported too. The event argument is an object[] holding a
        /// List&lt;EntityBase&gt; with just this employee.
        /// </summary>
        internal int UpdateEmployee(Employee employee)
        {
            int returnVal = updateEmployee(employee, true);
            if (returnVal != 0 && _onEmployeesChanged != null)
            {
                List<EntityBase> employees = new List<EntityBase>();
                employees.Add(employee);
                CallDispatcherDelegate(_onEmployeesChanged, new object[] { employees }, DispatcherPriority.Normal);
            }

            return returnVal;
        }

        /// <summary>
        /// useTX says whether this call owns the transaction. The batch method passes false so that
        /// it alone commits or rolls back for the whole list, and the nested begin/commit calls
        /// here are skipped.
        /// </summary>
        private int updateEmployee(Employee employee, bool useTX)
        {
            if (useTX)
            {
                _db.BeginTransaction();
            }

            try
            {
                // A deleted status removes the cached row and returns -1. The bool from
                // DeleteEmployeeCache is not checked, so -1 comes back either way, and the version
                // check below is never reached.
                if (employee.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteEmployeeCache(employee);
                    if (useTX)
                    {
                        _db.CommitTransaction();
                    }
                    return -1;
                }

                // The cached version is looked up in EmployeeCache by EmployeeID; equal versions
                // fall through to return 0. Example: cached version 4 and incoming version 5 lead
                // to delete, then insert, then 1; incoming version 4 gives 0. A false from either
                // the delete or the insert also drops to the 0 path.
                if (_reader.GetVersion("EmployeeCache", "EmployeeID", employee.EmployeeID) != employee.Version)
                {
                    if (_reader.DeleteEmployeeCache(employee))
                    {
                        if (_reader.InsertEmployeeCache(employee))
                        {
                            if (useTX)
                            {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }

            // Reached when the version is unchanged, a delete or insert step returned false, or an
            // exception was swallowed by the empty catch. When this call owns the transaction it
            // is rolled back, even in the plain unchanged case.
            if (useTX)
            {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// All employees are written in one transaction, and the result keeps every item whose
        /// worker returned nonzero, both replaced and deleted ones. Example: with three employees
        /// (one unchanged, one newer, one deleted), the last two are returned. An empty list
        /// commits an empty transaction and returns an empty list.
        /// </summary>
        private List<Employee> InsertEmployeesToCache(List<Employee> employees)
        {
            List<Employee> res = new List<Employee>();
            _db.BeginTransaction();
            try
            {
                for (int i = 0; i < employees.Count; i++)
                {
                    Employee employee = employees[i];
                    // updateEmployee is called with useTX false so it neither begins nor ends a
                    // transaction; the commit after the loop covers every row at once.
                    if (updateEmployee(employee, false) != 0)
                    {
                        res.Add(employee);
                    }
                }

                _db.CommitTransaction();
                return res;
            }
            catch (Exception exe)
            {
                // The worker swallows its own exceptions, so this catch sees only failures from
                // the loop itself or from the commit. After logging, the whole batch is rolled
                // back and null is returned instead of a list.
                tracer.Fail("DataCache::InsertEmployeeToCache: " + exe.Message, exe.StackTrace);
                res = null;
            }
            _db.RollbackTransaction();
            return res;
        }

        #endregion Employee

        #region Crew

        /// <summary>
        /// Same contract as UpdateEmployee: 1 for replaced, -1 for deleted, 0 otherwise.
        /// Subscribers to the crews event get a one-item list whenever the result is nonzero.
        /// </summary>
        internal int UpdateCrew(Crew crew)
        {
            int returnVal = updateCrew(crew, true);
            if (returnVal != 0 && _onCrewsChanged != null)
            {
                List<EntityBase> crews = new List<EntityBase>();
                crews.Add(crew);
                CallDispatcherDelegate(_onCrewsChanged, new object[] { crews }, DispatcherPriority.Normal);
            }

            return returnVal;
        }

        /// <summary>
        /// Mirrors updateEmployee for crews. The version check reads CrewCache by CrewID, and a
        /// newer or older version triggers delete-then-insert.
        /// </summary>
        private int updateCrew(Crew crew, bool useTX)
        {
            if (useTX)
            {
                _db.BeginTransaction();
            }

            try
            {
                if (crew.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteCrewCache(crew);
                    if (useTX)
                    {
                        _db.CommitTransaction();
                    }
                    return -1;
                }

                // Any version difference, not only a higher one, replaces the cached row; matching
                // versions return 0 without touching the table.
                if (_reader.GetVersion("CrewCache", "CrewID", crew.CrewID) != crew.Version)
                {
                    if (_reader.DeleteCrewCache(crew))
                    {
                        if (_reader.InsertCrewCache(crew))
                        {
                            if (useTX)
                            {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }

            // Covers the unchanged, failed-step and swallowed-exception cases alike; only a
            // transaction begun by this call is rolled back here.
            if (useTX)
            {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// One transaction for the whole crew list. A failure in the loop or the commit logs, rolls
        /// back and returns null, while per-item failures just leave that crew out of the result.
        /// </summary>
        private List<Crew> InsertCrewsToCache(List<Crew> crews)
        {
            List<Crew> res = new List<Crew>();
            _db.BeginTransaction();
            try
            {
                for (int i = 0; i < crews.Count; i++)
                {
                    Crew crew = crews[i];
                    if (updateCrew(crew, false) != 0)
                    {
                        res.Add(crew);
                    }
                }

                _db.CommitTransaction();
                return res;
            }
            catch (Exception exe)
            {
                tracer.Fail("DataCache::InsertCrewToCache: " + exe.Message, exe.StackTrace);
                res = null;
            }
            _db.RollbackTransaction();
            return res;
        }

        #endregion Crew

        #region WorkTimeShifts

        /// <summary>
        /// Wraps updateWorkTimeShift in its own transaction and raises the work-time-shift event
        /// with a single-item list when the result is 1 or -1.
        /// </summary>
        internal int UpdateWorkTimeShift(WorkTimeShift workTimeShift)
        {
            int returnVal = updateWorkTimeShift(workTimeShift, true);
            if (returnVal != 0 && _onWorkTimeShiftsChanged != null)
            {
                List<EntityBase> workTimeShifts = new List<EntityBase>();
                workTimeShifts.Add(workTimeShift);
                CallDispatcherDelegate(_onWorkTimeShiftsChanged, new object[] { workTimeShifts }, DispatcherPriority.Normal);
            }

            return returnVal;
        }

        /// <summary>
        /// Same replace logic keyed on WorkTimeShiftCache and WorkTimeShiftID. Deleted status wins
        /// over the version check and returns -1.
        /// </summary>
        private int updateWorkTimeShift(WorkTimeShift workTimeShift, bool useTX)
        {
            if (useTX)
            {
                _db.BeginTransaction();
            }

            try
            {
                if (workTimeShift.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteWorkTimeShiftCache(workTimeShift);
                    if (useTX)
                    {
                        _db.CommitTransaction();
                    }
                    return -1;
                }

                // Delete-then-insert only runs when the stored version differs from
                // workTimeShift.Version. If the delete succeeds but the insert fails, control
                // reaches the 0 path below.
                if (_reader.GetVersion("WorkTimeShiftCache", "WorkTimeShiftID", workTimeShift.WorkTimeShiftID) != workTimeShift.Version)
                {
                    if (_reader.DeleteWorkTimeShiftCache(workTimeShift))
                    {
                        if (_reader.InsertWorkTimeShiftCache(workTimeShift))
                        {
                            if (useTX)
                            {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }

            if (useTX)
            {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Batch form for shifts: the returned list holds only changed or deleted shifts, and it is
        /// null if the loop or commit threw.
        /// </summary>
        private List<WorkTimeShift> InsertWorkTimeShiftsToCache(List<WorkTimeShift> workTimeShifts)
        {
            List<WorkTimeShift> res = new List<WorkTimeShift>();
            _db.BeginTransaction();
            try
            {
                for (int i = 0; i < workTimeShifts.Count; i++)
                {
                    WorkTimeShift workTimeShift = workTimeShifts[i];
                    if (updateWorkTimeShift(workTimeShift, false) != 0)
                    {
                        res.Add(workTimeShift);
                    }
                }

                _db.CommitTransaction();
                return res;
            }
            catch (Exception exe)
            {
                tracer.Fail("DataCache::InsertWorkTimeShiftsToCache: " + exe.Message, exe.StackTrace);
                res = null;
            }
            _db.RollbackTransaction();
            return res;
        }

        #endregion WorkTimeShifts

        #region Enumerations

        /// <summary>
        /// Wraps updateEnumeration in its own transaction and posts the changed enumeration to the
        /// enumerations event.
        /// </summary>
        internal int UpdateEnumeration(Enumerations enumeration)
        {
            int returnVal = updateEnumeration(enumeration, true);
            if (returnVal != 0 && _onEnumerationsChanged != null)
            {
                List<EntityBase> enumerations = new List<EntityBase>();
                enumerations.Add(enumeration);
                CallDispatcherDelegate(_onEnumerationsChanged, new object[] { enumerations }, DispatcherPriority.Normal);
            }

            return returnVal;
        }

        /// <summary>
        /// Enumerations follow the same pattern, using the EnumerationsCache table and
        /// EnumerationID for the version lookup.
        /// </summary>
        private int updateEnumeration(Enumerations enumeration, bool useTX)
        {
            if (useTX)
            {
                _db.BeginTransaction();
            }

            try
            {
                if (enumeration.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteEnumerationCache(enumeration);
                    if (useTX)
                    {
                        _db.CommitTransaction();
                    }
                    return -1;
                }

                // Equal versions mean the cached enumeration is current, and the method returns 0
                // with nothing written.
                if (_reader.GetVersion("EnumerationsCache", "EnumerationID", enumeration.EnumerationID) != enumeration.Version)
                {
                    if (_reader.DeleteEnumerationCache(enumeration))
                    {
                        if (_reader.InsertEnumerationCache(enumeration))
                        {
                            if (useTX)
                            {
                                _db.CommitTransaction();
                            }
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }

            if (useTX)
            {
                _db.RollbackTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Batch form for enumerations under one transaction; like the other batch methods it
        /// raises no events itself.
        /// </summary>
        private List<Enumerations> InsertEnumerationsToCache(List<Enumerations> enumerations)
        {
            List<Enumerations> res = new List<Enumerations>();
            _db.BeginTransaction();
            try
            {
                for (int i = 0; i < enumerations.Count; i++)
                {
                    Enumerations enumeration = enumerations[i];
                    if (updateEnumeration(enumeration, false) != 0)
                    {
                        res.Add(enumeration);
                    }
                }

                _db.CommitTransaction();
                return res;
            }
            catch (Exception exe)
            {
                tracer.Fail("DataCache::InsertEnumerationsToCache: " + exe.Message, exe.StackTrace);
                res = null;
            }
            _db.RollbackTransaction();
            return res;
        }

        #endregion Enumerations

        /// <summary>
        /// Updates an entity that needs to be in the cache synchronously.
        /// </summary>
        /// <param name="type">The entitytype.</param>
        /// <param name="id">The entity's id.</param>
        /// <returns>The entity, if it could be found; otherwise null.</returns>
        public EntityBase UpdateSingleEntity(EntityTypes type, long id)
        {
            // entityCaches is created on first use if it is still null, so this method can be
            // called before any other cache setup here.
            if (entityCaches == null)
            {
                createCaches();
            }

            // Caches are scanned in list order. A matching cache whose Get returns null does not
            // end the search: later caches of the same type are still tried, and null is returned
            // only if none yields the entity.
            foreach (EntityCacheBase cache in entityCaches)
            {
                if (cache.EntityType() == type)
                {
                    EntityBase entity = cache.Get(id);
                    if (entity != null)
                    {
                        // The database lock is held just for the Insert. The changed items it
                        // returns drive Trigger, which runs after Unlock, and only when the list
                        // is nonempty.
                        _db.Lock();
                        List<EntityBase> changedEntities = cache.Insert(new List<EntityBase>() { entity });
                        _db.Unlock();
                        if (changedEntities.Count > 0)
                        {
                            cache.Trigger(changedEntities);
                        }

                        // The fetched entity is returned even when Insert reported no change, so a
                        // non-null result does not mean the cache was modified.
                        return entity;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Asynchronously updates an entity that needs to be in the cache.
        /// </summary>
        /// <param name="type">The entitytype.</param>
        /// <param name="id">The entity's id.</param>
        /// <returns>The entity, if it could be found; otherwise null.</returns>
        public async Task<EntityBase> UpdateSingleEntityAsync(EntityTypes type, long id)
        {
            if (entityCaches == null)
            {
                createCaches();
            }

            foreach (EntityCacheBase cache in entityCaches)
            {
                if (cache.EntityType() == type)
                {
                    // The fetch is awaited before any lock is taken, so only the Insert below runs
                    // under _db.Lock. Insert and Trigger themselves are synchronous.
                    EntityBase entity = await cache.GetAsync(id);
                    if (entity != null)
                    {
                        _db.Lock();
                        List<EntityBase> changedEntities = cache.Insert(new List<EntityBase>() { entity });
                        _db.Unlock();
                        if (changedEntities.Count > 0)
                        {
                            // As in the synchronous version, subscribers are triggered only for
                            // entities that Insert reported as changed.
                            cache.Trigger(changedEntities);
                        }

                        return entity;
                    }
                }
            }
            // Null is returned when no cache has this type or every matching cache returned null
            // for the id.
            return null;
        }
    }
}
