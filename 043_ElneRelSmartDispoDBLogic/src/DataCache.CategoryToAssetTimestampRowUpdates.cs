using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using PELLERIX.Common;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;


namespace ElneRel.SmartDispo.DBLogic
{
    public partial class DataCache : PropertyNotifyBase, System.IDisposable
    {
        #region <Category>

        /// <summary>
        /// Updates the local cached version of the passed Category. Manages the transaction itself when requested.
        /// </summary>
        /// <param name="c">Category to update.</param>
        /// <param name="useTX">True to use transaction management, false otherwise.</param>
        private int updateCategory(Category c, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            // Every exception inside this block is swallowed and turns into a 0 result. A failing
            // entry therefore never aborts the surrounding batch in InsertCategoriesToCache.
            try
            {
                // A Status of 99 marks an entry removed on the server. It is deleted from the
                // cache whatever its version, and the result of the delete is not checked, so the
                // path returns -1 even when no cached row existed.
                if (c.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteCategoryCache(c);
                    if (useTX) _db.CommitTransaction();
                    // Callers read any non-zero result as a change: -1 for a removal, 1 for a
                    // replacement, 0 for no change or a failure.
                    return -1;
                }

                // Do not reload the category when the cached version is current.
                if (_reader.GetVersion("CategoryCache", "CategoryID", c.CategoryID) != c.Version)
                {
                    // Delete the existing category
                    if (_reader.DeleteCategoryCache(c))
                    {
                        // Insert the new category into cache
                        if (_reader.InsertCategoryCache(c))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The row is replaced by delete-then-insert, never updated in place.
                            // An insert is attempted only after the delete reports success. If
                            // either step reports false, control falls through to the rollback and
                            // 0.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // This point is reached when the versions already match, when delete or insert reports
            // false, or when an exception was swallowed. With useTX false nothing is rolled back
            // here, and the caller's transaction alone decides what is kept.
            if (useTX) _db.RollbackTransaction();
            // A result of 0 does not distinguish "already current" from "failed".
            return 0;
        }

        /// <summary>
        /// Iterates over categories and inserts or updtes them to cache.
        /// </summary>
        /// <param name="categories">The category list to insert or update.</param>
        /// <returns>The list of categories with new or deleted categories.</returns>
        private List<Category> InsertCategoriesToCache(List<Category> categories)
        {
            // The list collects both replaced entries (1) and removed entries (-1). Callers
            // receive an empty list when nothing changed and null when the batch itself threw.
            List<Category> retList = new List<Category>();

            // One transaction spans the whole batch. updateCategory is called with useTX false so
            // that it neither begins nor commits a nested transaction.
            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < categories.Count; listCount++)
                {
                    Category c = categories[listCount];
                    // Entries are handled in list order. For a duplicate CategoryID, the second
                    // entry's version is compared against the row the first one just wrote, so an
                    // equal version yields 0 and is not listed twice.
                    if (updateCategory(c, false) != 0)
                        retList.Add(c);
                }
                // Entries whose update returned 0 because of a swallowed exception are still
                // committed together with the successful ones.
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                // Only exceptions thrown outside updateCategory reach this handler, such as a null
                // list or a failing commit. The handler discards all results of the batch.
                tracer.Fail("DataCache::InsertCategoryToCache: " + e.Message, e.StackTrace);
                // The null result tells callers that the batch failed. This differs from an empty
                // list, which means nothing needed changing.
                retList = null;
            }

            // The rollback is skipped on success because of the return inside the try block.
            _db.RollbackTransaction();
            return retList;
        }
        #endregion
        #region <OrganizationalUnit>

        /// <summary>
        /// This is the single-entry entry point. It manages its own transaction and tells listeners
        /// about the change. The batch method below sends no notification itself.
        /// </summary>
        internal int UpdateOrganizationalUnit(OrganizationalUnit c)
        {
            // The transaction is committed or rolled back before any listener is called, so
            // listeners never see uncommitted state.
            int changed = updateOrganizationalUnit(c, true);
            // Removals (-1) and replacements (1) are both announced. Unchanged or failed entries
            // (0) are not announced.
            if (changed != 0 && _onOrganizationalUnitsChanged != null)
                CallDispatcherDelegate(_onOrganizationalUnitsChanged, new object[] { new List<EntityBase>() { c } }, DispatcherPriority.Normal);

            // The dispatcher call hands the single entry to listeners wrapped in a one-element
            // list, in the same shape a batch change would use.
            return changed;
        }

        /// <summary>
        /// Updates the local cached version of the passed OrganizationalUnit. Manages the transaction itself when requested.
        /// </summary>
        /// <param name="c">OrganizationalUnit to update.</param>
        /// <param name="useTX">True to use transaction management, false otherwise.</param>
        private int updateOrganizationalUnit(OrganizationalUnit c, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 means the entry is deleted unconditionally. The delete result is
                // ignored and -1 is returned.
                if (c.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteOrganizationalUnitCache(c);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the organizational unit when the cached version is current.
                if (_reader.GetVersion("OrganizationalUnitCache", "OrganizationalUnitID", c.OrganizationalUnitID) != c.Version)
                {
                    // Delete the existing organizational unit
                    if (_reader.DeleteOrganizationalUnitCache(c))
                    {
                        // Insert the new organizational unit into cache
                        if (_reader.InsertOrganizationalUnitCache(c))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The entry is replaced only after the delete succeeded and then the
                            // insert succeeded. If either reports false, the method rolls back and
                            // returns 0.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // A matching version, a false result from delete or insert, and a swallowed exception
            // all end here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over OrganizationalUnits and inserts or updtes them to cache.
        /// </summary>
        /// <param name="organizationalUnits">The OrganizationalUnit list to insert or update.</param>
        /// <returns>The list of OrganizationalUnits with new or deleted OrganizationalUnits.</returns>
        private List<OrganizationalUnit> InsertOrganizationalUnitsToCache(List<OrganizationalUnit> organizationalUnits)
        {
            // The list holds entries that were replaced or removed. It is null only when the batch
            // itself threw.
            List<OrganizationalUnit> retList = new List<OrganizationalUnit>();

            // The batch owns the only transaction, and each entry is updated with useTX false.
            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < organizationalUnits.Count; listCount++)
                {
                    OrganizationalUnit c = organizationalUnits[listCount];
                    // Per-entry exceptions are swallowed inside updateOrganizationalUnit, so the
                    // loop continues past a failing entry.
                    if (updateOrganizationalUnit(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                // This handler is reached only by failures outside the per-entry update, for
                // example a null list or a failed commit.
                tracer.Fail("DataCache::InsertOrganizationalUnitToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }
        #endregion
        #region <Configuration>

        /// <summary>
        /// This method commits or rolls back first and then notifies configuration listeners for
        /// both a removal and a replacement.
        /// </summary>
        internal int UpdateConfiguration(Configuration c)
        {
            int changed = updateConfiguration(c, true);
            if (changed != 0 && _onConfigurationsChanged != null)
                CallDispatcherDelegate(_onConfigurationsChanged, new object[] { new List<EntityBase>() { c } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal (Status 99), 1 for a replacement and 0 otherwise. It
        /// begins and ends a transaction only when useTX is true.
        /// </summary>
        private int updateConfiguration(Configuration c, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 deletes the cached configuration regardless of version, and the delete
                // result is not checked.
                if (c.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteConfigurationCache(c);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the configuration when the cached version is current.
                if (_reader.GetVersion("ConfigurationCache", "ConfigurationID", c.ConfigurationID) != c.Version)
                {
                    // Delete the existing configuration
                    if (_reader.DeleteConfigurationCache(c))
                    {
                        // Insert the new configuration into cache
                        if (_reader.InsertConfigurationCache(c))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The replacement is delete-then-insert and is committed only if both
                            // steps report true.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // Exceptions from the block above are swallowed and end here with a 0 result.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over configurations and inserts or updtes them to cache.
        /// </summary>
        /// <param name="configs">The configuration list to insert or update.</param>
        /// <returns>The list of configurations with new or deleted configurations.</returns>
        private List<Configuration> InsertConfigurationsToCache(List<Configuration> configs)
        {
            // The list collects changed and removed configurations. The method returns null when
            // the batch throws and an empty list when nothing changed.
            List<Configuration> retList = new List<Configuration>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < configs.Count; listCount++)
                {
                    Configuration c = configs[listCount];
                    // A configuration that fails individually yields 0 and is left out of the
                    // list, while the rest of the batch still commits.
                    if (updateConfiguration(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertConfigurationToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <Location>

        /// <summary>
        /// This method notifies location listeners after the transaction has ended, for both
        /// removals and replacements.
        /// </summary>
        internal int UpdateLocation(Location l)
        {
            int changed = updateLocation(l, true);
            if (changed != 0 && _onLocationsChanged != null)
                CallDispatcherDelegate(_onLocationsChanged, new object[] { new List<EntityBase>() { l } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 for no change or failure.
        /// The transaction is managed here only when useTX is true.
        /// </summary>
        private int updateLocation(Location l, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 removes the cached location unconditionally.
                if (l.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteLocationCache(l);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the location when the cached version is current.
                if (_reader.GetVersion("LocationCache", "LocationID", l.LocationID) != l.Version)
                {
                    // Delete the existing location
                    if (_reader.DeleteLocationCache(l))
                    {
                        // Insert the new location into cache
                        if (_reader.InsertLocationCache(l))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The location is reinserted only after its delete succeeded.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // Swallowed exceptions, matching versions and failed steps all end here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over locations and inserts or updtes them to cache.
        /// </summary>
        /// <param name="locations">The location list to insert or update.</param>
        /// <returns>The list of locations with new or deleted locations.</returns>
        private List<Location> InsertLocationsToCache(List<Location> locations)
        {
            // An empty input list yields an empty transaction and an empty result. A null list
            // yields null after the trace and rollback.
            List<Location> retList = new List<Location>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < locations.Count; listCount++)
                {
                    Location c = locations[listCount];
                    // Per-entry failures yield 0 and are not collected, and the batch continues.
                    if (updateLocation(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertLocationToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <Tracker>

        /// <summary>
        /// This method notifies tracker listeners once the single-entry transaction has finished,
        /// for any non-zero result.
        /// </summary>
        internal int UpdateTracker(Tracker t)
        {
            int changed = updateTracker(t, true);
            if (changed != 0 && _onTrackersChanged != null)
                CallDispatcherDelegate(_onTrackersChanged, new object[] { new List<EntityBase>() { t } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 otherwise. With useTX
        /// false, it relies on the caller's transaction.
        /// </summary>
        private int updateTracker(Tracker t, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 deletes the cached tracker regardless of version.
                if (t.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteTrackerCache(t);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the tracker when the cached version is current.
                if (_reader.GetVersion("TrackerCache", "TrackerID", t.TrackerID) != t.Version)
                {
                    // Delete the existing tracker
                    if (_reader.DeleteTrackerCache(t))
                    {
                        // Insert the new tracker into cache
                        if (_reader.InsertTrackerCache(t))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The insert is attempted only after the delete reports success.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // A matching version, a failed step or a swallowed exception ends here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over trackers and inserts or updtes them to cache.
        /// </summary>
        /// <param name="trackers">The tracker list to insert or update.</param>
        /// <returns>The list of trackers with new or deleted trackers.</returns>
        private List<Tracker> InsertTrackersToCache(List<Tracker> trackers)
        {
            // The list collects replaced and removed trackers. It is null only when the batch
            // itself throws.
            List<Tracker> retList = new List<Tracker>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < trackers.Count; listCount++)
                {
                    Tracker c = trackers[listCount];
                    // A failing tracker is swallowed inside updateTracker and does not stop the
                    // batch.
                    if (updateTracker(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertTrackerToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <AttributeGroup>

        /// <summary>
        /// This method notifies attribute group listeners for removals and replacements after the
        /// commit or rollback.
        /// </summary>
        internal int UpdateAttributeGroup(AttributeGroup ag)
        {
            int changed = updateAttributeGroup(ag, true);
            if (changed != 0 && _onAttributeGroupsChanged != null)
                CallDispatcherDelegate(_onAttributeGroupsChanged, new object[] { new List<EntityBase>() { ag } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 for no change or failure.
        /// </summary>
        private int updateAttributeGroup(AttributeGroup ag, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 removes the cached attribute group whatever its version.
                if (ag.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteAttributeGroupCache(ag);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the attributegroup when the cached version is current.
                if (_reader.GetVersion("AttributeGroupCache", "AttributeGroupID", ag.AttributeGroupID) != ag.Version)
                {
                    // Delete the existing attributegroup
                    if (_reader.DeleteAttributeGroupCache(ag))
                    {
                        // Insert the new attributegroup into cache
                        if (_reader.InsertAttributeGroupCache(ag))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The attribute group is committed only after both the delete and the
                            // insert report true.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // Swallowed exceptions and failed or skipped steps end here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over attribute groups and inserts or updtes them to cache.
        /// </summary>
        /// <param name="attributeGroups">The attribute group list to insert or update.</param>
        /// <returns>The list of attribute groups with new or deleted attribute groups.</returns>
        private List<AttributeGroup> InsertAttributeGroupsToCache(List<AttributeGroup> attributeGroups)
        {
            // The list holds changed and removed attribute groups. The method returns null when
            // the batch throws.
            List<AttributeGroup> retList = new List<AttributeGroup>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < attributeGroups.Count; listCount++)
                {
                    AttributeGroup c = attributeGroups[listCount];
                    // Attribute groups whose update returns 0 are left out of the list, and the
                    // batch still commits.
                    if (updateAttributeGroup(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertAttributeGroupToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <Order>

        /// <summary>
        /// This method notifies order listeners after the single-order transaction has ended, for
        /// any non-zero result.
        /// </summary>
        internal int UpdateOrder(Order o)
        {
            int changed = updateOrder(o, true);
            if (changed != 0 && _onOrdersChanged != null)
                CallDispatcherDelegate(_onOrdersChanged, new object[] { new List<EntityBase>() { o } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 otherwise. The
        /// transaction is managed here only when useTX is true.
        /// </summary>
        private int updateOrder(Order o, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 deletes the cached order unconditionally, and the delete result is not
                // checked.
                if (o.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteOrderCache(o);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the order when the cached version is current.
                if (_reader.GetVersion("OrderCache", "OrderID", o.OrderID) != o.Version)
                {
                    // Delete the existing order
                    if (_reader.DeleteOrderCache(o))
                    {
                        // Insert the new order into cache
                        if (_reader.InsertOrderCache(o))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The order is reinserted only after its delete succeeded, and only
                            // then committed.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // A matching version, a failed step or a swallowed exception ends here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over orders and inserts or updtes them to cache.
        /// </summary>
        /// <param name="orders">The order list to insert or update.</param>
        /// <returns>The list of orders with new or deleted orders.</returns>
        private List<Order> InsertOrdersToCache(List<Order> orders)
        {
            // The list collects replaced and removed orders. It is null when the batch throws.
            List<Order> retList = new List<Order>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < orders.Count; listCount++)
                {
                    Order c = orders[listCount];
                    // A failing order yields 0 and is skipped, while the other orders are still
                    // committed.
                    if (updateOrder(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertOrdersToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <OrderItem>

        /// <summary>
        /// This method notifies order item listeners for removals and replacements once the
        /// transaction is closed.
        /// </summary>
        internal int UpdateOrderItem(OrderItem o)
        {
            int changed = updateOrderItem(o, true);
            if (changed != 0 && _onOrderItemsChanged != null)
                CallDispatcherDelegate(_onOrderItemsChanged, new object[] { new List<EntityBase>() { o } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 for no change or failure.
        /// </summary>
        private int updateOrderItem(OrderItem o, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 removes the cached order item regardless of version.
                if (o.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteOrderItemCache(o);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the order item when the cached version is current.
                if (_reader.GetVersion("OrderItemCache", "OrderItemID", o.OrderItemID) != o.Version)
                {
                    // Delete the existing order item
                    if (_reader.DeleteOrderItemCache(o))
                    {
                        // Insert the new order item into cache
                        if (_reader.InsertOrderItemCache(o))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The order item is committed only when both the delete and the insert
                            // report true.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // All failures inside the try block are swallowed and end here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over order items and inserts or updtes them to cache.
        /// </summary>
        /// <param name="orderItems">The order item list to insert or update.</param>
        /// <returns>The list of order items with new or deleted order items.</returns>
        private List<OrderItem> InsertOrderItemsToCache(List<OrderItem> orderItems)
        {
            // The list holds changed and removed order items. It is null only on a batch-level
            // exception.
            List<OrderItem> retList = new List<OrderItem>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < orderItems.Count; listCount++)
                {
                    OrderItem c = orderItems[listCount];
                    // Per-item failures are swallowed, so the loop continues with the next item.
                    if (updateOrderItem(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertOrderItemsToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <Delivery>

        /// <summary>
        /// This method notifies delivery listeners after the commit or rollback, for any non-zero
        /// result.
        /// </summary>
        internal int UpdateDelivery(Delivery d)
        {
            int changed = updateDelivery(d, true);
            if (changed != 0 && _onDeliveriesChanged != null)
                CallDispatcherDelegate(_onDeliveriesChanged, new object[] { new List<EntityBase>() { d } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 otherwise. It relies on
        /// the caller's transaction when useTX is false.
        /// </summary>
        private int updateDelivery(Delivery d, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 deletes the cached delivery whatever its version.
                if (d.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteDeliveryCache(d);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the delivery when the cached version is current.
                if (_reader.GetVersion("DeliveryCache", "DeliveryID", d.DeliveryID) != d.Version)
                {
                    // Delete the existing delivery
                    if (_reader.DeleteDeliveryCache(d))
                    {
                        // Insert the new delivery into cache
                        if (_reader.InsertDeliveryCache(d))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The delivery is reinserted only after its delete succeeded.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // A matching version, a failed step or a swallowed exception ends here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over deliveries and inserts or updtes them to cache.
        /// </summary>
        /// <param name="deliveries">The delivery list to insert or update.</param>
        /// <returns>The list of deliveries with new or deleted deliveries.</returns>
        private List<Delivery> InsertDeliveriesToCache(List<Delivery> deliveries)
        {
            // The list collects replaced and removed deliveries. It is null when the batch throws.
            List<Delivery> retList = new List<Delivery>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < deliveries.Count; listCount++)
                {
                    Delivery c = deliveries[listCount];
                    // A failing delivery yields 0 and is left out, and the batch continues and
                    // commits.
                    if (updateDelivery(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertDeliveriesToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <DeliveryItem>

        /// <summary>
        /// This method notifies delivery item listeners once the single-item transaction has ended.
        /// </summary>
        internal int UpdateDeliveryItem(DeliveryItem d)
        {
            int changed = updateDeliveryItem(d, true);
            if (changed != 0 && _onDeliveryItemsChanged != null)
                CallDispatcherDelegate(_onDeliveryItemsChanged, new object[] { new List<EntityBase>() { d } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 for no change or failure.
        /// </summary>
        private int updateDeliveryItem(DeliveryItem d, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 removes the cached delivery item unconditionally.
                if (d.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteDeliveryItemCache(d);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the delivery item when the cached version is current.
                if (_reader.GetVersion("DeliveryItemCache", "DeliveryItemID", d.DeliveryItemID) != d.Version)
                {
                    // Delete the existing delivery item
                    if (_reader.DeleteDeliveryItemCache(d))
                    {
                        // Insert the new delivery item into cache
                        if (_reader.InsertDeliveryItemCache(d))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The delivery item is committed only after both the delete and the
                            // insert succeed.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // Swallowed exceptions and skipped or failed steps end here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over delivery items and inserts or updtes them to cache.
        /// </summary>
        /// <param name="deliveryItems">The delivery item list to insert or update.</param>
        /// <returns>The list of delivery items with new or deleted delivery items.</returns>
        private List<DeliveryItem> InsertDeliveryItemsToCache(List<DeliveryItem> deliveryItems)
        {
            // The list holds changed and removed delivery items. It is null on a batch-level
            // exception.
            List<DeliveryItem> retList = new List<DeliveryItem>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < deliveryItems.Count; listCount++)
                {
                    DeliveryItem c = deliveryItems[listCount];
                    // Delivery items whose update returns 0 are not collected, and the batch still
                    // commits.
                    if (updateDeliveryItem(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertDeliveryItemsToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <Form>

        /// <summary>
        /// This method notifies form listeners for removals and replacements after the transaction
        /// closes.
        /// </summary>
        internal int UpdateForm(Form f)
        {
            int changed = updateForm(f, true);
            if (changed != 0 && _onFormsChanged != null)
                CallDispatcherDelegate(_onFormsChanged, new object[] { new List<EntityBase>() { f } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 otherwise. The
        /// transaction is managed here only when useTX is true.
        /// </summary>
        private int updateForm(Form f, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 deletes the cached form regardless of version.
                if (f.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteFormCache(f);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the form when the cached version is current.
                if (_reader.GetVersion("FormCache", "FormID", f.FormID) != f.Version)
                {
                    // Delete the existing form
                    if (_reader.DeleteFormCache(f))
                    {
                        // Insert the new form into cache
                        if (_reader.InsertFormCache(f))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The form is reinserted only after its delete succeeded, and is then
                            // committed.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // A matching version, a failed step or a swallowed exception ends here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over forms and inserts or updtes them to cache.
        /// </summary>
        /// <param name="forms">The form list to insert or update.</param>
        /// <returns>The list of forms with new or deleted forms.</returns>
        private List<Form> InsertFormsToCache(List<Form> forms)
        {
            // The list collects replaced and removed forms. It is null when the batch throws.
            List<Form> retList = new List<Form>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < forms.Count; listCount++)
                {
                    Form c = forms[listCount];
                    // A failing form is swallowed inside updateForm and does not stop the batch.
                    if (updateForm(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertFormsToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <ServiceType>

        /// <summary>
        /// This method notifies service type listeners after the commit or rollback, for any
        /// non-zero result.
        /// </summary>
        internal int UpdateServiceType(ServiceType serviceType)
        {
            int changed = updateServiceType(serviceType, true);
            if (changed != 0 && _onServiceTypesChanged != null)
                CallDispatcherDelegate(_onServiceTypesChanged, new object[] { new List<EntityBase>() { serviceType } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// The method returns -1 for a removal, 1 for a replacement and 0 for no change or failure.
        /// </summary>
        private int updateServiceType(ServiceType serviceType, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 removes the cached service type whatever its version.
                if (serviceType.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteServiceTypeCache(serviceType);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the service type when the cached version is current.
                if (_reader.GetVersion("ServiceTypeCache", "ServiceTypeID", serviceType.ServiceTypeID) != serviceType.Version)
                {
                    // Delete the existing service type
                    if (_reader.DeleteServiceTypeCache(serviceType))
                    {
                        // Insert the new service type into cache
                        if (_reader.InsertServiceTypeCache(serviceType))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // The service type is committed only when both the delete and the
                            // insert report true.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // All exceptions from the try block are swallowed and end here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over service types and inserts or updtes them to cache.
        /// </summary>
        /// <param name="serviceTypes">The service type list to insert or update.</param>
        /// <returns>The list of service types with new or deleted service types.</returns>
        private List<ServiceType> InsertServiceTypesToCache(List<ServiceType> serviceTypes)
        {
            // The list holds changed and removed service types. It is null on a batch-level
            // exception.
            List<ServiceType> retList = new List<ServiceType>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < serviceTypes.Count; listCount++)
                {
                    ServiceType c = serviceTypes[listCount];
                    // Service types whose update returns 0 are left out of the list, and the batch
                    // continues.
                    if (updateServiceType(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertServiceTypesToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }

        #endregion
        #region <AssetTimestampRow>
        /// <summary>
        /// The parameter is passed by value to updateAssetTimestampRow. Any reassignment made there
        /// through the ref calls does not reach this method, so listeners receive the object
        /// originally passed in.
        /// </summary>
        internal int UpdateAssetTimestampRow(AssetTimestampRow assetTimestampRow)
        {
            int changed = updateAssetTimestampRow(assetTimestampRow, true);
            if (changed != 0 && _onAssetTimestampRowsChanged != null)
                CallDispatcherDelegate(_onAssetTimestampRowsChanged, new object[] { new List<EntityBase>() { assetTimestampRow } }, DispatcherPriority.Normal);

            return changed;
        }

        /// <summary>
        /// Unlike the other entity types, the reader calls here take the row by ref and look up the
        /// version through the EntityTypes overload. Any reassignment by those calls affects only
        /// this parameter, not the caller's variable.
        /// </summary>
        private int updateAssetTimestampRow(AssetTimestampRow assetTimestampRow, bool useTX)
        {
            // Start the transaction if requested.
            if (useTX) _db.BeginTransaction();
            try
            {
                // Status 99 deletes the cached row regardless of version, and the delete result is
                // not checked.
                if (assetTimestampRow.Status == (int)StatusValues.svDeleted)
                {
                    _reader.DeleteAssetTimestampRow(ref assetTimestampRow);
                    if (useTX) _db.CommitTransaction();
                    return -1;
                }

                // Do not reload the asset timestamp row when the cached version is current.
                if (_reader.GetVersion(EntityTypes.etAssetTimestampRow, assetTimestampRow.AssetTimestampRowID) != assetTimestampRow.Version)
                {
                    // Delete the existing asset timestamp row
                    if (_reader.DeleteAssetTimestampRow(ref assetTimestampRow))
                    {
                        // Insert the new asset timestamp row into cache
                        if (_reader.InsertAssetTimestampRow(ref assetTimestampRow))
                        {
                            // Commit local changes.
                            if (useTX) _db.CommitTransaction();
                            // Delete and insert both operate on the same ref parameter, so the
                            // insert sees any reassignment made by the delete.
                            return 1;
                        }
                    }
                }
            }
            catch (Exception) { }
            // A matching version, a failed step or a swallowed exception ends here with 0.
            if (useTX) _db.RollbackTransaction();
            return 0;
        }

        /// <summary>
        /// Iterates over asset timestamp rows and inserts or updtes them to cache.
        /// </summary>
        /// <param name="assetTimestampRows">The asset timestamp row list to insert or update.</param>
        /// <returns>The list of asset timestamp rows with new or deleted asset timestamp rows.</returns>
        private List<AssetTimestampRow> InsertAssetTimestampRowsToCache(List<AssetTimestampRow> assetTimestampRows)
        {
            // The list collects replaced and removed rows. It is null when the batch throws.
            List<AssetTimestampRow> retList = new List<AssetTimestampRow>();

            _db.BeginTransaction();

            try
            {
                for (int listCount = 0; listCount < assetTimestampRows.Count; listCount++)
                {
                    AssetTimestampRow c = assetTimestampRows[listCount];
                    // The list receives the loop's own reference c. Reassignments made through ref
                    // inside updateAssetTimestampRow do not change which object is added.
                    if (updateAssetTimestampRow(c, false) != 0)
                        retList.Add(c);
                }
                _db.CommitTransaction();
                return retList; ;
            }
            catch (Exception e)
            {
                tracer.Fail("DataCache::InsertAssetTimestampRowsToCache: " + e.Message, e.StackTrace);
                retList = null;
            }

            _db.RollbackTransaction();
            return retList;
        }
        #endregion
    }
}
