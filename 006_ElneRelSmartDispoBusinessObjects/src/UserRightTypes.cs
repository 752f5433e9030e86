/*
 * Powers of two up to 128; four names share 64 and two share 128, so a stored value cannot tell
 * them apart.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum UserRightTypes
	{
		urtNothing = 0,
		urtRead = 1,
		urtWrite = 2,
		urtCreate = 4,
		urtDelete = 8,
		urtConfidentialDocuments = 16,
		urtConfidentialAttributes = 32,
		urtStartStopService = 64,
		urtMoveAsset = 64,
		urtMoveCategory = 64,
		urtManualAssignment = 64,
		urtLockAsset = 128,
		urtCloseService = 128,
	}
}
