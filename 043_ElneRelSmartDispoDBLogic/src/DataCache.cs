using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using PELLERIX.Common;
using PELLERIX.Trace;
namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// This class manages the asynchronous retrieval and caching of user relevant data.
    /// All relevant business objects including changed values and action results are cached in a local SQLite data base and
    /// returned by query property from the cached data. If the cache is not in sync with the server, queries will be redirected to the server.
    /// A background worker thread is looking periodically for changes or new objects and adds them into the cache DB if values have changed.
    /// User cannot log in when cache is not in sync with server.
    /// </summary>
    public partial class DataCache : PropertyNotifyBase, IDisposable
    {
        private int runningUpdates = 0;
        private ServiceClient _client;
        private CachedClient _cachedClient;
        private Database _db;
        private BOReader _reader;

        public System.Windows.Threading.DispatcherOperation CallDispatcherDelegate(Delegate d, object[] parameters, System.Windows.Threading.DispatcherPriority prio = System.Windows.Threading.DispatcherPriority.Normal)
        {
            if (!UnitTestDetector.IsRunningFromUnitTest && d.Target != null)
            {
                Type tp = d.Target.GetType();
                if (tp.IsGenericType && tp.Name.StartsWith("EntityCollection"))
                {
#if DEBUG
                    this.tracer.TraceInformation("DataCache CallDispatcherDelegate [{0}], Prio={1}, Updates Running = {2}", d.Method, prio, RunningUpdates);
#endif
                    var op = Dispatcher.BeginInvoke(d, prio, parameters);
                    op.Completed += Op_Completed;
                    RunningUpdates++;
                }
                if (typeof(DispatcherObject).IsAssignableFrom(d.Target.GetType()))
                {
                    return ((DispatcherObject)d.Target).Dispatcher.BeginInvoke(d, prio, parameters);
                }
            }
            return null;
        }

        private void Op_Completed(object sender, EventArgs e)
        {
            if (sender is DispatcherOperation op) op.Completed -= Op_Completed;
            RunningUpdates--;
        }

        private int RunningUpdates
        {
            get { return this.runningUpdates; }
            set { this.runningUpdates = value; OnPropertyChanged("UpdatesRunning", false); }
        }

        public bool UpdatesRunning => this.runningUpdates > 0;

        private TraceChannel tracer = new TraceChannel("DataCache");
        private long _currentServiceTaskVersion = -1;
        private long _currentAssetAvailabilityVersion = -1;
        private long _currentInventoryVersion = -1;
        private long _currentServiceReportVersion = -1;
        private long _currentEmployeeAbsenceTimespanVersion = -1;
        private long _currentEmployeeLocationTimespanVersion = -1;
        private long _currentCrewLocationTimespanVersion = -1;
        private long _currentEmployeeTimestampVersion = -1;
        private int _syncInterval = 10; // default 10 seconds

        public DataCache(string cacheDBFile, string serverName, bool useSSL, string sessionID = null, DateTime? cookieExpire = default(DateTime?))
        {
            Database.IsCacheDB = true;
            Database.CacheDBFile = cacheDBFile;
            this._db = new Database();
            this._reader = new BOReader(this._db);
            if (!this._db.CheckCacheDBVersion()) this._db.CreateCacheDB();
            this._client = new ServiceClient(serverName, useSSL, sessionID, cookieExpire);
            this._client.OnCreateAsset += _client_OnCreateAsset;
            this._client.OnUpdateAsset += _client_OnCreateAsset;
            this._client.OnCreateAssetTimestamp += _client_OnCreateAssetTimestamp;
            this._client.OnUpdateAssetTimestamp += _client_OnCreateAssetTimestamp;
            this._client.OnCreateAssetType += _client_OnCreateAssetType;
            this._client.OnUpdateAssetType += _client_OnCreateAssetType;
            this._client.OnCreateAttributeGroup += _client_OnCreateAttributeGroup;
            this._client.OnUpdateAttributeGroup += _client_OnCreateAttributeGroup;
            this._client.OnCreateAttributeType += _client_OnCreateAttributeType;
            this._client.OnUpdateAttributeType += _client_OnCreateAttributeType;
            this._client.OnCreateCategory += _client_OnCreateCategory;
            this._client.OnUpdateCategory += _client_OnCreateCategory;
            this._client.OnCreateConfiguration += _client_OnCreateConfiguration;
            this._client.OnUpdateConfiguration += _client_OnCreateConfiguration;
            this._client.OnCreateLocation += _client_OnCreateLocation;
            this._client.OnUpdateLocation += _client_OnCreateLocation;
            this._client.OnCreateTracker += _client_OnCreateTracker;
            this._client.OnUpdateTracker += _client_OnCreateTracker;
            this._client.OnCreateTrackerType += _client_OnCreateTrackerType;
            this._client.OnUpdateTrackerType += _client_OnCreateTrackerType;
            this._client.OnCreateUser += _client_OnCreateUser;
            this._client.OnUpdateUser += _client_OnCreateUser;
            this._client.OnCreateUserGroup += _client_OnCreateUserGroup;
            this._client.OnUpdateUserGroup += _client_OnCreateUserGroup;

            this._client.OnDeleteAsset += _client_OnDeleteAsset;
            this._client.OnDeleteAssetType += _client_OnDeleteAssetType;
            this._client.OnDeleteAttributeGroup += _client_OnDeleteAttributeGroup;
            this._client.OnDeleteAttributeType += _client_OnDeleteAttributeType;
            this._client.OnDeleteCategory += _client_OnDeleteCategory;
            this._client.OnDeleteConfiguration += _client_OnDeleteConfiguration;
            this._client.OnDeleteLocation += _client_OnDeleteLocation;
            this._client.OnDeleteTracker += _client_OnDeleteTracker;
            this._client.OnDeleteTrackerType += _client_OnDeleteTrackerType;
            this._client.OnDeleteUser += _client_OnDeleteUser;
            this._client.OnDeleteUserGroup += _client_OnDeleteUserGroup;

            this._client.OnCreateOrder += _client_OnCreateOrder;
            this._client.OnCreateDelivery += _client_OnCreateDelivery;
            this._client.OnUpdateOrder += _client_OnCreateOrder;
            this._client.OnUpdateDelivery += _client_OnCreateDelivery;

            this._client.OnDeleteOrder += _client_OnDeleteOrder;
            this._client.OnDeleteDelivery += _client_OnDeleteDelivery;

            this._client.OnCreateOrderItem += _client_OnCreateOrderItem;
            this._client.OnUpdateOrderItem += _client_OnCreateOrderItem;

            this._client.OnDeleteOrderItem += _client_OnDeleteOrderItem;

            this._client.OnCreateDeliveryItem += _client_OnCreateDeliveryItem;
            this._client.OnUpdateDeliveryItem += _client_OnCreateDeliveryItem;

            this._client.OnDeleteDeliveryItem += _client_OnDeleteDeliveryItem;

            this._client.OnCreateServiceType += _client_OnCreateServiceType;
            this._client.OnUpdateServiceType += _client_OnCreateServiceType;
            this._client.OnDeleteServiceType += _client_OnDeleteServiceType;


            this._client.OnCreateForm += _client_OnCreateForm;
            this._client.OnUpdateForm += _client_OnCreateForm;
            this._client.OnDeleteForm += _client_OnDeleteForm;

            this._client.OnCreateServiceTask += _client_OnCreateServiceTask;
            this._client.OnUpdateServiceTask += _client_OnUpdateServiceTask;
            this._client.OnDeleteServiceTask += _client_OnDeleteServiceTask;

            this._client.OnCreateAssetAvailability += _client_OnCreateAssetAvailability;
            this._client.OnUpdateAssetAvailability += _client_OnCreateAssetAvailability;
            this._client.OnDeleteAssetAvailability += _client_OnDeleteAssetAvailability;

            this._client.PropertyChanged += _client_PropertyChanged;

            this._cachedClient = new CachedClient(this);
            Task.Factory.StartNew(executeUpdateThread, TaskCreationOptions.LongRunning);
        }

        private void _client_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentUser" && this.InternalClient.CurrentUser == null)
            {
                this._currentServiceTaskVersion = -1;
                this._currentServiceReportVersion = -1;
                this._currentInventoryVersion = -1;
                this._currentAssetAvailabilityVersion = -1;
                this._currentEmployeeAbsenceTimespanVersion = -1;
                this._currentEmployeeLocationTimespanVersion = -1;
                this._currentEmployeeTimestampVersion = -1;
                this._currentCrewLocationTimespanVersion = -1;
                IsInitialRunDone = false;
            }
        }

        public void ChangeServer(string cacheDBFile, string serverName, bool useSSL)
        {
            this.Block();
            this._currentServiceTaskVersion = -1;
            this._currentServiceReportVersion = -1;
            this._currentInventoryVersion = -1;
            this._currentAssetAvailabilityVersion = -1;
            this._currentEmployeeAbsenceTimespanVersion = -1;
            this._currentEmployeeLocationTimespanVersion = -1;
            this._currentEmployeeTimestampVersion = -1;
            this._currentCrewLocationTimespanVersion = -1;
            IsInitialRunDone = false;
            this._reader.Dispose();
            this._db.Dispose();
            this._reader = null;
            this._db = null;
            Database.CacheDBFile = cacheDBFile;
            this._db = new Database();
            this._reader = new BOReader(this._db);
            if (!this._db.CheckCacheDBVersion()) this._db.CreateCacheDB();
            this._client.ChangeServer(serverName, useSSL);
            this.Unblock();
        }

        public void DeleteCacheDB()
        {
            this.Block();
            this._currentServiceTaskVersion = -1;
            this._currentServiceReportVersion = -1;
            this._currentInventoryVersion = -1;
            this._currentAssetAvailabilityVersion = -1;
            this._currentEmployeeTimestampVersion = -1;
            this._currentEmployeeAbsenceTimespanVersion = -1;
            this._currentEmployeeLocationTimespanVersion = -1;
            this._currentCrewLocationTimespanVersion = -1;

            IsInitialRunDone = false;
            this._reader.Dispose();
            this._db.Dispose();
            this._reader = null;
            this._db = null;
            Thread.Sleep(500);
            try
            {
                if (File.Exists(Database.CacheDBFile)) File.Delete(Database.CacheDBFile);
            }
            catch (Exception) 
            {
                
            }
            this._db = new Database();
            this._reader = new BOReader(this._db);
            this._db.CreateCacheDB();
            this.CachedClient.DatabaseChanged();
            DataModel.Instance.CurrentUser = this.CachedClient.CurrentUser;
            this.Unblock();
        }

        void _client_OnDeleteAssetAvailability(AssetAvailability assetAvailability)
        {
            this.AssetAvailabilityChanged();
        }

        void _client_OnCreateAssetAvailability(AssetAvailability assetAvailability)
        {
            this.AssetAvailabilityChanged();
        }

        void _client_OnDeleteServiceTask(ServiceTask serviceTask)
        {
            this.ServiceTaskChanged();
        }

        void _client_OnCreateServiceTask(ServiceTask serviceTask)
        {
            this.ServiceTaskChanged();
        }

        void _client_OnUpdateServiceTask(ServiceClient.UpdateServiceTaskResult serviceTask)
        {
            this.ServiceTaskChanged();
        }

        void _client_OnDeleteDeliveryItem(DeliveryItem deliveryItem)
        {
            if (deliveryItem != null)
            {
                deliveryItem.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateDeliveryItem(deliveryItem);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateDeliveryItem(DeliveryItem deliveryItem)
        {
            if (deliveryItem != null)
            {
                _db.Lock();
                try
                {
                    UpdateDeliveryItem(deliveryItem);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteOrderItem(OrderItem orderItem)
        {
            if (orderItem != null)
            {
                orderItem.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateOrderItem(orderItem);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateOrderItem(OrderItem orderItem)
        {
            if (orderItem != null)
            {
                _db.Lock();
                try
                {
                    UpdateOrderItem(orderItem);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteDelivery(Delivery delivery)
        {
            if (delivery != null)
            {
                delivery.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateDelivery(delivery);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteOrder(Order order)
        {
            if (order != null)
            {
                order.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateOrder(order);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateDelivery(Delivery delivery)
        {
            if (delivery != null)
            {
                _db.Lock();
                try
                {
                    UpdateDelivery(delivery);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateOrder(Order order)
        {
            if (order != null)
            {
                _db.Lock();
                try
                {
                    UpdateOrder(order);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateAssetTimestamp(AssetTimestamp asset)
        {
            if (asset != null)
            {
                _db.Lock();
                try
                {
                    UpdateAssetTimestamp(asset);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteUserGroup(UserGroup userGroup)
        {
            if (userGroup != null)
            {
                userGroup.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateUserGroup(userGroup);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteUser(User user)
        {
            if (user != null)
            {
                user.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateUser(user);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteTrackerType(TrackerType trackerType)
        {
            if (trackerType != null)
            {
                trackerType.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateTrackerType(trackerType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteTracker(Tracker tracker)
        {
            if (tracker != null)
            {
                tracker.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateTracker(tracker);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteLocation(Location location)
        {
            if (location != null)
            {
                location.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateLocation(location);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteConfiguration(Configuration configuration)
        {
            if (configuration != null)
            {
                configuration.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateConfiguration(configuration);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteCategory(Category category)
        {
            if (category != null)
            {
                category.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateCategory(category);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteAttributeType(AttributeType attributeType)
        {
            if (attributeType != null)
            {
                attributeType.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateAttributeType(attributeType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteAttributeGroup(AttributeGroup attributeGroup)
        {
            if (attributeGroup != null)
            {
                attributeGroup.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateAttributeGroup(attributeGroup);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteAssetType(AssetType assetType)
        {
            if (assetType != null)
            {
                assetType.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateAssetType(assetType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnDeleteAsset(Asset asset)
        {
            if (asset != null)
            {
                asset.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateAsset(asset);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateUserGroup(UserGroup userGroup)
        {
            if (userGroup != null)
            {
                _db.Lock();
                try
                {
                    UpdateUserGroup(userGroup);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateUser(User user)
        {
            if (user != null)
            {
                _db.Lock();
                try
                {
                    UpdateUser(user);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateTrackerType(TrackerType trackerType)
        {
            if (trackerType != null)
            {
                _db.Lock();
                try
                {
                    UpdateTrackerType(trackerType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateTracker(Tracker tracker)
        {
            if (tracker != null)
            {
                _db.Lock();
                try
                {
                    UpdateTracker(tracker);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateLocation(Location location)
        {
            if (location != null)
            {
                _db.Lock();
                try
                {
                    UpdateLocation(location);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateConfiguration(Configuration configuration)
        {
            if (configuration != null)
            {
                _db.Lock();
                try
                {
                    UpdateConfiguration(configuration);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateCategory(Category category)
        {
            if (category != null)
            {
                category.Assets = new List<Asset>();
                category.Children = new List<Category>();
                _db.Lock();
                try
                {
                    UpdateCategory(category);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateAttributeType(AttributeType attributeType)
        {
            if (attributeType != null)
            {
                _db.Lock();
                try
                {
                    UpdateAttributeType(attributeType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateAttributeGroup(AttributeGroup attributeGroup)
        {
            if (attributeGroup != null)
            {
                _db.Lock();
                try
                {
                    UpdateAttributeGroup(attributeGroup);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateAssetType(AssetType assetType)
        {
            if (assetType != null)
            {
                _db.Lock();
                try
                {
                    UpdateAssetType(assetType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateAsset(Asset asset)
        {
            if (asset != null)
            {
                _db.Lock();
                try
                {
                    UpdateAsset(asset);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }
        // Form
        void _client_OnDeleteForm(BusinessObjects.Form form)
        {
            if (form != null)
            {
                form.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateForm(form);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateForm(BusinessObjects.Form form)
        {
            if (form != null)
            {
                _db.Lock();
                try
                {
                    UpdateForm(form);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        // ServiceType
        void _client_OnDeleteServiceType(BusinessObjects.ServiceType serviceType)
        {
            if (serviceType != null)
            {
                serviceType.Status = (int)StatusValues.svDeleted;
                _db.Lock();
                try
                {
                    UpdateServiceType(serviceType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        void _client_OnCreateServiceType(BusinessObjects.ServiceType serviceType)
        {
            if (serviceType != null)
            {
                _db.Lock();
                try
                {
                    UpdateServiceType(serviceType);
                }
                finally
                {
                    _db.Unlock();
                }
            }
        }

        public void Dispose()
        {
            terminate = true;
            if (this._db != null) this._db.Dispose();
            _db = null;
            if (this._client != null) this._client.Dispose();
            _client = null;
        }

        public bool IsWorking
        {
            get
            {
                return isWorking;
            }

            set
            {
                if (isWorking != value)
                {
                    isWorking = value;
                    OnPropertyChanged("IsWorking", false);
                }
            }
        }

        public bool IsInitialRunDone
        {
            get
            {
                return isInitialRunDone;
            }

            set
            {
                if (isInitialRunDone != value)
                {
                    isInitialRunDone = value;
                    OnPropertyChanged("IsInitialRunDone", false);
                }
            }
        }

        public bool IsBlocked
        {
            get { return isBlocked; }
            private set 
            { 
                if (isBlocked != value) 
                { 
                    isBlocked = value; 
                    OnPropertyChanged("IsBlocked", false);
                } 
            }
        }
        private bool terminate = false;
        private bool isWorking = false;
        private bool isBlocked = false;
        private bool isInitialRunDone = false;

        public void Block()
        {
            IsBlocked = true;
            while (IsWorking) Thread.Sleep(10);
        }
        private volatile bool _UpdateNow = false;
        private DataChangedHandler _onFileReferenceChanged;
        private DataChangedHandler _onUsersChanged;
        private DataChangedHandler _onUserGroupsChanged;
        private DataChangedHandler _onAssetTypesChanged;
        private DataChangedHandler _onAttributeTypesChanged;
        private DataChangedHandler _onTrackerTypesChanged;
        private DataChangedHandler _onAssetsChanged;
        private DataChangedHandler _onEmployeesChanged;
        private DataChangedHandler _onCrewsChanged;
        private DataChangedHandler _onWorkTimeShiftsChanged;
        private DataChangedHandler _onAssetTimestampsChanged;
        private DataChangedHandler _onCategoriesChanged;
        private DataChangedHandler _onConfigurationsChanged;
        private DataChangedHandler _onLocationsChanged;
        private DataChangedHandler _onTrackersChanged;
        private DataChangedHandler _onAttributeGroupsChanged;
        private DataChangedHandler _onOrdersChanged;
        private DataChangedHandler _onDeliveriesChanged;
        private DataChangedHandler _onOrderItemsChanged;
        private DataChangedHandler _onDeliveryItemsChanged;
        private DataChangedHandler _onFormsChanged;
        private DataChangedHandler _onServiceTypesChanged;
        private DataChangedHandler _onAssetTimestampRowsChanged;
        private DataChangedHandler _onOrganizationalUnitsChanged;
        private DataChangedHandler _onEnumerationsChanged;
        private NonCachedDataChangedHandler _onServiceTasksChanged;
        private NonCachedDataChangedHandler _onAssetAvailabilitiesChanged;
        private NonCachedDataChangedHandler _onInventoriesChanged;
        private NonCachedDataChangedHandler _onServiceReportsChanged;
        private NonCachedDataChangedHandler _onEmployeeAbsenceTimespansChanged;
        private NonCachedDataChangedHandler _onEmployeeLocationTimespansChanged;
        private NonCachedDataChangedHandler _onEmployeeTimestampsChanged;
        private NonCachedDataChangedHandler _onCrewLocationTimespansChanged;
        private DataCacheEventHandler _onCacheSyncStarted;
        private DataCacheEventHandler _onCacheSyncEnded;
        private List<EntityCacheBase> entityCaches;
        private bool _doSync = false; // Flag wird vom ServiceClient gesetzt wenn signalisiert wurde dass es dort Änderungen gegeben hat.
        const int ObjectsPerCall = 1000;
    }
}
