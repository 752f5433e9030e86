/*
 * Install contexts as powers of two, combinable with bitwise OR.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Msi
{
	public enum MsiInstallContext
	{
		MSIINSTALLCONTEXT_USERMANAGED = 1,
		MSIINSTALLCONTEXT_USERUNMANAGED = 2,
		MSIINSTALLCONTEXT_MACHINE = 4,
	}
}
