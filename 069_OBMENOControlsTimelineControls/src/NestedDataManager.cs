/*
 * Builds the list of entries that one timeline shows from a single parent object. The collection
 * is read from Data through the property named by ItemsMember, and each element is wrapped in an
 * ItemData. The list, sorted by start, replaces the contents of ItemsCache with a single Reset
 * notice. A rebuild follows when Data or any of the three member names is set, when Data raises
 * PropertyChanged for ItemsMember, or when the collection raises CollectionChanged. The collection
 * is hooked as a side effect of reading Items, and unhooked when Data is replaced or Data reports
 * a new collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
    internal class NestedDataManager : PropertyNotifyBase, IDataManager
    {
        private object _data;
        public object Data
        {
            get
            {
                return _data;
            }
            set
            {
                // The old Data and its collection are both unhooked before the new object is
                // stored. _items is cleared, so the next Items read fetches and hooks the new
                // collection.
                if (_data != null)
                {
                    INotifyPropertyChanged np = _data as INotifyPropertyChanged;
                    if (np != null)
                    {
                        np.PropertyChanged -= _data_np_PropertyChanged;
                    }
                }
                if (_items != null)
                {
                    INotifyCollectionChanged nc = _items as INotifyCollectionChanged;
                    if (nc != null)
                    {
                        nc.CollectionChanged -= Nc_CollectionChanged;
                    }
                }
                _items = null;
                _data = value;
                if (_data != null)
                {
                    INotifyPropertyChanged np = _data as INotifyPropertyChanged;
                    if (np != null)
                    {
                        np.PropertyChanged += _data_np_PropertyChanged;
                    }
                }
                OnPropertyChanged("Data");
                UpdateCache();
            }
        }

        /// <summary>
        /// A notice for ItemsMember means Data now holds another collection, so the old one is
        /// unhooked and the cache is rebuilt from the new one. Other property names are ignored.
        /// </summary>
        private void _data_np_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ItemsMember)
            {
                if (_items != null)
                {
                    INotifyCollectionChanged nc = _items as INotifyCollectionChanged;
                    if (nc != null)
                    {
                        nc.CollectionChanged -= Nc_CollectionChanged;
                    }
                }
                _items = null;
                UpdateCache();
            }
        }

        private ObservableCollectionEx<ItemData> _itemsCache = new ObservableCollectionEx<ItemData>();
        public ObservableCollectionEx<ItemData> ItemsCache
        {
            get
            {
                return _itemsCache;
            }
        }

        private int _rowCount = 1;
        public int RowCount
        {
            get { return _rowCount; }
            private set { _rowCount = value; OnPropertyChanged("RowCount"); }
        }

        private string _itemsMember;
        public string ItemsMember
        {
            get
            {
                return _itemsMember;
            }
            set
            {
                // Changing the name rebuilds the cache at once. _items is left as it is, so a
                // collection that was already read is reused until Data is replaced or raises its
                // ItemsMember notice.
                _itemsMember = value;
                OnPropertyChanged("ItemsMember");
                UpdateCache();
            }
        }

        private string _itemStartMember;
        public string ItemStartMember
        {
            get
            {
                return _itemStartMember;
            }
            set
            {
                // The rebuild creates new ItemData wrappers, and these read the new start name on
                // their first access.
                _itemStartMember = value;
                OnPropertyChanged("ItemStartMember");
                UpdateCache();
            }
        }

        private string _itemEndMember;
        public string ItemEndMember
        {
            get
            {
                return _itemEndMember;
            }
            set
            {
                _itemEndMember = value;
                OnPropertyChanged("ItemEndMember");
                UpdateCache();
            }
        }

        public NestedDataManager()
        {
        }

        PropertyInfo itemsPI = null;
        IEnumerable _items = null;
        public IEnumerable Items
        {

            get
            {
                // Returns null when Data is null, when ItemsMember is null, or when it names no
                // property on Data's type.
                if (Data != null)
                {
                    if (_items != null)
                    {
                        return _items;
                    }
                    // itemsPI is looked up again when the type of Data differs from the one it
                    // was taken from. It is not reset when ItemsMember changes.
                    if (itemsPI == null || itemsPI.ReflectedType != Data.GetType())
                    {
                        itemsPI = ItemsMember == null ? null : Data.GetType().GetProperty(ItemsMember);
                    }
                    if (itemsPI != null)
                    {
                        IEnumerable items = (IEnumerable)itemsPI.GetValue(Data);
                        // _items is always null at this point, because a set cache returns above,
                        // so a non-null collection that notifies is hooked once per fetch.
                        if (_items != items)
                        {
                            if (items != null)
                            {
                                INotifyCollectionChanged nc = items as INotifyCollectionChanged;
                                if (nc != null)
                                {
                                    nc.CollectionChanged += Nc_CollectionChanged;
                                }
                            }
                        }
                        _items = items;
                        return _items;
                    }
                }
                return null;
            }
        }

        private void Ranges_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateCache();
        }

        private void Nc_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateCache();
        }

        /// <summary>
        /// If Items is null the cache is cleared.
        /// </summary>
        internal void UpdateCache()
        {
            if (Items != null)
            {
                // A fresh ItemData is made for every element on each rebuild; earlier wrappers are
                // not reused.
                List<ItemData> lst = new List<ItemData>();
                foreach (var o in Items)
                {
                    lst.Add(new ItemData(this, o));
                }

                // Entries whose start cannot be read sort before the others.
                lst.Sort((a, b) => { return Nullable.Compare(a.Start, b.Start); });
                // With LargeUpdate set, the changes in between raise no CollectionChanged.
                // Clearing the flag raises one Reset, so listeners rebuild once instead of once
                // per entry.
                _itemsCache.LargeUpdate = true;
                _itemsCache.Clear();
                _itemsCache.AddRange(lst);
                _itemsCache.LargeUpdate = false;
            }
            else
            {
                // Without LargeUpdate, the Clear raises its own Reset, so a timeline also empties
                // when the collection goes away.
                _itemsCache.Clear();
            }
        }

        /// <summary>
        /// Reorders the cache by start, raising one notice per Clear and per Add because
        /// LargeUpdate is not used here. Every entry needs a start, since Start.Value is read.
        /// </summary>
        public void Sort()
        {
            List<ItemData> lst = _itemsCache.ToList();
            lst.Sort((a, b) => { return DateTime.Compare(a.Start.Value, b.Start.Value); });
            _itemsCache.Clear();
            foreach (var item in lst)
            {
                _itemsCache.Add(item);
            }
        }
    }
}
