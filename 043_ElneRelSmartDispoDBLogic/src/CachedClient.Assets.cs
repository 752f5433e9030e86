using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// The asset, location, tracker, order and delivery lookups that the data helper
	/// (BODatabaseHelper) calls: from the local cache through the asset service, or from the
	/// server when fromServer is set; results come back with their attributes decrypted, as in the
	/// other parts of this class.
	/// </summary>
	public partial class CachedClient
	{
		public Asset GetAsset(long assetID, bool fromServer = false)
		{
			Asset asset = fromServer ? _cache.InternalClient.GetAsset(assetID) : _assetService.GetAsset(assetID);
			ServiceBase.DecryptAttributes(asset);
			return asset;
		}

		/// <summary>
		/// Writes the asset to the server and the returned one to the cache, which keeps it
		/// encrypted; the caller's object and the result are decrypted again.
		/// </summary>
		public Asset UpdateAsset(Asset asset)
		{
			ServiceBase.EncryptAttributes(asset);
			Asset updated = _cache.InternalClient.UpdateAsset(asset);
			ServiceBase.DecryptAttributes(asset);
			if (updated != null) {
				_cache.Lock();
				try {
					_cache.UpdateAsset(updated);
				}
				finally {
					_cache.Unlock();
				}
				ServiceBase.DecryptAttributes(updated);
			}
			return updated;
		}

		public AssetTimestampRow GetAssetTimestampRowByAssetID(long assetID, bool fromServer = false)
		{
			AssetTimestampRow row = fromServer ? _cache.InternalClient.GetAssetTimestampRowByAssetID(assetID) : _assetService.GetAssetTimestampRowFromAssetID(assetID);
			ServiceBase.DecryptAttributes(row);
			return row;
		}

		public Location GetLocation(long locationID, bool fromServer = false)
		{
			Location location = fromServer ? _cache.InternalClient.GetLocation(locationID) : _assetService.GetLocation(locationID);
			ServiceBase.DecryptAttributes(location);
			return location;
		}

		public Tracker GetTracker(long trackerID)
		{
			Tracker tracker = _assetService.GetTracker(trackerID);
			ServiceBase.DecryptAttributes(tracker);
			return tracker;
		}

		/// <summary>
		/// Tracker time stamps are not cached; this always asks the server.
		/// </summary>
		public TrackerTimestamp GetTrackerTimestamp(long trackerTimestampID)
		{
			TrackerTimestamp ts = _cache.InternalClient.GetTrackerTimestamp(trackerTimestampID);
			ServiceBase.DecryptAttributes(ts);
			return ts;
		}

		public Order GetOrder(long orderID)
		{
			Order order = _assetService.GetOrder(orderID);
			ServiceBase.DecryptAttributes(order);
			return order;
		}

		public Delivery GetDelivery(long deliveryID)
		{
			Delivery delivery = _assetService.GetDelivery(deliveryID);
			ServiceBase.DecryptAttributes(delivery);
			return delivery;
		}
	}
}
