/*
 * Install state of a product, from Deprecated (0) to InstalledInactive (4).
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum IUProductInstallStateEnum
	{
		Deprecated = 0,
		NotInstalled = 1,
		InstalledReady = 2,
		InstalledPendingUpdates = 3,
		InstalledInactive = 4,
	}
}
