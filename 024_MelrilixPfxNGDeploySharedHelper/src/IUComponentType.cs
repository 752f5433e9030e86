namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum IUComponentType
	{
		IUClient = 0,
		IUServer = 1,
		NGDeployRepositoryDB = 2,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		Client = 3,
		IUAddin = 4,
		IUManager = 5,
		RPA = 6,
	}
}
