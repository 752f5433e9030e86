/*
 * Client kind codes 0 to 7; stUnknown is 0 and so the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ClientType
	{
		stUnknown = 0,
		stDesktop = 1,
		stMobile = 2,
		stWorker = 3,
		stService = 4,
		stImport = 5,
		stWeb = 6,
		stLite = 7
	}
}
