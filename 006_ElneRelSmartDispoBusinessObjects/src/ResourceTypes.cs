/*
 * Resource kind codes counted implicitly from rtInvalid at 0; rtEvaluation is pinned at 25, the
 * number it would get anyway. A member inserted before it would push rtAssetAvailability to 25 as
 * well, giving two names for one value.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ResourceTypes
	{
		rtInvalid = 0,
		rtAsset,
		rtAssetType,
		rtAttributeType,
		rtCategory,
		rtConfiguration,
		rtLocation,
		rtTracker,
		rtTrackerTimestamp,
		rtTrackerType,
		rtUser,
		rtHistory,
		rtUserGroup,
		rtFileReference,
		rtAttributeGroup,
		rtAssetTimestamp,
		rtOrder,
		rtDelivery,
		rtSchedulerTask,
		rtOrderItem,
		rtDeliveryItem,
		rtServiceType,
		rtServiceTask,
		rtForm,
		rtAssetAvailability,
		rtEvaluation = 25,
		rtInventory,
		rtAssetTimestampRow,
		rtServiceReport,
		rtEmployee,
		rtEmployeeTimestamp,
		rtEmployeeAbsenceTimespan,
		rtEmployeeLocationTimespan,
		rtOrganizationalUnit,
		rtEnumerations,
		rtCrew,
		rtCrewLocationTimespan,
		rtWorkTimeShift,
	}
}
