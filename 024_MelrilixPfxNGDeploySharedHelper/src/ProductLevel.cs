namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductLevel
	{
		Unknown = 0,
		Firm = 1,
		Server = 2,
		Client = 3,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		PRODUCT_TYPE_SERVERSIDE = 4,
		ProductClientServer = 5,
		ProductMaster = 6,
		Service = 7,
		Synelio = 8,
	}
}
