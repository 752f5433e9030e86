namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum IUManagerType
	{
		Client = 0,
		Server = 1,
	}
}
