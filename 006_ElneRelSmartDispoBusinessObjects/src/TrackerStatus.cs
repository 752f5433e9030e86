namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Values 0 to 3 are listed members, and 64 is a separate value.
	/// </summary>
	public enum TrackerStatus
	{
		tsDefault = 0,
		//Tracker has position
		tsPosition = 1,
		//Asset is locked
		tsLockAsset = 2,
		//Asset can be scanned with mobile device
		tsUnlockAsset = 3,
		//Time stamp carries a report (damage or maintenance)
		tsReport = 4,
		tsExtendedData = 64
	}
}
