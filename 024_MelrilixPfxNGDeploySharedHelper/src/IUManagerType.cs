namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum IUManagerType
	{
		Client = 0,
		Server = 1,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		IUManageClient = 2,
		IUManageServer = 3,
	}
}
