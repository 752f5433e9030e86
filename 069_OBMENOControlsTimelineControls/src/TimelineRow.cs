/*
 * Draws one timeline row as a WPF panel. It turns the row's filtered items and cached ranges into
 * child visuals, reuses those visual objects between refreshes, and places them horizontally by
 * scaling their start and end times through the parent TimelineRows. The RowData setter wires up
 * change events: filter refreshes and range-cache changes rebuild the child list and re-measure,
 * while selection and min/max changes only repaint. Measure and arrange each rebuild the child
 * list first, then put items in line slots below a strip of ExtraRangeHeight kept for ranges. A
 * mutex is held around each rebuild, enumeration and hit lookup of the child list, and ParentRows
 * is read by rebuilds and rendering, so it has to be set before RowData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Specialized;

namespace OBMENO.Controls.TimelineControls
{
    public class TimelineRow : Panel
    {
        /// <summary>
        /// Guards _visualChildren and the cache maps while they are rebuilt or walked; every
        /// WaitOne in this class is paired with ReleaseMutex on the same thread.
        /// </summary>
        private Mutex _visualChildrenMutex = new Mutex();
        /// <summary>
        /// Pool of item visuals whose data went out of the visible window; GetNewItem takes from
        /// its end before creating a new visual.
        /// </summary>
        private List<TimelineItem> notUsedItems = new List<TimelineItem>();
        /// <summary>
        /// Maps each ItemData to the visual assigned to it, so an item that stays visible keeps the
        /// same visual across rebuilds.
        /// </summary>
        private Dictionary<ItemData, TimelineItem> _items = new Dictionary<ItemData, TimelineItem>();
        /// <summary>
        /// Pool of range visuals whose data went out of the visible window; GetNewRange takes from
        /// its end first.
        /// </summary>
        private List<TimelineRange> notUsedRanges = new List<TimelineRange>();
        /// <summary>
        /// Maps each RangeData to its assigned visual, the range counterpart of _items.
        /// </summary>
        private Dictionary<RangeData, TimelineRange> _ranges = new Dictionary<RangeData, TimelineRange>();
        public TimelineRow()
            : base()
        {
            _visualChildren = new VisualCollection(this);
            this.ClipToBounds = false;
            // The ghost starts hidden and UpdateVisualChilds appends it after every item and
            // range, so it draws above them.
            _ghostItem = new GhostItem() { Visibility = Visibility.Hidden, ParentRow = this };
            // The row and its children are left out of WPF hit testing; GetItemAt and GetRangesAt
            // find hits from the item geometry instead.
            this.IsHitTestVisible = false;
        }

        #region Props

        /// <summary>
        /// Filled over the whole row when IsAlternating is true; TimelineRows sets IsAlternating
        /// for rows at even indexes of the filtered list.
        /// </summary>
        public static readonly DependencyProperty AlternateBackgroundBrushProperty = DependencyProperty.Register("AlternateBackgroundBrush", typeof(Brush), typeof(TimelineRow), new FrameworkPropertyMetadata(Brushes.LightGray, FrameworkPropertyMetadataOptions.AffectsRender));
        public Brush AlternateBackgroundBrush
        {
            get { return (Brush)GetValue(AlternateBackgroundBrushProperty); }
            set { SetValue(AlternateBackgroundBrushProperty, value); }
        }

        /// <summary>
        /// Filled over the whole row while the row model is selected; with the null default nothing
        /// is drawn.
        /// </summary>
        public static readonly DependencyProperty RowSelectedBackgroundBrushProperty = DependencyProperty.Register("RowSelectedBackgroundBrush", typeof(Brush), typeof(TimelineRow), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public Brush RowSelectedBackgroundBrush
        {
            get { return (Brush)GetValue(RowSelectedBackgroundBrushProperty); }
            set { SetValue(RowSelectedBackgroundBrushProperty, value); }
        }

        public static readonly DependencyProperty IsAlternatingProperty = DependencyProperty.Register("IsAlternating", typeof(bool), typeof(TimelineRow), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public bool IsAlternating
        {
            get { return (bool)GetValue(IsAlternatingProperty); }
            set { SetValue(IsAlternatingProperty, value); }
        }

        /// <summary>
        /// Fill for the time before the row's MinimumDateTime and after its MaximumDateTime, drawn
        /// in OnRender.
        /// </summary>
        public static readonly DependencyProperty BlockedTimespanFillBrushProperty = DependencyProperty.Register("BlockedTimespanFillBrush", typeof(Brush), typeof(TimelineRow), new PropertyMetadata(Brushes.Black));
        public Brush BlockedTimespanFillBrush
        {
            get { return (Brush)GetValue(BlockedTimespanFillBrushProperty); }
            set { SetValue(BlockedTimespanFillBrushProperty, value); }
        }

        /// <summary>
        /// Fill of the range-selection band that SetRangeSelection shows and OnRender draws.
        /// </summary>
        public static readonly DependencyProperty RangeSelectionBackgroundBrushProperty = DependencyProperty.Register("RangeSelectionBackgroundBrush", typeof(Brush), typeof(TimelineRow), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(0xff, 178, 225, 239))));
        public Brush RangeSelectionBackgroundBrush
        {
            get { return (Brush)GetValue(RangeSelectionBackgroundBrushProperty); }
            set { SetValue(RangeSelectionBackgroundBrushProperty, value); }
        }

        /// <summary>
        /// Pen brush for the outline of the range-selection band.
        /// </summary>
        public static readonly DependencyProperty RangeSelectionBorderBrushProperty = DependencyProperty.Register("RangeSelectionBorderBrush", typeof(Brush), typeof(TimelineRow), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(0xff, 1, 255, 255))));
        public Brush RangeSelectionBorderBrush
        {
            get { return (Brush)GetValue(RangeSelectionBorderBrushProperty); }
            set { SetValue(RangeSelectionBorderBrushProperty, value); }
        }

        /// <summary>
        /// Pen width for the outline of the range-selection band.
        /// </summary>
        public static readonly DependencyProperty RangeSelectionBorderThicknessProperty = DependencyProperty.Register("RangeSelectionBorderThickness", typeof(double), typeof(TimelineRow), new PropertyMetadata((double)2));
        public double RangeSelectionBorderThickness
        {
            get { return (double)GetValue(RangeSelectionBorderThicknessProperty); }
            set { SetValue(RangeSelectionBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Read-only mirror of RowData.Data, written only by the RowData setter; the change
        /// callback is empty, so the only effect of a change is the re-measure requested by
        /// AffectsMeasure.
        /// </summary>
        private static readonly DependencyPropertyKey DataItemPropertyKey = DependencyProperty.RegisterReadOnly("DataItem", typeof(object), typeof(TimelineRow), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure,
            (o, e) =>
            {
            }));
        public object DataItem
        {
            get { return GetValue(DataItemPropertyKey.DependencyProperty); }
            private set { SetValue(DataItemPropertyKey, value); }
        }

        
        /// <summary>
        /// This property throws if RowData has not been set yet. OnRender reads it only when RowData is set.
        /// </summary>
        public Boolean IsSelected
        {
            get
            {
                // Read from the row model on every call, so OnRender always sees the current
                // selection.
                return RowData.IsSelected;
            }
        }

        private RowData _rowData;
        internal RowData RowData
        {
            get
            {
                return _rowData;
            }
            set
            {                
                // Unhook the previous model's three handlers first, so the old row can no longer
                // trigger rebuilds or repaints of this panel.
                if (_rowData != null)
                {
                    _rowData.PropertyChanged -= new PropertyChangedEventHandler(_rowData_PropertyChanged);
                    _rowData.FilteredItems.AfterRefresh -= new SimpleFilterCollectionRefreshHandler <ItemData>(FilteredItems_AfterRefresh);
                    _rowData.RangesCache.CollectionChanged -= new NotifyCollectionChangedEventHandler(RangesCache_CollectionChanged);
                }

                _rowData = value;

                // Attach to the new model: property changes repaint, while filter refreshes and
                // range-cache changes rebuild the children.
                if (_rowData != null)
                {                    
                    _rowData.PropertyChanged += new PropertyChangedEventHandler(_rowData_PropertyChanged);
                    _rowData.FilteredItems.AfterRefresh += new SimpleFilterCollectionRefreshHandler<ItemData>(FilteredItems_AfterRefresh);
                    _rowData.RangesCache.CollectionChanged += new NotifyCollectionChangedEventHandler(RangesCache_CollectionChanged);
                }
                // DataItem follows the model; setting RowData to null also clears DataItem.
                DataItem = _rowData != null ? _rowData.Data : null;
            }
        }

        /// <summary>
        /// A filter refresh changes which items exist, so the child visuals are rebuilt right away
        /// and a new layout pass is requested to place them.
        /// </summary>
        private void FilteredItems_AfterRefresh(SimpleFilterCollection<ItemData> sender)
        {
            UpdateVisualChilds();
            InvalidateMeasure();
        }

        /// <summary>
        /// The set of ranges changed, so the children are rebuilt and re-measured the same way as
        /// after a filter refresh.
        /// </summary>
        private void RangesCache_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateVisualChilds();
            InvalidateMeasure();
        }

        /// <summary>
        /// Selection and the blocked-time bounds only affect what OnRender paints, so a repaint is
        /// enough; a RowCount change alters this row's height, which the parent's layout has to
        /// recompute.
        /// </summary>
        void _rowData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected" || e.PropertyName == "MinimumDateTime" || e.PropertyName == "MaximumDateTime")
            {
                this.InvalidateVisual();
            }

            if (e.PropertyName == "RowCount")
            {
                ParentRows.InvalidateMeasure();
            }


        }


        private TimelineRows _parentRows;
        internal TimelineRows ParentRows { 
            get
            {
                return _parentRows;
            }
            set
            {
                _parentRows = value;
                // Setting the parent adds a handler to its DataManager, so the parent's Manager
                // must already be assigned.
                _parentRows._dataManager.PropertyChanged += new PropertyChangedEventHandler(_dataManager_PropertyChanged);
            }
        }
        #endregion


        /// <summary>
        /// The blocked spans and the selection band are drawn at scaled times, so a change in the
        /// visible window needs a repaint.
        /// </summary>
        void _dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimelineMaximum" || e.PropertyName == "TimelineMinimum")
            {
                InvalidateVisual();
            }

        }

        private VisualCollection _visualChildren;
        /// <summary>
        /// Read under the mutex so WPF never sees a count from a half-rebuilt child list.
        /// </summary>
        protected override int VisualChildrenCount
        {            
            get
            {
                _visualChildrenMutex.WaitOne();
                int __RetVal = _visualChildren.Count;
                _visualChildrenMutex.ReleaseMutex();
                return __RetVal;
            }
        }
        /// <summary>
        /// Index lookup into the child list under the mutex, rejecting indexes outside 0 to
        /// Count-1.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            _visualChildrenMutex.WaitOne();
            if (index < 0 || index >= _visualChildren.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            var __RetVal = _visualChildren[index];
            _visualChildrenMutex.ReleaseMutex();
            return __RetVal;
        }

        /// <summary>
        /// Returns the first child item whose computed rectangle contains p, or null if there is no
        /// parent or row data or if nothing is hit; ranges and other children are skipped.
        /// </summary>
        internal TimelineItem GetItemAt(Point p)
        {
            // check row data
            if (ParentRows != null && _rowData != null)
            {
                _visualChildrenMutex.WaitOne();
                foreach (Visual oVisual in _visualChildren)
                {
                    TimelineItem item = oVisual as TimelineItem;
                    if (item != null)
                    {
                        // An item with an open start or end has no horizontal extent and cannot be
                        // hit.
                        if (item.ItemData.Start.HasValue && item.ItemData.End.HasValue)
                        {
                            double startX = ParentRows.ScaleTime(item.ItemData.Start.Value);                            
                            double widthX = ParentRows.ScaleTimespan(item.ItemData.End.Value - item.ItemData.Start.Value);

                            // Items whose End is not after Start have zero or negative width and
                            // are skipped.
                            if (widthX > 0)
                            {
                                // Same vertical slot as ArrangeOverride, but the height is the
                                // item's DesiredSize; with ItemHeight 20, ExtraRangeHeight 10 and
                                // LineNumber 2 the rectangle starts at y = 50.
                                Rect r = new Rect(startX, item.ItemData.LineNumber * ParentRows.Manager.ItemHeight + ParentRows.Manager.ExtraRangeHeight, widthX, item.DesiredSize.Height);
                                if (r.Contains(p))
                                {
                                    // Released before the early return so the mutex is not left
                                    // held.
                                    _visualChildrenMutex.ReleaseMutex();
                                    return item;
                                }
                            }
                        }
                    }
                }
                _visualChildrenMutex.ReleaseMutex();
            }

            return null;
        }

        /// <summary>
        /// Collects every range whose time span covers p within the top ExtraRangeHeight strip;
        /// overlapping ranges are all returned in child order, and an empty list means none was
        /// hit.
        /// </summary>
        internal List<TimelineRange> GetRangesAt(Point p)
        {
            List<TimelineRange> foundedRanges = new List<TimelineRange>();

            // check row data
            if (ParentRows != null && _rowData != null)
            {
                _visualChildrenMutex.WaitOne();
                foreach (Visual oVisual in _visualChildren)
                {
                    TimelineRange range = oVisual as TimelineRange;
                    if (range != null)
                    {
                        if (range.RangeData.Start.HasValue && range.RangeData.End.HasValue)
                        {
                            double startX = ParentRows.ScaleTime(range.RangeData.Start.Value);
                            double widthX = ParentRows.ScaleTimespan(range.RangeData.End.Value - range.RangeData.Start.Value);

                            if (widthX > 0)
                            {
                                // The hit area of a range is only the top strip, although
                                // ArrangeOverride gives ranges the full row height.
                                Rect r = new Rect(startX, 0, widthX, ParentRows.Manager.ExtraRangeHeight);
                                if (r.Contains(p))
                                {
                                    foundedRanges.Add(range);
                                }
                            }
                        }
                    }
                }
                _visualChildrenMutex.ReleaseMutex();
            }

            return foundedRanges;            
        }

        /// <summary>
        /// Takes the last pooled visual, or creates one bound to the owning Timeline's item
        /// template and template selector, and points it at this row; creating a visual needs
        /// ParentRows.Timeline.
        /// </summary>
        private TimelineItem GetNewItem()
        {
            TimelineItem newItem = null;
            if (notUsedItems.Count > 0)
            {
                newItem = notUsedItems.Last();
                notUsedItems.Remove(newItem);
            }

            if (newItem == null)
            {
                newItem = new TimelineItem();
                newItem.SetBinding(TimelineItem.ContentTemplateProperty, new Binding("ItemContentTemplate") { Source = ParentRows.Timeline });
                newItem.SetBinding(TimelineItem.ContentTemplateSelectorProperty, new Binding("ItemContentTemplateSelector") { Source = ParentRows.Timeline });
            }

            newItem.ParentObject = this;
            return newItem;
        }

        /// <summary>
        /// Takes the last pooled range visual, or creates one bound to the Timeline's range
        /// template and selector, then points it at this row.
        /// </summary>
        private TimelineRange GetNewRange()
        {
            TimelineRange newRange = null;
            if (notUsedRanges.Count > 0)
            {
                newRange = notUsedRanges.Last();
                notUsedRanges.Remove(newRange);
            }

            if (newRange == null)
            {
                newRange = new TimelineRange();
                newRange.SetBinding(TimelineRange.ContentTemplateProperty, new Binding("RangeContentTemplate") { Source = ParentRows.Timeline });
                newRange.SetBinding(TimelineRange.ContentTemplateSelectorProperty, new Binding("RangeContentTemplateSelector") { Source = ParentRows.Timeline });
            }

            newRange.ParentRow = this;
            return newRange;
        }  
                      
        internal bool GhostVisible()
        {
            return _ghostItem.Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Shows a preview of data on this row; the repaint makes the ghost draw with its new
        /// ItemData.
        /// </summary>
        internal void ShowGhost(ItemData data)
        {
            _ghostItem.ItemData = data;
            _ghostItem.Visibility = Visibility.Visible;
            _ghostItem.InvalidateVisual();
        }

        /// <summary>
        /// Hides the ghost and drops its data, which GhostVisible then reports as false.
        /// </summary>
        internal void HideGhost()
        {
            _ghostItem.Visibility = Visibility.Hidden;
            _ghostItem.ItemData = null;
        }

        private GhostItem _ghostItem;
        internal GhostItem GhostItem
        {
            get
            {
                return _ghostItem;
            }
        }

        /// <summary>
        /// Places the ghost from its NewStart and NewEnd, each passed through the Timeline's snap
        /// event, in the NewLineNumber slot below the range strip; when the snapped width is zero
        /// or negative, the ghost is not arranged again.
        /// </summary>
        internal void ArrangeGhost()
        {
            double startX = ParentRows.ScaleTime(ParentRows.Timeline.RaiseSnapEvent(_ghostItem.NewStart));
            double widthX = ParentRows.ScaleTimespan(ParentRows.Timeline.RaiseSnapEvent(_ghostItem.NewEnd) - ParentRows.Timeline.RaiseSnapEvent(_ghostItem.NewStart));

            if (widthX > 0)
            {
                _ghostItem.Arrange(new Rect(startX, _ghostItem.NewLineNumber * ParentRows.Manager.ItemHeight + ParentRows.Manager.ExtraRangeHeight, widthX, _ghostItem.DesiredSize.Height));
            }
        }

        /// <summary>
        /// Drops all child visuals, both cache maps and both pools, so the next rebuild creates
        /// fresh visuals; TimelineRows calls this for rows that left the visible list.
        /// </summary>
        internal void ClearVisual()
        {
            _visualChildrenMutex.WaitOne();
            _visualChildren.Clear();
            _items.Clear();
            _ranges.Clear();
            notUsedItems.Clear();
            notUsedRanges.Clear();
            _visualChildrenMutex.ReleaseMutex();
        
        }

        /// <summary>
        /// Adds a visual for each cached range that overlaps the visible window and returns visuals
        /// of ranges outside it to the pool; it must run with the mutex held, right after
        /// _visualChildren was cleared.
        /// </summary>
        private void FillRangesToVisualChilds()
        {

            foreach (RangeData range in _rowData.RangesCache)
            {
                TimelineRange rangeToAdd = _ranges.ContainsKey(range) ? _ranges[range] : null;

                // A range is visible if its start or end lies strictly inside the window, or if it
                // covers the whole window; with a window of 10:00–12:00, a range of 09:00–13:00
                // fails the first two tests and passes the third, and one ending exactly at 10:00
                // is not shown; a null Start or End makes the comparisons that use it false.
                if ((range.Start > ParentRows.Manager.TimelineMinimum && range.Start < ParentRows.Manager.TimelineMaximum) ||
                        (range.End > ParentRows.Manager.TimelineMinimum && range.End < ParentRows.Manager.TimelineMaximum)
                    || (range.Start <= ParentRows.Manager.TimelineMinimum && range.End >= ParentRows.Manager.TimelineMaximum))
                {
                    // inside-range is visible now, add it to visual childs
                    if (rangeToAdd != null && rangeToAdd.Parent == null)
                    {
                        // we found is already in cache, so take it instead                                
                            _visualChildren.Add(rangeToAdd);
                    }
                    else
                    {
                        // it's a new item, so get new empty item from inner cache and use it 
                        TimelineRange newRange = GetNewRange();
                        // The pooled visual is given the new data and the map entry for this range
                        // is replaced.
                        newRange.RangeData = range;
                        _visualChildren.Add(newRange);
                        _ranges[range] = newRange;
                    }
                }
                else
                {
                    // item is not visible, it is in cache
                    if (rangeToAdd != null)
                    {
                        // Out of view: the visual goes back to the pool and the mapping is
                        // dropped, so if the range comes back it gets whichever pooled visual is
                        // last.
                        notUsedRanges.Add(rangeToAdd);
                        _ranges.Remove(range);                        
                    }
                }

            }
        }



        /// <summary>
        /// Same visibility test and reuse rules as FillRangesToVisualChilds, applied to the
        /// filtered items with the item pool and map.
        /// </summary>
        private void FillItemsToVisualChilds()
        {

            foreach (ItemData item in _rowData.FilteredItems)
            {
                TimelineItem itemToAdd = _items.ContainsKey(item) ? _items[item] : null;

                if ((item.Start > ParentRows.Manager.TimelineMinimum && item.Start < ParentRows.Manager.TimelineMaximum) ||
                        (item.End > ParentRows.Manager.TimelineMinimum && item.End < ParentRows.Manager.TimelineMaximum)
                    || (item.Start <= ParentRows.Manager.TimelineMinimum && item.End >= ParentRows.Manager.TimelineMaximum))
                {
                    // inside-item is visible now, add it to visual childs
                    if (itemToAdd != null && itemToAdd.Parent == null)
                    {
                        // we found is already in cache, so take it instead                                
                            _visualChildren.Add(itemToAdd);
                    }
                    else
                    {
                        // it's a new item, so get new empty item from inner cache and use it 
                        TimelineItem newItem = GetNewItem();
                        newItem.ItemData = item;
                        _visualChildren.Add(newItem);
                        _items[item] = newItem;
                    }
                }
                else
                {
                    // item is not visible, it is in cache
                    if (itemToAdd != null)
                    {
                        notUsedItems.Add(itemToAdd);
                        _items.Remove(item);
                    }
                }

            }
        }


        /// <summary>
        /// Rebuilds the child list from scratch under the mutex; children added later draw on top,
        /// so with RangesInFront the ranges are added after the items, and the ghost comes last in
        /// either order; with no RowData the row is left with no children, not even the ghost.
        /// </summary>
        private void UpdateVisualChilds()
        {
            _visualChildrenMutex.WaitOne();
            _visualChildren.Clear();
            
            if (_rowData != null)
            {
                if (ParentRows._dataManager.RangesInFront)
                {
                    FillItemsToVisualChilds();
                    FillRangesToVisualChilds();
                }
                else
                {
                    FillRangesToVisualChilds();
                    FillItemsToVisualChilds();
                }

                _visualChildren.Add(_ghostItem);

            }

            _visualChildrenMutex.ReleaseMutex();
        }

        /// <summary>
        /// Updates the selection band drawn by OnRender; a start value resets both ends to it, and
        /// an end value is clamped to RangeStartLimit when it lies before the start, or to
        /// RangeEndLimit otherwise, then stored; with start 10:00, RangeEndLimit 11:00 and end
        /// 12:00, rangeEnd becomes 11:00.
        /// </summary>
        internal void SetRangeSelection(bool visible, DateTime? start, DateTime? end = null)
        {
            showRangeSelection = visible;

            if (start.HasValue)
            {
                rangeStart = rangeEnd = start.Value;
            }

            if (end.HasValue)
            {
                if (end.Value < rangeStart)
                {
                    if (RangeStartLimit.HasValue && end.Value < RangeStartLimit.Value)
                    {
                        end = RangeStartLimit;
                    }
                }
                else if (RangeEndLimit.HasValue && end.Value > RangeEndLimit.Value)
                {
                    end = RangeEndLimit;
                }

                rangeEnd = end.Value;
            }

            // Repaints on every call, also when only visibility changed.
            InvalidateVisual();
        }


        /// <summary>
        /// State of the selection band; rangeEnd may lie before rangeStart, and OnRender swaps them
        /// when drawing.
        /// </summary>
        internal bool showRangeSelection;
        internal DateTime rangeStart;
        internal DateTime rangeEnd;

        /// <summary>
        /// Optional bounds for the band's end, applied only by SetRangeSelection; null means no
        /// bound on that side.
        /// </summary>
        internal DateTime? RangeEndLimit;
        internal DateTime? RangeStartLimit;

        /// <summary>
        /// Paints in layers, each over the previous one: transparent base, blocked spans,
        /// alternating fill, selected fill, then the range-selection band; children draw over all
        /// of these.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            // Background is transparent, so hits outside (but inside control) would count  as hittest to parent control
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));

            if (_rowData != null)
            {
                if (_rowData.MinimumDateTime.HasValue)
                {
                    DateTime minDateTime = _rowData.MinimumDateTime.Value;
                    // Shaded only when the row's minimum lies inside the window, from the left
                    // edge to the scaled minimum.
                    if (minDateTime > ParentRows._dataManager.TimelineMinimum)
                    {
                        double x = ParentRows.ScaleTime(minDateTime);
                        dc.DrawRectangle(BlockedTimespanFillBrush, null, new Rect(0, 0, x, this.RenderSize.Height));
                    }
                }

                if (_rowData.MaximumDateTime.HasValue)
                {
                    DateTime maxDateTime = _rowData.MaximumDateTime.Value;
                    // Shaded only when the row's maximum lies inside the window, from the scaled
                    // maximum to the right edge.
                    if (maxDateTime < ParentRows._dataManager.TimelineMaximum)
                    {
                        double x = ParentRows.ScaleTime(maxDateTime);
                        dc.DrawRectangle(BlockedTimespanFillBrush, null, new Rect(x, 0, this.RenderSize.Width - x, this.RenderSize.Height));
                    }
                }
            }

            if (IsAlternating)
                dc.DrawRectangle(AlternateBackgroundBrush, null, new Rect(RenderSize));


            if (_rowData != null && IsSelected)
            {
                dc.DrawRectangle(RowSelectedBackgroundBrush, null, new Rect(RenderSize));
            }

            if (showRangeSelection)
            {
                DateTime start = rangeStart;
                DateTime end = rangeEnd;
                // Swap so the band is drawn from the earlier time; a drag to the left with start
                // 11:00 and end 10:00 draws 10:00 to 11:00.
                if (start > end)
                {
                    start = end;
                    end = rangeStart;
                }

                double widthX = ParentRows.ScaleTimespan(end-start);
                if (widthX > 0)
                {
                    // Inset by 2 pixels at top and bottom, so the band is 4 pixels shorter than
                    // the row.
                    dc.DrawRectangle(RangeSelectionBackgroundBrush, new Pen(RangeSelectionBorderBrush, RangeSelectionBorderThickness), new Rect(ParentRows.ScaleTime(start), 2, widthX , this.RenderSize.Height - 4));
                }
            }


            base.OnRender(dc);
        }

        /// <summary>
        /// Rebuilds the children, measures each with the full width and one ItemHeight, and asks
        /// for RowCount line slots plus the range strip plus 2 pixels; RowCount 3, ItemHeight 20
        /// and ExtraRangeHeight 10 give 72; without RowData the base measure is used.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (_rowData != null)
            {
                UpdateVisualChilds();

                _visualChildrenMutex.WaitOne();
                foreach (Visual oVisual in _visualChildren)
                {
                    ((UIElement)oVisual).Measure(new Size(constraint.Width, ParentRows.Manager.ItemHeight));
                }
                _visualChildrenMutex.ReleaseMutex();

                return new Size(constraint.Width, _rowData.RowCount * ParentRows.Manager.ItemHeight + ParentRows.Manager.ExtraRangeHeight + 2);
            }
            return base.MeasureOverride(constraint);
        }


        /// <summary>
        /// Rebuilds the children, then puts each item at its scaled start and width in its
        /// LineNumber slot below the range strip, one ItemHeight tall, and each range from the top
        /// over the current RenderSize height; elements with an open end or a non-positive width
        /// are not arranged.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {


            if (ParentRows != null && _rowData != null)
            {
                UpdateVisualChilds();


                _visualChildrenMutex.WaitOne();
                foreach (UIElement oVisual in _visualChildren)
                {
                    TimelineItem ti = oVisual as TimelineItem;

                    if (ti != null)
                    {
                        if (ti.ItemData.Start.HasValue && ti.ItemData.End.HasValue)
                        {
                            double startX = ParentRows.ScaleTime(ti.ItemData.Start.Value);
                            double widthX = ParentRows.ScaleTimespan(ti.ItemData.End.Value - ti.ItemData.Start.Value);

                            if (widthX > 0)
                            {
                                ti.Arrange(new Rect(startX, ti.ItemData.LineNumber * ParentRows.Manager.ItemHeight + ParentRows.Manager.ExtraRangeHeight, widthX, ParentRows.Manager.ItemHeight));
                            }
                        }
                    }

                    else
                    {
                        TimelineRange tr = oVisual as TimelineRange;
                        if (tr != null)
                        {

                            if (tr.RangeData.Start.HasValue && tr.RangeData.End.HasValue)
                            {
                                double startX = ParentRows.ScaleTime(tr.RangeData.Start.Value);
                                double widthX = ParentRows.ScaleTimespan(tr.RangeData.End.Value - tr.RangeData.Start.Value);

                                if (widthX > 0)
                                {

                                    tr.Arrange(new Rect(startX, 0, widthX, this.RenderSize.Height));
                                }
                            }


                        }
                    }
                }
                _visualChildrenMutex.ReleaseMutex();

            }

            return base.ArrangeOverride(arrangeBounds);
        }



    }
}
