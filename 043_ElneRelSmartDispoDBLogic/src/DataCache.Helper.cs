/*
 * Adapts one generic, version-based caching scheme to several entity types, each through a small
 * nested class derived from EntityCacheBase inside the partial DataCache. The classes fetch rows
 * from InternalClient, either as a page selected by version, deleted flag and offset/limit window,
 * or as a single row by id. Fetched rows are cast from EntityBase to their concrete type and
 * passed to the matching Insert...ToCache method on DataCache. The per-type version counters live
 * as Current...Version properties on DataCache and are read and written through CurrentVersion and
 * SetVersion. Change notification, row counts and clearing go through DataCache's handler fields,
 * its CallDispatcherDelegate helper and its Reader.
 */
using ElneRel.SmartDispo;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class DataCache
    {
        private partial class LocationCache: EntityCacheBase
        {
            /// <summary>
            /// Fetches one page of locations for the given version and deleted flag. Offset and
            /// limit are wrapped into a SelectLimit window, so offset 200 with limit 100 requests
            /// SelectLimit(200, 100); each call covers that one window only. The typed result is
            /// copied into a new List&lt;EntityBase&gt; so the base class can handle every entity
            /// type through the same signature.
            /// </summary>
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                return _cache.InternalClient.GetLocations(version, inlcDeleted, limit: new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            /// <summary>
            /// Synchronous single-row fetch by id; whatever GetLocation returns is passed back
            /// unchanged as an EntityBase.
            /// </summary>
            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetLocation(id);
            }

            /// <summary>
            /// Awaits the client's asynchronous single-row fetch and returns its result unchanged,
            /// typed as EntityBase.
            /// </summary>
            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetLocationAsync2(id);
            }

            /// <summary>
            /// Reads the location version counter, which is stored on the owning DataCache rather
            /// than in this class.
            /// </summary>
            public override long CurrentVersion()
            {
                return _cache.CurrentLocationVersion;
            }

            /// <summary>
            /// Overwrites the counter without comparing it to the current value, so passing a
            /// smaller number moves it back.
            /// </summary>
            public override void SetVersion(long v)
            {
                _cache.CurrentLocationVersion = v;
            }

            /// <summary>
            /// Cast&lt;Location&gt;() throws InvalidCastException if any element is not a Location,
            /// and the list is passed on only after every element has been converted. The caller
            /// gets a new EntityBase list built from what InsertLocationsToCache returns, which
            /// need not be the input list.
            /// </summary>
            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                return _cache.InsertLocationsToCache(obj.Cast<Location>().ToList()).ToList<EntityBase>();
            }

            /// <summary>
            /// Skips dispatch when no handler is attached. The list is wrapped in a one-element
            /// object array so the handler receives it as its single argument.
            /// </summary>
            public override void Trigger(List<EntityBase> objs)
            {
                if (_cache._onLocationsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onLocationsChanged, new object[] { objs });
            }

            /// <summary>
            /// The table name and the EntityTypes tag below tell shared code which entity this
            /// cache serves; they must stay in step with the types used in Get and Insert.
            /// </summary>
            public override string TableName()
            {
                return Location.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etLocation;
            }

            /// <summary>
            /// The count key is a literal string, not derived from the class name, so renaming the
            /// class leaves it unchanged; it must match the key Reader uses for this cache.
            /// </summary>
            public override int GetCount()
            {
                return _cache.Reader.GetCount("LocationCache");
            }
        }

        private class TrackerCache : EntityCacheBase
        {
            /// <summary>
            /// Hands the owning DataCache to the base constructor; every member below reaches
            /// DataCache through _cache.
            /// </summary>
            public TrackerCache(DataCache cache)
                : base(cache)
            {
            }
            /// <summary>
            /// Returns Reader's result as is, so a false from Reader propagates to the caller.
            /// </summary>
            public override bool Clear()
            {
                return _cache.Reader.ClearTrackersCache();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Unlike the location query, this one passes an ordering from
                // OrderByItem.GetDefault("TrackerID"). Consecutive offset windows only line up
                // reliably under a fixed order, so the ordering should not be dropped while
                // paging.
                return _cache.InternalClient.GetTrackers(version, inlcDeleted, OrderByItem.GetDefault("TrackerID"), new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetTracker(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetTrackerAsync2(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentTrackerVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentTrackerVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Throws InvalidCastException if a non-Tracker element is in the list.
                return _cache.InsertTrackersToCache(obj.Cast<Tracker>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Dispatches only when the tracker handler field is set; the list travels as the
                // single delegate argument.
                if (_cache._onTrackersChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onTrackersChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return Tracker.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etTracker;
            }

            public override int GetCount()
            {
                // Literal key that must match the one Reader uses for trackers.
                return _cache.Reader.GetCount("TrackerCache");
            }
        }
        private class OrderCache : EntityCacheBase
        {
            public OrderCache(DataCache cache)
                : base(cache)
            {
            }
            public override bool Clear()
            {
                // Delegates clearing of the order caches to Reader and returns its outcome.
                return _cache.Reader.ClearOrderCaches();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Only the version, the deleted flag and the page window come from the caller
                // here; every other position gets a fixed null or false. Keep the positions in
                // order when editing, because these arguments are positional.
                return _cache.InternalClient.GetOrders(null, null, null, false, version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetOrder(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                // Awaits the client's asynchronous order fetch and returns the order typed as
                // EntityBase.
                return await _cache.InternalClient.GetOrderAsync2(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentOrderVersion;
            }

            public override void SetVersion(long v)
            {
                // Stores the new order version on DataCache with no comparison against the old
                // value.
                _cache.CurrentOrderVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Cast<Order>() fails on the first element that is not an Order.
                return _cache.InsertOrdersToCache(obj.Cast<Order>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // No handler means no dispatch; otherwise the whole batch goes out as one
                // argument.
                if (_cache._onOrdersChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onOrdersChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return Order.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etOrder;
            }

            public override int GetCount()
            {
                return _cache.Reader.GetCount("OrderCache");
            }
        }

        private class DeliveryCache : EntityCacheBase
        {
            public DeliveryCache(DataCache cache)
                : base(cache)
            {
            }
            public override bool Clear()
            {
                return _cache.Reader.ClearDeliveryCaches();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                 // Named arguments mean only the version, deleted flag and window are set; the
                 // client's remaining parameters keep their defaults.
                 return _cache.InternalClient.GetDeliveries(versionFrom: version, includeDeleted: inlcDeleted, limit: new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetDelivery(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                // Awaits the client's asynchronous single-delivery fetch.
                return await _cache.InternalClient.GetDeliveryAsync2(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentDeliveryVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentDeliveryVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Delivery rows are cast before insertion; a wrong element type throws before
                // anything reaches InsertDeliveriesToCache.
                return _cache.InsertDeliveriesToCache(obj.Cast<Delivery>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Raised only when a deliveries handler is set, with the batch as the sole
                // argument.
                if (_cache._onDeliveriesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onDeliveriesChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return Delivery.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etDelivery;
            }

            public override int GetCount()
            {
                // Literal key that must match the one Reader uses for deliveries.
                return _cache.Reader.GetCount("DeliveryCache");
            }
        }

        private class OrderItemCache : EntityCacheBase
        {
            public OrderItemCache(DataCache cache)
                : base(cache)
            {
            }
            public override bool Clear()
            {
                return _cache.Reader.ClearOrderItemCaches();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Same named-argument pattern as deliveries: version, deleted flag and window,
                // with everything else left at the client's defaults.
                return _cache.InternalClient.GetOrderItems(versionFrom: version, includeDeleted: inlcDeleted, limit: new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetOrderItem(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetOrderItemAsync2(id);
            }

            public override long CurrentVersion()
            {
                // The order-item counter is separate from the order counter, so the two entity
                // types advance independently.
                return _cache.CurrentOrderItemVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentOrderItemVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Cast<OrderItem>() throws InvalidCastException on a foreign element type.
                return _cache.InsertOrderItemsToCache(obj.Cast<OrderItem>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // The order-item handler is checked on its own; it does not share the orders
                // handler.
                if (_cache._onOrderItemsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onOrderItemsChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return OrderItem.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etOrderItem;
            }

            public override int GetCount()
            {
                return _cache.Reader.GetCount("OrderItemCache");
            }
        }

        private class DeliveryItemCache : EntityCacheBase
        {
            public DeliveryItemCache(DataCache cache)
                : base(cache)
            {
            }
            public override bool Clear()
            {
                return _cache.Reader.ClearDeliveryItemCaches();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Uses named arguments, so only the version, deleted flag and window reach
                // GetDeliveryItems.
                return _cache.InternalClient.GetDeliveryItems(versionFrom: version, includeDeleted: inlcDeleted, limit: new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetDeliveryItem(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetDeliveryItemAsync2(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentDeliveryItemVersion;
            }

            public override void SetVersion(long v)
            {
                // Overwrites the delivery-item counter on DataCache directly.
                _cache.CurrentDeliveryItemVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Each element must be a DeliveryItem or the cast throws.
                return _cache.InsertDeliveryItemsToCache(obj.Cast<DeliveryItem>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Dispatches the batch only when a delivery-item handler is attached.
                if (_cache._onDeliveryItemsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onDeliveryItemsChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return DeliveryItem.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etDeliveryItem;
            }

            public override int GetCount()
            {
                return _cache.Reader.GetCount("DeliveryItemCache");
            }
        }

        private class FormCache : EntityCacheBase
        {
            public FormCache(DataCache cache)
                : base(cache)
            {
            }
            public override bool Clear()
            {
                // Returns whether Reader reports the form caches as cleared.
                return _cache.Reader.ClearFormCaches();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // The first two positions and the one after the deleted flag are passed as null,
                // so only the version, deleted flag and window come from the caller.
                return _cache.InternalClient.GetForms(null, null, version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetForm(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                // Awaits the client's asynchronous form fetch.
                return await _cache.InternalClient.GetFormAsync2(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentFormVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentFormVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Forms are cast before insertion; a mismatched element throws before the insert
                // runs.
                return _cache.InsertFormsToCache(obj.Cast<Form>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Notifies form subscribers only when the handler field is non-null.
                if (_cache._onFormsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onFormsChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return Form.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etForm;
            }

            public override int GetCount()
            {
                return _cache.Reader.GetCount("FormCache");
            }
        }

        private class ServiceTypeCache : EntityCacheBase
        {
            /// <summary>
            /// Passes the owning DataCache to the base constructor; nothing else is initialised
            /// here.
            /// </summary>
            public ServiceTypeCache(DataCache cache)
                : base(cache)
            {

            }
            public override bool Clear()
            {
                return _cache.Reader.ClearServiceTypeCaches();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // The argument after the deleted flag is passed as null; the version, deleted flag
                // and window come from the caller.
                return _cache.InternalClient.GetServiceTypes(version, inlcDeleted, null, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetServiceType(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                return await _cache.InternalClient.GetServiceTypeAsync2(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentServiceTypeVersion;
            }

            public override void SetVersion(long v)
            {
                // Replaces the service-type counter with the given value.
                _cache.CurrentServiceTypeVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Cast<ServiceType>() throws if any element is of another type.
                return _cache.InsertServiceTypesToCache(obj.Cast<ServiceType>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Dispatches only when a service-type handler is set.
                if (_cache._onServiceTypesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onServiceTypesChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return ServiceType.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etServiceType;
            }

            public override int GetCount()
            {
                // Literal key that must match the one Reader uses for service types.
                return _cache.Reader.GetCount("ServiceTypeCache");
            }
        }

        private class AssetTimestampRowCache : EntityCacheBase
        {
            public AssetTimestampRowCache(DataCache cache)
                : base(cache)
            {

            }
            public override bool Clear()
            {
                // Reader clears the asset timestamp rows and its result is passed back.
                return _cache.Reader.ClearAssetTimestampRows();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // Passes only the version, deleted flag and window, with no ordering or null
                // placeholder positions.
                return _cache.InternalClient.GetAssetTimestampRows(version, inlcDeleted, new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetAssetTimestampRow(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                // This type awaits GetAssetTimestampRowAsync, not an Async2 variant as most of the
                // other caches do.
                return await _cache.InternalClient.GetAssetTimestampRowAsync(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentAssetTimestampRowVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentAssetTimestampRowVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Rows must all be AssetTimestampRow or the cast throws.
                return _cache.InsertAssetTimestampRowsToCache(obj.Cast<AssetTimestampRow>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Notifies only when an asset-timestamp handler is attached.
                if (_cache._onAssetTimestampRowsChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onAssetTimestampRowsChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return AssetTimestampRow.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etAssetTimestampRow;
            }
        }


        private class EmployeeCache : EntityCacheBase
        {
            /// <summary>
            /// Hands the owning DataCache to the base constructor.
            /// </summary>
            public EmployeeCache(DataCache cache)
                : base(cache)
            {
            }
            public override bool Clear()
            {
                return _cache.Reader.ClearEmployeesCache();
            }
            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // A constant true sits between the deleted flag and the ordering, and the page is
                // ordered by the default item for EmployeeID. As with trackers, keep that fixed
                // order so successive offset windows stay consistent.
                return _cache.InternalClient.GetEmployees(version, inlcDeleted, true, OrderByItem.GetDefault("EmployeeID"), new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetEmployee(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                // Awaits GetEmployeeAsync; the result is returned as EntityBase.
                return await _cache.InternalClient.GetEmployeeAsync(id);
            }

            public override long CurrentVersion()
            {
                return _cache.CurrentEmployeeVersion;
            }

            public override void SetVersion(long v)
            {
                // Overwrites the employee counter with no comparison.
                _cache.CurrentEmployeeVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Every element must be an Employee or the cast throws before insertion.
                return _cache.InsertEmployeesToCache(obj.Cast<Employee>().ToList()).ToList<EntityBase>();
            }

            public override void Trigger(List<EntityBase> objs)
            {
                // Raises the employees handler only when one is set, passing the batch as its only
                // argument.
                if (_cache._onEmployeesChanged != null)
                    _cache.CallDispatcherDelegate(_cache._onEmployeesChanged, new object[] { objs });
            }

            public override string TableName()
            {
                return Employee.TableName;
            }

            public override EntityTypes EntityType()
            {
                return EntityTypes.etEmployee;
            }

            public override int GetCount()
            {
                // Literal key that must match the one Reader uses for employees.
                return _cache.Reader.GetCount("EmployeeCache");
            }
        }

        private partial class EnumerationsCache : EntityCacheBase
        {
            /// <summary>
            /// Passes the owning DataCache to the base constructor.
            /// </summary>
            public EnumerationsCache(DataCache cache)
                : base(cache)
            {
            }

            public override bool Clear()
            {
                // Delegates clearing of the enumeration cache to Reader and returns its result.
                return _cache.Reader.ClearEnumerationsCache();
            }

            public override List<EntityBase> Get(long version, bool inlcDeleted, int offset, int limit)
            {
                // The first two positions are null, the version and deleted flag come from the
                // caller, and the page is ordered by the default item for EnumerationID, so offset
                // windows follow that order.
                return _cache.InternalClient.GetEnumerations(null, null, version, inlcDeleted, OrderByItem.GetDefault("EnumerationID"), new SelectLimit(offset, limit)).ToList<EntityBase>();
            }

            public override EntityBase Get(long id)
            {
                return _cache.InternalClient.GetEnumeration(id);
            }

            public override async Task<EntityBase> GetAsync(long id)
            {
                // Awaits the client's asynchronous enumeration fetch.
                return await _cache.InternalClient.GetEnumerationAsync(id);
            }

            public override long CurrentVersion()
            {
                // The enumeration counter is a single DataCache property shared by every
                // enumeration row.
                return _cache.CurrentEnumerationsVersion;
            }

            public override void SetVersion(long v)
            {
                _cache.CurrentEnumerationsVersion = v;
            }

            public override List<EntityBase> Insert(List<EntityBase> obj)
            {
                // Elements are cast to Enumerations, the type InsertEnumerationsToCache takes; an
                // element of any other type throws InvalidCastException.
                return _cache.InsertEnumerationsToCache(obj.Cast<Enumerations>().ToList()).ToList<EntityBase>();
            }
        }
    }
}
