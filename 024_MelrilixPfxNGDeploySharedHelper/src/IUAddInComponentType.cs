/*
 * Add-in component kinds; DSP (0) is the sole member.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum IUAddInComponentType
	{
		DSP = 0,
	}
}
