/*
 * Keeps a local cache database in step with the server from a background loop. Each pass sends the
 * version every table last reached and gets back, per table, a count of changed rows and a total,
 * plus the server's current version. Changed rows are pulled in pages into per-table entity
 * caches, and any table whose local row count differs from the server's total is cleared and
 * reloaded in full. Asset timestamps are paged by their own code, and tables that are not stored
 * locally only raise change events carrying counts and the server version, sent through
 * CallDispatcherDelegate. The internal *Changed methods run a single-table check on demand between
 * Block and Unblock.
 */
namespace ElneRel.SmartDispo.DBLogic
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Threading;
    using PELLERIX.Common;
    using PELLERIX.Trace;
    using ElneRel.SmartDispo.BusinessObjects;

    public partial class DataCache : PropertyNotifyBase, IDisposable
    {
        /// <summary>
        /// Body of the background sync loop. It runs until terminate is set, polling every 100 ms,
        /// and starts a pass when _doSync or _UpdateNow is set or when more than _syncInterval
        /// seconds have passed since the last completed pass.
        /// </summary>
        private void executeUpdateThread()
        {
            // The start time is set back by one interval so the time condition below is met at the
            // start, not after a first full wait.
            DateTime now = DateTime.UtcNow.AddSeconds(-_syncInterval);
            while (!terminate)
            {
                try
                {
                    // now is reset only at the end of a completed pass. While no user is set, the
                    // cache is blocked, or a pass throws, the time condition stays true and each
                    // 100 ms turn tries again.
                    if ((this._doSync || this._UpdateNow) || ((DateTime.UtcNow - now).TotalSeconds > this._syncInterval))
                    {
                        if ((InternalClient.CurrentUser != null) && !IsBlocked)
                        {
                            string instanceIdentifier;
                            // When the client has an instance identifier, a cache database stamped
                            // with a different identifier is deleted before syncing, while a
                            // database with no stored identifier is kept. The identifier is then
                            // read again and written if it still differs. For example, stored "A"
                            // against client "B" leads to a delete and then "B" being stored.
                            if (InternalClient.InstanceIdentifier != null)
                            {
                                instanceIdentifier = this.GetInstanceIdentifier();
                                if ((instanceIdentifier != null) && (instanceIdentifier != InternalClient.InstanceIdentifier))
                                {
                                    this.DeleteCacheDB();
                                }
                                instanceIdentifier = this.GetInstanceIdentifier();
                                if (instanceIdentifier != InternalClient.InstanceIdentifier)
                                {
                                    this.SetInstanceIdentifier(InternalClient.InstanceIdentifier);
                                }
                            }
                            // Subscribers hear of the pass through the dispatcher before any
                            // server call is made.
                            if (this._onCacheSyncStarted != null)
                            {
                                this.CallDispatcherDelegate(this._onCacheSyncStarted, null, DispatcherPriority.Normal);
                            }
                            // _doSync is cleared as the pass starts, but _UpdateNow is cleared
                            // only after the pass completes, so a pass that throws leaves
                            // _UpdateNow set.
                            this._doSync = false;
                            // Reset at the bottom of every loop turn, including after an
                            // exception.
                            this.IsWorking = true;
                            DateTime syncStart = DateTime.UtcNow;
                            // Each entry pairs a table name with the version this cache last
                            // reached. Per table, the reply gives Count, which is the rows to
                            // fetch since that version as the paging below uses it, and
                            // TotalCount, plus the server's CurrentVersion. Tables listed here but
                            // not created in createCaches are handled by the dedicated code
                            // further down.
                            List<TableVersion> tableVersions = new List<TableVersion> {
                                new TableVersion("AttributeType", this.CurrentAttributeTypeVersion),
                                new TableVersion("UserGroup", this.CurrentUserGroupVersion),
                                new TableVersion("User", this.CurrentUserVersion),
                                new TableVersion("AssetType", this.CurrentAssetTypeVersion),
                                new TableVersion("AttributeGroup", this.CurrentAttributeGroupVersion),
                                new TableVersion("TrackerType", this.CurrentTrackerTypeVersion),
                                new TableVersion("Category", this.CurrentCategoryVersion),
                                new TableVersion("Asset", this.CurrentAssetVersion),
                                new TableVersion("AssetTimestamp", this.CurrentAssetTimestampVersion),
                                new TableVersion("Configuration", this.CurrentConfigurationVersion),
                                new TableVersion("Location", this.CurrentLocationVersion),
                                new TableVersion("Tracker", this.CurrentTrackerVersion),
                                new TableVersion("Order", this.CurrentOrderVersion),
                                new TableVersion("Delivery", this.CurrentDeliveryVersion),
                                new TableVersion("OrderItem", this.CurrentOrderItemVersion),
                                new TableVersion("DeliveryItem", this.CurrentDeliveryItemVersion),
                                new TableVersion("ServiceType", this.CurrentServiceTypeVersion),
                                new TableVersion("Form", this.CurrentFormVersion),
                                new TableVersion("ServiceTask", this.CurrentServiceTaskVersion),
                                new TableVersion("AssetAvailability", this.CurrentAssetAvailabilityVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.Inventory.TableName, this.CurrentInventoryVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.AssetTimestampRow.TableName, this.CurrentAssetTimestampRowVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.ServiceReport.TableName, this.CurrentServiceReportVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.OrganizationalUnit.TableName, this.CurrentOrganizationalUnitVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.Employee.TableName, this.CurrentEmployeeVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.EmployeeAbsenceTimespan.TableName, this.CurrentEmployeeAbsenceTimespanVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.EmployeeLocationTimespan.TableName, this.CurrentEmployeeLocationTimespanVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.EmployeeTimestamp.TableName, this.CurrentEmployeeTimestampVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.Enumerations.TableName, this.CurrentEnumerationsVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.Crew.TableName, this.CurrentCrewVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.WorkTimeShift.TableName, this.CurrentWorkTimeShiftVersion),
                                new TableVersion(ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.TableName, this.CurrentCrewLocationTimespanVersion)
                            };
                            // With a null reply the whole update is skipped, yet the pass still
                            // counts as done: the timer is reset and IsInitialRunDone is set
                            // below.
                            VersionCounts2 versionCounts = InternalClient.GetVersionCounts2(tableVersions);
                            if (versionCounts != null)
                            {
                                // Caches are built lazily on the first non-null reply.
                                if (this.entityCaches == null)
                                {
                                    this.createCaches();
                                }
                                // Caches are updated one at a time in the order createCaches adds
                                // them. Each call pages, inserts and checks counts for its own
                                // table.
                                using (List<EntityCacheBase>.Enumerator enumerator = this.entityCaches.GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        this.UpdateCache(versionCounts, enumerator.Current);
                                    }
                                }
                                // AssetTimestamp has no entity cache and is paged here. Each
                                // returned AssetTimestamps item groups several timestamps, so the
                                // offset grows by the inner Timestamps counts, not by the list
                                // size.
                                TableVersionCounts counts = versionCounts.GetCounts("AssetTimestamp");
                                bool assetTimestampsChanged = false;
                                List<ElneRel.SmartDispo.BusinessObjects.AssetTimestamp> insertedAssetTimestamps = new List<ElneRel.SmartDispo.BusinessObjects.AssetTimestamp>();
                                int timestampOffset = 0;
                                // itemLimit is the page size, capped by ObjectsPerCall. With a
                                // Count of 0 it is 0 and no page is requested.
                                int itemLimit = Math.Min(ObjectsPerCall, (int) counts.Count);
                                if (counts.Count > 0L)
                                {
                                    // A local version above the server's, for example 900 against
                                    // 500, cannot be resumed from, so fetching restarts at version
                                    // 0.
                                    if (this.CurrentAssetTimestampVersion > versionCounts.CurrentVersion)
                                    {
                                        this.CurrentAssetTimestampVersion = 0L;
                                    }
                                    // Say ObjectsPerCall were 100 and Count 250. Pages then ask
                                    // for 100 at offset 0, 100 at 100 and 50 at 200; at offset 250
                                    // itemLimit drops to 0 and the loop ends.
                                    while (itemLimit > 0)
                                    {
                                        // Fetches groups changed since the stored version, with
                                        // the second argument true, in a window of offset and
                                        // itemLimit counted in timestamps.
                                        List<AssetTimestamps> assetTimestampsList = InternalClient.GetAssetTimestamps(new long?(this.CurrentAssetTimestampVersion), true, null, new ElneRel.SmartDispo.BusinessObjects.SelectLimit(timestampOffset, itemLimit));
                                        if (assetTimestampsList.Count > 0)
                                        {
                                            // _db is locked only around the local insert, not
                                            // around the server call, so other users of _db wait
                                            // only for the write.
                                            this._db.Lock();
                                            insertedAssetTimestamps.AddRange(this.InsertAssetTimestampsToCache(assetTimestampsList));
                                            this._db.Unlock();
                                        }
                                        else
                                        {
                                            // An empty page ends paging early, as in UpdateCache;
                                            // the count check below then decides on a full reload.
                                            break;
                                        }
                                        // For example, two groups holding 60 and 40 timestamps
                                        // move the offset by 100.
                                        foreach (AssetTimestamps timestamps in assetTimestampsList)
                                        {
                                            timestampOffset += timestamps.Timestamps.Count;
                                        }
                                        // Remaining rows under Count after this page.
                                        itemLimit = Math.Min(ObjectsPerCall, (int) (counts.Count - timestampOffset));
                                    }
                                    if (insertedAssetTimestamps.Count > 0)
                                    {
                                        assetTimestampsChanged = true;
                                    }
                                    // The version is advanced only after the paging ends, so
                                    // an exception mid-way leaves the old version and the next
                                    // pass fetches again.
                                    this.CurrentAssetTimestampVersion = versionCounts.CurrentVersion;
                                }
                                // Runs on every pass, even when nothing changed. A local row count
                                // that differs from the server's TotalCount, for example 1180
                                // against 1200, starts a full reload of the table.
                                this._db.Lock();
                                int cachedTimestampCount = this._reader.GetCount("AssetTimestamp");
                                this._db.Unlock();
                                if (counts.TotalCount != cachedTimestampCount)
                                {
                                    // Rows gathered by the incremental phase are dropped, so the
                                    // event below reports only the reloaded set.
                                    insertedAssetTimestamps.Clear();
                                    timestampOffset = 0;
                                    itemLimit = Math.Min(ObjectsPerCall, (int) counts.TotalCount);
                                    this._db.Lock();
                                    bool cleared = this._reader.ClearAssetTimestamps();
                                    this._db.Unlock();
                                    // If clearing fails, nothing is reloaded in this pass, and the
                                    // same count check is made again on the next pass.
                                    if (cleared)
                                    {
                                        while (itemLimit > 0)
                                        {
                                            // The reload starts from version 0 with the second
                                            // argument false, unlike the incremental fetch, and
                                            // pages by TotalCount instead of Count.
                                            List<AssetTimestamps> assetTimestampsList = InternalClient.GetAssetTimestamps(new long?(0L), false, null, new ElneRel.SmartDispo.BusinessObjects.SelectLimit(timestampOffset, itemLimit));
                                            if (assetTimestampsList.Count == 0)
                                            {
                                                break;
                                            }
                                            this._db.Lock();
                                            insertedAssetTimestamps.AddRange(this.InsertAssetTimestampsToCache(assetTimestampsList));
                                            this._db.Unlock();
                                            foreach (AssetTimestamps timestamps in assetTimestampsList)
                                            {
                                                timestampOffset += timestamps.Timestamps.Count;
                                            }
                                            // Remaining rows under TotalCount; for example,
                                            // TotalCount 1200 after 1000 reloaded gives a limit of
                                            // at most 200.
                                            itemLimit = Math.Min(ObjectsPerCall, (int) (counts.TotalCount - timestampOffset));
                                        }
                                        if (insertedAssetTimestamps.Count > 0)
                                        {
                                            assetTimestampsChanged = true;
                                        }
                                    }
                                }
                                // During the first pass the cache is filled without events. Later
                                // passes report the inserted timestamps, decrypted first, as an
                                // EntityBase list.
                                if ((assetTimestampsChanged && this.IsInitialRunDone) && (this._onAssetTimestampsChanged != null))
                                {
                                    ServiceBase.DecryptAttributes<ElneRel.SmartDispo.BusinessObjects.AssetTimestamp>(insertedAssetTimestamps);
                                    this.CallDispatcherDelegate(this._onAssetTimestampsChanged, new object[] {
                                        (from et in insertedAssetTimestamps
                                        select et).Cast<ElneRel.SmartDispo.BusinessObjects.EntityBase>().ToList<ElneRel.SmartDispo.BusinessObjects.EntityBase>()
                                    }, DispatcherPriority.Normal);
                                }
                                // The tables below are not stored locally. When a table's version
                                // is above -1 and the server reports changed rows, its handler
                                // receives Count, TotalCount and the server's current version.
                                // This method does not advance these versions.
                                if (this.CurrentServiceTaskVersion > -1L)
                                {
                                    TableVersionCounts serviceTaskCounts = versionCounts.GetCounts("ServiceTask");
                                    if ((serviceTaskCounts.Count > 0L) && (this._onServiceTasksChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onServiceTasksChanged, new object[] { serviceTaskCounts.Count, serviceTaskCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentServiceReportVersion > -1L)
                                {
                                    TableVersionCounts serviceReportCounts = versionCounts.GetCounts(ElneRel.SmartDispo.BusinessObjects.ServiceReport.TableName);
                                    if ((serviceReportCounts.Count > 0L) && (this._onServiceReportsChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onServiceReportsChanged, new object[] { serviceReportCounts.Count, serviceReportCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentInventoryVersion > -1L)
                                {
                                    TableVersionCounts inventoryCounts = versionCounts.GetCounts(ElneRel.SmartDispo.BusinessObjects.Inventory.TableName);
                                    if ((inventoryCounts.Count > 0L) && (this._onInventoriesChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onInventoriesChanged, new object[] { inventoryCounts.Count, inventoryCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentAssetAvailabilityVersion > -1L)
                                {
                                    TableVersionCounts assetAvailabilityCounts = versionCounts.GetCounts("AssetAvailability");
                                    if ((assetAvailabilityCounts.Count > 0L) && (this._onAssetAvailabilitiesChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onAssetAvailabilitiesChanged, new object[] { assetAvailabilityCounts.Count, assetAvailabilityCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentEmployeeAbsenceTimespanVersion > -1L)
                                {
                                    TableVersionCounts employeeAbsenceTimespanCounts = versionCounts.GetCounts(ElneRel.SmartDispo.BusinessObjects.EmployeeAbsenceTimespan.TableName);
                                    if ((employeeAbsenceTimespanCounts.Count > 0L) && (this._onEmployeeAbsenceTimespansChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onEmployeeAbsenceTimespansChanged, new object[] { employeeAbsenceTimespanCounts.Count, employeeAbsenceTimespanCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentEmployeeLocationTimespanVersion > -1L)
                                {
                                    TableVersionCounts employeeLocationTimespanCounts = versionCounts.GetCounts(ElneRel.SmartDispo.BusinessObjects.EmployeeLocationTimespan.TableName);
                                    if ((employeeLocationTimespanCounts.Count > 0L) && (this._onEmployeeLocationTimespansChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onEmployeeLocationTimespansChanged, new object[] { employeeLocationTimespanCounts.Count, employeeLocationTimespanCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentCrewLocationTimespanVersion > -1L)
                                {
                                    TableVersionCounts crewLocationTimespanCounts = versionCounts.GetCounts(ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.TableName);
                                    if ((crewLocationTimespanCounts.Count > 0L) && (this._onCrewLocationTimespansChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onCrewLocationTimespansChanged, new object[] { crewLocationTimespanCounts.Count, crewLocationTimespanCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                                if (this.CurrentEmployeeTimestampVersion > -1L)
                                {
                                    TableVersionCounts employeeTimestampCounts = versionCounts.GetCounts(ElneRel.SmartDispo.BusinessObjects.EmployeeTimestamp.TableName);
                                    if ((employeeTimestampCounts.Count > 0L) && (this._onEmployeeTimestampsChanged != null))
                                    {
                                        this.CallDispatcherDelegate(this._onEmployeeTimestampsChanged, new object[] { employeeTimestampCounts.Count, employeeTimestampCounts.TotalCount, versionCounts.CurrentVersion }, DispatcherPriority.Normal);
                                    }
                                }
                            }
                            // The logged time covers the pass from just after the identifier check
                            // up to here.
                            tracer.WriteLine("Cache Synchronization took " + (DateTime.UtcNow - syncStart));
                            this._UpdateNow = false;
                            // Set even when the reply was null, so the next pass that does fetch
                            // rows will raise events for them.
                            this.IsInitialRunDone = true;
                            // The interval is measured from the end of this pass.
                            now = DateTime.UtcNow;
                            if (this._onCacheSyncEnded != null)
                            {
                                this.CallDispatcherDelegate(this._onCacheSyncEnded, null, DispatcherPriority.Normal);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Only the message and stack trace are traced, and the loop continues with its
                    // next turn.
                    tracer.Fail("DataCache: " + exception.Message, exception.StackTrace);
                }
                // Cleared on every turn, including turns that ran no pass or ended in an
                // exception.
                this.IsWorking = false;
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Refreshes only the AssetTimestampRow cache on demand, using the same paging and count
        /// check as the loop, and lets that cache raise its own events. Unblock sits in finally, so
        /// an exception from the server call still unblocks before it reaches the caller.
        /// </summary>
        internal void AssetTimestampChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.AssetTimestampRow.TableName, this.CurrentAssetTimestampRowVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.AssetTimestampRow.TableName);
                    // The cache is found by type in entityCaches, which createCaches fills on the
                    // first pass that gets a reply.
                    this.UpdateCache(counts, (from et in entityCaches.OfType<AssetTimestampRowCache>()
                        select et).FirstOrDefault<AssetTimestampRowCache>());
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Asks the server for ServiceReport counts since the stored version and raises
        /// _onServiceReportsChanged when rows changed. Nothing is written to the local database,
        /// and unlike the loop, no check against -1 comes first.
        /// </summary>
        internal void ServiceReportChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.ServiceReport.TableName, this.CurrentServiceReportVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.ServiceReport.TableName);
                    if ((tableCounts.Count > 0L) && (this._onServiceReportsChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onServiceReportsChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps as ServiceReportChanged, for ServiceTask. The table is named by a literal
        /// that the loop's version list also uses, so both must keep the same spelling.
        /// </summary>
        internal void ServiceTaskChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion("ServiceTask", this.CurrentServiceTaskVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts("ServiceTask");
                    if ((tableCounts.Count > 0L) && (this._onServiceTasksChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onServiceTasksChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps for Inventory, raising _onInventoriesChanged with Count, TotalCount and the
        /// server's current version.
        /// </summary>
        internal void InventoryChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.Inventory.TableName, this.CurrentInventoryVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.Inventory.TableName);
                    if ((tableCounts.Count > 0L) && (this._onInventoriesChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onInventoriesChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps for AssetAvailability, again named by a literal shared with the loop's
        /// version list.
        /// </summary>
        internal void AssetAvailabilityChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion("AssetAvailability", this.CurrentAssetAvailabilityVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts("AssetAvailability");
                    if ((tableCounts.Count > 0L) && (this._onAssetAvailabilitiesChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onAssetAvailabilitiesChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps for EmployeeAbsenceTimespan, raising _onEmployeeAbsenceTimespansChanged.
        /// </summary>
        internal void EmployeeAbsenceTimespanChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.EmployeeAbsenceTimespan.TableName, this.CurrentEmployeeAbsenceTimespanVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.EmployeeAbsenceTimespan.TableName);
                    if ((tableCounts.Count > 0L) && (this._onEmployeeAbsenceTimespansChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onEmployeeAbsenceTimespansChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps for EmployeeLocationTimespan, raising _onEmployeeLocationTimespansChanged.
        /// </summary>
        internal void EmployeeLocationTimespanChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.EmployeeLocationTimespan.TableName, this.CurrentEmployeeLocationTimespanVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.EmployeeLocationTimespan.TableName);
                    if ((tableCounts.Count > 0L) && (this._onEmployeeLocationTimespansChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onEmployeeLocationTimespansChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps for EmployeeTimestamp, raising _onEmployeeTimestampsChanged.
        /// </summary>
        internal void EmployeeTimestampChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.EmployeeTimestamp.TableName, this.CurrentEmployeeTimestampVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.EmployeeTimestamp.TableName);
                    if ((tableCounts.Count > 0L) && (this._onEmployeeTimestampsChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onEmployeeTimestampsChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Same steps for CrewLocationTimespan, raising _onCrewLocationTimespansChanged.
        /// </summary>
        internal void CrewLocationTimespanChanged()
        {
            this.Block();
            try
            {
                List<TableVersion> tableVersions = new List<TableVersion> {
                    new TableVersion(ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.TableName, this.CurrentCrewLocationTimespanVersion)
                };
                VersionCounts2 counts = InternalClient.GetVersionCounts2(tableVersions);
                if (counts != null)
                {
                    TableVersionCounts tableCounts = counts.GetCounts(ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.TableName);
                    if ((tableCounts.Count > 0L) && (this._onCrewLocationTimespansChanged != null))
                    {
                        this.CallDispatcherDelegate(this._onCrewLocationTimespansChanged, new object[] { tableCounts.Count, tableCounts.TotalCount, counts.CurrentVersion }, DispatcherPriority.Normal);
                    }
                }
            }
            finally
            {
                this.Unblock();
            }
        }

        /// <summary>
        /// Brings one entity cache up to the server in two phases. First it pulls the Count rows
        /// changed since the cache's version and then sets that version to the server's. Then it
        /// re-reads the whole table when the local row count differs from TotalCount. Changes go to
        /// the cache's Trigger only after the first pass is done.
        /// </summary>
        private void UpdateCache(VersionCounts2 versionCounts, EntityCacheBase cache)
        {
            TableVersionCounts counts = versionCounts.GetCounts(cache.TableName());
            bool changed = false;
            List<ElneRel.SmartDispo.BusinessObjects.EntityBase> changedEntities = new List<ElneRel.SmartDispo.BusinessObjects.EntityBase>();
            int offset = 0;
            // Pages are capped by ObjectsPerCall and by the rows still missing. For example, a
            // Count of 30 with a cap above 30 gives one page of 30 and then a limit of 0.
            int itemLimit = Math.Min(ObjectsPerCall, (int) counts.Count);
            if (counts.Count > 0L)
            {
                tracer.WriteLine(string.Concat(new object[] { "UpdateCache ", cache.TableName(), "; ObjectCount: ", counts.Count }));
                tracer.IndentLevel++;
                // A cache version ahead of the server's cannot be resumed from, so the cache
                // restarts from version 0.
                if (cache.CurrentVersion() > versionCounts.CurrentVersion)
                {
                    cache.SetVersion(0L);
                }
                while (itemLimit > 0)
                {
                    tracer.WriteLine("Get " + offset + " / " + (offset + itemLimit));
                    List<ElneRel.SmartDispo.BusinessObjects.EntityBase> page = cache.Get(cache.CurrentVersion(), true, offset, itemLimit);
                    // A null or empty page stops paging early. SetVersion below still runs, so any
                    // rows still missing are caught only by the count check.
                    if ((page == null) || (page.Count <= 0))
                    {
                        break;
                    }
                    this._db.Lock();
                    tracer.WriteLine("Insert to DB");
                    changedEntities.AddRange(cache.Insert(page));
                    tracer.WriteLine("Insert to DB done");
                    this._db.Unlock();
                    // The offset moves by the rows actually returned, so a short page only shifts
                    // the next request.
                    offset += page.Count;
                    itemLimit = Math.Min(ObjectsPerCall, (int) (counts.Count - offset));
                }
                if (changedEntities.Count > 0)
                {
                    changed = true;
                }
                // Reached only when Count was above 0; with nothing to fetch, the cache's version
                // is left as it is.
                cache.SetVersion(versionCounts.CurrentVersion);
                tracer.IndentLevel--;
            }
            // The count check also runs when Count is 0. For example, 95 local rows against a
            // server TotalCount of 100 starts a full reload.
            this._db.Lock();
            int count = cache.GetCount();
            this._db.Unlock();
            if (counts.TotalCount != count)
            {
                tracer.WriteLine("Full UpdateCache " + cache.TableName());
                changedEntities.Clear();
                offset = 0;
                itemLimit = Math.Min(ObjectsPerCall, (int) counts.TotalCount);
                this._db.Lock();
                // The table is emptied before re-reading. If Clear returns false, no reload
                // happens and the same check comes back on the next pass.
                bool cleared = cache.Clear();
                this._db.Unlock();
                if (cleared)
                {
                    tracer.IndentLevel++;
                    while (itemLimit > 0)
                    {
                        tracer.WriteLine("Get " + offset);
                        // Version -1 with false asks for the table from the start rather than
                        // since a version, and paging follows TotalCount.
                        List<ElneRel.SmartDispo.BusinessObjects.EntityBase> page = cache.Get(-1L, false, offset, itemLimit);
                        if (page.Count == 0)
                        {
                            break;
                        }
                        this._db.Lock();
                        tracer.WriteLine("Insert to DB");
                        changedEntities.AddRange(cache.Insert(page));
                        tracer.WriteLine("Insert to DB done");
                        this._db.Unlock();
                        offset += page.Count;
                        itemLimit = Math.Min(ObjectsPerCall, (int) (counts.TotalCount - offset));
                    }
                    if (changedEntities.Count > 0)
                    {
                        changed = true;
                    }
                    tracer.IndentLevel--;
                }
            }
            // No Trigger runs during the first pass, so the initial filling raises no events.
            if (changed && this.IsInitialRunDone)
            {
                // The name is lowered before comparing, so the Asset table, whatever its case, is
                // the one whose entities go to Trigger without DecryptAttributes.
                if (cache.TableName().ToLower() != "asset")
                {
                    ServiceBase.DecryptAttributes(changedEntities);
                }
                cache.Trigger(changedEntities);
            }
        }

        /// <summary>
        /// Builds the entity caches once, and each cache is given this DataCache. The list order is
        /// the order in which the loop updates them. Tables in the loop's version list that have no
        /// cache here, such as AssetTimestamp or ServiceTask, are handled by the dedicated code in
        /// the loop.
        /// </summary>
        private void createCaches()
        {
            this.entityCaches = new List<EntityCacheBase>();
            this.entityCaches.Add(new ConfigurationCache(this));
            this.entityCaches.Add(new UserGroupCache(this));
            this.entityCaches.Add(new UserCache(this));
            this.entityCaches.Add(new AssetTypeCache(this));
            this.entityCaches.Add(new AttributeTypeCache(this));
            this.entityCaches.Add(new AttributeGroupCache(this));
            this.entityCaches.Add(new TrackerTypeCache(this));
            this.entityCaches.Add(new CategoryCache(this));
            this.entityCaches.Add(new AssetCache(this));
            this.entityCaches.Add(new LocationCache(this));
            this.entityCaches.Add(new TrackerCache(this));
            this.entityCaches.Add(new OrderCache(this));
            this.entityCaches.Add(new DeliveryCache(this));
            this.entityCaches.Add(new OrderItemCache(this));
            this.entityCaches.Add(new DeliveryItemCache(this));
            this.entityCaches.Add(new FormCache(this));
            this.entityCaches.Add(new ServiceTypeCache(this));
            this.entityCaches.Add(new AssetTimestampRowCache(this));
            this.entityCaches.Add(new OrganizationalUnitCache(this));
            this.entityCaches.Add(new EmployeeCache(this));
            this.entityCaches.Add(new EnumerationsCache(this));
            this.entityCaches.Add(new CrewCache(this));
            this.entityCaches.Add(new WorkTimeShiftCache(this));
        }
    }
}
