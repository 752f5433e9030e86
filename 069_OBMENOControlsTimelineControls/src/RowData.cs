/*
 * Wraps one timeline row object: either an IDataRow, or any object whose items, ranges, multi-line
 * flag and date bounds are read by reflection through member names held by the DataManager. Change
 * events from the row, its items and ranges collections, and the manager's filter condition all
 * lead to UpdateCache, which rebuilds the ItemData and RangeData caches. The item cache feeds a
 * SimpleFilterCollection, and each refresh of it runs SetLineNumbers, which assigns every visible
 * item a line within the row and sets RowCount. During drag and resize, CalculateFreeSpace builds
 * per-line gap tables that GetMoveLimits and GetLowestLineNumber then read, so it must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Binding-facing view of one row. Members that read from Data first check for IDataRow and
    /// otherwise fall back to reflection, caching the resolved PropertyInfo and, for some members,
    /// the value.
    /// </summary>
    class RowData : PropertyNotifyBase
    {

        #region Private Data

        /// <summary>
        /// Every item of the row wrapped as ItemData and sorted by Start. It is replaced in place
        /// (Clear plus AddRange) because filteredItems was built over this same list instance.
        /// </summary>
        List<ItemData> _itemsCache = new List<ItemData>();
        /// <summary>
        /// Ranges of the row wrapped as RangeData. It is exposed through RangesCache and rebuilt in
        /// place by UpdateCache.
        /// </summary>
        ObservableCollectionEx<RangeData> _rangesCache = new ObservableCollectionEx<RangeData>();

        private object _data;
        private bool _isSelected;
        private DataManager _dataManager;
        /// <summary>
        /// Resolved from ItemsMember on the first read of Items when Data is not an IDataRow, then
        /// reused on later reads.
        /// </summary>
        private PropertyInfo itemsPI;
        /// <summary>
        /// Collection last read through itemsPI. While it is non-null, Items returns it without
        /// reflection and Nc_CollectionChanged stays attached to it.
        /// </summary>
        private object _items;
        private PropertyInfo rangesPI;
        /// <summary>
        /// Ranges counterpart of _items, holding the subscription to Ranges_CollectionChanged.
        /// </summary>
        private object _ranges;
        private PropertyInfo multiLinePI;
        private bool _multiLine;
        private PropertyInfo _minDateTimePI;
        private DateTime? _minDateTime;
        /// <summary>
        /// When true, MinimumDateTime returns _minDateTime without reflection. It is cleared by the
        /// Data setter and when the data object reports a change to MinimumDateTimeMember.
        /// </summary>
        private bool _minDateTimeLoaded;
        private PropertyInfo _maxDateTimePI;
        private DateTime? _maxDateTime;
        /// <summary>
        /// Same role as _minDateTimeLoaded, for MaximumDateTime.
        /// </summary>
        private bool _maxDateTimeLoaded;
        private bool _isPinned;
        /// <summary>
        /// Number of lines the row occupies. It starts at 1 so a row with no items still takes one
        /// line.
        /// </summary>
        private int _rowCount = 1;
        /// <summary>
        /// The exact delegate added to the manager's PropertyChanged, kept so the finalizer can
        /// remove that same instance.
        /// </summary>
        private PropertyChangedEventHandler _managerHandler;
        /// <summary>
        /// View of _itemsCache that keeps only items passing ItemFilter. Line layout and RowCount
        /// are computed from this view, not from the full cache.
        /// </summary>
        private SimpleFilterCollection<ItemData> filteredItems;
        /// <summary>
        /// Parsed form of the manager's ItemFilterCondition. Null means every item passes.
        /// </summary>
        private ConditionTerm currentFilterCondition;

        #endregion

        #region Constructor

        /// <summary>
        /// The item and range caches stay empty until UpdateCache is called, because assigning Data
        /// only attaches handlers and raises notifications.
        /// </summary>
        public RowData(DataManager manager, object data)
        {
            _dataManager = manager;
            _managerHandler = SubscribeWeak(manager, this);
            Data = data;

            // The filter view wraps the same list object as _itemsCache, so later in-place changes
            // to the cache show up on its next refresh.
            filteredItems = new SimpleFilterCollection<ItemData>(_itemsCache, ItemFilter);
            // Every refresh of the filter view re-runs line layout for the items that remain
            // visible.
            filteredItems.AfterRefresh += FilteredItems_AfterRefresh;

        }

        /// <summary>
        /// The handler added in the constructor holds this row only weakly, so the DataManager
        /// does not keep it reachable. This finalizer removes that handler.
        /// </summary>
        ~RowData()
        {
            _dataManager.PropertyChanged -= _managerHandler;

        }

        /// <summary>
        /// The handler captures only a WeakReference to the row and the manager, not the row
        /// itself, so the manager's event list does not keep the row alive. The method is static so
        /// the lambda cannot capture this by accident. After the row has been collected, the next
        /// event the manager raises makes the handler remove itself. handler is declared first as
        /// null so the lambda can refer to its own delegate.
        /// </summary>
        private static PropertyChangedEventHandler SubscribeWeak(DataManager manager, RowData row)
        {
            WeakReference<RowData> weakRow = new WeakReference<RowData>(row);
            PropertyChangedEventHandler handler = null;
            handler = (sender, e) =>
            {
                RowData target;
                if (weakRow.TryGetTarget(out target))
                {
                    target._dataManager_PropertyChanged(sender, e);
                }
                else
                {
                    manager.PropertyChanged -= handler;
                }
            };
            manager.PropertyChanged += handler;
            return handler;
        }

        /// <summary>
        /// Reparses the filter only when the manager's ItemFilterCondition changes. A null or
        /// whitespace string leaves the condition null, so every item passes. SyncRefresh then
        /// reapplies ItemFilter, which in turn triggers SetLineNumbers through AfterRefresh.
        /// </summary>
        private void _dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_dataManager.ItemFilterCondition))
            {
                currentFilterCondition = null;
                if (!string.IsNullOrWhiteSpace(_dataManager.ItemFilterCondition))
                {
                    currentFilterCondition = ConditionTerm.FromString(_dataManager.ItemFilterCondition);
                }

                filteredItems.SyncRefresh();
            }
        }



        #endregion


        #region Class Mapping

        /// <summary>
        /// The setter detaches everything tied to the old object before attaching to the new one.
        /// An IDataRow is followed through its PropertyChanged, Items.ItemChanged and, when
        /// present, Ranges.RangeChanged events. Any other object is followed through its own
        /// INotifyPropertyChanged and through CollectionChanged on the collections that Items and
        /// Ranges read later. Min and max date caches are then invalidated. The item and range
        /// caches are not rebuilt here.
        /// </summary>
        public object Data
        {
            get
            {
                return _data;
            }
            set
            {
                IDataRow oldData = _data as IDataRow;
                if (oldData != null)
                {
                    // Removing with a new delegate instance works, because delegates that point at
                    // the same target and method compare equal.
                    oldData.PropertyChanged -= new PropertyChangedEventHandler(Row_PropertyChanged);
                    oldData.Items.ItemChanged -= new ItemChangedHandler(Items_ItemChanged);
                    if (oldData.Ranges != null)
                    {
                        oldData.Ranges.RangeChanged -= new RangeChangedHandler(Ranges_RangeChanged);
                    }
                }
                else
                {
                    if (_data != null)
                    {
                        INotifyPropertyChanged npc = _data as INotifyPropertyChanged;
                        if (npc != null)
                        {
                            npc.PropertyChanged -= _data_np_PropertyChanged;
                        }
                    }

                    if (_items != null)
                    {
                        INotifyCollectionChanged nc = _items as INotifyCollectionChanged;
                        if (nc != null)
                        {
                            nc.CollectionChanged -= new NotifyCollectionChangedEventHandler(Nc_CollectionChanged);
                        }
                    }
                    // Clearing the cached collections makes the next read of Items or Ranges fetch
                    // them from the new object and subscribe again.
                    _items = null;

                    if (_ranges != null)
                    {
                        INotifyCollectionChanged rc = _ranges as INotifyCollectionChanged;
                        if (rc != null)
                        {
                            rc.CollectionChanged -= new NotifyCollectionChangedEventHandler(Ranges_CollectionChanged);
                        }
                    }
                    _ranges = null;
                }

                _data = value;

                IDataRow newData = _data as IDataRow;
                if (newData != null)
                {
                    newData.PropertyChanged += new PropertyChangedEventHandler(Row_PropertyChanged);
                    newData.Items.ItemChanged += new ItemChangedHandler(Items_ItemChanged);
                    if (newData.Ranges != null)
                    {
                        newData.Ranges.RangeChanged += new RangeChangedHandler(Ranges_RangeChanged);
                    }
                }
                else
                {
                    if (_data != null)
                    {
                        INotifyPropertyChanged npc= _data as INotifyPropertyChanged;
                        if (npc != null)
                        {
                            npc.PropertyChanged += _data_np_PropertyChanged;
                        }
                    }
                }
                OnPropertyChanged(nameof(Data));

                // The loaded flag is reset before the notification is raised, so bindings that
                // read MinimumDateTime in response get the new object's value.
                _minDateTimeLoaded = false;
                OnPropertyChanged("MinimumDateTime");

                _maxDateTimeLoaded = false;
                OnPropertyChanged("MaximumDateTime");
            }
        }

        /// <summary>
        /// Any change reported by an IDataRow or by its item or range collections leads to a full
        /// cache rebuild.
        /// </summary>
        private void Ranges_RangeChanged(IDataRange range)
        {
            UpdateCache();
        }

        private void Items_ItemChanged(IDataItem item)
        {
            UpdateCache();
        }

        private void Row_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateCache();
        }

        /// <summary>
        /// For plain data objects: when the items member or the multi-line member changes, the old
        /// collection is detached and dropped. UpdateCache then reads Items again, which picks up
        /// and subscribes to whatever collection the object now holds. A change to a date member
        /// only invalidates that date's cache and notifies.
        /// </summary>
        private void _data_np_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == _dataManager.ItemsMember || e.PropertyName == _dataManager.MultiLineMember)
            {
                if (_items != null)
                {
                    INotifyCollectionChanged nc = _items as INotifyCollectionChanged;
                    if (nc != null)
                    {
                        nc.CollectionChanged -= new NotifyCollectionChangedEventHandler(Nc_CollectionChanged);
                    }
                }
                _items = null;
                UpdateCache();
            }
            else if (e.PropertyName == _dataManager.MinimumDateTimeMember)
            {
                _minDateTimeLoaded = false;
                OnPropertyChanged("MinimumDateTime");
            }
            else if (e.PropertyName == _dataManager.MaximumDateTimeMember)
            {
                _maxDateTimeLoaded = false;
                OnPropertyChanged("MaximumDateTime");
            }


        }

        public ObservableCollectionEx<RangeData> RangesCache
        {
            get
            {
                return _rangesCache;
            }
        }
        #endregion

        #region Row Parameters

        /// <summary>
        /// Only SetLineNumbers and GetLowestLineNumber change it. A real change raises RowCount and
        /// ScrollSize and sets the manager's InnerRowCountChanged flag.
        /// </summary>
        public int RowCount
        {
            get
            {
                return _rowCount;
            }
            private set
            {
                if (_rowCount != value)
                {
                    _rowCount = value;
                    OnPropertyChanged("RowCount", true);
                    OnPropertyChanged("ScrollSize", true);
                    _dataManager.InnerRowCountChanged = true;
                }
            }
        }

        public double ScrollIndex
        {
            get;
            set;
        }


        /// <summary>
        /// Row height expressed in item-height units: the line count plus the manager's extra range
        /// height divided by its item height.
        /// </summary>
        public double ScrollSize
        {
            get
            {
                return RowCount + _dataManager.ExtraRangeHeight / _dataManager.ItemHeight;
            }
        }


        /// <summary>
        /// Deselecting the row also clears the selection of every one of its items.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                if (!_isSelected)
                {
                    ClearSelection();
                }
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Clears IsSelected on every cached item, including items hidden by the filter, then
        /// notifies both selection properties.
        /// </summary>
        private void ClearSelection()
        {
            foreach (ItemData a in _itemsCache.Where(a => a.IsSelected))
            {
                a.IsSelected = false;
            }
            OnPropertyChanged("SelectedItem");
            OnPropertyChanged("SelectedItems");
        }

        /// <summary>
        /// The getter returns the first selected item in Start order, or null when none is
        /// selected.
        /// </summary>
        public ItemData SelectedItem
        {
            get
            {
                return _itemsCache.Where((ItemData item) => item.IsSelected).FirstOrDefault();
            }
            set
            {
                // The Keyboard modifier state is read when the setter runs. Without Shift or Ctrl
                // held, the new item replaces the selection; with either held, it is added to the
                // selection. Assigning null with no modifier held clears the selection.
                if (!Keyboard.IsKeyDown(Key.LeftShift) && 
                    !Keyboard.IsKeyDown(Key.RightShift) &&
                    !Keyboard.IsKeyDown(Key.LeftCtrl) &&
                    !Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    ClearSelection();
                }

                if (value != null)
                {
                    value.IsSelected = true;
                }

                OnPropertyChanged("SelectedItem");
                OnPropertyChanged("SelectedItems");

                // SelectedItemChanged is always reported. SelectedItemsChanged is reported only
                // when a modifier key is held.
                _dataManager.SelectedItemChanged();

                if (Keyboard.IsKeyDown(Key.LeftShift) ||
                    Keyboard.IsKeyDown(Key.RightShift) ||
                    Keyboard.IsKeyDown(Key.LeftCtrl) ||
                    Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    _dataManager.SelectedItemsChanged();
                }


            }
        }

        /// <summary>
        /// Finds the wrapper whose Item is the given object, comparing by reference since both are
        /// typed object. It selects through the SelectedItem setter, so modifier keys apply.
        /// Returns false when the object is not in the cache.
        /// </summary>
        public bool SelectDataItem(object item)
        {
            var itemData = _itemsCache.Where((ItemData a) => a.Item == item).FirstOrDefault();
            if (itemData != null )
            {
                SelectedItem = itemData;
                return true;
            }
            return false;
           
        }

        /// <summary>
        /// Builds a new list on each read, so callers get a snapshot that later selection changes
        /// do not alter.
        /// </summary>
        public List<ItemData> SelectedItems
        {
            get
            {
                return _itemsCache.Where((ItemData item) => item.IsSelected).ToList();
            }
        }

        /// <summary>
        /// Goes ahead only when the list is non-empty and its first entry is itself one of the
        /// cached ItemData objects. It then sets IsSelected on every cached item from membership in
        /// the list, replacing any earlier selection. Neither SelectedItem nor the manager is
        /// notified.
        /// </summary>
        public bool SelectDataItems(List<object> items)
        {
            if (items.Count > 0 && _itemsCache.Where((ItemData a) => a == items[0]).Count() > 0)
            {
                foreach (ItemData item in _itemsCache)
                {
                    item.IsSelected = items.Contains(item);
                }
                OnPropertyChanged("SelectedItems");
                return true;
            }
            return false;
        }

  
        #endregion

        #region Update Cache



        /// <summary>
        /// An IDataRow's Items are returned directly on every read. For other objects the
        /// collection is read by reflection through ItemsMember and cached in _items. If the
        /// property value is null, nothing is cached and reflection runs again on the next read.
        /// The cast to IEnumerable throws when the member holds a value of another type.
        /// </summary>
        public object Items
        {
            get
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    return dr.Items;
                }
                else if (Data != null)
                {
                    if (_items != null)
                    {
                        return _items;
                    }

                    if (itemsPI == null)
                    {
                        itemsPI = Data.GetType().GetProperty(_dataManager.ItemsMember);
                    }

                    if (itemsPI != null)
                    {
                        IEnumerable obj = (IEnumerable)itemsPI.GetValue(Data);

                        // Attaches the collection-change handler when a collection is found, so
                        // adds and removals in it rebuild the cache.
                        if (_items != obj)
                        {
                            if (obj != null)
                            {
                                INotifyCollectionChanged nc = obj as INotifyCollectionChanged;
                                if (nc != null)
                                {
                                    nc.CollectionChanged += new NotifyCollectionChangedEventHandler(Nc_CollectionChanged);
                                }
                            }
                        }

                        _items = obj;
                        return _items;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Same scheme as Items, but for plain objects it applies only when the manager names a
        /// RangesMember, so a row may have no ranges at all.
        /// </summary>
        public object Ranges
        {
            get
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    return dr.Ranges;
                }
                else if (Data != null && _dataManager.RangesMember != null)
                {
                    if (_ranges != null)
                    {
                        return _ranges;
                    }

                    if (rangesPI == null)
                    {
                        rangesPI = Data.GetType().GetProperty(_dataManager.RangesMember);
                    }

                    if (rangesPI != null)
                    {
                        IEnumerable obj = (IEnumerable ) rangesPI.GetValue(Data);

                        if (_ranges != obj)
                        {                
                            if (obj != null)
                            {
                                INotifyCollectionChanged nc = obj as INotifyCollectionChanged;
                                if (nc != null)
                                {
                                   nc.CollectionChanged += new NotifyCollectionChangedEventHandler(Ranges_CollectionChanged);
                                }                                  
                            }
                        }

                        _ranges = obj;
                        return _ranges;
                    }
                }

                return null;
            }
        }

        private void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateCache();
        }

        /// <summary>
        /// The reflected property is accepted only when its type is bool. Otherwise, or when Data
        /// is null, the row counts as single-line.
        /// </summary>
        public bool MultiLine
        {
            get
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    return dr.MultiLine;
                }
                else if (Data != null)
                {
                    if (_multiLine)
                    {
                        return _multiLine;
                    }

                    if (multiLinePI == null)
                    {
                        PropertyInfo pi = Data.GetType().GetProperty(_dataManager.MultiLineMember);
                        if (pi != null && pi.PropertyType == typeof(bool))
                        {
                            multiLinePI = pi;
                        }
                    }

                    if (multiLinePI != null)
                    {
                        return (bool)multiLinePI.GetValue(Data);
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Only an IDataRow can supply an explicit line order. Plain objects return false, so
        /// SetLineNumbers falls back to packing items by overlap.
        /// </summary>
        public bool HasLineNumberOrder
        {
            get 
            {
                IDataRow dr = Data as IDataRow;

                if (dr == null)
                {
                    return false;
                }

                return dr.HasLineNumberOrder;
            
            }
        }


        /// <summary>
        /// An IDataRow is asked for MinimumDate on every read. For other objects, a DateTime or
        /// DateTime? property named by MinimumDateTimeMember is read once and cached, and a null
        /// raw value yields null. When the member name is blank, or the property is missing or of
        /// another type, the result is null and the loaded flag stays false, so resolution is tried
        /// again on the next read.
        /// </summary>
        public DateTime? MinimumDateTime
        {
            get
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    return dr.MinimumDate;
                }
                else if (Data != null)
                {
                    if (_minDateTimeLoaded)
                    {
                        return _minDateTime;
                    }

                    if (_minDateTimePI == null && !string.IsNullOrWhiteSpace(_dataManager.MinimumDateTimeMember))
                    {
                        PropertyInfo pi = Data.GetType().GetProperty(_dataManager.MinimumDateTimeMember);
                        if (pi != null)
                        {
                            if (pi.PropertyType == typeof(DateTime) || pi.PropertyType == typeof(DateTime?))
                            {
                                _minDateTimePI = pi;
                            }
                        }
                    }

                    _minDateTime = null;

                    if (_minDateTimePI != null)
                    {
                        var rawValue = _minDateTimePI.GetValue(Data);
                        if (rawValue!=null)
                        {
                            if (_minDateTimePI.PropertyType == typeof(DateTime?))
                            {
                                _minDateTime = (DateTime?)rawValue;
                            }
                            else
                            {
                                _minDateTime = (DateTime)rawValue;
                            }
                        }                        
                        _minDateTimeLoaded = true;

                        return _minDateTime;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Mirrors MinimumDateTime, using MaximumDateTimeMember and MaximumDate.
        /// </summary>
        public DateTime? MaximumDateTime
        {
            get
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    return dr.MaximumDate;
                }
                else if (Data != null)
                {
                    if (_maxDateTimeLoaded)
                    {
                        return _maxDateTime;
                    }

                    if (_maxDateTimePI == null && !string.IsNullOrWhiteSpace(_dataManager.MaximumDateTimeMember))
                    {
                        PropertyInfo pi = Data.GetType().GetProperty(_dataManager.MaximumDateTimeMember);
                        if (pi != null)
                        {
                            if (pi.PropertyType == typeof(DateTime) || pi.PropertyType == typeof(DateTime?))
                            {
                                _maxDateTimePI = pi;
                            }
                        }
                    }

                    _maxDateTime = null;

                    if (_maxDateTimePI != null)
                    {
                        var rawValue = _maxDateTimePI.GetValue(Data);
                        if (rawValue != null)
                        {
                            if (_maxDateTimePI.PropertyType == typeof(DateTime?))
                            {
                                _maxDateTime = (DateTime?)rawValue;
                            }
                            else
                            {
                                _maxDateTime = (DateTime)rawValue;
                            }
                        }
                        _maxDateTimeLoaded = true;

                        return _maxDateTime;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// The value is stored on an IDataRow when there is one, otherwise locally. The setter asks
        /// the manager to recompute its filtered rows after notifying.
        /// </summary>
        public bool IsPinned
        {
            get
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    return dr.IsPinned;
                }
                return _isPinned;
            }
            set
            {
                IDataRow dr = Data as IDataRow;

                if (dr != null)
                {
                    dr.IsPinned = value;
                }
                else
                {
                    _isPinned = value;
                }
                OnPropertyChanged(nameof(IsPinned));

                _dataManager.UpdateFilteredRows();
            }
        }

        private void Nc_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateCache();
        }

   
        public SimpleFilterCollection<ItemData> FilteredItems
        {
            get
            {
                return filteredItems;
            }
           
        }

        /// <summary>
        /// An item is hidden only when a condition is set and its Eval on the item returns false.
        /// </summary>
        private bool ItemFilter(ItemData item)
        {
            if (currentFilterCondition!=null && !currentFilterCondition.Eval(item))
            {
                return false;
            }
            return true;
        }

        private void FilteredItems_AfterRefresh(SimpleFilterCollection<ItemData> sender)
        {
            SetLineNumbers();
        }

        /// <summary>
        /// Items are rebuilt first, then ranges. When the source is an IEnumerable, every element
        /// gets a fresh ItemData, so earlier wrappers and their selection state are discarded.
        /// Sorting reads Start.Value, so every item must have a Start.
        /// </summary>
        public void UpdateCache()
        {

            if (Items != null)
            {
                var newItemsCache = new List<ItemData>();
                var items = Items as System.Collections.IEnumerable;
                if ( items != null)
                {
                    foreach (var obj in items)
                    {
                        newItemsCache.Add(new ItemData(_dataManager, obj));
                    }

                    newItemsCache.Sort(delegate (ItemData a, ItemData b) { return DateTime.Compare(a.Start.Value, b.Start.Value); });
                }
                else
                {
                    // The IRowItems path is used only when Items is not enumerable. It asks for
                    // items in the visible window widened by ExtendedRange on both sides. For
                    // example, a 10:00 to 12:00 timeline lasts 7200 s, 7200 × 0.2 = 1440 s, so the
                    // query runs from 9:36 to 12:24. Objects already wrapped keep their existing
                    // ItemData, matched by reference, so selection and line state survive.
                    IRowItems rowItems = Items as IRowItems;
                    if (rowItems != null)
                    {
                        foreach(var obj in rowItems.GetItems(_dataManager.TimelineMinimum.Subtract(TimeSpan.FromSeconds(_dataManager.TimelineDuration.TotalSeconds * ExtendedRange)), _dataManager.TimelineMaximum.AddSeconds(_dataManager.TimelineDuration.TotalSeconds * ExtendedRange)))
                        {
                            bool found = false;
                            foreach (var itemdata in _itemsCache)
                            {
                                if (itemdata.Item == obj)
                                {
                                    newItemsCache.Add(itemdata);
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                newItemsCache.Add(new ItemData(_dataManager, obj));
                            }
                        }
                        newItemsCache.Sort(delegate (ItemData a, ItemData b) { return DateTime.Compare(a.Start.Value, b.Start.Value); });
                    }
                }
                // The list is replaced in place so filteredItems still holds the same source.
                // SyncRefresh then filters again and triggers SetLineNumbers.
                _itemsCache.Clear();
                _itemsCache.AddRange(newItemsCache);
                filteredItems.SyncRefresh();
            }

            // Same rebuild for ranges. Ranges from IRowRanges keep the order GetRanges returns,
            // while enumerable sources are sorted by Start.
            if (Ranges != null)
            {
                var newRangesCache = new List<RangeData>();
                var ranges = Ranges as System.Collections.IEnumerable;
                if (ranges != null)
                {
                    foreach (var obj in ranges)
                    {
                        newRangesCache.Add(new RangeData(_dataManager, obj));
                    }

                    newRangesCache.Sort(delegate (RangeData a, RangeData b) { return DateTime.Compare(a.Start.Value, b.Start.Value); });
                }
                else
                {
                    IRowRanges rowRanges = Ranges as IRowRanges;
                    if (rowRanges != null)
                    {
                        foreach (var obj in rowRanges.GetRanges(_dataManager.TimelineMinimum.Subtract(TimeSpan.FromSeconds(_dataManager.TimelineDuration.TotalSeconds * ExtendedRange)), _dataManager.TimelineMaximum.AddSeconds(_dataManager.TimelineDuration.TotalSeconds * ExtendedRange)))
                        {
                            bool found = false;
                            foreach (var rangedata in _rangesCache)
                            {
                                if (rangedata.Item == obj)
                                {
                                    newRangesCache.Add(rangedata);
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                newRangesCache.Add(new RangeData(_dataManager, obj));
                            }
                        }
                    }
                }
                _rangesCache.LargeUpdate = true;
                _rangesCache.Clear();
                _rangesCache.AddRange(newRangesCache);
                _rangesCache.LargeUpdate = false;
            }
        }

        /// <summary>
        /// Re-sorts the existing wrappers by Start without rebuilding them, for example after items
        /// were moved. Refreshing the filter view then redoes line layout in the new order.
        /// </summary>
        public void Sort()
        {
            _itemsCache.Sort(delegate (ItemData a, ItemData b) { return DateTime.Compare(a.Start.Value, b.Start.Value); });
            filteredItems.SyncRefresh();

            _rangesCache.Sort(delegate (RangeData a, RangeData b) { return DateTime.Compare(a.Start.Value, b.Start.Value); });
        }

        /// <summary>
        /// Fraction of the visible timeline duration added before and after it when querying
        /// IRowItems and IRowRanges.
        /// </summary>
        const double ExtendedRange = 0.2;

        #endregion

        #region Move & Size Interactions

        public void GetMoveLimits(ItemData movedItem, DateTime newStart, DateTime newEnd, out DateTime? nextStart, out DateTime? nextEnd)
        {
            TimeSpan length = newEnd - newStart;

            nextEnd = nextStart = null;

            if (_freeSpace.ContainsKey(0))
            {                        
                foreach (FreeSpace fs in _freeSpace[0])
                {
                    if (fs.Length >= length)
                    {
                        if (fs.Start < newStart && fs.End > newEnd)
                        {
                            nextStart = fs.Start;
                            nextEnd = fs.End;           
                            break;
                        }
                        else if (fs.End > newStart && !nextStart.HasValue)
                        {
                            nextStart = fs.Start;
                        }

                        if (fs.End > newStart && !nextEnd.HasValue)
                        {
                            nextEnd = fs.End;
                        }
                    }
                }
                // The MinValue and MaxValue sentinels mark open-ended gaps and become null,
                // meaning no limit on that side.
                if (nextStart.HasValue && nextStart.Value == DateTime.MinValue)
                {
                    nextStart = null;
                }

                if (nextEnd.HasValue && nextEnd.Value == DateTime.MaxValue)
                {
                    nextEnd = null;
                }
            }
        }

        /// <summary>
        /// Returns the latest End among the other items that end before sizedItem starts, searching
        /// every line rather than only sizedItem's line. Returns null when no such item exists or
        /// the query throws.
        /// </summary>
        public DateTime? SizeLeftLimit(ItemData sizedItem)
        {
            try
            {
                return _itemsCache.Where(delegate (ItemData a) { return a != sizedItem && a.End < sizedItem.Start; }).Select(a => a.End).Max();
            }
            catch
            {
                
            }

            
            return null;
        }

        /// <summary>
        /// Returns the earliest Start among the other items that start after sizedItem ends, across
        /// all lines. Returns null when there is none or the query throws.
        /// </summary>
        public DateTime? SizeRightLimit(ItemData sizedItem)
        {
            try
            {
                return _itemsCache.Where(delegate (ItemData a) { return a != sizedItem && a.Start > sizedItem.End; }).Select(a => a.Start).Min();
            }
            catch
            {

            }
            return null;
        }

        #endregion

        #region Line Numbers

        public int GetLowestLineNumber (DateTime newStart, DateTime newEnd)
        {
            int lineNumber = 0;
            TimeSpan length = newEnd - newStart;

            if (_freeSpace.Count>0)
            {
                bool loop = false;
                // Indexing _freeSpace[i] depends on the keys running without holes from 0, which
                // CalculateFreeSpace produces by adding one entry for each line below RowCount.
                for (int i = 0; i < _freeSpace.Keys.Max() + 1; i++)
                {
                    foreach (FreeSpace fs in _freeSpace[i])
                    {
                        if (fs.Length >= length  && fs.Start<=newStart && fs.End >=newEnd)
                        {
                            loop = true;
                            lineNumber = i;
                            break;
                        }
                    }
                    if (loop)
                        break;
                }
                if (!loop)
                {
                    lineNumber = _freeSpace.Keys.Max() + 1;
                }
                RowCount = Math.Max(_freeSpace.Keys.Max() + 1, lineNumber + 1);
            }
            return lineNumber;
        }

        public void SetLineNumbers()
        {

            if (MultiLine)
            {
                if (HasLineNumberOrder)
                {
                    List<long> uniqueOrders = filteredItems.Select(i => i.LineNumberOrder).Distinct().ToList();
                    uniqueOrders.Sort();

                    for (int i = 0; i < filteredItems.Count; i++)
                    {
                        ItemData item = filteredItems[i];

                        if (item.Start != null && item.End != null)
                        {
                            int lineNumber = uniqueOrders.IndexOf(item.LineNumberOrder);

                            item.LineNumber = lineNumber;
                        }
                    }
                }
                else
                {

                    // Without an explicit order, items are packed greedily in Start order. Each
                    // item collects the current lines of the other items for which Between2 holds
                    // on its start against their start and end. Earlier items already carry this
                    // pass's numbers, while later items still carry their previous ones.
                    for (int i = 0; i < filteredItems.Count; i++)
                    {
                        ItemData item = filteredItems[i];

                        if (item.Start != null && item.End != null)
                        {
                            List<int> doneLines = new List<int>();

                            for (int j = 0; j < filteredItems.Count; j++)
                            {
                                ItemData a = filteredItems[j];
                                if (a.Start != null && a.End != null)
                                {
                                    if (a != item)
                                    {
                                        if (item.Start.Value.Between2(a.Start.Value, a.End.Value))
                                        {
                                            if (!doneLines.Contains(a.LineNumber))
                                            {
                                                doneLines.Add(a.LineNumber);
                                            }

                                        }

                                        // Stopping at the first item that starts after this item's
                                        // end relies on filteredItems being in Start order.
                                        if (a.Start > item.End)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            if (doneLines.Count > 0)
                            {
                                bool found = false;
                                for (int l = 0; l <= doneLines.Max(); l++)
                                {
                                    if (!doneLines.Contains(l))
                                    {
                                        found = true;
                                        item.LineNumber = l;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    item.LineNumber = doneLines.Count;
                                }
                            }
                            else
                            {
                                item.LineNumber = 0;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (ItemData item in filteredItems)
                {
                    item.LineNumber = 0;
                }
            }

            // RowCount follows the highest line in use, and an empty view still keeps one line.
            if (filteredItems.Count > 0)
            {
                RowCount = filteredItems.Select(item => item.LineNumber).Max() + 1;
            }
            else
            {
                RowCount = 1;
            }
        }

  
        /// <summary>
        /// Maps each line number to its gaps between items, in time order. Filled by
        /// CalculateFreeSpace and read by GetMoveLimits and GetLowestLineNumber.
        /// </summary>
        Dictionary<int, List<FreeSpace>> _freeSpace = new Dictionary<int, List<FreeSpace>>();

        /// <summary>
        /// Builds the gaps for each line below RowCount from all cached items, filtered or not,
        /// leaving out excludeItem, which is normally the item being dragged, so that it does not
        /// block itself. Gaps are taken between consecutive items, which relies on _itemsCache
        /// being sorted by Start. MinValue and MaxValue mark the open ends. Example: items at 9 to
        /// 10 and 12 to 13 give [Min,9], [10,12] and [13,Max]. A line with no items gets one gap
        /// covering all time.
        /// </summary>
        public void CalculateFreeSpace(ItemData excludeItem)
        {
            _freeSpace.Clear();

            for (int line = 0; line < RowCount; line++)
            {
                List<FreeSpace> fs = null;
                if (_freeSpace.ContainsKey(line))
                {
                    fs = _freeSpace[line];
                }
                else
                {
                    fs = new List<FreeSpace>();
                    _freeSpace[line] = fs;
                }

                fs.Clear();
                List<ItemData> dataItems = _itemsCache.Where(a => a.LineNumber == line && a != excludeItem).ToList();

                if (dataItems.Count > 0)
                {
                    fs.Add(new FreeSpace(DateTime.MinValue, dataItems[0].Start.Value));
                }
                else
                {
                    fs.Add(new FreeSpace(DateTime.MinValue, DateTime.MaxValue));
                }
                for (int i = 0; i < dataItems.Count - 1; i++)
                {
                    ItemData di = dataItems[i];
                    ItemData diNext = dataItems[i + 1];

                    fs.Add(new FreeSpace(di.End.Value, diNext.Start.Value));
                }

                if (dataItems.Count > 0)
                {
                    fs.Add(new FreeSpace(dataItems.Last().End.Value, DateTime.MaxValue));
                }
            }
        }

        /// <summary>
        /// One gap on a line. Length is End minus Start, which GetMoveLimits and
        /// GetLowestLineNumber compare against the span being placed.
        /// </summary>
        struct FreeSpace
        {
            public DateTime Start { get; set; }
            public DateTime End { get; set; }

            public FreeSpace(DateTime start, DateTime end)
            {
                Start = start;
                End = end;
            }

            public TimeSpan Length
            {
                get
                {
                    return End-Start;
                }
            }

        }

        #endregion
    }


}
