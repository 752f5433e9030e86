/*
 * Log entry categories: Audit (0), Error (1), Trace (2).
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	public enum LogLevel
	{
		Audit = 0,
		Error = 1,
		Trace = 2,
	}
}
