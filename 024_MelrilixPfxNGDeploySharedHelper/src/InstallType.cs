namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum InstallType
	{
		Unknown = 0,
		Setup = 1,
		Msiexec = 2,
		ExecuteSql = 3,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		Base = 4,
	}
}
