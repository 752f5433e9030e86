namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	/// <summary>
	/// Order follows the sync lifecycle; Failed is last and is not reached from Completed.
	/// </summary>
	public enum ReleaseSyncStatus
	{
		NotStarted = 0,
		Initializing = 1,
		InProgress = 2,
		Finalizing = 3,
		Completed = 4,
		Failed = 5,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		Error = 6,
		Iis_Reset = 7,
		StaticSiteVerification = 8,
	}
}
