using System;

namespace PELLERIX.Common
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// The last tick of the value's day (23:59:59.9999999), in the same kind.
		/// </summary>
		public static DateTime EndOfDay(this DateTime value)
		{
			return value.Date.AddDays(1).AddTicks(-1);
		}
	}
}
