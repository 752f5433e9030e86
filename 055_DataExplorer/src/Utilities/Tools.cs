/*
 * Declares Tools, an internal static class with no members.
 */
namespace DataExplorer.Utilities
{
	internal static class Tools
	{
	}
}
