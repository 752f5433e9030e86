// Stand-in for the client of the SmartDispo server (ElneRel.SmartDispo.Client.ServiceClient). The
// server and its contract are not in this repository: this class has only the members that
// CachedClient and DataCache call, written from those calls. Each operation would go to the
// server; here every call fails with a CommunicationException naming the operation, so the
// client's error paths run.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading.Tasks;
using ElneRel.SmartDispo.BusinessObjects;
using Report = ElneRel.SmartDispo.BusinessObjects.Report;

namespace ElneRel.SmartDispo.Client
{
	public partial class ServiceClient : INotifyPropertyChanged
	{
		public ServiceClient(string server, bool ssl, string sessionID, DateTime? cookieExpire)
		{
			Server = server;
			UseSSL = ssl;
			SessionID = sessionID;
		}

		public string Server { get; private set; }

		public bool UseSSL { get; private set; }

		public string SessionID { get; private set; }

		public event PropertyChangedEventHandler PropertyChanged;

		private void Call(string operation)
		{
			throw new CommunicationException("The SmartDispo server is not here (" + operation + " on " + Server + ")");
		}

		private T Call<T>(string operation)
		{
			Call(operation);
			return default(T);
		}

		private Task CallAsync(string operation)
		{
			return Task.Run(() => Call(operation));
		}

		private Task<T> CallAsync<T>(string operation)
		{
			return Task.Run(() => Call<T>(operation));
		}

		public EmployeeTimestamp AddEmployeeTimestamp(EmployeeTimestamp employeeTimestamp)
		{
			return Call<EmployeeTimestamp>("AddEmployeeTimestamp");
		}

		public Task<EmployeeTimestamp> AddEmployeeTimestampAsync(EmployeeTimestamp employeeTimestamp)
		{
			return CallAsync<EmployeeTimestamp>("AddEmployeeTimestampAsync");
		}

		public bool ChangePassword(string oldPassword, string newPassword)
		{
			return Call<bool>("ChangePassword");
		}

		public Task<bool> ChangePasswordAsync2(string oldPassword, string newPassword)
		{
			return CallAsync<bool>("ChangePasswordAsync2");
		}

		public void ChangeServer(string serverName, bool useSSL)
		{
			Call("ChangeServer");
		}

		public AssetType CreateAssetType(AssetType assetType)
		{
			return Call<AssetType>("CreateAssetType");
		}

		public Task<AssetType> CreateAssetTypeAsync2(AssetType assetType)
		{
			return CallAsync<AssetType>("CreateAssetTypeAsync2");
		}

		public AttributeGroup CreateAttributeGroup(AttributeGroup attributeGroup)
		{
			return Call<AttributeGroup>("CreateAttributeGroup");
		}

		public Task<AttributeGroup> CreateAttributeGroupAsync2(AttributeGroup attributeGroup)
		{
			return CallAsync<AttributeGroup>("CreateAttributeGroupAsync2");
		}

		public AttributeType CreateAttributeType(AttributeType attributeType)
		{
			return Call<AttributeType>("CreateAttributeType");
		}

		public Task<AttributeType> CreateAttributeTypeAsync2(AttributeType attributeType)
		{
			return CallAsync<AttributeType>("CreateAttributeTypeAsync2");
		}

		public Category CreateCategory(Category category)
		{
			return Call<Category>("CreateCategory");
		}

		public Task<Category> CreateCategoryAsync2(Category category)
		{
			return CallAsync<Category>("CreateCategoryAsync2");
		}

		public Configuration CreateConfiguration(Configuration configuration)
		{
			return Call<Configuration>("CreateConfiguration");
		}

		public Task<Configuration> CreateConfigurationAsync2(Configuration configuration)
		{
			return CallAsync<Configuration>("CreateConfigurationAsync2");
		}

		public Task<Report.Report> CreateCostReport(DateTime fromDate, DateTime untilDate, List<long> locationIDs, Report.CostsReportSettings settings)
		{
			return CallAsync<Report.Report>("CreateCostReport");
		}

		public Task<Report.Report> CreateCostsPerAssetReport(DateTime fromDate, DateTime untilDate, List<long> locationIDs, Report.CostsPerAssetSettings settings)
		{
			return CallAsync<Report.Report>("CreateCostsPerAssetReport");
		}

		public Crew CreateCrew(Crew crew)
		{
			return Call<Crew>("CreateCrew");
		}

		public Task<Crew> CreateCrewAsync(Crew crew)
		{
			return CallAsync<Crew>("CreateCrewAsync");
		}

		public CrewLocationTimespan CreateCrewLocationTimespan(CrewLocationTimespan crewLocationTimespan)
		{
			return Call<CrewLocationTimespan>("CreateCrewLocationTimespan");
		}

		public Task<CrewLocationTimespan> CreateCrewLocationTimespanAsync(CrewLocationTimespan crewLocationTimespan)
		{
			return CallAsync<CrewLocationTimespan>("CreateCrewLocationTimespanAsync");
		}

		public Employee CreateEmployee(Employee employee)
		{
			return Call<Employee>("CreateEmployee");
		}

		public EmployeeAbsenceTimespan CreateEmployeeAbsenceTimespan(EmployeeAbsenceTimespan employeeAbsenceTimespan)
		{
			return Call<EmployeeAbsenceTimespan>("CreateEmployeeAbsenceTimespan");
		}

		public Task<EmployeeAbsenceTimespan> CreateEmployeeAbsenceTimespanAsync(EmployeeAbsenceTimespan employeeAbsenceTimespan)
		{
			return CallAsync<EmployeeAbsenceTimespan>("CreateEmployeeAbsenceTimespanAsync");
		}

		public Task<Employee> CreateEmployeeAsync(Employee employee)
		{
			return CallAsync<Employee>("CreateEmployeeAsync");
		}

		public EmployeeLocationTimespan CreateEmployeeLocationTimespan(EmployeeLocationTimespan employeeLocationTimespan)
		{
			return Call<EmployeeLocationTimespan>("CreateEmployeeLocationTimespan");
		}

		public Task<EmployeeLocationTimespan> CreateEmployeeLocationTimespanAsync(EmployeeLocationTimespan employeeLocationTimespan)
		{
			return CallAsync<EmployeeLocationTimespan>("CreateEmployeeLocationTimespanAsync");
		}

		public Enumerations CreateEnumeration(Enumerations enumeration)
		{
			return Call<Enumerations>("CreateEnumeration");
		}

		public Task<Enumerations> CreateEnumerationAsync(Enumerations enumeration)
		{
			return CallAsync<Enumerations>("CreateEnumerationAsync");
		}

