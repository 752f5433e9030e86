/*
 * An ObservableCollection whose CollectionChanged notices can be held back during bulk changes and
 * replaced by one Reset. It also drops notices that are raised while a handler is still running.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// extending the ObservableCollection class to use large updates. CollectionChanged isn't fired every time you remove or add items.
    /// This increases the performance and positions isn't recalculated every time
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        private bool _largeUpdate = false;
        /// <summary>
        /// While true, every CollectionChanged is dropped; PropertyChanged for Count and the
        /// indexer still comes from the base class. Setting it to false raises one Reset, even when
        /// the flag was already false.
        /// </summary>
        public bool LargeUpdate
        {
            get { return _largeUpdate; }
            set
            {
                _largeUpdate = value;
                if (!_largeUpdate)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        /// <summary>
        /// Set around the base call. A notice raised from inside a handler is written to the trace
        /// and dropped.
        /// </summary>
        protected bool inCollectionChanged = false;

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            base.MoveItem(oldIndex, newIndex);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!LargeUpdate)
            {
                if (inCollectionChanged)
                {
                    System.Diagnostics.Trace.WriteLine("inCollectionChanged of " + typeof(T).Name);
                }
                else
                {
                    inCollectionChanged = true;
                    base.OnCollectionChanged(e);
                    inCollectionChanged = false;
                }
                
            }
        }

        /// <summary>
        /// Adds all items with a single Reset instead of one Add notice per item.
        /// </summary>
        public void AddRangeFast(IEnumerable<T> collection)
        {
            LargeUpdate = true;
            foreach (var item in collection)
            {
                base.Add(item);
            }
            LargeUpdate = false;
        }

        /// <summary>
        /// Copies, sorts and re-adds the items while notices are held back, ending with one Reset.
        /// </summary>
        public void Sort(Comparison<T> comparer)
        {
            LargeUpdate = true;
            List<T> lst = new List<T>();
            lst.AddRange(this);
            lst.Sort(comparer);
            this.Clear();
            foreach (var item in lst)
            {
                base.Add(item);
            }
            LargeUpdate = false;
        }
    }
}
