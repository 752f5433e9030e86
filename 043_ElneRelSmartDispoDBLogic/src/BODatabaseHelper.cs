/*
 * Gives callers one place to look up business objects and to read or write a few of them, mostly
 * by forwarding to the shared DataModel.Instance singleton, its in-memory lists and trees, and its
 * Client. A smaller group of calls goes through the DataCache handed to the constructor, holding
 * its DB lock around each Reader call and releasing it in a finally block. Another group uses the
 * CachedClient, also handed in. GetEntity and GetEntityFromDB turn an EntityTypes value into the
 * matching lookup and return null for any type they do not list. The notification methods build
 * change notifiers for a small fixed set of entity types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;
using PELLERIX.Common;
using BOs = ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
  class BODatabaseHelper : IDatabaseHelper
  {
    /// <summary>
    /// Its DB lock guards the Reader calls made in StoreCategoryIsExpanded, GetAttributes and
    /// GetDocuments.
    /// </summary>
    private DataCache _cache;
    /// <summary>
    /// Serves GetOrder, GetDelivery and the file-reference case of GetEntity, instead of the
    /// DataModel lists or DataModel.Instance.Client.
    /// </summary>
    private CachedClient _client;

    public BODatabaseHelper(DataCache cache, CachedClient client)
    {
      _cache = cache;
      _client = client;
    }

    public void StoreCategoryIsExpanded(long catID, bool isExpanded)
    {
      // Lock is taken before the try, so the finally block only runs Unlock once the lock is
      // actually held.
      _cache.DB.Lock();
      try
      {
        _cache.Reader.UpdateCategoryExtend(catID, isExpanded);
      }
      finally
      {
        _cache.DB.Unlock();
      }
    }

    public AssetType GetAssetType(long atID)
    {
      return DataModel.Instance.AssetTypes.Get(atID);
    }

    public Location GetLocation(long locID)
    {
      return DataModel.Instance.LocationList.Get(locID);
    }

    public AttributeType GetAttributeType(long attrTypeID)
    {
      return DataModel.Instance.AttributeTypes.Get(attrTypeID);
    }

    public AttributeType GetFixAttributeType(string attrType, EntityTypes et)
    {
      return DataModel.Instance.GetFixAttributeType(attrType, et);
    }

    public List<AttributeType> GetEntityAttributeTypes(EntityTypes t)
    {
      return DataModel.Instance.GetAttributeTypes(t);
    }

    public AttributeGroup GetAttributeGroup(long attrGroupID)
    {
      return DataModel.Instance.AttributeGroups.Get(attrGroupID);
    }

    public Asset GetAsset(long assetID)
    {
      return DataModel.Instance.AssetList.Get(assetID);
    }
    
    /// <summary>
    /// The update goes through DataModel.Instance.Client. The result is whatever the client
    /// returns, not the entry in AssetList.
    /// </summary>
    public Asset UpdateAsset(Asset asset)
    {
      return DataModel.Instance.Client.UpdateAsset(asset);
    }

    public Employee GetEmployee(long id)
    {
      return DataModel.Instance.EmployeeList.Get(id);
    }
    
    public Crew GetCrew(long id)
    {
      return DataModel.Instance.CrewList.Get(id);
    }

    public AssetTimestampRow GetAssetTimestampRowByAssetID(long assetID)
    {
      return DataModel.Instance.Client.GetAssetTimestampRowByAssetID(assetID, false);
    }

    public Tracker GetTracker(long trackerID)
    {
      return DataModel.Instance.TrackerList.Get(trackerID);
    }

    public TrackerType GetTrackerType(long trackerTypeID)
    {
      return DataModel.Instance.TrackerTypes.Get(trackerTypeID);
    }

    public TrackerType GetTrackerType(string type)
    {
      return DataModel.Instance.GetTrackerType(type);
    }

    public List<TrackerType> GetTrackerTypes()
    {
      // ToList copies the current tracker types into a new list, so the caller can add or remove
      // items without changing TrackerTypes.
      return DataModel.Instance.TrackerTypes.ToList();
    }
    
    public TrackerTimestamp GetTrackerTimestamp(long trackerTimestampID)
    {
      return DataModel.Instance.Client.GetTrackerTimestamp(trackerTimestampID);
    }

    public User GetUser(long userID)
    {
      // The cast lets a null result through unchanged. It would throw if the etUser case ever
      // returned an entity that is not a User.
      return (User)GetEntity(EntityTypes.etUser, userID);
    }

    public OrderItem GetOrderItem(long orderItemID)
    {
      return _cache.Reader.GetOrderItemCache(orderItemID);
    }

    /// <summary>
    /// Reads from the in-memory lists and trees, except file references, which come from _client.
    /// Any type without a case, such as etAttributeGroup, falls through to the final null.
    /// </summary>
    public EntityBase GetEntity(EntityTypes type, long id)
    {
      switch (type)
      {
        case EntityTypes.etAsset:
          return DataModel.Instance.AssetList.Get(id);
        case EntityTypes.etAssetType:
          return DataModel.Instance.AssetTypes.Get(id);
        case EntityTypes.etCategory:
          return DataModel.Instance.CategoryTree.Get(id);
        case EntityTypes.etOrganizationalUnit:
          return DataModel.Instance.OrganizationalUnitTree.Get(id);
        case EntityTypes.etDelivery:
          return DataModel.Instance.DeliveryList.Get(id);
        case EntityTypes.etLocation:
          return DataModel.Instance.LocationList.Get(id);
        case EntityTypes.etOrder:
          return DataModel.Instance.FullOrderList.Get(id);
        case EntityTypes.etTracker:
          return DataModel.Instance.TrackerList.Get(id);
        case EntityTypes.etTrackerType:
          return DataModel.Instance.TrackerTypes.Get(id);
        case EntityTypes.etUser:
          return DataModel.Instance.UserList.Get(id);
        case EntityTypes.etUserGroup:
          return DataModel.Instance.UserGroupList.Get(id);
        case EntityTypes.etServiceType:
          return DataModel.Instance.ServiceTypeList.Get(id);
        case EntityTypes.etFileReference:
          return _client.GetFileReference(id);
        case EntityTypes.etForm:
          return DataModel.Instance.AllFormsList.Get(id);
        case EntityTypes.etEmployee:
          return DataModel.Instance.EmployeeList.Get(id);
        case EntityTypes.etCrew:
          return DataModel.Instance.CrewList.Get(id);
        case EntityTypes.etWorkTimeShift:
          return DataModel.Instance.WorkTimeShiftList.Get(id);
      }
      return null;
    }

    /// <summary>
    /// Every case here goes to DataModel.Instance.Client rather than to the cached lists. This is
    /// the counterpart of GetEntity for callers that want the object from the client. Even
    /// etFileReference uses DataModel.Instance.Client here, not _client.
    /// </summary>
    public EntityBase GetEntityFromDB(EntityTypes type, long id)
    {
      switch (type)
      {
        case EntityTypes.etAsset:
          return DataModel.Instance.Client.GetAsset(id, false);
        case EntityTypes.etAssetType:
          return DataModel.Instance.Client.GetAssetType(id);
        case EntityTypes.etCategory:
          return DataModel.Instance.Client.GetCategory(id);
        case EntityTypes.etOrganizationalUnit:
          return DataModel.Instance.Client.GetOrganizationalUnit(id, false);
        case EntityTypes.etDelivery:
          return DataModel.Instance.Client.GetDelivery(id);
        case EntityTypes.etLocation:
          return DataModel.Instance.Client.GetLocation(id, false);
        case EntityTypes.etOrder:
          return DataModel.Instance.Client.GetOrder(id);
        case EntityTypes.etTracker:
          return DataModel.Instance.Client.GetTracker(id);
        case EntityTypes.etTrackerType:
          return DataModel.Instance.Client.GetTrackerType(id);
        case EntityTypes.etUser:
          return DataModel.Instance.Client.GetUser(id, null);
        case EntityTypes.etUserGroup:
          return DataModel.Instance.Client.GetUserGroup(id);
        case EntityTypes.etServiceType:
          return DataModel.Instance.Client.GetServiceType(id, false);
        case EntityTypes.etFileReference:
          return DataModel.Instance.Client.GetFileReference(id);
        case EntityTypes.etForm:
          return DataModel.Instance.Client.GetForm(id, false);
        case EntityTypes.etEmployee:
          return DataModel.Instance.Client.GetEmployee(id, false);
        case EntityTypes.etCrew:
          return DataModel.Instance.Client.GetCrew(id, false);
        case EntityTypes.etWorkTimeShift:
          return DataModel.Instance.Client.GetWorkTimeShift(id, false);
      }
      return null;
    }

    /// <summary>
    /// Only attribute groups, asset types, employees and locations get a notifier, and each is
    /// built over the matching DataModel collection. Every other type returns null, so callers must
    /// check the result before using it.
    /// </summary>
    public IEntityChangedNotifier RegisterNotification(EntityBase entity, EntityTypes propertyEntityType, string idProperty, string notifyProperty)
    {
      IEntityChangedNotifier notifier = null;
      switch (propertyEntityType)
      {
        case EntityTypes.etAttributeGroup:
          notifier = new EntityChangedNotifier<AttributeGroup>(DataModel.Instance.AttributeGroups, entity, idProperty, notifyProperty);
          break;
        case EntityTypes.etAssetType:
          notifier = new EntityChangedNotifier<AssetType>(DataModel.Instance.AssetTypes, entity, idProperty, notifyProperty);
          break;
        case EntityTypes.etEmployee:
          notifier = new EntityChangedNotifier<Employee>(DataModel.Instance.EmployeeList, entity, idProperty, notifyProperty);
          break;
        case EntityTypes.etLocation:
          notifier = new EntityChangedNotifier<Location>(DataModel.Instance.LocationList, entity, idProperty, notifyProperty);
          break;
      }
      return notifier;
    }

    /// <summary>
    /// Only etTracker produces a list notifier, built over TrackerList. Any other type returns
    /// null.
    /// </summary>
    public IEntityChangedNotifier RegisterListNotification(EntityBase entity, EntityTypes propertyEntityType, string idProperty, string notifyProperty)
    {
      IEntityChangedNotifier notifier = null;
      if (propertyEntityType == EntityTypes.etTracker)
      {
        notifier = new EntityChangedListNotifier<Tracker>(DataModel.Instance.TrackerList, entity, idProperty, notifyProperty);
      }
      return notifier;
    }

    /// <summary>
    /// Orders come from _client, while GetEntity with etOrder reads FullOrderList, so the two paths
    /// can return different instances.
    /// </summary>
    public Order GetOrder(long orderID)
    {
      return _client.GetOrder(orderID);
    }

    public Delivery GetDelivery(long deliveryID)
    {
      return _client.GetDelivery(deliveryID);
    }

    public Category GetCategory(long categoryID)
    {
      return DataModel.Instance.CategoryTree.Get(categoryID);
    }

    public Category UpdateCategory(Category category)
    {
      return DataModel.Instance.Client.UpdateCategory(category);
    }

    public OrganizationalUnit GetOrganizationalUnit(long organizationID)
    {
      return DataModel.Instance.OrganizationalUnitTree.Get(organizationID);
    }

    public OrganizationalUnit UpdateOrganizationalUnit(OrganizationalUnit organizationalUnit)
    {
      return DataModel.Instance.Client.UpdateOrganizationalUnit(organizationalUnit);
    }

    /// <summary>
    /// The attributes are decrypted in place while the lock is still held, and the same list is
    /// then returned.
    /// </summary>
    public List<BOs.Attribute> GetAttributes(long entityID, int entityType)
    {
      try
      {
        _cache.DB.Lock();
        var attrs = _cache.Reader.GetAttributes(entityID, entityType);
        ServiceBase.DecryptAttributes(attrs);
        return attrs;
      }
      finally
      {
        _cache.DB.Unlock();
      }
    }

    public ObservableCollection<Document> GetDocuments(long entityID, int entityType)
    {
      try
      {
        _cache.DB.Lock();
        // The conversion runs before the finally block, so the observable collection is fully
        // built while the DB lock is held.
        return _cache.Reader.GetDocuments(null, entityID, entityType).ToObservableCollection();
      }
      finally
      {
        _cache.DB.Unlock();
      }
    }

    public string GetConfigValue(string name)
    {
      // Passes null as the second argument to the configuration lookup.
      return DataModel.Instance.GetConfigurationAsString(name, null);
    }

    /// <summary>
    /// Returns the availability that covers the asset's current location at this moment. It returns
    /// null when the asset is not in AssetList, has no location, or no entry matches.
    /// </summary>
    public AssetAvailability GetCurrentAvailability(long assetID)
    {
      Asset asset = DataModel.Instance.AssetList.Get(assetID);
      if (asset == null) return null;
      if (asset.Location == null) return null;
      long locationID = asset.Location.LocationID;

      // The first match in list order wins if several entries overlap. For example, an entry for
      // the asset's location running from 08:00 to 16:00 UTC still matches at exactly 16:00,
      // because both bounds are inclusive.
      foreach (AssetAvailability item in DataModel.Instance.AssetAvailabilities)
      {
        // StartDate and EndDate are compared against DateTime.UtcNow, so they are treated as UTC
        // values. An entry for another location of the same asset never matches.
        if (item.AssetID == assetID && item.LocationID == locationID &&
            item.StartDate <= DateTime.UtcNow && item.EndDate >= DateTime.UtcNow)
        {
          return item;
        }
      }
      return null;
    }
    
    public Enumerations GetEnumeration(string key, int value, string lang)
    {
      return DataModel.Instance.GetEnumeration(key, value, lang);
    }

    public List<Enumerations> GetEnumerations(string key, string lang)
    {
      return DataModel.Instance.GetEnumerations(key, lang);
    }

    public bool SearchCompare(string searchWords, string text)
    {
      // Delegates the matching of search words against the text to Common.SearchCompare.
      return Common.SearchCompare(searchWords, text);
    }

    public string GetServerName()
    {
      // Returns the ServerSetting value held by DataModel.Instance.
      return DataModel.Instance.ServerSetting;
    }
  }
}