		public Form CreateForm(Form form)
		{
			return Call<Form>("CreateForm");
		}

		public Task<Form> CreateFormAsync2(Form form)
		{
			return CallAsync<Form>("CreateFormAsync2");
		}

		public Inventory CreateInventory(Inventory inventory)
		{
			return Call<Inventory>("CreateInventory");
		}

		public Task<Inventory> CreateInventoryAsync(Inventory inventory)
		{
			return CallAsync<Inventory>("CreateInventoryAsync");
		}

		public Task<Report.Report> CreateOperationTimeReport(DateTime fromDate, DateTime untilDate, Report.OperationTimeReportSettings settings)
		{
			return CallAsync<Report.Report>("CreateOperationTimeReport");
		}

		public OrganizationalUnit CreateOrganizationalUnit(OrganizationalUnit organizationalUnit)
		{
			return Call<OrganizationalUnit>("CreateOrganizationalUnit");
		}

		public Task<OrganizationalUnit> CreateOrganizationalUnitAsync(OrganizationalUnit organizationalUnit)
		{
			return CallAsync<OrganizationalUnit>("CreateOrganizationalUnitAsync");
		}

		public SchedulerTask CreateSchedulerTask(SchedulerTask schedulerTask)
		{
			return Call<SchedulerTask>("CreateSchedulerTask");
		}

		public Task<SchedulerTask> CreateSchedulerTaskAsync2(SchedulerTask schedulerTask)
		{
			return CallAsync<SchedulerTask>("CreateSchedulerTaskAsync2");
		}

		public ServiceType CreateServiceType(ServiceType serviceType)
		{
			return Call<ServiceType>("CreateServiceType");
		}

		public Task<ServiceType> CreateServiceTypeAsync2(ServiceType serviceType)
		{
			return CallAsync<ServiceType>("CreateServiceTypeAsync2");
		}

		public TrackerType CreateTrackerType(TrackerType trackerType)
		{
			return Call<TrackerType>("CreateTrackerType");
		}

		public Task<TrackerType> CreateTrackerTypeAsync2(TrackerType trackerType)
		{
			return CallAsync<TrackerType>("CreateTrackerTypeAsync2");
		}

		public User CreateUser(User user)
		{
			return Call<User>("CreateUser");
		}

		public Task<User> CreateUserAsync2(User user)
		{
			return CallAsync<User>("CreateUserAsync2");
		}

		public UserGroup CreateUserGroup(UserGroup userGroup)
		{
			return Call<UserGroup>("CreateUserGroup");
		}

		public Task<UserGroup> CreateUserGroupAsync2(UserGroup userGroup)
		{
			return CallAsync<UserGroup>("CreateUserGroupAsync2");
		}

		public WorkTimeShift CreateWorkTimeShift(WorkTimeShift workTimeShift)
		{
			return Call<WorkTimeShift>("CreateWorkTimeShift");
		}

		public Task<WorkTimeShift> CreateWorkTimeShiftAsync(WorkTimeShift workTimeShift)
		{
			return CallAsync<WorkTimeShift>("CreateWorkTimeShiftAsync");
		}

		public bool DeleteAssetType(AssetType assetType)
		{
			return Call<bool>("DeleteAssetType");
		}

		public Task<bool> DeleteAssetTypeAsync2(AssetType assetType)
		{
			return CallAsync<bool>("DeleteAssetTypeAsync2");
		}

		public bool DeleteAttributeGroup(AttributeGroup attributeGroup)
		{
			return Call<bool>("DeleteAttributeGroup");
		}

		public Task<bool> DeleteAttributeGroupAsync2(AttributeGroup attributeGroup)
		{
			return CallAsync<bool>("DeleteAttributeGroupAsync2");
		}

		public bool DeleteAttributeType(AttributeType attributeType)
		{
			return Call<bool>("DeleteAttributeType");
		}

		public Task<bool> DeleteAttributeTypeAsync2(AttributeType attributeType)
		{
			return CallAsync<bool>("DeleteAttributeTypeAsync2");
		}

		public bool DeleteCategory(Category category)
		{
			return Call<bool>("DeleteCategory");
		}

		public Task<bool> DeleteCategoryAsync2(Category category)
		{
			return CallAsync<bool>("DeleteCategoryAsync2");
		}

		public bool DeleteConfiguration(Configuration configuration)
		{
			return Call<bool>("DeleteConfiguration");
		}

		public Task<bool> DeleteConfigurationAsync2(Configuration configuration)
		{
			return CallAsync<bool>("DeleteConfigurationAsync2");
		}

		public bool DeleteCrew(Crew crew)
		{
			return Call<bool>("DeleteCrew");
		}

		public Task<bool> DeleteCrewAsync(Crew crew)
		{
			return CallAsync<bool>("DeleteCrewAsync");
		}

		public bool DeleteCrewLocationTimespan(CrewLocationTimespan crewLocationTimespan)
		{
			return Call<bool>("DeleteCrewLocationTimespan");
		}

		public Task<bool> DeleteCrewLocationTimespanAsync(CrewLocationTimespan crewLocationTimespan)
		{
			return CallAsync<bool>("DeleteCrewLocationTimespanAsync");
		}

		public bool DeleteEmployee(Employee employee)
		{
			return Call<bool>("DeleteEmployee");
		}

		public bool DeleteEmployeeAbsenceTimespan(EmployeeAbsenceTimespan employeeAbsenceTimespan)
		{
			return Call<bool>("DeleteEmployeeAbsenceTimespan");
		}

		public Task<bool> DeleteEmployeeAbsenceTimespanAsync(EmployeeAbsenceTimespan employeeAbsenceTimespan)
		{
			return CallAsync<bool>("DeleteEmployeeAbsenceTimespanAsync");
		}

		public Task<bool> DeleteEmployeeAsync(Employee employee)
		{
			return CallAsync<bool>("DeleteEmployeeAsync");
		}

		public bool DeleteEmployeeLocationTimespan(EmployeeLocationTimespan employeeLocationTimespan)
		{
			return Call<bool>("DeleteEmployeeLocationTimespan");
		}

		public Task<bool> DeleteEmployeeLocationTimespanAsync(EmployeeLocationTimespan employeeLocationTimespan)
		{
			return CallAsync<bool>("DeleteEmployeeLocationTimespanAsync");
		}

		public bool DeleteEmployeeTimestamp(EmployeeTimestamp employeeTimestamp)
		{
			return Call<bool>("DeleteEmployeeTimestamp");
		}

		public Task<bool> DeleteEmployeeTimestampAsync(EmployeeTimestamp employeeTimestamp)
		{
			return CallAsync<bool>("DeleteEmployeeTimestampAsync");
		}

