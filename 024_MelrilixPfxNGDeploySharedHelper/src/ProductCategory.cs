namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductCategory
	{
		Unknown = 0,
		ClientProduct = 1,
		ServerProduct = 2,
		ClientSDK = 3,
		ServerDB = 4,
	}
}
