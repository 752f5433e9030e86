/*
 * License feature codes 1 to 3; none is 0, so the default is unnamed.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum LicenseFeatures
	{
		lfTracking = 1,
		lfDispo = 2,
		lfService = 3,
	}
}
