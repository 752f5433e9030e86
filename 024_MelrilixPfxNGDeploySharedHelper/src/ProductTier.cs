namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductTier
	{
		Unknown = 0,
		Tier1 = 1,
		Tier2 = 2,
		Tier3 = 3,
	}
}
