/*
 * Operation run on a product: install, uninstall, patch or repair.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum ProductOperationEnum
	{
		Install = 0,
		Uninstall = 1,
		Patch = 2,
		Repair = 3,
	}
}
