/*
 * All codes are negative. General errors are multiples of -10 or -100; -501 to -516 follow -500
 * (invalid input) in one unbroken run, and -600 and -601 cover a missing entity and an invalid
 * version.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ErrorStatusCodes
	{
		escException = -10,
		escLocked = -20,
		escSession = -100,
		escUserAlreadyExists = -200,
		escPermission = -300,
		escDatabase = -400,
		escInvalidInputData = -500,
		escAAStartInPast = -501,
		escAAStartAfterEnd = -502,
		escAAAssetIDInvalid = -503,
		escAALocationIDInvalid = -504,
		escAAAssetNotOnLocation = -505,
		escAAEndInPast = -506,
		escATIsConfidential = -507,
		escSTInvalidServiceType = -508,
		escSTInvalidAsset = -509,
		escInvInvalidTimespan = -510,
		escSRInvalidAsset = -511,
		escSRInvalidTimestamp = -512,
		escInvalidEmployee = -513,
		escInvalidTimespan = -514,
		escInvalidCrew = -515,
		escInvalidEnd = -516,
		escEntityNotPresent = -600,
		escVersionInvalid = -601,
	}
}
