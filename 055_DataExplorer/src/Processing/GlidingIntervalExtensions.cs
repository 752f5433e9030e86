using System;
using System.ComponentModel;
using System.Linq;

namespace DataExplorer.DAL
{
	internal static class GlidingIntervalExtensions
	{
		/// <summary>The interval's description (e.g. 5'), the form in which a gliding mid keeps it as its father.</summary>
		internal static string ToIntervalString(this GlidingInterval interval)
		{
			DescriptionAttribute attribute = typeof(GlidingInterval).GetField(interval.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
			return attribute?.Description ?? interval.ToString();
		}

		/// <summary>The interval a father string names; None where it names none.</summary>
		internal static GlidingInterval ToGlidingInterval(this string father)
		{
			return Enum.GetValues(typeof(GlidingInterval)).Cast<GlidingInterval>().Where(g => g != GlidingInterval.None)
				.FirstOrDefault(g => g.ToIntervalString() == father);
		}
	}
}
