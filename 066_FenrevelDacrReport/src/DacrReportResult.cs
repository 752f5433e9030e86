/*
 * Declares four result codes; NoError has value zero, the enum's default.
 */
namespace Fenrevel.DacrReport
{
	public enum DacrReportResult
	{
		NoError,
		BadFile,
		NoAccounts,
		NotAllAccounts
	}
}
