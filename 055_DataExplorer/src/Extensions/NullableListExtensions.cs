using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.Extensions
{
	internal static class NullableListExtensions
	{
		// convert float? and double? Lists into each other
		internal static List<float?> ToFloatList(this IList<double?> c) { return c.Select(v => (float?)v).ToList(); }
		/// <summary>
		/// Converting float to double keeps null as null, but a float value widens to double with
		/// its binary error, so 0.1f becomes about 0.100000001.
		/// </summary>
		internal static List<double?> ToDoubleList(this IList<float?> c) { return c.Select(v => (double?)v).ToList(); }

		// slightly different - null converts to NaN instead of staying null
		internal static List<float?> ToFloatListNaN(this IList<double?> c) { return c.Select(v => (float?)(v.HasValue ? (float)v.Value : float.NaN)).ToList(); }

	}
}
