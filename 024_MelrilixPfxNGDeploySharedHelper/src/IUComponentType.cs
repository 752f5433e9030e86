namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum IUComponentType
	{
		IUClient = 0,
		IUServer = 1,
		NGDeployRepositoryDB = 2,
	}
}
