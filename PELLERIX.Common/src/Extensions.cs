using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PELLERIX.Common
{
	public static class Extensions
	{
		/// <summary>
		/// True when value lies in the half-open span [start, end): the start belongs to the span,
		/// the end does not, so a span that begins where another ends does not overlap it.
		/// </summary>
		public static bool Between2(this DateTime value, DateTime start, DateTime end)
		{
			return value >= start && value < end;
		}

		/// <summary>
		/// Adds the items one by one at the end, each raising its own change notification.
		/// </summary>
		public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
		{
			foreach (T item in items)
				collection.Add(item);
		}
	}
}
