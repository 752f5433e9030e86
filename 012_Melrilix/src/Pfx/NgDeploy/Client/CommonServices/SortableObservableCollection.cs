/*
 * Sort builds the target order with LINQ's stable OrderBy or OrderByDescending, then walks the
 * positions and moves each item into place with Move, so observers receive move notifications
 * instead of a reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>An observable collection that sorts itself in place by a key; a sort keeps the order of equal keys.</summary>
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public SortableObservableCollection()
        {
        }

        public SortableObservableCollection(IEnumerable<T> items)
            : base(items)
        {
        }

        public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
        {
            List<T> sorted = direction == ListSortDirection.Ascending
                ? this.OrderBy(keySelector).ToList()
                : this.OrderByDescending(keySelector).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                // The search starts at i because earlier positions already hold sorted items. For
                // example, ascending [c,a,b] becomes [a,c,b] with Move(1,0), then [a,b,c] with
                // Move(2,1). If nothing matches, IndexOf returns start, so no move happens.
                int current = IndexOf(sorted[i], i);
                if (current != i)
                {
                    Move(current, i);
                }
            }
        }

        private int IndexOf(T item, int start)
        {
            for (int i = start; i < Count; i++)
            {
                if (EqualityComparer<T>.Default.Equals(this[i], item))
                {
                    return i;
                }
            }
            return start;
        }
    }
}
