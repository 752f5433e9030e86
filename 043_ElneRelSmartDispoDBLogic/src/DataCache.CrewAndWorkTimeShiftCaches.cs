/*
 * Binds three entity kinds (enumerations, crews and work time shifts) to the shared
 * EntityCacheBase workflow inside DataCache by supplying each kind's table name, entity type and
 * row count. The crew and work time shift caches also supply paged server reads, single-entity
 * reads, clearing, version tracking and insertion. Each of these works through the owning
 * DataCache: server calls go through InternalClient, local store calls go through Reader, and
 * versions live in DataCache properties. Change notifications are queued through
 * CallDispatcherDelegate at Normal priority, and only when a handler is registered. Delegate types
 * for the cache's events are declared at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Threading.Tasks;


namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// creates and maintains local data store (cache)
    /// </summary>
    public partial class DataCache : PELLERIX.Common.PropertyNotifyBase, IDisposable
    {
        #region EnumerationsCache : EntityCacheBase

        private partial class EnumerationsCache : EntityCacheBase
        {
            /// <summary>
            /// The changed list is wrapped as the single element of an object array so the
            /// dispatcher passes it as the handler's one argument; with no subscriber nothing is
            /// queued.
            /// </summary>
            public override void Trigger(List<EntityBase> objs)
            {
                if (_cache._onEnumerationsChanged != null)
                {
                    _cache.CallDispatcherDelegate(_cache._onEnumerationsChanged, new object[] { objs }, DispatcherPriority.Normal);
                }
            }

            public override string TableName()
            {
                return Enumerations.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etEnumerations;
            }

            public override int GetCount()
            {
                // The count is looked up by the key "EnumerationsCache", not by the value
                // TableName() returns.
                return _cache.Reader.GetCount("EnumerationsCache");
            }
        }

        #endregion EnumerationsCache

        #region CrewCache : EntityCacheBase
        private class CrewCache : EntityCacheBase
        {
            public CrewCache(DataCache cache) : base(cache)
            {

            }

            public override bool Clear()
            {
                return _cache.Reader.ClearCrewsCache();
            }

            /// <summary>
            /// Pages are ordered by CrewID, so offset and limit select a defined slice: offset 200
            /// with limit 100 yields rows 201 to 300 of that order. Unlike the work time shift
            /// query, GetCrews also receives an extra true argument.
            /// </summary>
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                return _cache.InternalClient.GetCrews(version, inlcDeleted, true, OrderByItem.GetDefault("CrewID"),
                            new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetCrew(id);
            }


            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetCrewAsync(id);
            }

            /// <summary>
            /// The version is kept on the DataCache property CurrentCrewVersion rather than in this
            /// object, so SetVersion and this getter share that one value.
            /// </summary>
            public override long CurrentVersion()
            {
                return _cache.CurrentCrewVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentCrewVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Cast<Crew> throws InvalidCastException if any element is not a Crew. The
                // returned list is whatever InsertCrewsToCache produces, viewed as base entities.
                return _cache.InsertCrewsToCache(obj.Cast<Crew>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Notification is skipped entirely when no crew change handler is set.
                if (_cache._onCrewsChanged != null)
                {
                    _cache.CallDispatcherDelegate(_cache._onCrewsChanged, new object[] { objs }, DispatcherPriority.Normal);
                }
            }

            public override string TableName()
            {
                return Crew.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etCrew;
            }

            public override int GetCount()
            {
                return _cache.Reader.GetCount("CrewCache");
            }

        }

        #endregion CrewCache

        #region WorkTimeShiftCache : EntityCacheBase

        private class WorkTimeShiftCache : EntityCacheBase
        {
            public WorkTimeShiftCache(DataCache cache) : base(cache)
            {

            }

            public override bool Clear()
            {
                return _cache.Reader.ClearWorkTimeShiftCache();
            }

            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Ordering by WorkTimeShiftID gives successive offset/limit pages the same defined
                // sequence as the crew query.
                return _cache.InternalClient.GetWorkTimeShifts(version, inlcDeleted, OrderByItem.GetDefault("WorkTimeShiftID"),
                            new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetWorkTimeShift(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetWorkTimeShiftAsync(id);
            }

            public override long CurrentVersion()
            {
                // Reads the version held in CurrentWorkTimeShiftVersion on DataCache, which
                // SetVersion below overwrites.
                return _cache.CurrentWorkTimeShiftVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentWorkTimeShiftVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Every element must be a WorkTimeShift, or Cast throws when the list is
                // enumerated.
                return _cache.InsertWorkTimeShiftsToCache(obj.Cast<WorkTimeShift>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Without a registered handler no dispatcher call is made.
                if (_cache._onWorkTimeShiftsChanged != null)
                {
                    _cache.CallDispatcherDelegate(_cache._onWorkTimeShiftsChanged, new object[] { objs }, DispatcherPriority.Normal);
                }
            }

            public override string TableName()
            {
                return WorkTimeShift.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etWorkTimeShift;
            }

            public override int GetCount()
            {
                // The count key "WorkTimeShiftCache" is a fixed string, separate from
                // WorkTimeShift.TableName.
                return _cache.Reader.GetCount("WorkTimeShiftCache");
            }
        }

        #endregion WorkTimeShiftCache

        #region Types definitions

        public delegate void DataCacheEventHandler();
        /// <summary>
        /// Receives the entity list that the Trigger overrides pass through the dispatcher.
        /// </summary>
        public delegate void DataChangedHandler(List<EntityBase> changedEntities);
        /// <summary>
        /// Reports a changed count, a total count and the current version as plain numbers instead
        /// of entity objects.
        /// </summary>
        public delegate void NonCachedDataChangedHandler(long changedCount, long totalCount, long currentVersion);

        #endregion Types definitions
    }
}
