/*
 * Service kind codes 1 to 6, with skNotSet as the default 0.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ServiceKinds
	{
		skNotSet = 0,
		skMaintenance = 1,
		skRepair = 2,
		skInspection = 3,
		skAuthorization = 4,
		skAssembly = 5,
		skBriefing = 6,
	}
}
