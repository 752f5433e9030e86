/*
 * A WPF panel lays out a grid of TableCell visuals: for each visible filtered row, one pin cell on
 * the left and then one cell per visible column. Setting Manager subscribes to the DataManager,
 * and any later change to scroll position, item height, rows, filtered rows, columns, column
 * visibility or render size rebuilds the visual children through UpdateVisibleItems. That rebuild
 * reuses cached cells by draw index and stores each row's ScrollIndex, which MeasureOverride,
 * ArrangeOverride and GetCellAt then use to size and place cells. OnRender draws the splitter
 * lines between columns, clicks select the row under the pointer, and the mouse wheel changes
 * ScrollValue. Manager must be set before layout, render or input, since those all dereference it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;

namespace OBMENO.Controls.TimelineControls
{
    public class TimelineTable : Panel
    {
        /// <summary>
        /// Cells currently attached as visual children; cleared and refilled on every
        /// UpdateVisibleItems, and reported to WPF through VisualChildrenCount and GetVisualChild.
        /// </summary>
        private VisualCollection _visualChildren;

        private DataManager _dataManager;

        /// <summary>
        /// One cell list per visible column, indexed by draw position; lists survive scrolling so
        /// cells get reused, but UpdateColumns throws the whole map away.
        /// </summary>
        private Dictionary<DataColumn, List<TableCell>> _cells = new Dictionary<DataColumn, List<TableCell>>();

        /// <summary>
        /// Width of the gap after the pin column and after each data column, also used as the pen
        /// thickness for splitter lines; defaults to 2.0.
        /// </summary>
        public double SplitterWidth
        {
            get { return (double)GetValue(SplitterWidthProperty); }
            set { SetValue(SplitterWidthProperty, value); }
        }

        public static readonly DependencyProperty SplitterWidthProperty =
            DependencyProperty.Register("SplitterWidth", typeof(double), typeof(TimelineTable), new PropertyMetadata(2.0));


        /// <summary>
        /// Cached pin cells for the left column, one per draw index; the list only grows, so
        /// entries past visibleRows.Count can hold rows from an earlier refresh.
        /// </summary>
        private List<TableCell> _pinCells = new List<TableCell>();

        /// <summary>
        /// Rows placed by the last UpdateVisibleItems in draw order; index i here matches index i
        /// in _pinCells and in each column's cell list.
        /// </summary>
        private List<RowData> visibleRows = new List<RowData>();

        public TimelineTable()
        {
            _visualChildren = new VisualCollection(this);

            // Clipping keeps rows that are partly scrolled above the top, and arranged at negative
            // y, from drawing outside the panel.
            this.ClipToBounds = true;
        }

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

        /// <summary>
        /// The setter hooks the manager, its row, filtered-row and column collections and every
        /// existing column, then calls UpdateColumns to build the cell map for visible columns.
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
                _dataManager.PropertyChanged += _dataManager_PropertyChanged;

                _dataManager.Rows.CollectionChanged += Rows_CollectionChanged;

                _dataManager.Columns.CollectionChanged += _columns_CollectionChanged;
                foreach (var c in _dataManager.Columns)
                {
                    c.PropertyChanged += Column_PropertyChanged;
                }

                UpdateColumns();

                _dataManager.FilteredRows.CollectionChanged += FilteredRows_CollectionChanged;
            }
        }

        private void FilteredRows_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateVisibleItems();
        }

        private void Rows_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateVisibleItems();
        }

        private void _dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // These three notifications change which rows fit or how tall they are, so the visible
            // set is rebuilt; other manager properties are ignored here.
            if (e.PropertyName== nameof(DataManager.ScrollValue) || 
                e.PropertyName == "InnerRowCountChanged" ||
                e.PropertyName == nameof(DataManager.ItemHeight))
            {
                UpdateVisibleItems();
            }
        }
        /// <summary>
        /// A width change only needs a new measure and redrawn splitters, while a visibility change
        /// alters which columns get cells, so the cell map is rebuilt.
        /// </summary>
        private void Column_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DataColumn.Width))
            {
                InvalidateMeasure();
                InvalidateVisual();
            }
            if (e.PropertyName == nameof(DataColumn.Visible))
            {
                UpdateColumns();
                InvalidateVisual();
            }
        }

        private void _columns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A Reset carries no OldItems to unhook, so that branch instead adds the handler to
            // every column currently in the collection.
            if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                if (e.OldItems != null)
                {
                    foreach (var c in e.OldItems)
                    {
                        ((DataColumn)c).PropertyChanged -= Column_PropertyChanged;
                    }
                }
                if (e.NewItems != null)
                {
                    foreach (var c in e.NewItems)
                    {
                        ((DataColumn)c).PropertyChanged += Column_PropertyChanged;
                    }
                }
            }
            else
            {
                foreach (var c in _dataManager.Columns)
                {
                    c.PropertyChanged += Column_PropertyChanged;
                }
            }

            UpdateColumns();
        }

        /// <summary>
        /// A new size changes how many rows fit below the top, so the visible set is recomputed.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateVisibleItems();
        }

        /// <summary>
        /// Discards all cached column cells and creates an empty list for each visible column, then
        /// rebuilds the visible rows so the lists get filled.
        /// </summary>
        private void UpdateColumns()
        {
            _cells.Clear();

            foreach (var c in _dataManager.Columns)
            {
                if (c.Visible)
                {
                    _cells[c] = new List<TableCell>();
                }
            }

            UpdateVisibleItems();
        }

        /// <summary>
        /// Walks every filtered row, adding its ScrollSize to scrollIndex and storing the running
        /// total as the row's ScrollIndex. A row is shown when its end passes floor(ScrollValue),
        /// clamped to at least 0, and currY has not yet passed the panel height. Example with sizes
        /// 1, 2, 1, ScrollValue 1.5 and ItemHeight 20: row 0 ends at 1 and is skipped; row 1 starts
        /// at 1, is shown with shift 0.5 and adds 30 to currY; row 2 starts at 3, is shown with no
        /// shift and adds 20.
        /// </summary>
        private void UpdateVisibleItems()
        {
            _visualChildren.Clear();
            visibleRows.Clear();
            int drawIndex = 0;
            double currY = 0;
            double scrollIndex = 0;
            for (int i = 0; i < Manager.FilteredRows.Count; i++)
            {
                var r = _dataManager.FilteredRows[i];
                // ScrollIndex is set on every row, including hidden ones, so the loop cannot stop
                // early once the bottom is reached.
                r.ScrollIndex = scrollIndex;
                if (scrollIndex + r.ScrollSize > Math.Max(0, (int)Math.Floor(Manager.ScrollValue)))
                {
                    if (currY <= RenderSize.Height)
                    {
                        visibleRows.Add(r);

                        if (drawIndex >= _pinCells.Count)
                        {
                            _pinCells.Add(new TableCell() { IsPinCell = true, ParentTable = this });
                        }
                        _pinCells[drawIndex].DataItem = r;
                        // Alternation follows the row's position in the filtered list, not the
                        // draw index, so stripes stay fixed to rows while scrolling.
                        _pinCells[drawIndex].IsAlternating = i % 2 == 0;
                        _visualChildren.Add(_pinCells[drawIndex]);

                        foreach (var c in _cells.Keys)
                        {
                            var celllist = _cells[c];
                            if (drawIndex >= celllist.Count)
                            {
                                celllist.Add(new TableCell() { Column = c, ParentTable = this });
                            }
                            celllist[drawIndex].DataItem = r;
                            celllist[drawIndex].IsAlternating = i % 2 == 0;
                            _visualChildren.Add(celllist[drawIndex]);
                        }

                        double shift = 0;
                        if (scrollIndex<Manager.ScrollValue)
                        {
                            shift = Manager.ScrollValue - scrollIndex;
                        }
                        if (shift>=0)
                        {
                            currY +=(r.ScrollSize-shift) * Manager.ItemHeight;
                        }
                        
                        drawIndex++;
                    }
                }
                scrollIndex+=r.ScrollSize;
            }
            // Forces a new measure and arrange so the freshly assigned cells are sized and placed.
            InvalidateMeasure();
        }
        /// <summary>
        /// Hit-tests only column cells, not pin cells, so clicks in the pin column return null.
        /// Each rectangle spans the splitter to the left of its column plus the column itself, and
        /// its y comes from the row's ScrollIndex. The count is capped by visibleRows.Count because
        /// cached lists can hold cells from earlier refreshes.
        /// </summary>
        internal TableCell GetCellAt(Point p)
        {
            double currX = _dataManager.FieldChooserWidth;

            double currY = 0;


            foreach (var c in _cells.Keys)
            {
                for (int i = 0; i < _cells[c].Count && i < visibleRows.Count; i++)
                {
                    var cell = _cells[c][i];
                    currY = (cell.DataItem.ScrollIndex - Manager.ScrollValue) * Manager.ItemHeight;

                    Rect r = new Rect(currX, currY, c.Width + SplitterWidth, cell.DesiredSize.Height);
                    if (r.Contains(p))
                    {
                        return cell;
                    }

                    currY += cell.DesiredSize.Height;
                }
                currX += c.Width + SplitterWidth;
            }

            return null;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
        }

        /// <summary>
        /// Selects the row whose cell lies under the pointer; clicks that hit no cell leave the
        /// selection unchanged.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            var mousePoint = e.GetPosition(this);

            var cell = GetCellAt(mousePoint);
            if (cell != null)
            {
                Manager.SelectedRow = cell.DataItem;
            }
        }

        /// <summary>
        /// Delta / 100 is integer division, so a standard notch of 120 moves ScrollValue by one and
        /// smaller deltas move it by nothing; wheel up lowers ScrollValue. Marking the event
        /// handled keeps an enclosing scroller from also reacting.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            Manager.ScrollValue -= e.Delta / 100;

            e.Handled = true;
        }

        /// <summary>
        /// Each cell's height is ItemHeight × RowCount + ExtraRangeHeight + 2, so ItemHeight 20,
        /// RowCount 2 and ExtraRangeHeight 5 give 47. The width is FieldChooserWidth plus one
        /// SplitterWidth, plus each column's width and SplitterWidth. Only cells up to
        /// visibleRows.Count are measured.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            double totalWidth = 0;
            double maxHeight = 0;

            for (int i = 0; i < _pinCells.Count && i < visibleRows.Count; i++)
            {
                _pinCells[i].InvalidateMeasure();
                _pinCells[i].Measure(new Size(_dataManager.FieldChooserWidth, Manager.ItemHeight * visibleRows[i].RowCount + Manager.ExtraRangeHeight + 2));
            }

            totalWidth += _dataManager.FieldChooserWidth + SplitterWidth;
            foreach (var c in _cells.Keys)
            {
                var list = _cells[c];
                for (int i = 0; i < list.Count && i < visibleRows.Count; i++)
                {
                    list[i].InvalidateMeasure();
                    list[i].Measure(new Size(c.Width, Manager.ItemHeight * visibleRows[i].RowCount + Manager.ExtraRangeHeight + 2));

                    if (i == 0)
                    {
                        maxHeight += Manager.ItemHeight * visibleRows[i].RowCount + Manager.ExtraRangeHeight + 2;
                    }
                }
                totalWidth += c.Width + SplitterWidth;
            }

            return new Size(totalWidth, maxHeight);
        }

        /// <summary>
        /// Places every cell at y = (ScrollIndex − ScrollValue) × ItemHeight, so a row with
        /// ScrollIndex 1 at ScrollValue 1.5 and ItemHeight 20 lands at −10 and is clipped. Pin
        /// cells go at x 0, and columns follow after FieldChooserWidth plus SplitterWidth.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            double currX = 0;
            double currY = 0;
            double startY = 0;

            foreach (var h in _pinCells)
            {

                currY = (h.DataItem.ScrollIndex - Manager.ScrollValue) * Manager.ItemHeight;

                h.Arrange(new Rect(currX, currY, _dataManager.FieldChooserWidth, h.DesiredSize.Height));
                currY += h.DesiredSize.Height;
            }


            currX += _dataManager.FieldChooserWidth + SplitterWidth;

            foreach (var c in _cells.Keys)
            {
                currY = startY;
                foreach (var cell in _cells[c])
                {
                    currY = (cell.DataItem.ScrollIndex - Manager.ScrollValue) * Manager.ItemHeight;

                    cell.Arrange(new Rect(currX, currY, c.Width, cell.DesiredSize.Height));
                    currY += cell.DesiredSize.Height;
                }
                currX += c.Width + SplitterWidth;
            }

            return arrangeBounds;
        }

        /// <summary>
        /// Draws full-height DarkGray splitter lines, each SplitterWidth thick: one centred on
        /// FieldChooserWidth and one after each column. With FieldChooserWidth 100, SplitterWidth 2
        /// and a 50-wide column, lines fall at x 100 and 152.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            double width = RenderSize.Width;
            double height = RenderSize.Height;

            double currX = _dataManager.FieldChooserWidth;

            Brush splitterBrush = Brushes.DarkGray;

            dc.DrawLine(new Pen(splitterBrush, SplitterWidth), new Point(currX, 0), new Point(currX, height));

            currX += SplitterWidth / 2;
            foreach (var c in _cells.Keys)
            {
                currX += c.Width + SplitterWidth / 2;
                dc.DrawLine(new Pen(splitterBrush, SplitterWidth), new Point(currX, 0), new Point(currX, height));
                currX += SplitterWidth / 2;
            }
        }
    }
}