		public bool DeleteEnumeration(Enumerations enumeration)
		{
			return Call<bool>("DeleteEnumeration");
		}

		public Task<bool> DeleteEnumerationAsync(Enumerations enumeration)
		{
			return CallAsync<bool>("DeleteEnumerationAsync");
		}

		public bool DeleteForm(Form form)
		{
			return Call<bool>("DeleteForm");
		}

		public Task<bool> DeleteFormAsync2(Form form)
		{
			return CallAsync<bool>("DeleteFormAsync2");
		}

		public bool DeleteInventory(Inventory inventory)
		{
			return Call<bool>("DeleteInventory");
		}

		public Task<bool> DeleteInventoryAsync(Inventory inventory)
		{
			return CallAsync<bool>("DeleteInventoryAsync");
		}

		public bool DeleteOrganizationalUnit(OrganizationalUnit organizationalUnit)
		{
			return Call<bool>("DeleteOrganizationalUnit");
		}

		public Task<bool> DeleteOrganizationalUnitAsync(OrganizationalUnit organizationalUnit)
		{
			return CallAsync<bool>("DeleteOrganizationalUnitAsync");
		}

		public bool DeleteSchedulerTask(SchedulerTask schedulerTask)
		{
			return Call<bool>("DeleteSchedulerTask");
		}

		public Task<bool> DeleteSchedulerTaskAsync2(SchedulerTask schedulerTask)
		{
			return CallAsync<bool>("DeleteSchedulerTaskAsync2");
		}

		public bool DeleteServiceReport(ServiceReport serviceReport)
		{
			return Call<bool>("DeleteServiceReport");
		}

		public Task<bool> DeleteServiceReportAsync2(ServiceReport serviceReport)
		{
			return CallAsync<bool>("DeleteServiceReportAsync2");
		}

		public bool DeleteServiceTask(ServiceTask serviceTask)
		{
			return Call<bool>("DeleteServiceTask");
		}

		public Task<bool> DeleteServiceTaskAsync2(ServiceTask serviceTask)
		{
			return CallAsync<bool>("DeleteServiceTaskAsync2");
		}

		public bool DeleteServiceType(ServiceType serviceType)
		{
			return Call<bool>("DeleteServiceType");
		}

		public Task<bool> DeleteServiceTypeAsync2(ServiceType serviceType)
		{
			return CallAsync<bool>("DeleteServiceTypeAsync2");
		}

		public bool DeleteTrackerType(TrackerType trackerType)
		{
			return Call<bool>("DeleteTrackerType");
		}

		public Task<bool> DeleteTrackerTypeAsync2(TrackerType trackerType)
		{
			return CallAsync<bool>("DeleteTrackerTypeAsync2");
		}

		public bool DeleteUser(User user)
		{
			return Call<bool>("DeleteUser");
		}

		public Task<bool> DeleteUserAsync2(User user)
		{
			return CallAsync<bool>("DeleteUserAsync2");
		}

		public void DeleteUserConfigurations(User user)
		{
			Call("DeleteUserConfigurations");
		}

		public Task DeleteUserConfigurationsAsync(User user)
		{
			return CallAsync("DeleteUserConfigurationsAsync");
		}

		public bool DeleteUserGroup(UserGroup userGroup)
		{
			return Call<bool>("DeleteUserGroup");
		}

		public Task<bool> DeleteUserGroupAsync2(UserGroup userGroup)
		{
			return CallAsync<bool>("DeleteUserGroupAsync2");
		}

		public bool DeleteWorkTimeShift(WorkTimeShift workTimeShift)
		{
			return Call<bool>("DeleteWorkTimeShift");
		}

		public Task<bool> DeleteWorkTimeShiftAsync(WorkTimeShift workTimeShift)
		{
			return CallAsync<bool>("DeleteWorkTimeShiftAsync");
		}

		public void Dispose()
		{
			Call("Dispose");
		}

		public event ActionNotificationHandler EntityActionNotification;

		public event NotificationHandler EntityCreatedNotification;

		public event NotificationHandler EntityDeletedNotification;

		public event NotificationHandler EntityLockedNotification;

		public event NotificationHandler EntityUnlockedNotification;

		public event NotificationHandler EntityUpdatedNotification;

		public event Action<Asset> OnCreateAsset;

		public event Action<AssetAvailability> OnCreateAssetAvailability;

		public event Action<AssetTimestamp> OnCreateAssetTimestamp;

		public event Action<AssetType> OnCreateAssetType;

		public event Action<AttributeGroup> OnCreateAttributeGroup;

		public event Action<AttributeType> OnCreateAttributeType;

		public event Action<Category> OnCreateCategory;

		public event Action<Configuration> OnCreateConfiguration;

		public event Action<Delivery> OnCreateDelivery;

		public event Action<DeliveryItem> OnCreateDeliveryItem;

		public event Action<Form> OnCreateForm;

		public event Action<Location> OnCreateLocation;

		public event Action<Order> OnCreateOrder;

		public event Action<OrderItem> OnCreateOrderItem;

		public event Action<ServiceTask> OnCreateServiceTask;

		public event Action<ServiceType> OnCreateServiceType;

		public event Action<Tracker> OnCreateTracker;

		public event Action<TrackerType> OnCreateTrackerType;

		public event Action<User> OnCreateUser;

		public event Action<UserGroup> OnCreateUserGroup;

		public event ServiceErrorHandler OnDatabaseError;

		public event Action<Asset> OnDeleteAsset;

		public event Action<AssetAvailability> OnDeleteAssetAvailability;

		public event Action<AssetType> OnDeleteAssetType;

		public event Action<AttributeGroup> OnDeleteAttributeGroup;

		public event Action<AttributeType> OnDeleteAttributeType;

		public event Action<Category> OnDeleteCategory;

		public event Action<Configuration> OnDeleteConfiguration;

		public event Action<Delivery> OnDeleteDelivery;

		public event Action<DeliveryItem> OnDeleteDeliveryItem;

		public event Action<Form> OnDeleteForm;

		public event Action<Location> OnDeleteLocation;

		public event Action<Order> OnDeleteOrder;

		public event Action<OrderItem> OnDeleteOrderItem;

		public event Action<ServiceTask> OnDeleteServiceTask;

		public event Action<ServiceType> OnDeleteServiceType;

		public event Action<Tracker> OnDeleteTracker;

		public event Action<TrackerType> OnDeleteTrackerType;

		public event Action<User> OnDeleteUser;

		public event Action<UserGroup> OnDeleteUserGroup;

