/*
 * Windows Installer install-state codes; values must match the native ones exactly, negatives
 * included.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Msi
{
	public enum INSTALLSTATE
	{
		INSTALLSTATE_ABSENT = 2,
		INSTALLSTATE_ADVERTISED = 1,
		INSTALLSTATE_DEFAULT = 5,
		INSTALLSTATE_INVALIDARG = -2,
		INSTALLSTATE_UNKNOWN = -1,
	}
}
