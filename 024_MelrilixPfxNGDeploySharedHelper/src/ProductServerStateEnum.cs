/*
 * Server-side product state: Active (0), Inactive (1), Deprecated (2).
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductServerStateEnum
	{
		Active = 0,
		Inactive = 1,
		Deprecated = 2,
	}
}