		public event ServiceErrorHandler OnPermissionError;

		public event ServiceErrorHandler OnServiceError;

		public event ServiceErrorHandler OnSessionError;

		public event Action<Asset> OnUpdateAsset;

		public event Action<AssetAvailability> OnUpdateAssetAvailability;

		public event Action<AssetTimestamp> OnUpdateAssetTimestamp;

		public event Action<AssetType> OnUpdateAssetType;

		public event Action<AttributeGroup> OnUpdateAttributeGroup;

		public event Action<AttributeType> OnUpdateAttributeType;

		public event Action<Category> OnUpdateCategory;

		public event Action<Configuration> OnUpdateConfiguration;

		public event Action<Delivery> OnUpdateDelivery;

		public event Action<DeliveryItem> OnUpdateDeliveryItem;

		public event Action<Form> OnUpdateForm;

		public event Action<Location> OnUpdateLocation;

		public event Action<Order> OnUpdateOrder;

		public event Action<OrderItem> OnUpdateOrderItem;

		public event Action<UpdateServiceTaskResult> OnUpdateServiceTask;

		public event Action<ServiceType> OnUpdateServiceType;

		public event Action<Tracker> OnUpdateTracker;

		public event Action<TrackerType> OnUpdateTrackerType;

		public event Action<User> OnUpdateUser;

		public event Action<UserGroup> OnUpdateUserGroup;

		public event ServiceErrorHandler OnUserAlreadyExistsError;

		public event PingHandler PingNotification;


		public event SubscriptionHandler SubscribedNotification;

		public event SubscriptionHandler UnsubscribedNotification;

		public AssetTimestampRow GetAssetTimestampRowByAssetID(long assetID)
		{
			return Call<AssetTimestampRow>("GetAssetTimestampRowByAssetID");
		}

		public TrackerTimestamp GetTrackerTimestamp(long trackerTimestampID)
		{
			return Call<TrackerTimestamp>("GetTrackerTimestamp");
		}

		public Asset UpdateAsset(Asset asset)
		{
			return Call<Asset>("UpdateAsset");
		}

		public Asset GetAsset(long id)
		{
			return Call<Asset>("GetAsset");
		}

		public Task<Asset> GetAssetAsync2(long id)
		{
			return CallAsync<Asset>("GetAssetAsync2");
		}

		public List<Asset> GetAssets(long version, bool inlcDeleted, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Asset>>("GetAssets");
		}

		public AssetTimestampRow GetAssetTimestampRow(long id)
		{
			return Call<AssetTimestampRow>("GetAssetTimestampRow");
		}

		public Task<AssetTimestampRow> GetAssetTimestampRowAsync(long id)
		{
			return CallAsync<AssetTimestampRow>("GetAssetTimestampRowAsync");
		}

		public List<AssetTimestampRow> GetAssetTimestampRows(long version, bool inlcDeleted, SelectLimit limit)
		{
			return Call<List<AssetTimestampRow>>("GetAssetTimestampRows");
		}

		public List<AssetTimestamps> GetAssetTimestamps(long? p0, bool p1, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<AssetTimestamps>>("GetAssetTimestamps");
		}

		public AssetType GetAssetType(long id)
		{
			return Call<AssetType>("GetAssetType");
		}

		public Task<AssetType> GetAssetTypeAsync2(long id)
		{
			return CallAsync<AssetType>("GetAssetTypeAsync2");
		}

		public List<AssetType> GetAssetTypes(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<AssetType>>("GetAssetTypes");
		}

		public AttributeGroup GetAttributeGroup(long id)
		{
			return Call<AttributeGroup>("GetAttributeGroup");
		}

		public Task<AttributeGroup> GetAttributeGroupAsync2(long id)
		{
			return CallAsync<AttributeGroup>("GetAttributeGroupAsync2");
		}

		public List<AttributeGroup> GetAttributeGroups(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<AttributeGroup>>("GetAttributeGroups");
		}

		public AttributeType GetAttributeType(long id)
		{
			return Call<AttributeType>("GetAttributeType");
		}

		public Task<AttributeType> GetAttributeTypeAsync2(long id)
		{
			return CallAsync<AttributeType>("GetAttributeTypeAsync2");
		}

		public List<AttributeType> GetAttributeTypes(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<AttributeType>>("GetAttributeTypes");
		}

		public AttributeTypeUsageResult GetAttributeTypeUsage(long attributeTypeID)
		{
			return Call<AttributeTypeUsageResult>("GetAttributeTypeUsage");
		}

		public Task<AttributeTypeUsageResult> GetAttributeTypeUsageAsync(AttributeType attributeType)
		{
			return CallAsync<AttributeTypeUsageResult>("GetAttributeTypeUsageAsync");
		}

		public Task<AttributeTypeUsageResult> GetAttributeTypeUsageAsync(long attributeTypeID)
		{
			return CallAsync<AttributeTypeUsageResult>("GetAttributeTypeUsageAsync");
		}

		public List<Category> GetCategories(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Category>>("GetCategories");
		}

		public List<Category> GetCategories(object p0, bool p1, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Category>>("GetCategories");
		}

		public Category GetCategory(long id)
		{
			return Call<Category>("GetCategory");
		}

		public Task<Category> GetCategoryAsync2(long id)
		{
			return CallAsync<Category>("GetCategoryAsync2");
		}

		public Configuration GetConfiguration(long id)
		{
			return Call<Configuration>("GetConfiguration");
		}

		public Task<Configuration> GetConfigurationAsync2(long id)
		{
			return CallAsync<Configuration>("GetConfigurationAsync2");
		}

		public List<Configuration> GetConfigurations(object p0, long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Configuration>>("GetConfigurations");
		}

		public Crew GetCrew(long id)
		{
			return Call<Crew>("GetCrew");
		}

		public Task<Crew> GetCrewAsync(long id)
		{
			return CallAsync<Crew>("GetCrewAsync");
		}

		public CrewLocationTimespan GetCrewLocationTimespan(long crewLocationTimespanID, bool inclDeleted)
		{
			return Call<CrewLocationTimespan>("GetCrewLocationTimespan");
		}

		public Task<CrewLocationTimespan> GetCrewLocationTimespanAsync(long crewLocationTimespanID, bool inclDeleted)
		{
			return CallAsync<CrewLocationTimespan>("GetCrewLocationTimespanAsync");
		}

		public List<CrewLocationTimespan> GetCrewLocationTimespans(long? crewID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<CrewLocationTimespan>>("GetCrewLocationTimespans");
		}

