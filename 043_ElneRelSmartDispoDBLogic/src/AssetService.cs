namespace ElneRel.SmartDispo.DBLogic
{
    using ElneRel.SmartDispo.BusinessObjects;
    using System;
    using PELLERIX.Common;
    using System.Collections.Generic;


    /// <summary>
    /// Enables raw access to the Database
    /// </summary>
    public class AssetService : ServiceBase
    {
        #region --- Constructor ---

        /// <summary>
        /// ctor a new instance of AssetService
        /// </summary>
        public AssetService() : base(true, true)
        {
        }

        /// <summary>
        /// ctor a new instance of AssetService
        /// </summary>
        /// <param name="sb"></param>
        public AssetService(ServiceBase sb) : base(sb)
        { }

        /// <summary>
        /// Lets code inside this assembly build the service on a given Database and BOReader
        /// instead of the ones chosen by the base class.
        /// </summary>
        internal AssetService(Database db, BOReader reader)
            : base(db, reader)
        { }
        #endregion

        #region --- Location ---

        /// <summary>
        /// Gets a requested Location.
        /// </summary>
        /// <param name="locID"></param>
        /// <returns></returns>
        public Location GetLocation(long locID)
        {
            // Only the first match is returned. If the reader yields three entries, the other two
            // are dropped, and an empty list gives null.
            var li = GetLocations(locID, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a requested Location.
        /// </summary>
        /// <param name="importKey"></param>
        /// <returns></returns>
        public Location GetLocation(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            var li = GetLocations(null, importKey, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all Locations.
        /// </summary>
        /// <param name="locID"></param>
        /// <param name="importKey"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<Location> GetLocations(long? locID, string importKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
        List<Location> liRet = new List<Location>();
            // Every Reader call happens between Lock and Unlock. The finally guarantees Unlock
            // even when the reader throws, so a failed lookup cannot leave the lock held.
            DB.Lock();
            try
            {
                liRet = Reader.GetLocationCaches(locID, version);
                liRet = WithImportKey(liRet, importKey);
            }
            finally
            {
                DB.Unlock();
            }
            return liRet;
        }
        #endregion
        #region --- Asset ---

        /// <summary>
        /// Gets a requested Asset by its AssetID.
        /// </summary>
        /// <param name="assetID"></param>
        /// <returns></returns>
        public Asset GetAsset(long assetID)
        {
            // includeArchived is passed as true, so this single lookup does not exclude archived
            // assets. An empty result gives null.
            var li = GetAssets(assetID, null, null, false, true, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a requested Asset by its ImportKey.
        /// </summary>
        /// <param name="importKey"></param>
        /// <returns></returns>
        public Asset GetAsset(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            var li = GetAssets(null, null, importKey, false, true, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of Assets.
        /// </summary>
        /// <param name="assetID"></param>
        /// <param name="version"></param>
        /// <param name="importKey"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<Asset> GetAssets(long? assetID, long? version, string importKey, bool includeDeleted, bool includeArchived, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Asset> liRet = null;

            // The lock covers both branches. Unlock in the finally runs whichever branch was taken
            // and whether or not it threw.
            DB.Lock();
            try
            {
                // When an ID is given, only the single cached record is read, and version and
                // includeArchived play no part. A missing record gives an empty list rather than
                // null, so callers can always test Count.
                if (assetID.HasValue)
                {
                    Asset aRet = Reader.GetAssetCache(assetID.Value);
                    liRet = new List<Asset>();
                    if (aRet != null)
                        liRet.Add(aRet);
                }
                else
                {
                    liRet = Reader.GetAssetCaches(assetID, version,includeArchived);
                    liRet = WithImportKey(liRet, importKey);
                }
            }
            finally
            {
                DB.Unlock();
            }

            return liRet;
        }
        #endregion

        #region --- AssetAvailability ---

        /// <summary>
        /// Gets a requested AssetAvailability by its AssetAvailabilityID.
        /// </summary>
        /// <param name="assetAvailabilityID"></param>
        /// <returns></returns>
        public AssetAvailability GetAssetAvailability(long assetAvailabilityID)
        {
            // Only the first match is returned, with its documents and attributes already
            // attached. An empty result gives null.
            var li = GetAssetAvailabilities(assetAvailabilityID, null, null, null, null, null, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of AssetAvailability.
        /// </summary>
        /// <param name="assetAvailabilityID"></param>
        /// <param name="assetID"></param>
        /// <param name="locationID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="groupID"></param>
        /// <param name="currentAvailable"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<AssetAvailability> GetAssetAvailabilities(long? assetAvailabilityID, long? assetID, long? locationID, 
            DateTime? startDate, DateTime? endDate, long? groupID, bool? currentAvailable, long? version, bool includeDeleted, 
            List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<AssetAvailability> liRet = null;

            DB.Lock();
            try
            {
                liRet = Reader.GetAssetAvailabilities(assetAvailabilityID, assetID,
                locationID, startDate, endDate, groupID, currentAvailable, null,
                version, includeDeleted, orderBy, limit);

                // Each entry costs two more reader calls, all made while the lock is held, so a
                // large result keeps the lock for longer. If a reader call throws partway through,
                // the finally still releases the lock.
                foreach (AssetAvailability asset in liRet)
                {
                    // The code passed here must match the one passed to GetAttributes on the next
                    // line, so documents and attributes are read for the same kind of owner. Each
                    // entity type in this class uses its own code, and the pair must change
                    // together.
                    asset.Documents = Reader.GetDocuments(null, asset.AssetAvailabilityID, 23).ToObservableCollection();
                    asset.Attributes = Reader.GetAttributes(asset.AssetAvailabilityID, 23);

                }
            }
            finally
            {
                DB.Unlock();
            }

            return liRet;
        }
        #endregion

        #region --- AssetTimestamp ---

        /// <summary>
        /// Gets a requested AssetTimestamp by its AssetTimestampID.
        /// </summary>
        /// <param name="assetTimestampID"></param>
        /// <returns></returns>
        public AssetTimestamp GetAssetTimestamp(long assetTimestampID)
        {
            var li = GetAssetTimestamps(assetTimestampID, null, null, null, null, false, null, null);
            // Both checks are needed because each returned group holds its own Timestamps list, so
            // a matching group can still be empty. An empty result or an empty first group gives
            // null. Otherwise only the first entry of the first group comes back.
            if (li.Count > 0 && li[0].Timestamps.Count > 0)
                return li[0].Timestamps[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of AssetTimestamps.
        /// </summary>
        /// <param name="limit"></param>
        /// <param name="assetTimestampID"></param>
        /// <param name="assetIDs"></param>
        /// <param name="startTimestamp"></param>
        /// <param name="endTimestamp"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<AssetTimestamps> GetAssetTimestamps(long? assetTimestampID, List<long> assetIDs, DateTime? startTimestamp, DateTime? endTimestamp, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<AssetTimestamps> liRet = null;

            DB.Lock();
            try
            {
                liRet = Reader.GetAssetTimestamps(assetTimestampID, assetIDs, startTimestamp, endTimestamp, version, includeDeleted, orderBy, limit);
            }
            finally
            {
                DB.Unlock();
            }

            return liRet;
        }
        #endregion

        #region --- AssetTimestampRow ---

        /// <summary>
        /// Gets a requested AssetTimestampRow by its AssetTimestampRowID.
        /// </summary>
        /// <param name="assetTimestampRowID"></param>
        /// <returns></returns>
        public AssetTimestampRow GetAssetTimestampRow(long assetTimestampRowID)
        {
            // Returns the first row for that ID, or null when nothing matches.
            var li = GetAssetTimestampRows(assetTimestampRowID, null, null, false, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets AssetTimestampRow from AssetID.
        /// </summary>
        /// <param name="assetID"></param>
        /// <returns></returns>
        public AssetTimestampRow GetAssetTimestampRowFromAssetID(long assetID)
        {
            // Several rows may exist for one asset. Only the first one the reader returns is used,
            // so the result depends on the reader's ordering.
            var li = GetAssetTimestampRows(null, assetID, null, false, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of AssetTimestampRows.
        /// </summary>
        /// <param name="assetTimestampRowID"></param>
        /// <param name="assetID"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<AssetTimestampRow> GetAssetTimestampRows(long? assetTimestampRowID, long? assetID, long? version, bool includeDeleted, SelectLimit limit)
        {
            List<AssetTimestampRow> liRet = null;

            DB.Lock();
            try
            {
                liRet = Reader.GetAssetTimestampRow(assetTimestampRowID, assetID, version, includeDeleted, limit);
            }
            finally
            {
                DB.Unlock();
            }

            return liRet;
        }
        #endregion

        #region --- Delivery ---

        /// <summary>
        /// Gets a requested Delivery by its DeliveryID.
        /// </summary>
        /// <param name="deliveryID"></param>
        /// <returns></returns>
        public Delivery GetDelivery(long deliveryID)
        {
            // Single lookups always load the delivery items, so DeliveryItems is set whenever the
            // delivery exists.
            var li = GetDeliveries(deliveryID, null, true, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of Deliveries.
        /// </summary>
        /// <param name="deliveryID"></param>
        /// <param name="startDeliveryTime"></param>
        /// <param name="includeItems"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<Delivery> GetDeliveries(long? deliveryID, DateTime? startDeliveryTime, bool includeItems, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Delivery> liRet = null;

            DB.Lock();
            try
            {
                // With a deliveryID, only that cached delivery is read, and startDeliveryTime and
                // version are not used. A missing delivery gives an empty list, never null.
                if (deliveryID.HasValue)
                {
                    liRet = new List<Delivery>();
                    Delivery dRet = Reader.GetDeliveryCache(deliveryID.Value);
                    if (dRet != null)
                    {
                        // With includeItems false, DeliveryItems is set to null, not to an empty
                        // collection, so callers must null-check it. This replaces any value the
                        // cached delivery already held.
                        dRet.DeliveryItems = includeItems ? Reader.GetDeliveryItemCaches(dRet.DeliveryID, null).ToObservableCollection() : null;
                        liRet.Add(dRet);
                    }
                }
                else
                {
                    liRet = Reader.GetDeliveryCaches(startDeliveryTime, version);

                    foreach (Delivery delivery in liRet)
                        delivery.DeliveryItems = includeItems ? Reader.GetDeliveryItemCaches(delivery.DeliveryID, null).ToObservableCollection() : null;
                }
            }
            finally
            {
                DB.Unlock();
            }

            return liRet;
        }
        #endregion

        #region --- DeliveryItem ---

        /// <summary>
        /// Gets a requested DeliveryItem by its DeliveryItemID.
        /// </summary>
        /// <param name="deliveryItemID"></param>
        /// <returns></returns>
        public DeliveryItem GetDeliveryItem(long deliveryItemID)
        {
            var li = GetDeliveryItems(deliveryItemID, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of DeliveryItems.
        /// </summary>
        /// <param name="deliveryItemID"></param>
        /// <param name="deliveryID"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<DeliveryItem> GetDeliveryItems(long? deliveryItemID, long? deliveryID, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<DeliveryItem> liRet = null;

            DB.Lock();
            try
            {
                // With a deliveryItemID, deliveryID and version are not used. A missing item gives
                // an empty list.
                if (deliveryItemID.HasValue)
                {
                    DeliveryItem dRet = Reader.GetDeliveryItemCache(deliveryItemID.Value);

                    liRet = new List<DeliveryItem>();
                    if (dRet != null)
                        liRet.Add(dRet);
                }
                else
                {
                    liRet = Reader.GetDeliveryItemCaches(deliveryID,version);
                }
            }
            finally
            {
                DB.Unlock();
            }
            return liRet;
        }
        #endregion
        #region --- Inventory ---

        /// <summary>
        /// Gets a requested Inventory by its InventoryID.
        /// </summary>
        /// <param name="inventoryID"></param>
        /// <param name="includeItems"></param>
        /// <param name="includeTimestamps"></param>
        /// <returns></returns>
        public Inventory GetInventory(long inventoryID, bool includeItems, bool includeTimestamps)
        {
            // Both flags pass straight through. Asking for timestamps without items loads neither.
            var li = GetInventories(inventoryID, includeItems, includeTimestamps, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }
        /// <summary>
        /// Gets a requested Inventory by its ImportKey.
        /// </summary>
        /// <param name="importKey"></param>
        /// <param name="includeItems"></param>
        /// <param name="includeTimestamps"></param>
        /// <returns></returns>
        public Inventory GetInventory(string importKey, bool includeItems, bool includeTimestamps)
        {
            var li = GetInventories(null, includeItems, includeTimestamps, null, importKey, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of Inventories.
        /// </summary>
        /// <param name="inventoryID"></param>
        /// <param name="includeItems"></param>
        /// <param name="includeTimestamps"></param>
        /// <param name="version"></param>
        /// <param name="importKey"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<Inventory> GetInventories(long? inventoryID, bool includeItems, bool includeTimestamps, long? version, string importKey, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Inventory> liRet = null;

            DB.Lock();
            try
            {
                liRet = Reader.GetInventories(inventoryID, importKey, version, includeDeleted, orderBy, limit);

                // Each inventory costs five reader calls under the lock, four fixed and one more
                // for items when includeItems is set. A list of 20 inventories means up to 100
                // reads before Unlock.
                foreach (var i in liRet)
                {
                    i.Documents = Reader.GetDocuments(null, i.InventoryID, 24).ToObservableCollection();
                    i.Attributes = Reader.GetAttributes(i.InventoryID, 24);
                    i.TrackerTypes = Reader.GetInventoryTrackerTypes(i.InventoryID).ToObservableCollection();
                    i.Users = Reader.GetInventory_Users(i.InventoryID).ToObservableCollection();
                    if (includeItems)
                    {
                        // includeTimestamps only matters when includeItems is true. With
                        // includeItems false, Items is not assigned here at all and keeps whatever
                        // value the reader gave it.
                        if (includeTimestamps)
                            i.Items = Reader.GetInventoryItemsWithTimestamps(i.InventoryID).ToObservableCollection();
                        else
                            i.Items = Reader.GetInventoryItems(i.InventoryID).ToObservableCollection();
                    }
                }
            }
            finally
            {
                DB.Unlock();
            }
            
            return liRet;
        }
        #endregion

        #region --- Order ---

        /// <summary>
        /// Gets a requested Order by its OrderID.
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public Order GetOrder(long orderID)
        {
            // Single lookups always load the order items, so OrderItems is set whenever the order
            // exists.
            var li = GetOrders(orderID, null, null, null, true, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of Orders.
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="completed"></param>
        /// <param name="startCompletedAt"></param>
        /// <param name="selectTemplates"></param>
        /// <param name="includeOrderItems"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<Order> GetOrders(long? orderID, bool? completed, DateTime? startCompletedAt, bool? selectTemplates, bool includeOrderItems, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Order> liRet = null;

            DB.Lock();
            try
            {
                // With an orderID, completed, startCompletedAt, selectTemplates and version are
                // not used. A missing order gives an empty list, never null.
                if (orderID.HasValue)
                {
                    liRet = new List<Order>();
                    var oRet = Reader.GetOrderCache(orderID.Value);
                    if (oRet != null)
                    {
                        // Same rule as for deliveries: without includeOrderItems the property
                        // becomes null, not an empty collection.
                        oRet.OrderItems = includeOrderItems ? Reader.GetOrderItemCaches(oRet.OrderID, null).ToObservableCollection()
                            : null;
                        liRet.Add(oRet);
                    }
                }
                else
                {
                    liRet = Reader.GetOrderCaches(completed, startCompletedAt, selectTemplates,version);

                    foreach (Order order in liRet)
                        order.OrderItems = includeOrderItems ? Reader.GetOrderItemCaches(order.OrderID, null).ToObservableCollection() : null;

                }
            }
            finally
            {
                DB.Unlock();
            }
            return liRet;
        }
        #endregion

        #region --- OrderItem ---

        /// <summary>
        /// Gets a requested OrderItem by its OrderItemID.
        /// </summary>
        /// <param name="orderItemID"></param>
        /// <returns></returns>
        public OrderItem GetOrderItem(long orderItemID)
        {
            var li = GetOrderItems(orderItemID, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of OrderItems.
        /// </summary>
        /// <param name="orderItemID"></param>
        /// <param name="orderID"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<OrderItem> GetOrderItems(long? orderItemID, long? orderID, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<OrderItem> liRet = null;

            DB.Lock();
            try
            {
                // With an orderItemID, orderID and version are not used. A missing item gives an
                // empty list.
                if (orderItemID.HasValue)
                {
                    liRet = new List<OrderItem>();
                    OrderItem oiRet = Reader.GetOrderItemCache(orderItemID.Value);
                    if (oiRet != null)
                        liRet.Add(oiRet);
                }
                else
                {
                    liRet = Reader.GetOrderItemCaches(orderID, version);
                }
            }
            finally
            {
                DB.Unlock();
            }
            return liRet;
        }
        #endregion

        #region --- ServiceReport ---

        #region --- Methods ---

        /// <summary>
        /// Gets a requested Count of open/closed Reports
        /// </summary>
        /// <param name="openCount"></param>
        /// <param name="closedCount"></param>
        public void GetServiceReportCounts(out int openCount, out int closedCount)
        {
            Reader.GetServiceReportCounts(out openCount, out closedCount);
        }
        #endregion
        /// <summary>
        /// Gets a requested ServiceReport by its ReportID.
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        public ServiceReport GetServiceReport(long reportID)
        {
            var li = GetServiceReports(reportID, null, null, null, false, null, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of ServiceReports.
        /// </summary>
        /// <param name="taskID"></param>
        /// <param name="onlyOpen"></param>
        /// <param name="version"></param>
        /// <param name="importKey"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="filter"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<ServiceReport> GetServiceReports(long? taskID,bool? onlyOpen, long? version, string importKey, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy, SelectLimit limit)
        {
            // Lock is taken before the try so that the finally only runs Unlock once the lock is
            // actually held. If Lock itself throws, there is nothing to release.
            DB.Lock();
            List<ServiceReport> liRet = null;
            try
            {
                 liRet = Reader.GetServiceReports(taskID,onlyOpen, importKey, version, includeDeleted, filter, orderBy, limit);

                // Two or three extra reader calls per report run under the lock: documents,
                // attributes, and the linked task when there is one.
                foreach (ServiceReport report in liRet)
                {
                    report.Documents = Reader.GetDocuments(null, report.ServiceReportID, 26).ToObservableCollection();
                    report.Attributes = Reader.GetAttributes(report.ServiceReportID, 26);
                    // The cast below relies on this check. A report without a ServiceTaskID keeps
                    // whatever ServiceTask value the reader gave it.
                    if (report.ServiceTaskID != null)
                    {
                        report.ServiceTask = Reader.GetServiceTask((long)report.ServiceTaskID);
                    }
                }
            }
            finally
            {
                DB.Unlock();
            }

            return liRet;
        }
        #endregion

        #region --- ServiceTask ---

        /// <summary>
        /// Gets a requested ServiceTask by its TaskID.
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public ServiceTask GetServiceTask(long taskID)
        {
            var li = GetServiceTasks(taskID, null, null, null, null, false, null, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a requested ServiceTask by its ImportKey.
        /// </summary>
        /// <param name="importKey"></param>
        /// <returns></returns>
        public ServiceTask GetServiceTask(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            var li = GetServiceTasks(null, null, null, null, importKey, false, null, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of ServiceTasks.
        /// </summary>
        /// <param name="taskID"></param>
        /// <param name="assetID"></param>
        /// <param name="onlyOpen"></param>
        /// <param name="version"></param>
        /// <param name="importKey"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="filter"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<ServiceTask> GetServiceTasks(long? taskID, long? assetID, bool? onlyOpen, long? version, string importKey, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy, SelectLimit limit)
        {
            DB.Lock();
            List<ServiceTask> liRet = null;
            try
            {
                liRet = Reader.GetServiceTasks(taskID, assetID,onlyOpen, importKey, version, includeDeleted, filter, orderBy, limit);

                // Three extra reader calls per task run under the same lock, so the lock time
                // grows with the number of tasks returned.
                foreach (ServiceTask task in liRet)
                {
                    task.Documents = Reader.GetDocuments(null, task.ServiceTaskID, 21).ToObservableCollection();
                    task.Attributes = Reader.GetAttributes(task.ServiceTaskID, 21);
                    task.Conditions = Reader.GetServiceTask_Conditions(task.ServiceTaskID);
                }
            }
            finally
            {
                DB.Unlock();
            }
            return liRet;
        }
        #endregion

        #region --- Tracker ---

        /// <summary>
        /// Gets a requested Tracker by its TrackerID.
        /// </summary>
        /// <param name="trackerID"></param>
        /// <returns></returns>
        public Tracker GetTracker(long trackerID)
        {
            // Returns the first tracker of the list, or null when the list is empty.
            var li = GetTrackers(trackerID, null, null, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a requested Tracker by its Identifier.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Tracker GetTracker(string identifier, long? type)
        {
            // Returns the first tracker of the list, or null when the list is empty.
            var li = GetTrackers(null, identifier, type, null, null, false, null, null);
            if (li.Count > 0)
                return li[0];
            else
                return null;
        }

        /// <summary>
        /// Gets all, or a requested subset of Trackers.
        /// </summary>
        /// <param name="trackerID"></param>
        /// <param name="identifier"></param>
        /// <param name="type"></param>
        /// <param name="importKey"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <param name="orderBy"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<Tracker> GetTrackers(long? trackerID, string identifier, long? type, string importKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            DB.Lock();
            List<Tracker> liRet = null;
            try
            {
                liRet = Reader.GetTrackerCaches(trackerID,version);
                liRet = WithImportKey(liRet, importKey);
                if (!String.IsNullOrEmpty(identifier))
                    liRet = liRet.FindAll(t => t.TrackerIdentifier == identifier && (type == null || t.TrackerTypeID == type));
            }
            finally
            {
                DB.Unlock();
            }
            return liRet;
        }
        #endregion
    }
}
