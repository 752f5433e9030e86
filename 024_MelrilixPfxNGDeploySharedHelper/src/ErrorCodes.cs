using System.Linq;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	/// <summary>
	/// Holds the error numbers the application layer compares against caught exceptions; the byte
	/// codes and the int SQL codes are separate numbering schemes.
	/// </summary>
	internal static class ErrorCodes
	{
		/// <summary>
		/// General validation Error
		/// </summary>
		public const byte ValidationError = 1;

		/// <summary>
		/// Concurrency constraint violation, which means the data is already modified by other user
		/// </summary>
		public const byte ConcurrencyViolationError = 2;

		/// <remarks>
		/// Use this constants to identify SQL error caused by 'RAISERROR' in stored procs. All user raised error (RAISERROR) must have error number 50000
		/// 
		/// When an error is raised in sql, the actual error message is prefixed by the user_messages.text_message and ends in line <LineNumber> of Procedure <ProcedureName>
		/// This has a negative effect in the application layer if the application tries to parse the exception message as it might fail as the expected message has been prefixed
		/// by unexpected text not defined at the application level.
		/// Hence, the suggestion is to use the format of the text_message when defining the constants to capture parsing errors in the app layer.
		/// </remarks>
		public const int SqlUserRaisedError   = 50000;		// SQL Server User-Raised Error Code

		//for SQL Azure or Dev SQL to trap connection errors

		/// <summary>
		/// SQL Error Code
		/// </summary>
		public const int SqlConnectionError = 10054;
		//Error 10054 - A semi-serious network-related error occurred when we were in the middle of reading data from the server.
		//The server did not acknowledge/reply to an action we had sent it: could be caused by a reboot, or by the server timing out a stale connection.
		
		/// <summary>
		/// SQL Error Code
		/// </summary>
		public const int SqlRemoteConnectionError = 1231;
		//This error message can occur anytime when connecting to an instance of SQL Server. It generally means one of two things: 
		//The hostname or IP address listed in the connection string is incorrect.
		//The RSExecutionService service account was granted permission to access SQL Server.
		//The SQL Server may be configured to allow only Windows Authentication; try connecting with SQL Server authentication as an alternate means of troubleshooting the problem.
		
		/// <summary>
		/// SQL Error Code
		/// </summary>
		public const int EstablishingConnectionError = 2;
		//Error 2 - unable to resolve the DNS name.
		
		/// <summary>
		/// SQL Error Code
		/// </summary>
		public const int TransportLevelError = 233;
		//No process is on the other end of the pipe.

	}
}