		public Task<List<CrewLocationTimespan>> GetCrewLocationTimespansAsync(long? crewID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return CallAsync<List<CrewLocationTimespan>>("GetCrewLocationTimespansAsync");
		}

		public List<Crew> GetCrews(long version, bool inlcDeleted, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Crew>>("GetCrews");
		}

		public List<Delivery> GetDeliveries(long versionFrom, bool includeDeleted, SelectLimit limit)
		{
			return Call<List<Delivery>>("GetDeliveries");
		}

		public Delivery GetDelivery(long id)
		{
			return Call<Delivery>("GetDelivery");
		}

		public Task<Delivery> GetDeliveryAsync2(long id)
		{
			return CallAsync<Delivery>("GetDeliveryAsync2");
		}

		public DeliveryItem GetDeliveryItem(long id)
		{
			return Call<DeliveryItem>("GetDeliveryItem");
		}

		public Task<DeliveryItem> GetDeliveryItemAsync2(long id)
		{
			return CallAsync<DeliveryItem>("GetDeliveryItemAsync2");
		}

		public List<DeliveryItem> GetDeliveryItems(long versionFrom, bool includeDeleted, SelectLimit limit)
		{
			return Call<List<DeliveryItem>>("GetDeliveryItems");
		}

		public Employee GetEmployee(long id)
		{
			return Call<Employee>("GetEmployee");
		}

		public EmployeeAbsenceTimespan GetEmployeeAbsenceTimespan(long employeeAbsenceTimespanID)
		{
			return Call<EmployeeAbsenceTimespan>("GetEmployeeAbsenceTimespan");
		}

		public Task<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespanAsync(long employeeAbsenceTimespanID)
		{
			return CallAsync<EmployeeAbsenceTimespan>("GetEmployeeAbsenceTimespanAsync");
		}

		public List<EmployeeAbsenceTimespanIndex> GetEmployeeAbsenceTimespanIndex(DateTime? startDate)
		{
			return Call<List<EmployeeAbsenceTimespanIndex>>("GetEmployeeAbsenceTimespanIndex");
		}

		public Task<List<EmployeeAbsenceTimespanIndex>> GetEmployeeAbsenceTimespanIndexAsync(DateTime? startDate)
		{
			return CallAsync<List<EmployeeAbsenceTimespanIndex>>("GetEmployeeAbsenceTimespanIndexAsync");
		}

		public List<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespans(long? employeeID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<EmployeeAbsenceTimespan>>("GetEmployeeAbsenceTimespans");
		}

		public List<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespans(List<long> employeeAbsenceTimespanIDList)
		{
			return Call<List<EmployeeAbsenceTimespan>>("GetEmployeeAbsenceTimespans");
		}

		public Task<List<EmployeeAbsenceTimespan>> GetEmployeeAbsenceTimespansAsync(long? employeeID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return CallAsync<List<EmployeeAbsenceTimespan>>("GetEmployeeAbsenceTimespansAsync");
		}

		public Task<List<EmployeeAbsenceTimespan>> GetEmployeeAbsenceTimespansAsync(List<long> employeeAbsenceTimespanIDList)
		{
			return CallAsync<List<EmployeeAbsenceTimespan>>("GetEmployeeAbsenceTimespansAsync");
		}

		public Task<Employee> GetEmployeeAsync(long id)
		{
			return CallAsync<Employee>("GetEmployeeAsync");
		}

		public EmployeeLocationTimespan GetEmployeeLocationTimespan(long employeeLocationTimespanID, bool inclDeleted)
		{
			return Call<EmployeeLocationTimespan>("GetEmployeeLocationTimespan");
		}

		public Task<EmployeeLocationTimespan> GetEmployeeLocationTimespanAsync(long employeeLocationTimespanID, bool inclDeleted)
		{
			return CallAsync<EmployeeLocationTimespan>("GetEmployeeLocationTimespanAsync");
		}

		public List<EmployeeLocationTimespanIndex> GetEmployeeLocationTimespanIndex(DateTime? startDate)
		{
			return Call<List<EmployeeLocationTimespanIndex>>("GetEmployeeLocationTimespanIndex");
		}

		public Task<List<EmployeeLocationTimespanIndex>> GetEmployeeLocationTimespanIndexAsync(DateTime? startDate)
		{
			return CallAsync<List<EmployeeLocationTimespanIndex>>("GetEmployeeLocationTimespanIndexAsync");
		}

		public List<EmployeeLocationTimespan> GetEmployeeLocationTimespans(long? employeeID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<EmployeeLocationTimespan>>("GetEmployeeLocationTimespans");
		}

		public List<EmployeeLocationTimespan> GetEmployeeLocationTimespans(List<long> employeeLocationTimespanIDList)
		{
			return Call<List<EmployeeLocationTimespan>>("GetEmployeeLocationTimespans");
		}

		public Task<List<EmployeeLocationTimespan>> GetEmployeeLocationTimespansAsync(long? employeeID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return CallAsync<List<EmployeeLocationTimespan>>("GetEmployeeLocationTimespansAsync");
		}

		public Task<List<EmployeeLocationTimespan>> GetEmployeeLocationTimespansAsync(List<long> employeeLocationTimespanIDList)
		{
			return CallAsync<List<EmployeeLocationTimespan>>("GetEmployeeLocationTimespansAsync");
		}

		public List<Employee> GetEmployees(long version, bool inlcDeleted, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Employee>>("GetEmployees");
		}

		public EmployeeTimestamp GetEmployeeTimestamp(long employeeTimestampID)
		{
			return Call<EmployeeTimestamp>("GetEmployeeTimestamp");
		}

		public Task<EmployeeTimestamp> GetEmployeeTimestampAsync(long employeeTimestampID)
		{
			return CallAsync<EmployeeTimestamp>("GetEmployeeTimestampAsync");
		}

		public List<EmployeeTimestamp> GetEmployeeTimestamps(long? employeeID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<EmployeeTimestamp>>("GetEmployeeTimestamps");
		}

		public Task<List<EmployeeTimestamp>> GetEmployeeTimestampsAsync(long? employeeID, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return CallAsync<List<EmployeeTimestamp>>("GetEmployeeTimestampsAsync");
		}

		public Enumerations GetEnumeration(long id)
		{
			return Call<Enumerations>("GetEnumeration");
		}

		public Task<Enumerations> GetEnumerationAsync(long id)
		{
			return CallAsync<Enumerations>("GetEnumerationAsync");
		}

		public List<Enumerations> GetEnumerations(object p0, object p1, long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Enumerations>>("GetEnumerations");
		}

		public byte[] GetFileContent(long fileRefID, bool thumb, int? width, int? height)
		{
			return Call<byte[]>("GetFileContent");
		}

