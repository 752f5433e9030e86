/*
 * Scheduler action codes 0 to 8; saUpdateServiceStates is Obsolete but still holds 7.
 */
using System;

namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum SchedulerActions
	{
		saNothing = 0,
		saCheckUpdate,
		saDoUpdate,
		saRunProcess,
		saBackup,
		saRestartIIS,
		saReboot,
		[Obsolete]
		saUpdateServiceStates,
		saFinalDeleteEntitiesAndHistory,
	}
}
