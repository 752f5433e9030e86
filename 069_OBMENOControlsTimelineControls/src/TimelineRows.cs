/*
 * Lays out the timeline's rows as a vertically scrolled list. It keeps one TimelineRow per model
 * row, and after each relevant change rebuilds its children so they hold only the filtered rows
 * that fall in the scroll window. UpdateVisibleItems is the central pass: it gives each filtered
 * row its ScrollIndex, picks the visible rows and writes the scroll maximum and thumb length back
 * to the DataManager. Arrange places each row at its ScrollIndex minus ScrollValue, in ItemHeight
 * units. Every pass reads Manager, so it must be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Collections.Specialized;

namespace OBMENO.Controls.TimelineControls
{
    public class TimelineRows : TimelineBase
    {



        public TimelineRows()
            : base()
        {
            _visualChildren = new VisualCollection(this);
            ClipToBounds = true;


        }
        /// <summary>
        /// Subscribes to the manager and builds the rows; the rows are built before the collection
        /// handlers are attached.
        /// </summary>
        internal DataManager Manager
        {
            get
            {
                return _dataManager;
            }
            set
            {
                _dataManager = value;
                _dataManager.PropertyChanged += new PropertyChangedEventHandler(_dataManager_PropertyChanged);
                buildRows();
                _dataManager.Rows.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Rows_CollectionChanged);
               _dataManager.FilteredRows.CollectionChanged +=new NotifyCollectionChangedEventHandler(FilteredRows_CollectionChanged);
            }
        }
                

        /// <summary>
        /// Source of the template bindings that TimelineRow creates for its items and ranges.
        /// </summary>
        internal Timeline Timeline
        {
            get;
            set;
        }

        private void FilteredRows_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateVisibleItems(ActualHeight);
        }

        /// <summary>
        /// A change to the time window, scroll position, inner row count, item height or range
        /// order reruns the visibility pass.
        /// </summary>
        void _dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimelineMaximum" || e.PropertyName == "TimelineMinimum" )
            {
                UpdateVisibleItems(ActualHeight);
            }

            if (e.PropertyName == "ScrollValue" || e.PropertyName == "InnerRowCountChanged" || e.PropertyName == "ItemHeight")
            {
                UpdateVisibleItems(ActualHeight);
            }


            if (e.PropertyName == "RangesInFront" )
            {
                UpdateVisibleItems(ActualHeight);
            }
        }

        private void Rows_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            buildRows();
        }

        Dictionary<RowData, TimelineRow> _rows = new Dictionary<RowData, TimelineRow>();
        /// <summary>
        /// Creates a new TimelineRow for every model row, not only visible ones, replacing the
        /// whole map, and then reruns the visibility pass.
        /// </summary>
        internal void buildRows()
        {
            _rows.Clear();            
            foreach (RowData row in Manager.Rows)
            {
                TimelineRow p = new TimelineRow();
                p.ParentRows = this;
                p.RowData = row;
                _rows[row] = p;
            }

            UpdateVisibleItems(ActualHeight);

        }

        VisualCollection _visualChildren;
        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _visualChildren.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            return _visualChildren[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            UpdateVisibleItems(sizeInfo.NewSize.Height);

        }

        /// <summary>
        /// Rebuilds the children from FilteredRows, adding up each row's ScrollSize into curScroll;
        /// rows missing from _rows are skipped and do not advance curScroll.
        /// </summary>
        internal void UpdateVisibleItems( double height)
        {
            List<TimelineRow> oldItems = new List<TimelineRow>();
            foreach (TimelineRow oldRow in _visualChildren.Cast<TimelineRow>())
            {
                oldItems.Add(oldRow);
            }
            
            _visualChildren.Clear();

  
            double curY = 0.0;
            double curScroll = 0.0;

            double adaptedPageScrollSize = 0.0;
            for (int i = 0; i < Manager.FilteredRows.Count; i++) 
            {
                RowData row = Manager.FilteredRows[i];
                if (_rows.ContainsKey(row))
                {
                    // calc index of scroll
                    row.ScrollIndex = curScroll;

                    // row partly visible?
                    if (row.ScrollIndex+ row.ScrollSize > Math.Max(0, (int)Math.Floor(Manager.ScrollValue)-1) &&  curY <= height)
                    {
                        row.UpdateCache();
                        
                        // row is visible, take cached one
                        TimelineRow visibleRow = _rows[row];
                        visibleRow.IsAlternating = i % 2 == 0;

                        _visualChildren.Add(visibleRow);
                        visibleRow.InvalidateMeasure();

                        double scrollDiff = 0.0;
                        if (curScroll < Manager.ScrollValue)
                        {
                            scrollDiff = Manager.ScrollValue - curScroll;
                        }

                        // Only the part below ScrollValue counts toward the used height; a row at
                        // index 3 of size 3 with ScrollValue 5.5 adds 0.5 lines.
                        if (scrollDiff >= 0)
                        {
                            curY += (row.ScrollSize - scrollDiff) * Manager.ItemHeight;
                            adaptedPageScrollSize +=  row.ScrollSize - scrollDiff;
                        }
                    }
                    

                    curScroll += row.ScrollSize;
                }
            }

            // Empty space below the last row counts as extra page size, in lines.
            if (curY < height)
            {
                adaptedPageScrollSize += (height - curY) / Manager.ItemHeight;
            }

            // With 20 lines of rows and a page of 8, ScrollMaximum is 13 and the thumb is 8/20 ×
            // 13 = 5.2.
            Manager.ScrollMaximum = Math.Max(0, curScroll - adaptedPageScrollSize + 1);
            // With no rows, curScroll is 0 and the thumb length is set to 0.
            Manager.ScrollThumbLength = curScroll > 0 ? (adaptedPageScrollSize / curScroll) * Manager.ScrollMaximum : 0;

            InvalidateMeasure();

            // Rows no longer shown give up their cached visuals; rows still shown keep theirs.
            foreach (TimelineRow oItem in oldItems)
            {
                if (!_visualChildren.Contains(oItem))
                {
                    oItem.ClearVisual();
                }
            }

 
        }


        /// <summary>
        /// Returns the shown row whose rectangle, computed as in ArrangeOverride, contains p, with
        /// yoffset set to its top; when no row matches, yoffset ends as the last row's top plus its
        /// height, or 0 if no row is shown.
        /// </summary>
        internal TimelineRow GetRowAt(Point p, out double yoffset)
        {

            bool first = true;
            double y = 0;

            foreach (TimelineRow oRow in _visualChildren)
            {
                if (first)
                {
                    first = false;
                   
                }

                y = (oRow.RowData.ScrollIndex - Manager.ScrollValue) * Manager.ItemHeight;

                Rect r = new Rect(0, y, ActualWidth, oRow.DesiredSize.Height);
                if (r.Contains(p))
                {
                    yoffset = y;
                    return oRow;
                }

                y += oRow.DesiredSize.Height;
            }

            yoffset = y;

            return null;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

        }

        /// <summary>
        /// A row at ScrollIndex 3 with ScrollValue 5.5 and ItemHeight 20 gets top -50 and is
        /// clipped; the height leaves out the 2 extra pixels that the row measures.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            double y = 0;

            foreach (TimelineRow oRow in _visualChildren)
            {
                y = (oRow.RowData.ScrollIndex - Manager.ScrollValue) * Manager.ItemHeight;
                oRow.Arrange(new Rect(0, y, arrangeBounds.Width, oRow.RowData.RowCount * Manager.ItemHeight + Manager.ExtraRangeHeight));
                y += oRow.DesiredSize.Height;
            }

            return arrangeBounds;
        }

        /// <summary>
        /// Forces every shown row to re-measure, adds up their heights and caps the sum at the
        /// available height.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {

            double nHeight = 0;

            foreach (TimelineRow oRow in _visualChildren)
            {
                oRow.InvalidateMeasure();
                oRow.Measure(constraint);
                nHeight += oRow.DesiredSize.Height;
            }

            return new Size(constraint.Width, Math.Min(nHeight, constraint.Height));
        }
    }
}