		public Task<byte[]> GetFileContentAsync2(long fileRefID, bool thumb, int? width, int? height)
		{
			return CallAsync<byte[]>("GetFileContentAsync2");
		}

		public FileReference GetFileReference(long fileReferenceID, object p1, object p2)
		{
			return Call<FileReference>("GetFileReference");
		}

		public Task<FileReference> GetFileReferenceAsync2(long fileReferenceID, object p1, object p2)
		{
			return CallAsync<FileReference>("GetFileReferenceAsync2");
		}

		public Form GetForm(long id)
		{
			return Call<Form>("GetForm");
		}

		public Task<Form> GetFormAsync2(long id)
		{
			return CallAsync<Form>("GetFormAsync2");
		}

		public List<Form> GetForms(object p0, object p1, long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Form>>("GetForms");
		}

		public List<History> GetHistory(ResourceTypes? resourceType, long? resourceID, HistoryMessageTypes? messageType, string operation, DateTime? startDate, DateTime? endDate, long? createdBy, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<History>>("GetHistory");
		}

		public Task<List<History>> GetHistoryAsync2(ResourceTypes? resourceType, long? resourceID, HistoryMessageTypes? messageType, string operation, DateTime? startDate, DateTime? endDate, long? createdBy, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return CallAsync<List<History>>("GetHistoryAsync2");
		}

		public List<Inventory> GetInventories(bool includeItems, bool includeTimestamps, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Inventory>>("GetInventories");
		}

		public Task<List<Inventory>> GetInventoriesAsync(bool includeItems, bool includeTimestamps, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return CallAsync<List<Inventory>>("GetInventoriesAsync");
		}

		public Inventory GetInventory(long invID, bool includeItems, bool inclTimestamps)
		{
			return Call<Inventory>("GetInventory");
		}

		public Task<Inventory> GetInventoryAsync(long invID, bool includeItems, bool inclTimestamps)
		{
			return CallAsync<Inventory>("GetInventoryAsync");
		}

		public Location GetLocation(long id)
		{
			return Call<Location>("GetLocation");
		}

		public Task<Location> GetLocationAsync2(long id)
		{
			return CallAsync<Location>("GetLocationAsync2");
		}

		public List<Location> GetLocations(long version, bool inlcDeleted, SelectLimit limit)
		{
			return Call<List<Location>>("GetLocations");
		}

		public Order GetOrder(long id)
		{
			return Call<Order>("GetOrder");
		}

		public Task<Order> GetOrderAsync2(long id)
		{
			return CallAsync<Order>("GetOrderAsync2");
		}

		public OrderItem GetOrderItem(long id)
		{
			return Call<OrderItem>("GetOrderItem");
		}

		public Task<OrderItem> GetOrderItemAsync2(long id)
		{
			return CallAsync<OrderItem>("GetOrderItemAsync2");
		}

		public List<OrderItem> GetOrderItems(long versionFrom, bool includeDeleted, SelectLimit limit)
		{
			return Call<List<OrderItem>>("GetOrderItems");
		}

		public List<Order> GetOrders(object p0, object p1, object p2, bool p3, long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Order>>("GetOrders");
		}

		public OrganizationalUnit GetOrganizationalUnit(long id)
		{
			return Call<OrganizationalUnit>("GetOrganizationalUnit");
		}

		public Task<OrganizationalUnit> GetOrganizationalUnitAsync(long id)
		{
			return CallAsync<OrganizationalUnit>("GetOrganizationalUnitAsync");
		}

		public List<OrganizationalUnit> GetOrganizationalUnits(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<OrganizationalUnit>>("GetOrganizationalUnits");
		}

		public List<OrganizationalUnit> GetOrganizationalUnits(object p0, bool p1, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<OrganizationalUnit>>("GetOrganizationalUnits");
		}

		public byte[] GetRenderEntityContent(EntityTypes entityType, long entityID)
		{
			return Call<byte[]>("GetRenderEntityContent");
		}

		public Task<byte[]> GetRenderEntityContentAsync(EntityTypes entityType, long entityID)
		{
			return CallAsync<byte[]>("GetRenderEntityContentAsync");
		}

		public List<SchedulerTask> GetSchedulerTasks(int? action)
		{
			return Call<List<SchedulerTask>>("GetSchedulerTasks");
		}

		public Task<List<SchedulerTask>> GetSchedulerTasksAsync2(int? action)
		{
			return CallAsync<List<SchedulerTask>>("GetSchedulerTasksAsync2");
		}

		public ServiceReport GetServiceReport(long serviceReportID)
		{
			return Call<ServiceReport>("GetServiceReport");
		}

		public Task<ServiceReport> GetServiceReportAsync2(long serviceReportID)
		{
			return CallAsync<ServiceReport>("GetServiceReportAsync2");
		}

		public ServiceReportCounts GetServiceReportCounts()
		{
			return Call<ServiceReportCounts>("GetServiceReportCounts");
		}

		public Task<ServiceReportCounts> GetServiceReportCountsAsync()
		{
			return CallAsync<ServiceReportCounts>("GetServiceReportCountsAsync");
		}

		public List<ServiceReport> GetServiceReports(bool? onlyOpen, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit, SelectFilter filter)
		{
			return Call<List<ServiceReport>>("GetServiceReports");
		}

		public Task<List<ServiceReport>> GetServiceReportsAsync2(bool? onlyOpen, long? version, bool p2, List<OrderByItem> orderBy, SelectLimit limit, SelectFilter filter)
		{
			return CallAsync<List<ServiceReport>>("GetServiceReportsAsync2");
		}

		public ServiceType GetServiceType(long id)
		{
			return Call<ServiceType>("GetServiceType");
		}

		public Task<ServiceType> GetServiceTypeAsync2(long id)
		{
			return CallAsync<ServiceType>("GetServiceTypeAsync2");
		}

		public List<ServiceType> GetServiceTypes(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<ServiceType>>("GetServiceTypes");
		}

		public Tracker GetTracker(long id)
		{
			return Call<Tracker>("GetTracker");
		}

		public Task<Tracker> GetTrackerAsync2(long id)
		{
			return CallAsync<Tracker>("GetTrackerAsync2");
		}

		public List<Tracker> GetTrackers(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<Tracker>>("GetTrackers");
		}

		public TrackerType GetTrackerType(long id)
		{
			return Call<TrackerType>("GetTrackerType");
		}

		public Task<TrackerType> GetTrackerTypeAsync2(long id)
		{
			return CallAsync<TrackerType>("GetTrackerTypeAsync2");
		}

