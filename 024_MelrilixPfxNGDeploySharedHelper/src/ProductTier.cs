namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductTier
	{
		Unknown = 0,
		Tier1 = 1,
		Tier2 = 2,
		Tier3 = 3,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		ComponentLevel = 4,
		ProductLevel = 5,
		TIER1 = 6,
	}
}
