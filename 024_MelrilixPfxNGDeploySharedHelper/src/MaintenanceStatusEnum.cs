namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	/// <summary>
	/// Unknown is 0, so a default value is distinct from every real status.
	/// </summary>
	public enum MaintenanceStatusEnum
	{
		Unknown = 0,
		Notified = 1,
		NotificationFailed = 2,
		Ready = 3,
		InProgress = 4,
		Completed = 5,
		Failed = 6,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		UnderAdminMaintenance = 7,
		UnderNormalMaintenance = 8,
	}
}
