namespace DataExplorer.DAL
{
    using System.Collections.Generic;
    using System.Linq;

    internal static class NullableListExtensions
    {
        /// <summary>
        /// Converts double list to single.
        /// </summary>
        internal static List<float?> ToSingleList(this IList<double?> data)
        {
            // Narrowing to float rounds each value, and doubles beyond the float range become
            // infinity. Nulls stay null.
            return data.Select(v => (float?)v).ToList();
        }

        /// <summary>
        /// Converts single list to double.
        /// </summary>
        internal static List<double?> ToDoubleList(this IList<float?> data)
        {
            return data.Select(v => (double?)v).ToList();
        }

        /// <summary>
        /// Converts double list to single.
        /// </summary>
        internal static List<float?> ToSingleListWithNaN(this IList<double?> data)
        {
            // Nulls become float.NaN rather than null, so the result never holds null even though
            // its element type is nullable.
            return data.Select(v => v.HasValue ? (float)v.Value : float.NaN).Select(v => (float?)v).ToList();
        }
    }
}
