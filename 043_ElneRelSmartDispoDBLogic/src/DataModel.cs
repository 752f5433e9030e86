/*
 * Keeps one process-wide set of loaded entities and settings and answers lookups over it. Instance
 * builds the model on first access and hands back the same object after that. Callers fill the
 * collections and set the client, user and server fields, and the Get methods then scan those
 * lists in memory with LINQ. A lookup returns null, or an empty list, when nothing matches, so
 * results appear only once the lists have been loaded.
 */
using System.Collections.Generic;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// The desktop client's model: the cached client and the entity lists the application keeps
	/// loaded, found by ID through the data helper and the renderers. The application fills the
	/// lists; this class only holds and searches them.
	/// </summary>
	public class DataModel
	{
		/// <summary>
		/// Null until Instance is first read, which creates the single model.
		/// </summary>
		private static DataModel _instance;

		public static DataModel Instance
		{
			get { return _instance ?? (_instance = new DataModel()); }
		}

		public CachedClient Client { get; set; }

		public User CurrentUser { get; set; }

		public bool ServerLocked { get; set; }

		public string ServerSetting { get; set; }

		/// <summary>
		/// Each collection is get-only and created with the model, so callers fill and clear it in
		/// place and never replace it; any reference already taken to a collection therefore stays
		/// valid.
		/// </summary>
		public EntityCollection<Asset> AssetList { get; } = new EntityCollection<Asset>();
		public EntityCollection<AssetType> AssetTypes { get; } = new EntityCollection<AssetType>();
		public EntityCollection<AssetAvailability> AssetAvailabilities { get; } = new EntityCollection<AssetAvailability>();
		public EntityCollection<AttributeType> AttributeTypes { get; } = new EntityCollection<AttributeType>();
		public EntityCollection<AttributeGroup> AttributeGroups { get; } = new EntityCollection<AttributeGroup>();
		public EntityCollection<Category> CategoryTree { get; } = new EntityCollection<Category>();
		public EntityCollection<OrganizationalUnit> OrganizationalUnitTree { get; } = new EntityCollection<OrganizationalUnit>();
		public EntityCollection<Location> LocationList { get; } = new EntityCollection<Location>();
		public EntityCollection<Tracker> TrackerList { get; } = new EntityCollection<Tracker>();
		public EntityCollection<TrackerType> TrackerTypes { get; } = new EntityCollection<TrackerType>();
		public EntityCollection<Employee> EmployeeList { get; } = new EntityCollection<Employee>();
		public EntityCollection<Crew> CrewList { get; } = new EntityCollection<Crew>();
		public EntityCollection<WorkTimeShift> WorkTimeShiftList { get; } = new EntityCollection<WorkTimeShift>();
		public EntityCollection<User> UserList { get; } = new EntityCollection<User>();
		public EntityCollection<UserGroup> UserGroupList { get; } = new EntityCollection<UserGroup>();
		public EntityCollection<ServiceType> ServiceTypeList { get; } = new EntityCollection<ServiceType>();
		public EntityCollection<Order> FullOrderList { get; } = new EntityCollection<Order>();
		public EntityCollection<Delivery> DeliveryList { get; } = new EntityCollection<Delivery>();
		public EntityCollection<Form> AllFormsList { get; } = new EntityCollection<Form>();
		/// <summary>
		/// Configurations and Enumerations are plain lists rather than EntityCollections, so they
		/// raise no change notifications and have no lookup by ID; the methods below search them by
		/// name, key and language instead.
		/// </summary>
		public List<Configuration> Configurations { get; } = new List<Configuration>();
		public List<Enumerations> Enumerations { get; } = new List<Enumerations>();

		/// <summary>
		/// The built-in attribute type with that key for that entity type.
		/// </summary>
		public AttributeType GetFixAttributeType(string key, EntityTypes entityType)
		{
			// Both the key and the entity type must match; when several entries match, the first
			// in list order wins, and null is returned when none does.
			return AttributeTypes.FirstOrDefault(a => a.Key == key && a.EntityType == entityType);
		}

		public List<AttributeType> GetAttributeTypes(EntityTypes entityType)
		{
			// Builds a new list on each call, so adding to or removing from the result does not
			// change AttributeTypes.
			return AttributeTypes.Where(a => a.EntityType == entityType).ToList();
		}

		public TrackerType GetTrackerType(string type)
		{
			return TrackerTypes.FirstOrDefault(t => t.Type == type);
		}

		public Configuration GetConfiguration(string name)
		{
			return Configurations.FirstOrDefault(c => c.Name == name);
		}

		public string GetConfigurationAsString(string name, string defaultValue)
		{
			// Falls back to defaultValue when no configuration has that name and also when the one
			// found has a null Value; for example, an unknown name X with default "5" returns "5".
			return GetConfiguration(name)?.Value ?? defaultValue;
		}

		public Enumerations GetEnumeration(string key, int value, string lang)
		{
			// Filters by key and language first, then takes the first entry whose KeyValue equals
			// value; with lang null, the first match in any language is returned.
			return GetEnumerations(key, lang).FirstOrDefault(e => e.KeyValue == value);
		}

		public List<Enumerations> GetEnumerations(string key, string lang)
		{
			// A null lang turns the language filter off, so entries with that key in every
			// language are returned.
			return Enumerations.Where(e => e.EnumTypeKey == key && (lang == null || e.LanguageKey == lang)).ToList();
		}
	}
}
