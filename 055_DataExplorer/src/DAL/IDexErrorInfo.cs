/*
 * Contract for objects that report whether they hold an error, and its message.
 */
namespace DataExplorer.DAL
{
	public interface IDexErrorInfo
	{
		string ErrorMessage { get; }
		bool HasError { get; }
	}
}
