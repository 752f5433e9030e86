namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductLevel
	{
		Unknown = 0,
		Firm = 1,
		Server = 2,
		Client = 3,
	}
}
