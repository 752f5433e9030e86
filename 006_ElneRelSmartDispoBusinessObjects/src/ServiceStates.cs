/*
 * Service state codes with gaps: 0, 10, 15, 16, 20, 30, 35, 40, 50, 60.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ServiceStates
	{
		ssNoServices = 0,
		ssOK = 10,
		ssServiceInProgress = 15,
		ssServiceFinished = 16,
		ssBeforeDate = 20,
		ssWarning = 30,
		ssServiceOverdone = 35,
		ssAfterDate = 40,
		ssExceeded = 50,
		ssNeedInput = 60,
	}
}
