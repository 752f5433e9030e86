using System;
using Mono.Data.Sqlite;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// UTC_TIMESTAMP() for SQLite, which lacks it: the current UTC time, in the same text form as
	/// the DateTime parameters the data layer stores, so the two compare.
	/// </summary>
	[SqliteFunction(Name = "UTC_TIMESTAMP", Arguments = 0, FuncType = FunctionType.Scalar)]
	internal class UtcTimestampFunction : SqliteFunction
	{
		private static bool _registered;

		public override object Invoke(object[] args)
		{
			return DateTime.UtcNow;
		}

		internal static void Register()
		{
			if (!_registered) {
				RegisterFunction(typeof(UtcTimestampFunction));
				_registered = true;
			}
		}
	}
}
