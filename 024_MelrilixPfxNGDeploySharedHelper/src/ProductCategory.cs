namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductCategory
	{
		Unknown = 0,
		ClientProduct = 1,
		ServerProduct = 2,
		ClientSDK = 3,
		ServerDB = 4,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		IU = 5,
		NgDeploy = 6,
		Prod = 7,
		Solution = 8,
		UpdatesAndFeatures = 9,
	}
}
