/*
 * Numeric codes for entity kinds, as taken by IDatabaseHelper.GetEntity and
 * GetEntityAttributeTypes. Values run from 0 to 38 with 10 unused, and etInvalid is 0, so an unset
 * field reads as invalid. The numbering differs from ResourceTypes from 3 on, so casting one to
 * the other gives unrelated members.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum EntityTypes
	{
		etInvalid = 0,
		etAsset = 1,
		etAssetType = 2,
		etCategory = 3,
		etLocation = 4,
		etTracker = 5,
		etTrackerType = 6,
		etUser = 7,
		etTrackerTimestamp = 8,
		etAssetTimestamp = 9,
		etOrder = 11,
		etOrderItem = 12,
		etDelivery = 13,
		etDeliveryItem = 14,
		etAttributeGroup = 15,
		etAttributeType = 16,
		etConfiguration = 17,
		etFileReference = 18,
		etUserGroup = 19,
		etServiceType = 20,
		etServiceTask = 21,
		etForm = 22,
		etAssetAvailability = 23,
		etInventory = 24,
		etAssetTimestampRow = 25,
		etServiceReport = 26,
		etEmployee = 27,
		etEmployeeTimestamp = 28,
		etEmployeeAbsenceTimespan = 29,
		etEmployeeLocationTimespan = 30,
		etOrganizationalUnit = 31,
		etEnumerations=32,
		etWorkTimeShift = 33,
		etCrew = 34,
		etCrewLocationTimespan = 35,
		etDocument = 36,
		etConfigCategory = 37,
		etInventoryReport = 38,
	}
}
