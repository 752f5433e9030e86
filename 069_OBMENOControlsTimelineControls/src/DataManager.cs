/*
 * Holds the state behind a timeline control: the visible time window, scroll position, column
 * layout, the rows built from the bound source, a filtered and sorted view of those rows, the
 * selection and a pending copy or move. Setting ItemsSource subscribes to the source's change
 * events and calls LoadData, which rebuilds Rows as RowData wrappers. FilteredRows wraps Rows with
 * RowFilter and CompareRow. Changes that affect filtering or sorting only stamp
 * NeedRefreshFilteredRows; a DispatcherTimer then runs one Refresh after 100 ms without new
 * requests. The constructor binds that timer to the calling thread's dispatcher, so it must run on
 * the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Data;
using PELLERIX.Common;
using System.Windows.Threading;

namespace OBMENO.Controls.TimelineControls
{
    internal class DataManager : PropertyNotifyBase, OBMENO.Controls.TimelineControls.IDataManager
    {
        #region Properties

        // View
        DateTime _TimelineMinimum = DateTime.Now;
        public DateTime TimelineMinimum
        {
            get
            {
                return _TimelineMinimum;
            }
            private set
            {
                _TimelineMinimum = value;

                // TimelineDuration is computed from both bounds, so its change is raised along
                // with each bound.
                OnPropertyChanged("TimelineMinimum", true);
                OnPropertyChanged("TimelineDuration", false);
            }
        }

        /// <summary>
        /// Starts the window 14 days after the moment of construction, so TimelineDuration starts
        /// at about 14 days.
        /// </summary>
        DateTime _TimelineMaximum = DateTime.Now.AddDays(14);
        public DateTime TimelineMaximum
        {
            get
            {
                return _TimelineMaximum;
            }
            private set
            {
                _TimelineMaximum = value;

                OnPropertyChanged("TimelineMaximum", true);
                OnPropertyChanged("TimelineDuration", false);
            }
        }

        int? _FixViewTimeSpanTo;
        public int? FixViewTimeSpanTo
        {
            get
            {
                return _FixViewTimeSpanTo;
            }
            set
            {
                _FixViewTimeSpanTo = value;

                // Only 1 to 190 days reshapes the window; other values, including null, are stored
                // and raised but leave the bounds alone. For example, 7 sets TimelineMaximum to
                // TimelineMinimum plus 7 days. The span is applied only here, so a later change to
                // TimelineMinimum does not re-apply it.
                if (value.HasValue && value.Value >= 1 && value.Value <= 190)
                {
                    TimelineMaximum = TimelineMinimum + TimeSpan.FromDays(value.Value);
                }

                OnPropertyChanged("FixViewTimeSpanTo");
            }
        }

        public TimeSpan TimelineDuration
        {
            get
            {
                return TimelineMaximum - TimelineMinimum;
            }
        }

        DateTime _MousePosition = DateTime.Now;
        public DateTime MousePosition
        {
            get
            {
                return _MousePosition;
            }
            set
            {
                _MousePosition = value;
                OnPropertyChanged("MousePosition");
            }
        }

        // Settings
        string _multiLineMember;
        public string MultiLineMember
        {
            get { return _multiLineMember; }
            set
            {
                _multiLineMember = value;
                OnPropertyChanged("MultiLineMember");
                // For a plain enumerable source, LoadData rebuilds rows only when ItemsMember,
                // ItemStartMember, ItemEndMember and MultiLineMember are all non-null. Rows
                // therefore appear once the last of the four is set.
                LoadData();
            }
        }

        string _minimumDateTimeMember;
        public string MinimumDateTimeMember
        {
            get { return _minimumDateTimeMember; }
            set
            {
                _minimumDateTimeMember = value;
                OnPropertyChanged("MinimumDateTimeMember");
            }
        }

        string _maximumDateTimeMember;
        public string MaximumDateTimeMember
        {
            get { return _maximumDateTimeMember; }
            set
            {
                _maximumDateTimeMember = value;
                OnPropertyChanged("MaximumDateTimeMember");
            }
        }

        string _itemsMember;
        public string ItemsMember
        {
            get { return _itemsMember; }
            set
            {
                _itemsMember = value;
                OnPropertyChanged("ItemsMember");
                // Reloads for the same reason as MultiLineMember; the range and date-window
                // members below store their value without reloading.
                LoadData();
            }
        }

        string _itemStartMember;
        public string ItemStartMember
        {
            get { return _itemStartMember; }
            set
            {
                _itemStartMember = value;
                OnPropertyChanged("ItemStartMember");
                LoadData();
            }
        }

        string _itemEndMember;
        public string ItemEndMember
        {
            get { return _itemEndMember; }
            set
            {
                _itemEndMember = value;
                OnPropertyChanged("ItemEndMember");
                LoadData();
            }
        }

        string _RangesMember;
        public string RangesMember
        {
            get { return _RangesMember; }
            set
            {
                _RangesMember = value;
                OnPropertyChanged("RangesMember");
            }
        }

        string _RangeStartMember;
        public string RangeStartMember
        {
            get { return _RangeStartMember; }
            set
            {
                _RangeStartMember = value;
                OnPropertyChanged("RangeStartMember");
            }
        }

        string _RangeEndMember;
        public string RangeEndMember
        {
            get { return _RangeEndMember; }
            set
            {
                _RangeEndMember = value;
                OnPropertyChanged("RangeEndMember");
            }
        }

        TimeSpan _minItemLength = TimeSpan.FromMinutes(15);
        public TimeSpan MinimumItemLength
        {
            get { return _minItemLength; }
            set
            {
                _minItemLength = value;
                OnPropertyChanged("MinimumItemLength");
            }
        }

        double _ItemHeight = 40;
        public double ItemHeight
        {
            get { return _ItemHeight; }
            set
            {
                _ItemHeight = value;
                OnPropertyChanged("ItemHeight");
            }
        }

        double _ExtraRangeHeight = 20;
        public double ExtraRangeHeight
        {
            get { return _ExtraRangeHeight; }
            set
            {
                _ExtraRangeHeight = value;
                OnPropertyChanged("ExtraRangeHeight");
            }
        }

        bool _RangesInFront;
        public bool RangesInFront
        {
            get { return _RangesInFront; }
            set
            {
                _RangesInFront = value;
                OnPropertyChanged("RangesInFront");
            }
        }

        double _ScrollValue;
        public double ScrollValue
        {
            get
            {
                return _ScrollValue;
            }
            set
            {
                // Clamps to the range 0 to ScrollMaximum. The maximum check runs second, so it
                // wins when ScrollMaximum is below zero.
                if (value < 0)
                {
                    value = 0;
                }

                if (value > ScrollMaximum)
                {
                    value = ScrollMaximum;
                }

                _ScrollValue = value;

                OnPropertyChanged("ScrollValue", true);
            }
        }

        double _ScrollMaximum;
        public double ScrollMaximum
        {
            get
            {
                return _ScrollMaximum;
            }
            set
            {
                _ScrollMaximum = value;

                // Shrinking the maximum pulls the current position down with it, which keeps
                // ScrollValue inside the new range.
                if (ScrollValue > ScrollMaximum)
                {
                    ScrollValue = ScrollMaximum;
                }

                OnPropertyChanged("ScrollMaximum");
            }
        }

        double _ScrollThumbLength = 1;
        public double ScrollThumbLength
        {
            get
            {
                return _ScrollThumbLength;
            }
            set
            {
                _ScrollThumbLength = value;

                OnPropertyChanged("ScrollThumbLength");
            }
        }

        double _FieldChooserWidth = 25;
        public double FieldChooserWidth
        {
            get
            {
                return _FieldChooserWidth;
            }
            set
            {
                _FieldChooserWidth = value;

                OnPropertyChanged("FieldChooserWidth");
            }
        }
        /// <summary>
        /// Subscriptions to each column's PropertyChanged are kept in step with this collection by
        /// _columns_CollectionChanged, so sort and visibility changes can trigger a refresh.
        /// </summary>
        ObservableCollection<DataColumn> _columns = new ObservableCollection<DataColumn>();
        public ObservableCollection<DataColumn> Columns
        {
            get
            {
                return _columns;
            }
        }

        // Rows and items
        ObservableCollectionEx<RowData> _rows = new ObservableCollectionEx<RowData>();
        public ObservableCollectionEx<RowData> Rows
        {
            get
            {
                return _rows;
            }
        }

        bool _InnerRowCountChanged;
        public bool InnerRowCountChanged
        {
            get
            {
                return _InnerRowCountChanged;
            }
            set
            {
                _InnerRowCountChanged = value;
                OnPropertyChanged("InnerRowCountChanged");
            }
        }

        /// <summary>
        /// Created in the constructor over _rows; it is the filtered and sorted view, while Rows
        /// holds every loaded row.
        /// </summary>
        FilterCollection<RowData> filteredRows;
        public FilterCollection<RowData> FilteredRows
        {
            get
            {
                return filteredRows;
            }
        }

        bool _canCreateItems = true;
        public bool CanCreateItems
        {
            get
            {
                return _canCreateItems;
            }
            set
            {
                _canCreateItems = value;
                OnPropertyChanged("CanCreateItems");
            }
        }

        bool _canWriteItems = true;
        public bool CanWriteItems
        {
            get
            {
                return _canWriteItems;
            }
            set
            {
                _canWriteItems = value;
                OnPropertyChanged("CanWriteItems");
            }
        }

        bool _canDeleteItems = true;
        public bool CanDeleteItems
        {
            get
            {
                return _canDeleteItems;
            }
            set
            {
                _canDeleteItems = value;
                OnPropertyChanged("CanDeleteItems");
            }
        }

        List<ItemData> _clipboardData;
        public List<ItemData> ClipboardData
        {
            get
            {
                return _clipboardData;
            }
            set
            {
                _clipboardData = value;
                OnPropertyChanged("ClipboardData");
            }
        }

        ClipboardActions _clipboardAction = ClipboardActions.None;
        public ClipboardActions ClipboardAction
        {
            get
            {
                return _clipboardAction;
            }
            set
            {
                _clipboardAction = value;
                OnPropertyChanged("ClipboardAction");
            }
        }

        RowData _clipboardSourceRow;
        public RowData ClipboardSourceRow
        {
            get
            {
                return _clipboardSourceRow;
            }
            set
            {
                _clipboardSourceRow = value;
                OnPropertyChanged("ClipboardSourceRow");
            }
        }

        public void StartClipboardCopy()
        {
            // Without a selected row that has at least one selected item, this does nothing and
            // leaves any earlier clipboard state in place.
            if (SelectedRow != null && SelectedRow.SelectedItems.Count > 0)
            {
                ClipboardSourceRow = SelectedRow;
                // Stores whatever list SelectedItems returns at this moment, along with the row it
                // came from.
                ClipboardData = SelectedRow.SelectedItems;
                ClipboardAction = ClipboardActions.Copy;
            }
        }

        public void StartClipboardMove()
        {
            // Same guard and captured state as StartClipboardCopy; only the recorded action
            // differs.
            if (SelectedRow != null && SelectedRow.SelectedItems.Count > 0)
            {
                ClipboardSourceRow = SelectedRow;
                ClipboardData = SelectedRow.SelectedItems;
                ClipboardAction = ClipboardActions.Move;
            }
        }

        /// <summary>
        /// Resets all three clipboard properties together, so ClipboardAction None never sits next
        /// to stale data or a stale source row.
        /// </summary>
        public void ClearClipboard()
        {
            ClipboardSourceRow = null;
            ClipboardData = null;
            ClipboardAction = ClipboardActions.None;
        }

        /// <summary>
        /// Only one row is selected at a time. The getter returns the first row flagged IsSelected.
        /// The setter clears the flag on every other row and then sets it on the given row. Passing
        /// null clears the selection.
        /// </summary>
        public RowData SelectedRow
        {
            get
            {
                return Rows.Where(a => a.IsSelected).FirstOrDefault();
            }
            set
            {
                foreach (RowData row in Rows.Where(a => a != value && a.IsSelected))
                {
                    row.IsSelected = false;
                }

                if (value != null)
                {
                    value.IsSelected = true;
                }

                OnPropertyChanged("SelectedRow");
            }
        }

        public void SelectDataRow(object obj)
        {
            // Matches on reference equality of the wrapped object. If no row wraps obj, this
            // assigns null and clears the selection.
            SelectedRow = Rows.Where(a => a.Data == obj).FirstOrDefault();
        }

        public ItemData SelectedItem
        {
            get
            {
                // Item selection lives on the selected row, so with no selected row this returns
                // null.
                return SelectedRow?.SelectedItem;
            }
            set
            {
                SelectDataItem(value);
            }
        }

        public List<ItemData> SelectedItems
        {
            get
            {
                return SelectedRow?.SelectedItems;
            }
        }

        internal void SelectedItemsChanged()
        {
            OnPropertyChanged("SelectedItems");
        }

        internal void SelectedItemChanged()
        {
            OnPropertyChanged("SelectedItem");
        }

        /// <summary>
        /// Null clears the row selection. Otherwise each row is asked in order to select the item.
        /// The first row that accepts it becomes the selected row. If no row accepts it, the
        /// current selection stays as it was.
        /// </summary>
        public void SelectDataItem(object item)
        {
            if (item == null)
            {
                SelectedRow = null;
            }
            else
            {
                foreach (RowData row in _rows)
                {
                    if (row.SelectDataItem(item))
                    {
                        SelectedRow = row;
                        break;
                    }
                }
            }
        }

        object _data;
        public object ItemsSource
        {
            get
            {
                return _data;
            }
            set
            {
                // Detaches from the old source before replacing it, so a discarded source can no
                // longer trigger reloads. IDataSource is checked first, so such a source is never
                // also treated as INotifyCollectionChanged.
                if (_data is IDataSource)
                {
                    IDataSource ds = _data as IDataSource;
                    ds.PropertyChanged -= Ds_PropertyChanged;
                    ds.RowsChanged -= Nds_RowsChanged;

                }
                else
                {
                    if (_data != null)
                    {
                        if (_data is INotifyCollectionChanged)
                        {
                            INotifyCollectionChanged nc = _data as INotifyCollectionChanged;

                            nc.CollectionChanged -= Nnc_CollectionChanged;
                        }
                    }

                }

                _data = value;


                // Attaches to the new source the same way: an IDataSource reloads fully on any
                // property or row change, and a collection gets incremental updates through
                // Nnc_CollectionChanged.
                if (_data is IDataSource)
                {
                    IDataSource ds = _data as IDataSource;
                    ds.PropertyChanged += Ds_PropertyChanged;
                    ds.RowsChanged += Nds_RowsChanged;

                }
                else
                {
                    if (_data != null)
                    {
                        if (_data is INotifyCollectionChanged)
                        {
                            INotifyCollectionChanged nc = _data as INotifyCollectionChanged;

                            nc.CollectionChanged += Nnc_CollectionChanged;
                        }
                    }

                }


                OnPropertyChanged("ItemsSource");

                // Runs after the events are attached, so the initial load and later change events
                // both apply to the new source.
                LoadData();
            }
        }

        private void Nds_RowsChanged()
        {
            LoadData();
        }

        private void Ds_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Applies collection changes to _rows without a full reload, except on Reset, which
        /// carries no item lists and is handled by LoadData.
        /// </summary>
        private void Nnc_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                LoadData();
                return;
            }

            if (e.OldItems != null)
            {
                // Matches removed source objects to their RowData wrappers by Data. ToList takes a
                // snapshot first, so _rows can be modified while iterating.
                foreach (RowData owner in _rows.Where(a => e.OldItems.Contains(a.Data)).ToList())
                {
                    _rows.Remove(owner);
                }
            }

            if (e.NewItems != null)
            {
                // Uses the same member checks as LoadData, so an incremental add creates no rows
                // that a full reload would not. New rows are appended at the end of _rows;
                // FilteredRows applies the order.
                if (ItemsSource != null && ItemsMember != null && ItemStartMember != null && ItemEndMember != null && MultiLineMember != null)
                {
                    foreach (object owner in e.NewItems)
                    {
                        RowData row = new RowData(this, owner);
                        _rows.Add(row);
                    }
                }
            }
        }

        #endregion

        #region Methods

        public DataManager()
        {
            // The filter view evaluates RowFilter and CompareRow over the live _rows collection.
            filteredRows = new FilterCollection<RowData>(_rows, RowFilter, CompareRow);
            _columns.CollectionChanged += _columns_CollectionChanged;
            FilteredRows.AfterRefresh += FilteredRows_AfterRefresh;
            // Fires every 50 ms at ApplicationIdle priority on the constructing thread's
            // dispatcher. Any tick with no pending request stops it; setting
            // NeedRefreshFilteredRows starts it again.
            RefreshTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(50), DispatcherPriority.ApplicationIdle, new EventHandler(RefreshFilteredRows), Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// Debounces refreshes. Each request moves the timestamp forward, and Refresh runs only
        /// once more than 100 ms have passed since the latest one. For example, typing at 0, 60 and
        /// 120 ms yields a single refresh on the first tick after 220 ms.
        /// </summary>
        private void RefreshFilteredRows(object sender, EventArgs e)
        {
            if (NeedRefreshFilteredRows != null && (DateTime.Now - NeedRefreshFilteredRows.Value).TotalMilliseconds > 100)
            {
                FilteredRows.Refresh();
                NeedRefreshFilteredRows = null;
            }

            // A request that is still too recent keeps the timer running so a later tick can
            // handle it; the timer stops only once nothing is pending.
            if (NeedRefreshFilteredRows == null)
            {
                RefreshTimer.Stop();
            }
        }

        DateTime? _needRefreshFilteredRows;
        /// <summary>
        /// Time of the latest refresh request, or null when none is pending. Every filter and sort
        /// trigger sets it instead of refreshing the view directly.
        /// </summary>
        DateTime? NeedRefreshFilteredRows
        {
            get { return _needRefreshFilteredRows; }
            set
            {
                _needRefreshFilteredRows = value;
                // Checks that the timer exists before starting it, because RefreshTimer is
                // assigned only in the constructor.
                if (value != null && RefreshTimer != null)
                {
                    RefreshTimer.Start();
                }
            }
        }


        private void FilteredRows_AfterRefresh(FilterCollection<RowData> sender)
        {
            // The count is read from the filtered view, so its change is raised each time that
            // view refreshes.
            OnPropertyChanged("FilteredRowCount");
        }

        DispatcherTimer RefreshTimer;

        string _searchText;
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                OnPropertyChanged("SearchText");
                // Search is matched per row in RowFilter; setting it only schedules a debounced
                // refresh.
                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        string _RowFilterCondition = "";
        /// <summary>
        /// Parsed once whenever the condition text changes, so rows are evaluated against this term
        /// rather than reparsing the text for each row.
        /// </summary>
        ConditionTerm _currentRowFilterCondition;
        public string RowFilterCondition
        {
            get { return _RowFilterCondition; }
            set
            {
                _RowFilterCondition = value;
                OnPropertyChanged("RowFilterCondition");

                // Blank or whitespace-only text removes the condition, and every row passes this
                // stage of RowFilter.
                if (!string.IsNullOrWhiteSpace(_RowFilterCondition))
                {
                    _currentRowFilterCondition = ConditionTerm.FromString(_RowFilterCondition);
                }
                else
                {
                    _currentRowFilterCondition = null;
                }

                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        string _itemFilterCondition = "";
        public string ItemFilterCondition
        {
            get { return _itemFilterCondition; }
            set
            {
                // Only stored and raised; unlike RowFilterCondition, it does not schedule a row
                // refresh here.
                _itemFilterCondition = value;
                OnPropertyChanged("ItemFilterCondition");
            }
        }

        Func<object, DateTime, DateTime, bool> _RowFilterByDateRangeFunction;
        public Func<object, DateTime, DateTime, bool> RowFilterByDateRangeFunction
        {
            get
            {
                return _RowFilterByDateRangeFunction;
            }
            set
            {
                _RowFilterByDateRangeFunction = value;

                OnPropertyChanged("RowFilterByDateRangeFunction");
                // The function is called with the current window in RowFilter, so replacing it
                // requires refiltering.
                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        public int FilteredRowCount
        {
            get
            {
                return filteredRows.Count;
            }
        }
        /// <summary>
        /// A row passes only if it passes all three stages in order: the parsed condition, the
        /// date-range function and the search text. Each stage runs only when the earlier ones
        /// passed, and a stage that is not set passes every row.
        /// </summary>
        private bool RowFilter(RowData row)
        {
            bool result = true;

            if (_currentRowFilterCondition != null)
            {
                result = _currentRowFilterCondition.Eval(row);
            }

            if (result && _RowFilterByDateRangeFunction != null)
            {
                // Widens the window by 10% of its duration on each side. With a 10-day window, the
                // function receives TimelineMinimum minus 1 day and TimelineMaximum plus 1 day.
                TimeSpan extra = TimeSpan.FromSeconds(TimelineDuration.TotalSeconds * 0.1);
                result = _RowFilterByDateRangeFunction(row.Data, TimelineMinimum - extra, TimelineMaximum + extra);
            }

            if (result && !string.IsNullOrWhiteSpace(_searchText))
            {
                List<string> rowStrings = new List<string>();
                // Collects the display text of visible columns only, so hidden columns do not
                // affect search matches.
                foreach (DataColumn column in _columns)
                {
                    if (column.Visible)
                    {
                        if (!column.IsTemplated)
                        {
                            object val = null;
                            if (column.Binding != null)
                            {
                                // Binding paths are evaluated against the RowData wrapper, while
                                // PropertyInfo reads the wrapped Data object.
                                val = DataBinder.Eval(row, column.Binding.Path.Path);
                            }
                            else if (column.PropertyName != null && column._PropertyInfo != null)
                            {
                                val = column._PropertyInfo.GetValue(row.Data);
                            }

                            if (val != null)
                            {
                                rowStrings.Add(val.ToString());
                            }
                        }
                        else if (column.IsTemplated)
                        {
                            object val = null;
                            if (column.SearchAndSortBinding != null)
                            {
                                val = DataBinder.Eval(row, column.SearchAndSortBinding.Path.Path);
                            }
                            else if (column.SearchAndSortPropertyName != null)
                            {
                                // The property is looked up once, on the first row's data type,
                                // and cached on the column. Later rows are read through that same
                                // PropertyInfo.
                                if (column._SearchAndSortPropertyInfo == null && row.Data != null)
                                {
                                    column._SearchAndSortPropertyInfo = row.Data.GetType().GetProperty(column.SearchAndSortPropertyName);
                                }

                                if (column._SearchAndSortPropertyInfo != null)
                                {
                                    val = column._SearchAndSortPropertyInfo.GetValue(row.Data);
                                }
                            }

                            if (val != null)
                            {
                                rowStrings.Add(val.ToString());
                            }
                        }

                    }
                }

                // Match semantics, such as OR groups split by '|' and AND words split by spaces,
                // are handled by SearchCompare.
                result = SearchCompare(_searchText, rowStrings);
            }

            return result;
        }

        /// <summary>
        /// Pinned rows come before unpinned rows. After that, the visible columns marked Sort are
        /// tried in column order, and the first one that produces a non-zero result decides. If
        /// none decides, the rows compare equal (0).
        /// </summary>
        private int CompareRow(RowData a, RowData b)
        {
            if (a.IsPinned && !b.IsPinned)
            {
                return -1;
            }

            if (!a.IsPinned && b.IsPinned)
            {
                return 1;
            }

            foreach (DataColumn column in _columns)
            {
                if (column.Sort && column.Visible)
                {
                    if (!column.IsTemplated)
                    {
                        object vala = null;
                        object valb = null;
                        if (column.Binding != null)
                        {
                            vala = DataBinder.Eval(a, column.Binding.Path.Path);
                            valb = DataBinder.Eval(b, column.Binding.Path.Path);
                        }
                        else if (column.PropertyName != null && column._PropertyInfo != null)
                        {
                            vala = column._PropertyInfo.GetValue(a.Data);
                            valb = column._PropertyInfo.GetValue(b.Data);
                        }

                        // When exactly one value is null, ascending order puts the null row first
                        // and descending order puts it last. When both are null, this column gives
                        // no result and the next sorted column is tried.
                        if (vala != null && valb != null)
                        {
                            if (vala.GetType() == typeof(DateTime) || vala.GetType() == typeof(DateTime?))
                            {
                                DateTime? vald = null;
                                DateTime? valv = null;
                                if (vala.GetType() == typeof(DateTime))
                                {
                                    vald = (DateTime)vala;
                                    valv = (DateTime)valb;
                                }
                                else if (vala.GetType() == typeof(DateTime?))
                                {
                                    vald = (DateTime?)vala;
                                    valv = (DateTime?)valb;
                                }

                                if (vald != null && valv != null)
                                {
                                    return !column.SortDescending ? vald.Value.CompareTo(valv.Value) : valv.Value.CompareTo(vald.Value);
                                }
                                else if (vald != null && valv == null)
                                {
                                    return column.SortDescending ? -1 : 1;
                                }
                                else if (vald == null && valv != null)
                                {
                                    return column.SortDescending ? 1 : -1;
                                }
                            }
                            else if (vala.GetType() == typeof(long) || vala.GetType() == typeof(int))
                            {
                                // int and long values are widened to long, so the two types
                                // compare numerically with each other.
                                long vald = Convert.ToInt64(vala);
                                long valv = Convert.ToInt64(valb);

                                return column.SortDescending ? valv.CompareTo(vald) : vald.CompareTo(valv);
                            }
                            else
                            {
                                string vald = vala.ToString();
                                string valv = valb.ToString();

                                long vall;
                                long vall2;
                                // Strings that both parse as long compare by number, so "9" sorts
                                // before "10". Otherwise they use an ordinary string comparison,
                                // which would put "10" first.
                                if (long.TryParse(vald, out vall) && long.TryParse(valv, out vall2))
                                {
                                    return column.SortDescending ? vall2.CompareTo(vall) : vall.CompareTo(vall2);
                                }
                                else
                                {
                                    return column.SortDescending ? valv.CompareTo(vald) : vald.CompareTo(valv);
                                }
                            }
                        }
                        else if (vala != null && valb == null)
                        {
                            return column.SortDescending ? -1 : 1;
                        }
                        else if (vala == null && valb != null)
                        {
                            return column.SortDescending ? 1 : -1;
                        }
                    }
                    else if (column.IsTemplated)
                    {
                        object vala = null;
                        object valb = null;
                        if (column.SearchAndSortBinding != null)
                        {
                            vala = DataBinder.Eval(a, column.SearchAndSortBinding.Path.Path);
                            valb = DataBinder.Eval(b, column.SearchAndSortBinding.Path.Path);
                        }
                        else if (column.SearchAndSortPropertyName != null)
                        {
                            if (column._SearchAndSortPropertyInfo == null && a.Data != null)
                            {
                                column._SearchAndSortPropertyInfo = a.Data.GetType().GetProperty(column.SearchAndSortPropertyName);
                            }

                            if (column._SearchAndSortPropertyInfo != null)
                            {
                                vala = column._SearchAndSortPropertyInfo.GetValue(a.Data);
                                valb = column._SearchAndSortPropertyInfo.GetValue(b.Data);
                            }
                        }

                        // Templated columns compare only by string, and a null on either side
                        // leaves the decision to the next sorted column.
                        if (vala != null && valb != null)
                        {
                            string vald = vala.ToString();
                            string valv = valb.ToString();

                            return !column.SortDescending ? vald.CompareTo(valv) : valv.CompareTo(vald);
                        }
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// Joins the non-null cell texts with spaces, so a search word can match within any single
        /// visible cell.
        /// </summary>
        static bool SearchCompare(string searchWords, List<string> rows)
        {
            string row = "";
            foreach (string t in rows)
            {
                if (t != null)
                {
                    row += t + " ";
                }
            }

            return SearchCompare(searchWords, row);
        }

        /// <summary>
        /// Case-insensitive substring search. The text is split on '|' into alternatives, and each
        /// alternative is split on spaces into words that must all occur. For example, "abc
        /// def|xyz" matches text containing both "abc" and "def", or containing "xyz". Blank
        /// alternatives are skipped. A search that is empty or all whitespace matches everything.
        /// </summary>
        static bool SearchCompare(string searchWords, string text)
        {
            if (!string.IsNullOrWhiteSpace(searchWords))
            {
                string[] orwords = searchWords.Split('|');

                foreach (string orword in orwords)
                {
                    if (!string.IsNullOrWhiteSpace(orword))
                    {
                        string[] words = orword.ToLower().Split(' ');

                        text = text.ToLower();

                        bool found = true;
                        foreach (string t in words)
                        {
                            if (!text.Contains(t))
                            {
                                found = false;
                                break;
                            }
                        }

                        if (found)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            return true;
        }
        private void _columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Reset events carry no item lists, so every column currently in the collection is
            // subscribed again.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (DataColumn column in _columns)
                {
                    column.PropertyChanged += Col_PropertyChanged;
                }
            }
            else
            {
                if (e.NewItems != null)
                {
                    foreach (var item in e.NewItems)
                    {
                        ((DataColumn)item).PropertyChanged += Col_PropertyChanged;
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (var item in e.OldItems)
                    {
                        ((DataColumn)item).PropertyChanged -= Col_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most one sort column: when a column becomes both sorted and visible, Sort is
        /// cleared on every other column. Those other columns then fail the col.Sort check here, so
        /// their own change events do not cascade. A refresh is scheduled only in that case, not
        /// when sorting is turned off.
        /// </summary>
        private void Col_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Sort" || e.PropertyName == "SortDescending" || e.PropertyName == "Visible")
            {
                DataColumn col = sender as DataColumn;
                if (col != null && col.Sort && col.Visible)
                {
                    foreach (DataColumn column in _columns)
                    {
                        if (column != col)
                        {
                            column.Sort = false;
                        }
                    }

                    NeedRefreshFilteredRows = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Gives other classes in the assembly the same debounced refresh that the filter and sort
        /// setters use.
        /// </summary>
        internal void UpdateFilteredRows()
        {
            NeedRefreshFilteredRows = DateTime.Now;
        }

        /// <summary>
        /// Rebuilds every row from the current source. An IDataSource supplies rows through
        /// GetRows(null, null). Any IEnumerable source is then rebuilt again, only if all four item
        /// members are set. Each pass clears _rows and creates new RowData objects, so selection
        /// state held on the old row objects does not carry over.
        /// </summary>
        public void LoadData()
        {
            if (ItemsSource is IDataSource)
            {
                IDataSource ds = ItemsSource as IDataSource;

                List<IDataRow> newRows = ds.GetRows(null, null);
                // LargeUpdate is set around the clear-and-add loop and reset when the loop ends.
                _rows.LargeUpdate = true;
                _rows.Clear();

                foreach (IDataRow owner in newRows)
                {
                    RowData row = new RowData(this, owner);
                    _rows.Add(row);
                }
                _rows.LargeUpdate = false;
            }

            IEnumerable collection = ItemsSource as IEnumerable;

            if (collection != null && ItemsMember != null && ItemStartMember != null && ItemEndMember != null && MultiLineMember != null)
            {
                _rows.LargeUpdate = true;
                _rows.Clear();

                foreach (object owner in collection)
                {
                    RowData row = new RowData(this, owner);
                    _rows.Add(row);
                }
                _rows.LargeUpdate = false;
            }
        }

        /// <summary>
        /// Shifts both bounds by the same amount, so the duration stays the same. A positive diff
        /// moves the window earlier in time.
        /// </summary>
        public void MoveGrid(TimeSpan diff)
        {
            TimelineMinimum -= diff;
            TimelineMaximum -= diff;

            // Only the date-range function depends on the window, so without it the filtered rows
            // need no refresh.
            if (RowFilterByDateRangeFunction != null)
            {
                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        /// <summary>
        /// Keeps the current duration. With a 14-day window, the new minimum becomes newMaximum
        /// minus 14 days. The maximum is assigned first.
        /// </summary>
        public void MoveGridMax(DateTime newMaximum)
        {
            TimeSpan diff = TimelineMaximum - TimelineMinimum;
            TimelineMaximum = newMaximum;
            TimelineMinimum = TimelineMaximum - diff;

            if (RowFilterByDateRangeFunction != null)
            {
                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        /// <summary>
        /// Mirror of MoveGridMax: the maximum is set to newMinimum plus the old duration, then the
        /// minimum is moved.
        /// </summary>
        public void MoveGridMin(DateTime newMinimum)
        {
            TimeSpan diff = TimelineMaximum - TimelineMinimum;

            TimelineMaximum = newMinimum + diff;
            TimelineMinimum = newMinimum;

            if (RowFilterByDateRangeFunction != null)
            {
                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        /// <summary>
        /// Either bound may be null and stays as it is. Nothing here checks that the minimum stays
        /// below the maximum.
        /// </summary>
        public void MoveGrid(DateTime? newMinimum, DateTime? newMaximum)
        {
            if (newMinimum != null)
            {
                TimelineMinimum = newMinimum.Value;
            }

            if (newMaximum != null)
            {
                TimelineMaximum = newMaximum.Value;
            }

            if (RowFilterByDateRangeFunction != null)
            {
                NeedRefreshFilteredRows = DateTime.Now;
            }
        }

        /// <summary>
        /// Places the current time 10% into the window while keeping its duration. For a 10-day
        /// window, the minimum becomes now minus 1 day.
        /// </summary>
        public void MoveGridToday()
        {
            TimeSpan diff = TimelineMaximum - TimelineMinimum;
            MoveGridMin(DateTime.Now - TimeSpan.FromSeconds(diff.TotalSeconds * 0.1));
        }

        /// <summary>
        /// Produces entries of the form key,width,visible,sort,descending, separated by ';'. For
        /// example "Name,120.0,1,0,0;Date,80.5,1,1,1". Width uses invariant culture with one
        /// decimal place. Columns with a blank Key are skipped and cannot be restored by
        /// LoadColumnsState.
        /// </summary>
        public string SaveColumnsState()
        {
            string s = "";

            foreach (DataColumn col in Columns)
            {
                if (!string.IsNullOrWhiteSpace(col.Key))
                {
                    s += (s != "" ? ";" : "") +
                        col.Key + ","
                        + col.Width.ToString("F1", NumberFormatInfo.InvariantInfo) + ","
                        + (col.Visible ? "1" : "0") + ","
                        + (col.Sort ? "1" : "0") + ","
                        + (col.SortDescending ? "1" : "0");
                }
            }

            return s;
        }

        /// <summary>
        /// Reorders and reconfigures existing columns from a SaveColumnsState string; it never
        /// creates columns. Blank config leaves Columns untouched.
        /// </summary>
        public void LoadColumnsState(string config)
        {
            if (!string.IsNullOrWhiteSpace(config))
            {
                string[] cols = config.Split(';');

                // Snapshot of the current columns. Matched columns are taken out of it, so a key
                // repeated in the config is applied only once.
                List<DataColumn> rest = Columns.ToList();

                Columns.Clear();

                foreach (string s in cols)
                {
                    string[] par = s.Split(',');

                    // Entries with fewer than five fields, or keys matching no current column, are
                    // skipped.
                    if (par.Length >= 5)
                    {
                        var col = rest.Where(a => a.Key == par[0]).FirstOrDefault();

                        if (col != null)
                        {
                            double d = 0;
                            // An unparsable width keeps the column's current width, while the
                            // flags are always overwritten.
                            if (double.TryParse(par[1], System.Globalization.NumberStyles.Float, NumberFormatInfo.InvariantInfo, out d))
                            {
                                col.Width = d;
                            }
                            col.Visible = par[2] == "1";
                            col.Sort = par[3] == "1";
                            col.SortDescending = par[4] == "1";
                            Columns.Add(col);
                            rest.Remove(col);
                        }
                    }
                }

                // Columns not named in the config are appended after the restored ones, in their
                // previous relative order.
                if (rest.Count > 0)
                {
                    Columns.AddRange(rest);
                }
            }
        }
        #endregion
    }
}
