using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PELLERIX.Common
{
	public static class ObservableCollectionExtensions
	{
		/// <summary>
		/// A new observable collection holding the items; null gives null.
		/// </summary>
		public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
		{
			return items == null ? null : new ObservableCollection<T>(items);
		}
	}
}