		public List<TrackerType> GetTrackerTypes(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<TrackerType>>("GetTrackerTypes");
		}

		public User GetUser(long id, object p1)
		{
			return Call<User>("GetUser");
		}

		public Task<User> GetUserAsync2(long id, object p1)
		{
			return CallAsync<User>("GetUserAsync2");
		}

		public UserGroup GetUserGroup(long id)
		{
			return Call<UserGroup>("GetUserGroup");
		}

		public Task<UserGroup> GetUserGroupAsync2(long id)
		{
			return CallAsync<UserGroup>("GetUserGroupAsync2");
		}

		public List<UserGroup> GetUserGroups(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<UserGroup>>("GetUserGroups");
		}

		public List<User> GetUsers(long version, bool inlcDeleted, bool p2, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<User>>("GetUsers");
		}

		public Description GetVersion()
		{
			return Call<Description>("GetVersion");
		}

		public Task<Description> GetVersionAsync2()
		{
			return CallAsync<Description>("GetVersionAsync2");
		}

		public VersionCounts2 GetVersionCounts2(List<TableVersion> tableVersions)
		{
			return Call<VersionCounts2>("GetVersionCounts2");
		}

		public WorkTimeShift GetWorkTimeShift(long workTimeShiftID)
		{
			return Call<WorkTimeShift>("GetWorkTimeShift");
		}

		public Task<WorkTimeShift> GetWorkTimeShiftAsync(long workTimeShiftID)
		{
			return CallAsync<WorkTimeShift>("GetWorkTimeShiftAsync");
		}

		public List<WorkTimeShift> GetWorkTimeShifts(long version, bool inlcDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			return Call<List<WorkTimeShift>>("GetWorkTimeShifts");
		}

		public User Login(string username, string password, ClientType type, string version)
		{
			return Call<User>("Login");
		}

		public Task<User> LoginAsync2(string username, string password, ClientType type, string version)
		{
			return CallAsync<User>("LoginAsync2");
		}

		public bool Logout()
		{
			return Call<bool>("Logout");
		}

		public Task<bool> LogoutAsync2()
		{
			return CallAsync<bool>("LogoutAsync2");
		}

		public string AvailableClientVersion { get; set; }

		public string ClientInstaller { get; set; }

		public int ClientVersionState { get; set; }

		public User CurrentUser { get; set; }

		public string InstanceIdentifier { get; set; }

		public bool InventoryRunning { get; set; }

		public string LastError_Message { get; set; }

		public string LastError_Operation { get; set; }

		public string LastError_Service { get; set; }

		public string LastError_StackTrace { get; set; }

		public int LastError_Status { get; set; }

		public LicenseInfo License { get; set; }

		public bool? ServiceUpdateAvailable { get; set; }

		public string ServiceUpdateVersion { get; set; }

		public FileReference PreCreateFileReference(string fileName, DateTime creationTime, DateTime lastWriteTime, string p3)
		{
			return Call<FileReference>("PreCreateFileReference");
		}

		public Task<FileReference> PreCreateFileReferenceAsync2(string fileName, DateTime creationTime, DateTime lastWriteTime, string p3)
		{
			return CallAsync<FileReference>("PreCreateFileReferenceAsync2");
		}

		public User Relogin()
		{
			return Call<User>("Relogin");
		}

		public Task<List<long>> SearchAssetsWithNullLocations(long? trackerTypeID, DateTime? startDate, DateTime? endDate)
		{
			return CallAsync<List<long>>("SearchAssetsWithNullLocations");
		}

		public User SessionInfo(string version)
		{
			return Call<User>("SessionInfo");
		}

		public Task<User> SessionInfoAsync(string version)
		{
			return CallAsync<User>("SessionInfoAsync");
		}

		public void SubscribeNotifications()
		{
			Call("SubscribeNotifications");
		}

		public Task SubscribeNotificationsAsync()
		{
			return CallAsync("SubscribeNotificationsAsync");
		}

		public void UnsubscribeNotifications()
		{
			Call("UnsubscribeNotifications");
		}

		public Task UnsubscribeNotificationsAsync()
		{
			return CallAsync("UnsubscribeNotificationsAsync");
		}

		public AssetType UpdateAssetType(AssetType assetType)
		{
			return Call<AssetType>("UpdateAssetType");
		}

		public Task<AssetType> UpdateAssetTypeAsync2(AssetType assetType)
		{
			return CallAsync<AssetType>("UpdateAssetTypeAsync2");
		}

		public AttributeGroup UpdateAttributeGroup(AttributeGroup attributeGroup)
		{
			return Call<AttributeGroup>("UpdateAttributeGroup");
		}

		public Task<AttributeGroup> UpdateAttributeGroupAsync2(AttributeGroup attributeGroup)
		{
			return CallAsync<AttributeGroup>("UpdateAttributeGroupAsync2");
		}

		public AttributeType UpdateAttributeType(AttributeType attributeType)
		{
			return Call<AttributeType>("UpdateAttributeType");
		}

		public Task<AttributeType> UpdateAttributeTypeAsync2(AttributeType attributeType)
		{
			return CallAsync<AttributeType>("UpdateAttributeTypeAsync2");
		}

		public Category UpdateCategory(Category category)
		{
			return Call<Category>("UpdateCategory");
		}

		public Task<Category> UpdateCategoryAsync2(Category category)
		{
			return CallAsync<Category>("UpdateCategoryAsync2");
		}

		public Configuration UpdateConfiguration(Configuration configuration)
		{
			return Call<Configuration>("UpdateConfiguration");
		}

		public Task<Configuration> UpdateConfigurationAsync2(Configuration configuration)
		{
			return CallAsync<Configuration>("UpdateConfigurationAsync2");
		}

		public Crew UpdateCrew(Crew crew)
		{
			return Call<Crew>("UpdateCrew");
		}

		public Task<Crew> UpdateCrewAsync(Crew crew)
		{
			return CallAsync<Crew>("UpdateCrewAsync");
		}

		public CrewLocationTimespan UpdateCrewLocationTimespan(CrewLocationTimespan crewLocationTimespan)
		{
			return Call<CrewLocationTimespan>("UpdateCrewLocationTimespan");
		}

		public Task<CrewLocationTimespan> UpdateCrewLocationTimespanAsync(CrewLocationTimespan crewLocationTimespan)
		{
			return CallAsync<CrewLocationTimespan>("UpdateCrewLocationTimespanAsync");
		}

		public Employee UpdateEmployee(Employee employee)
		{
			return Call<Employee>("UpdateEmployee");
		}

