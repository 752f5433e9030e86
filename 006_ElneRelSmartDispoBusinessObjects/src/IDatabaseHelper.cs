/*
 * Declares the data access that business objects call: lookups and updates by ID, attribute and
 * document queries, configuration values, enumerations, search matching and change registration.
 * OrganizationalUnitTreeNode reaches an implementation through Common.DatabaseHelper and calls
 * UpdateOrganizationalUnit when a node is re-parented.
 */
using System.Collections.ObjectModel;

namespace ElneRel.SmartDispo.BusinessObjects
{
	public interface IDatabaseHelper
	{
		void StoreCategoryIsExpanded(long catID, bool isExpanded);

		AssetType GetAssetType(long atID);

		Location GetLocation(long locID);

		AttributeType GetAttributeType(long attrTypeID);

		AttributeType GetFixAttributeType(string attrType, EntityTypes et);

		System.Collections.Generic.List<AttributeType> GetEntityAttributeTypes(EntityTypes t);

		AttributeGroup GetAttributeGroup(long attrGroupID);

		Asset GetAsset(long assetID);

		Employee GetEmployee(long id);

		Crew GetCrew(long id);

		Asset UpdateAsset(Asset asset);

		AssetTimestampRow GetAssetTimestampRowByAssetID(long assetID);

		Tracker GetTracker(long trackerID);

		TrackerType GetTrackerType(long trackerTypeID);

		System.Collections.Generic.List<TrackerType> GetTrackerTypes();

		/// <summary>
		/// Overloads GetTrackerType(long) with a string lookup; an integer argument binds to the
		/// long overload.
		/// </summary>
		TrackerType GetTrackerType(string type);

		TrackerTimestamp GetTrackerTimestamp(long trackerTimestampID);

		User GetUser(long userID);

		OrderItem GetOrderItem(long orderItemID);

		EntityBase GetEntity(EntityTypes type, long id);

		/// <summary>
		/// Takes the same arguments as GetEntity; the interface leaves to implementations how the
		/// two differ.
		/// </summary>
		EntityBase GetEntityFromDB(EntityTypes type, long id);

		/// <summary>
		/// Both registration methods return an IEntityChangedNotifier whose Unregister ends the
		/// registration; the property names go in as plain strings, so a renamed property is not
		/// caught by the compiler.
		/// </summary>
		IEntityChangedNotifier RegisterNotification(EntityBase entity, EntityTypes propertyEntityType, string idProperty, string notifyProperty);

		IEntityChangedNotifier RegisterListNotification(EntityBase entity, EntityTypes propertyEntityType, string idProperty, string notifyProperty);

		Order GetOrder(long orderID);

		Delivery GetDelivery(long deliveryID);

		Category GetCategory(long categoryID);

		Category UpdateCategory(Category category);

		OrganizationalUnit GetOrganizationalUnit(long unitID);

		OrganizationalUnit UpdateOrganizationalUnit(OrganizationalUnit unit);

		/// <summary>
		/// The entity type here is a plain int, unlike GetEntity which takes EntityTypes, so
		/// callers cast it.
		/// </summary>
		System.Collections.Generic.List<Attribute> GetAttributes(long entityID, int entityType);

		ObservableCollection<Document> GetDocuments(long entityID, int entityType);

		string GetConfigValue(string name);

		AssetAvailability GetCurrentAvailability(long assetID);

		Enumerations GetEnumeration(string key, int value, string lang);

		System.Collections.Generic.List<Enumerations> GetEnumerations(string key, string lang);

		bool SearchCompare(string searchWords, string text);

		string GetServerName();
	}
}