		public EmployeeAbsenceTimespan UpdateEmployeeAbsenceTimespan(EmployeeAbsenceTimespan employeeAbsenceTimespan)
		{
			return Call<EmployeeAbsenceTimespan>("UpdateEmployeeAbsenceTimespan");
		}

		public Task<EmployeeAbsenceTimespan> UpdateEmployeeAbsenceTimespanAsync(EmployeeAbsenceTimespan employeeAbsenceTimespan)
		{
			return CallAsync<EmployeeAbsenceTimespan>("UpdateEmployeeAbsenceTimespanAsync");
		}

		public Task<Employee> UpdateEmployeeAsync(Employee employee)
		{
			return CallAsync<Employee>("UpdateEmployeeAsync");
		}

		public EmployeeLocationTimespan UpdateEmployeeLocationTimespan(EmployeeLocationTimespan employeeLocationTimespan)
		{
			return Call<EmployeeLocationTimespan>("UpdateEmployeeLocationTimespan");
		}

		public Task<EmployeeLocationTimespan> UpdateEmployeeLocationTimespanAsync(EmployeeLocationTimespan employeeLocationTimespan)
		{
			return CallAsync<EmployeeLocationTimespan>("UpdateEmployeeLocationTimespanAsync");
		}

		public EmployeeTimestamp UpdateEmployeeTimestamp(EmployeeTimestamp employeeTimestamp)
		{
			return Call<EmployeeTimestamp>("UpdateEmployeeTimestamp");
		}

		public Task<EmployeeTimestamp> UpdateEmployeeTimestampAsync(EmployeeTimestamp employeeTimestamp)
		{
			return CallAsync<EmployeeTimestamp>("UpdateEmployeeTimestampAsync");
		}

		public Enumerations UpdateEnumeration(Enumerations enumeration)
		{
			return Call<Enumerations>("UpdateEnumeration");
		}

		public Task<Enumerations> UpdateEnumerationAsync(Enumerations enumeration)
		{
			return CallAsync<Enumerations>("UpdateEnumerationAsync");
		}

		public FileReference UpdateFileReference(FileReference fr)
		{
			return Call<FileReference>("UpdateFileReference");
		}

		public Task<FileReference> UpdateFileReferenceAsync2(FileReference fr)
		{
			return CallAsync<FileReference>("UpdateFileReferenceAsync2");
		}

		public Form UpdateForm(Form form)
		{
			return Call<Form>("UpdateForm");
		}

		public Task<Form> UpdateFormAsync2(Form form)
		{
			return CallAsync<Form>("UpdateFormAsync2");
		}

		public Inventory UpdateInventory(Inventory inventory)
		{
			return Call<Inventory>("UpdateInventory");
		}

		public Task<Inventory> UpdateInventoryAsync(Inventory inventory)
		{
			return CallAsync<Inventory>("UpdateInventoryAsync");
		}

		public OrganizationalUnit UpdateOrganizationalUnit(OrganizationalUnit organizationalUnit)
		{
			return Call<OrganizationalUnit>("UpdateOrganizationalUnit");
		}

		public Task<OrganizationalUnit> UpdateOrganizationalUnitAsync(OrganizationalUnit organizationalUnit)
		{
			return CallAsync<OrganizationalUnit>("UpdateOrganizationalUnitAsync");
		}

		public SchedulerTask UpdateSchedulerTask(SchedulerTask schedulerTask)
		{
			return Call<SchedulerTask>("UpdateSchedulerTask");
		}

		public Task<SchedulerTask> UpdateSchedulerTaskAsync2(SchedulerTask schedulerTask)
		{
			return CallAsync<SchedulerTask>("UpdateSchedulerTaskAsync2");
		}

		public ServiceReport UpdateServiceReport(ServiceReport serviceReport)
		{
			return Call<ServiceReport>("UpdateServiceReport");
		}

		public Task<ServiceReport> UpdateServiceReportAsync2(ServiceReport serviceReport)
		{
			return CallAsync<ServiceReport>("UpdateServiceReportAsync2");
		}

		public Task<UpdateServiceTaskResult> UpdateServiceTaskAsync2(ServiceTask serviceTask)
		{
			return CallAsync<UpdateServiceTaskResult>("UpdateServiceTaskAsync2");
		}

		public ServiceType UpdateServiceType(ServiceType serviceType)
		{
			return Call<ServiceType>("UpdateServiceType");
		}

		public Task<ServiceType> UpdateServiceTypeAsync2(ServiceType serviceType)
		{
			return CallAsync<ServiceType>("UpdateServiceTypeAsync2");
		}

		public TrackerType UpdateTrackerType(TrackerType trackerType)
		{
			return Call<TrackerType>("UpdateTrackerType");
		}

		public Task<TrackerType> UpdateTrackerTypeAsync2(TrackerType trackerType)
		{
			return CallAsync<TrackerType>("UpdateTrackerTypeAsync2");
		}

		public User UpdateUser(User user)
		{
			return Call<User>("UpdateUser");
		}

		public Task<User> UpdateUserAsync2(User user)
		{
			return CallAsync<User>("UpdateUserAsync2");
		}

		public UserGroup UpdateUserGroup(UserGroup userGroup)
		{
			return Call<UserGroup>("UpdateUserGroup");
		}

		public Task<UserGroup> UpdateUserGroupAsync2(UserGroup userGroup)
		{
			return CallAsync<UserGroup>("UpdateUserGroupAsync2");
		}

		public WorkTimeShift UpdateWorkTimeShift(WorkTimeShift workTimeShift)
		{
			return Call<WorkTimeShift>("UpdateWorkTimeShift");
		}

		public Task<WorkTimeShift> UpdateWorkTimeShiftAsync(WorkTimeShift workTimeShift)
		{
			return CallAsync<WorkTimeShift>("UpdateWorkTimeShiftAsync");
		}

		public FileReference UploadFile(string filename, long? fileRefID, string filenameOverride)
		{
			return Call<FileReference>("UploadFile");
		}

		public FileReference UploadFile2(string filename, long? fileRefID, string filenameOverride, UploadFileProgress progress)
		{
			return Call<FileReference>("UploadFile2");
		}

		public Task<FileReference> UploadFile2Async(string filename, long? fileRefID, string filenameOverride, UploadFileProgress progress)
		{
			return CallAsync<FileReference>("UploadFile2Async");
		}

		public Task<FileReference> UploadFileAsync2(string filename, long? fileRefID, string filenameOverride)
		{
			return CallAsync<FileReference>("UploadFileAsync2");
		}

		public bool UploadStream(System.IO.MemoryStream stream, long fileRefID)
		{
			return Call<bool>("UploadStream");
		}

	}
}
