/*
 * Draws the weekend fills, day, hour, current-time and cursor lines behind a timeline's rows, and
 * turns mouse, wheel and keyboard input into panning, zooming, selection, item moving and item
 * resizing. While no drag is active, OnMouseMove classifies what lies under the pointer into
 * PossibleMouseMode, CurrentRow, CurrentItem and CurrentRanges. OnMouseDown promotes that guess
 * into CurrentMouseMode and captures the mouse. Later moves then drag a ghost of the item.
 * OnMouseUp snaps the ghost, lets the owning Timeline accept or reject it through its Raise
 * methods, writes accepted times into the item data and resets the mode to None. View range,
 * pointer time, scrolling, selection and clipboard live in the shared DataManager, whose changes
 * trigger repaints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Hit testing and the move and size limits come from the Timeline's rows and their RowData.
    /// This class keeps only the drag state and chooses which of those calls to make for each
    /// input.
    /// </summary>
    public class TimelineGrid : TimelineBase
    {
        /// <summary>
        /// Pointer position of the previous handled mouse event, or of the last press, so xDif in
        /// OnMouseMove is the step since then. An early return that skips the update lets the
        /// offset keep growing from the press point.
        /// </summary>
        private Point mstart;
        /// <summary>
        /// Unclamped start and end of the item being dragged, moved by every pointer step. The
        /// ghost shown is derived from these after limits and minimum length are applied, so
        /// clamping never loses the accumulated drag distance.
        /// </summary>
        private DateTime ghostStart;
        private DateTime ghostEnd;

        #region Dependency Properties

        /// <summary>
        /// Fill for the Saturday and Sunday columns drawn by OnRender.
        /// </summary>
        public static readonly DependencyProperty FreeDayBrushProperty = DependencyProperty.Register("FreeDayBrush", typeof(Brush), typeof(TimelineGrid), new PropertyMetadata(Brushes.LightGray));

        public Brush FreeDayBrush
        {
            get { return (Brush)GetValue(FreeDayBrushProperty); }
            set { SetValue(FreeDayBrushProperty, value); }
        }

        /// <summary>
        /// Vertical line at each midnight, drawn only when a day is at least 30 pixels wide.
        /// </summary>
        public static readonly DependencyProperty DayLineStrokeProperty = DependencyProperty.Register("DayLineStroke", typeof(Brush), typeof(TimelineGrid), new PropertyMetadata(Brushes.LightSteelBlue));

        public Brush DayLineStroke
        {
            get { return (Brush)GetValue(DayLineStrokeProperty); }
            set { SetValue(DayLineStrokeProperty, value); }
        }

        public static readonly DependencyProperty DayLineStrokeThicknessProperty = DependencyProperty.Register("DayLineStrokeThickness", typeof(double), typeof(TimelineGrid), new PropertyMetadata(1.0));

        public double DayLineStrokeThickness
        {
            get { return (double)GetValue(DayLineStrokeThicknessProperty); }
            set { SetValue(DayLineStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Line at each hour except midnight, drawn only when a day is at least 450 pixels wide.
        /// </summary>
        public static readonly DependencyProperty HourLineStrokeProperty = DependencyProperty.Register("HourLineStroke", typeof(Brush), typeof(TimelineGrid), new PropertyMetadata(Brushes.Green));

        public Brush HourLineStroke
        {
            get { return (Brush)GetValue(HourLineStrokeProperty); }
            set { SetValue(HourLineStrokeProperty, value); }

        }

        public static readonly DependencyProperty HourLineStrokeThicknessProperty = DependencyProperty.Register("HourLineStrokeThickness", typeof(double), typeof(TimelineGrid), new PropertyMetadata(1.0));

        public double HourLineStrokeThickness
        {
            get { return (double)GetValue(HourLineStrokeThicknessProperty); }
            set { SetValue(HourLineStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// What a left press would start, worked out by hover detection in OnMouseMove; read-only
        /// outside this class.
        /// </summary>
        private static readonly DependencyPropertyKey PossibleMouseModePropertyKey = DependencyProperty.RegisterReadOnly("PossibleMouseMode", typeof(TimelineMouseModes), typeof(TimelineGrid), new PropertyMetadata(TimelineMouseModes.None));

        public TimelineMouseModes PossibleMouseMode
        {
            get { return (TimelineMouseModes)GetValue(PossibleMouseModePropertyKey.DependencyProperty); }
            private set { SetValue(PossibleMouseModePropertyKey, value); }
        }

        /// <summary>
        /// Active drag mode between press and release. None means the pointer is only hovering, and
        /// that is the only state in which hover detection runs.
        /// </summary>
        private static readonly DependencyPropertyKey CurrentMouseModePropertyKey = DependencyProperty.RegisterReadOnly("CurrentMouseMode", typeof(TimelineMouseModes), typeof(TimelineGrid), new PropertyMetadata(TimelineMouseModes.None));

        public TimelineMouseModes CurrentMouseMode
        {
            get { return (TimelineMouseModes)GetValue(CurrentMouseModePropertyKey.DependencyProperty); }
            private set { SetValue(CurrentMouseModePropertyKey, value); }
        }

        /// <summary>
        /// Row under the pointer from the last hover pass; it stays fixed during a drag because
        /// hover detection is skipped then.
        /// </summary>
        private static readonly DependencyPropertyKey CurrentRowPropertyKey = DependencyProperty.RegisterReadOnly("CurrentRow", typeof(TimelineRow), typeof(TimelineGrid), null);

        public TimelineRow CurrentRow
        {
            get { return (TimelineRow)GetValue(CurrentRowPropertyKey.DependencyProperty); }
            private set { SetValue(CurrentRowPropertyKey, value); }
        }

        /// <summary>
        /// Item under the pointer from the last hover pass, set to null when the pointer is outside
        /// every row.
        /// </summary>
        private static readonly DependencyPropertyKey CurrentItemPropertyKey = DependencyProperty.RegisterReadOnly("CurrentItem", typeof(TimelineItem), typeof(TimelineGrid), null);

        public TimelineItem CurrentItem
        {
            get { return (TimelineItem)GetValue(CurrentItemPropertyKey.DependencyProperty); }
            private set { SetValue(CurrentItemPropertyKey, value); }
        }

        /// <summary>
        /// Ranges under the pointer on empty row space. It is replaced with an empty list over an
        /// item or outside rows, and a non-empty list makes a right click open the range menu.
        /// </summary>
        public static readonly DependencyProperty CurrentRangesProperty = DependencyProperty.Register("CurrentRanges", typeof(List<TimelineRange>), typeof(TimelineGrid), new PropertyMetadata(new List<TimelineRange>()));

        public List<TimelineRange> CurrentRanges
        {
            get { return (List<TimelineRange>)GetValue(CurrentRangesProperty); }
            set { SetValue(CurrentRangesProperty, value); }
        }

        #endregion

        /// <summary>
        /// Setting the manager subscribes to its change notifications, so changes to the view range
        /// and pointer time repaint the grid.
        /// </summary>
        internal DataManager Manager
        {
            get { return _dataManager; }
            set
            {
                _dataManager = value;
                _dataManager.PropertyChanged += _dataManager_PropertyChanged;
            }
        }

        /// <summary>
        /// Repaints only for the three properties OnRender reads to place the grid and the cursor
        /// line.
        /// </summary>
        private void _dataManager_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimelineMaximum" |
                e.PropertyName == "TimelineMinimum" |
                e.PropertyName == "MousePosition"
               )
                InvalidateVisual();
        }

        /// <summary>
        /// Clipping keeps lines outside the render area off neighbouring controls. Focusable lets
        /// the Focus calls in OnMouseDown give this control the keys handled in OnKeyDown.
        /// </summary>
        public TimelineGrid()
        {
            ClipToBounds = true;
            Focusable = true;
        }

        /// <summary>
        /// Owning control: it supplies rows for hit testing, the read-only flag, the context menus
        /// and the events that may reject or receive each edit.
        /// </summary>
        internal Timeline Timeline { get; set; }

        #region EventHandlers

        /// <summary>
        /// On every pointer move this maps the pointer to a time, then either classifies the hover
        /// target (mode None) or advances the active drag, and finally stores the position and
        /// repaints.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var newMousePosition = e.GetPosition(this);
            // The pointer time is stored first, so range selection and the oversize move case
            // below use the current position.
            Manager.MousePosition = ScaleScreen(newMousePosition.X);

            // Horizontal pixels since the last handled move, turned into a time span by
            // ScaleScreenLen wherever it is applied.
            var xDif = newMousePosition.X - mstart.X;

            switch (CurrentMouseMode)
            {
                case TimelineMouseModes.None:
                    // The default guess is panning; the branches below replace it when the pointer
                    // is over something.
                    PossibleMouseMode = TimelineMouseModes.MovingGrid;
                    // Bepalen regel en item
                    double height;
                    Cursor = Cursors.Arrow;
                    // height comes back with the row and is subtracted from Y below, so items and
                    // ranges are looked up in row-relative coordinates.
                    CurrentRow = Timeline.rows.GetRowAt(newMousePosition, out height);
                    if (CurrentRow != null)
                    {
                        CurrentItem = CurrentRow.GetItemAt(new Point(newMousePosition.X, newMousePosition.Y - height));
                        if (CurrentItem != null)
                        {
                            // Een item onder de muisaanwijzer
                            var start = ScaleTime(CurrentItem.ItemData.Start.Value);
                            // start and end are the item's pixel columns, compared directly with
                            // the pointer X.
                            var end = ScaleTime(CurrentItem.ItemData.End.Value);
                            // Only a selected, editable, unlocked item offers move and resize; any
                            // other item just offers selection with a hand cursor.
                            if (CurrentItem.IsSelected && !Timeline.IsReadOnly && !CurrentItem.ItemData.IsLocked)
                            {
                                // Edge zones are three pixels wide and the left one is tested
                                // first. For an item spanning x 100 to 200, 100 to 103 resizes the
                                // start, 197 to 200 the end, and anything strictly between 103 and
                                // 197 moves it.
                                if (newMousePosition.X >= start && newMousePosition.X <= start + 3) // Uiterste 3 pixels links
                                {
                                    Cursor = Cursors.SizeWE;
                                    PossibleMouseMode = TimelineMouseModes.SizeItemLeft;
                                }
                                else if (newMousePosition.X >= end - 3 && newMousePosition.X <= end) // Uiterste 3 pixels rechts
                                {
                                    Cursor = Cursors.SizeWE;
                                    PossibleMouseMode = TimelineMouseModes.SizeItemRight;
                                }
                                else if (newMousePosition.X > start && newMousePosition.X < end)
                                {
                                    PossibleMouseMode = TimelineMouseModes.MovingItem;
                                    Cursor = Cursors.SizeAll;
                                }
                            }
                            else
                            {
                                PossibleMouseMode = TimelineMouseModes.SelectItem;
                                Cursor = Cursors.Hand;
                            }

                            CurrentRanges = new List<TimelineRange>();
                        }
                        else
                        {
                            // Geen item
                            CurrentRanges = CurrentRow.GetRangesAt(new Point(newMousePosition.X, newMousePosition.Y - height));
                            // On empty row space, a press on the already selected row starts a
                            // range drag, while on any other row it only selects the row, so
                            // creating an item by drag takes a selection first.
                            if (CurrentRow.IsSelected)
                            {
                                PossibleMouseMode = TimelineMouseModes.SelectRange;
                            }
                            else
                            {
                                PossibleMouseMode = TimelineMouseModes.SelectRow;
                            }
                        }
                    }
                    else
                    {
                        // Outside rows nothing is under the pointer: CurrentRow is already null
                        // from GetRowAt and the mode stays MovingGrid.
                        CurrentItem = null;
                        CurrentRanges = new List<TimelineRange>();
                    }
                    break;
                case TimelineMouseModes.MovingGrid:
                    // Pans by the time equivalent of this move's pixel step. Because mstart is
                    // updated on each event, the steps add up to the whole drag.
                    Manager.MoveGrid(ScaleScreenLen(xDif));
                    Cursor = Cursors.SizeWE;
                    break;
                case TimelineMouseModes.SelectRange:
                    // Extends the selection to the pointer time on each move; its start was set by
                    // the press that began the range.
                    if (CurrentRow != null) CurrentRow.SetRangeSelection(true, null, Manager.MousePosition);
                    break;
                case TimelineMouseModes.MovingItem:
                    // The first moves after a press only check the drag threshold; the ghost
                    // appears once the pointer has travelled far enough.
                    if (!Timeline.IsReadOnly)
                    {
                        if (!CurrentItem.IsMoving) // Verplaatsen starten
                        {
                            // Until the system drag distance is passed, the early return keeps
                            // mstart at the press point, so xDif is the total travel since the
                            // press rather than a single step.
                            if (Math.Abs(xDif) > System.Windows.SystemParameters.MinimumHorizontalDragDistance)
                            {
                                // The owner may refuse the move. The mode then drops back to None
                                // and hover detection resumes on the next move.
                                if (Timeline.RaiseItemStartMovingEvent(CurrentItem.ItemData.Item))
                                {
                                    CurrentMouseMode = TimelineMouseModes.MovingItem;
                                    // Free space is recomputed with this item excluded, and the
                                    // ghost starts at the item's current times before the
                                    // accumulated offset is added below.
                                    CurrentRow.RowData.CalculateFreeSpace(CurrentItem.ItemData);
                                    ghostStart = CurrentItem.ItemData.Start.Value;
                                    ghostEnd = CurrentItem.ItemData.End.Value;
                                    CurrentRow.ShowGhost(CurrentItem.ItemData);
                                    CurrentItem.IsMoving = true;
                                }
                                else
                                {
                                    CurrentMouseMode = TimelineMouseModes.None;
                                    return;
                                }
                            }
                            else
                                return;
                        }

                        // On the first pass this adds the whole travel since the press.
                        ghostStart += ScaleScreenLen(xDif);
                        ghostEnd += ScaleScreenLen(xDif);

                        // Multi-line rows never block a move; the ghost just goes to the lowest
                        // line that is free for the new times.
                        if (CurrentRow.RowData.MultiLine)
                        {
                            var newLine = CurrentRow.RowData.GetLowestLineNumber(ghostStart, ghostEnd);
                            CurrentRow.GhostItem.NewLineNumber = newLine;
                            CurrentRow.GhostItem.NewStart = ghostStart;
                            CurrentRow.GhostItem.NewEnd = ghostEnd;
                        }
                        else
                        {
                            DateTime? limStart;
                            DateTime? limEnd;
                            // Single-line rows limit the ghost to the free gap around it, and the
                            // duration stays fixed in every case below.
                            CurrentRow.RowData.GetMoveLimits(CurrentRow.GhostItem.ItemData, ghostStart, ghostEnd, out limStart, out limEnd);
                            var dur = ghostEnd - ghostStart;
                            // If the item is longer than the gap on both sides, it is pinned to
                            // whichever gap edge is nearer the pointer time. With a gap of 08:00
                            // to 10:00, a 3 hour item and the pointer at 08:30, the start edge is
                            // 30 minutes away against 90, so the ghost becomes 08:00 to 11:00.
                            if ((limStart != null) & (limEnd != null) && ghostStart < limStart && ghostEnd > limEnd)
                            {
                                // item groter dan ruimte!
                                var distToStart = Manager.MousePosition - limStart.Value;
                                var distToEnd = Manager.MousePosition - limEnd.Value;
                                if (Math.Abs(distToStart.TotalSeconds) < Math.Abs(distToEnd.TotalSeconds))
                                {
                                    CurrentRow.GhostItem.NewStart = limStart.Value;
                                    CurrentRow.GhostItem.NewEnd = limStart.Value + dur;
                                }
                                else
                                {
                                    CurrentRow.GhostItem.NewEnd = limEnd.Value;
                                    CurrentRow.GhostItem.NewStart = limEnd.Value - dur;
                                }
                            }
                            else if (limStart != null && ghostStart < limStart)
                            {
                                // Past one limit only, the ghost slides back against that limit
                                // and keeps its length.
                                CurrentRow.GhostItem.NewStart = limStart.Value;
                                CurrentRow.GhostItem.NewEnd = limStart.Value + dur;
                            }
                            else if (limEnd != null && ghostEnd > limEnd)
                            {
                                CurrentRow.GhostItem.NewEnd = limEnd.Value;
                                CurrentRow.GhostItem.NewStart = limEnd.Value - dur;
                            }
                            else
                            {
                                CurrentRow.GhostItem.NewStart = ghostStart;
                                CurrentRow.GhostItem.NewEnd = ghostEnd;
                            }
                        }
                        CurrentRow.ArrangeGhost();
                        Cursor = Cursors.SizeWE;
                        // Auto-scroll runs only when the ghost fits in the view with 10 px to
                        // spare. Within 5 px of the right edge, the view maximum moves to 5 px
                        // past the ghost end. Within 5 px of the left edge, the minimum moves to 5
                        // px before its start. The right edge is checked first.
                        if (ScaleTimespan(ghostEnd - ghostStart) < RenderSize.Width - 10)
                        {
                            if (ScaleTime(ghostEnd) > RenderSize.Width - 5)
                            {
                                Manager.MoveGridMax(ghostEnd + ScaleScreenLen(5));
                            }
                            else if (ScaleTime(ghostStart) < 5)
                            {
                                Manager.MoveGridMin(ghostStart - ScaleScreenLen(5));
                            }
                        }
                    }
                    break;
                case TimelineMouseModes.SizeItemLeft:
                    if (!Timeline.IsReadOnly)
                    {
                        // The ghost is normally shown by OnMouseDown; this sets it up if it is not
                        // visible yet.
                        if (!CurrentRow.GhostVisible())
                        {
                            ghostStart = CurrentItem.ItemData.Start.Value;
                            CurrentRow.ShowGhost(CurrentItem.ItemData);
                            CurrentItem.IsMoving = true;
                        }
                        // Only the start follows the pointer; the end stays at the item's stored
                        // end.
                        ghostStart += ScaleScreenLen(xDif);
                        if (CurrentRow.RowData.MultiLine)
                        {
                            var newLine = CurrentRow.RowData.GetLowestLineNumber(ghostStart, CurrentItem.ItemData.End.Value);
                            // Keeps at least MinimumItemLength: with an end of 12:00, a 30 minute
                            // minimum and ghostStart at 11:50, the new start is 11:30. The line
                            // number is found from the unclamped start.
                            CurrentRow.GhostItem.NewStart = (CurrentItem.ItemData.End.Value - ghostStart < Manager.MinimumItemLength ? CurrentItem.ItemData.End.Value - Manager.MinimumItemLength : ghostStart);
                            CurrentRow.GhostItem.NewLineNumber = newLine;
                        }
                        else
                        {
                            // On a single-line row the start may not pass the left limit. A null
                            // limStart means there is no limit, and a passed limit puts the start
                            // exactly on it.
                            var limStart = CurrentRow.RowData.SizeLeftLimit(CurrentRow.GhostItem.ItemData);
                            if (limStart == null || ghostStart >= limStart)
                                CurrentRow.GhostItem.NewStart = (CurrentItem.ItemData.End.Value - ghostStart < Manager.MinimumItemLength ? CurrentItem.ItemData.End.Value - Manager.MinimumItemLength : ghostStart);
                            else
                                CurrentRow.GhostItem.NewStart = limStart.Value;
                        }
                        CurrentRow.ArrangeGhost();
                        // Scrolls left when the dragged start comes within 5 px of the left edge.
                        if (ScaleTime(ghostStart) < 5)
                        {
                            Manager.MoveGridMin(ghostStart - ScaleScreenLen(5));
                        }
                    }
                    break;
                case TimelineMouseModes.SizeItemRight:
                    if (!Timeline.IsReadOnly)
                    {
                        if (!CurrentRow.GhostVisible())
                        {
                            ghostEnd = CurrentItem.ItemData.End.Value;
                            CurrentRow.ShowGhost(CurrentItem.ItemData);
                            CurrentItem.IsMoving = true;
                        }
                        // Mirrors left resizing: only the end follows the pointer.
                        ghostEnd += ScaleScreenLen(xDif);
                        if (CurrentRow.RowData.MultiLine)
                        {
                            var newLine = CurrentRow.RowData.GetLowestLineNumber(CurrentItem.ItemData.Start.Value, ghostEnd);
                            // Enforces the minimum length from the start: a start of 09:00, a 30
                            // minute minimum and ghostEnd at 09:10 give 09:30.
                            CurrentRow.GhostItem.NewEnd = (ghostEnd - CurrentItem.ItemData.Start.Value < Manager.MinimumItemLength ? CurrentItem.ItemData.Start.Value + Manager.MinimumItemLength : ghostEnd);
                            CurrentRow.GhostItem.NewLineNumber = newLine;
                        }
                        else
                        {
                            // Right limit for single-line rows; beyond it the end is set exactly
                            // on the limit.
                            var limEnd = CurrentRow.RowData.SizeRightLimit(CurrentRow.GhostItem.ItemData);
                            if (limEnd == null || ghostEnd <= limEnd)
                                CurrentRow.GhostItem.NewEnd = (ghostEnd - CurrentItem.ItemData.Start.Value < Manager.MinimumItemLength ? CurrentItem.ItemData.Start.Value + Manager.MinimumItemLength : ghostEnd);
                            else
                                CurrentRow.GhostItem.NewEnd = limEnd.Value;
                        }
                        CurrentRow.ArrangeGhost();
                        // Scrolls right when the dragged end comes within 5 px of the right edge.
                        if (ScaleTime(ghostEnd) > RenderSize.Width - 5)
                        {
                            Manager.MoveGridMax(ghostEnd + ScaleScreenLen(5));
                        }
                    }
                    break;
            }
            // Raised on every pass, during drags too, with the row from the last hover pass.
            Timeline.RaiseMousePositionChangedEvent(CurrentRow);
            // Stores the position so the next event's xDif is only the new step.
            mstart = newMousePosition;

            // Repaints so the cursor line follows the pointer.
            InvalidateVisual();
        }

        /// <summary>
        /// A left release ends and commits a drag, a right release opens the context menu for what
        /// is under the pointer, and a middle release ends panning.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Capture is released first, so the pointer returns to normal hit testing whatever
                // the outcome.
                ReleaseMouseCapture();
                var mpos = e.GetPosition(this);
                Cursor = Cursors.Arrow;
                switch (CurrentMouseMode)
                {
                    case TimelineMouseModes.MovingItem:
                        // A move whose drag never passed the threshold has no visible ghost and
                        // changes nothing.
                        if (CurrentItem != null && CurrentRow != null && CurrentRow.GhostVisible() && !Timeline.IsReadOnly)
                        {
                            // Both ends are snapped separately, so snapping can change the
                            // duration; the owner then accepts or rejects the snapped times.
                            var newStart = Timeline.RaiseSnapEvent(CurrentRow.GhostItem.NewStart);
                            var newEnd = Timeline.RaiseSnapEvent(CurrentRow.GhostItem.NewEnd);
                            var ok = Timeline.RaiseItemMovedEvent(CurrentItem.ItemData.Item, newStart, newEnd);
                            if (ok)
                            {
                                // Item data and line are written only on acceptance. The row is
                                // sorted again because the start may have changed order, and
                                // multi-line rows also recompute line numbers.
                                CurrentItem.ItemData.Start = newStart;
                                CurrentItem.ItemData.End = newEnd;
                                CurrentItem.ItemData.LineNumber = CurrentRow.GhostItem.NewLineNumber;
                                CurrentRow.RowData.Sort();
                                if (CurrentRow.RowData.MultiLine)
                                    CurrentRow.RowData.SetLineNumbers();
                            }
                            // IsMoving is cleared whether or not the owner accepted.
                            CurrentItem.IsMoving = false;
                        }
                        break;
                    case TimelineMouseModes.SizeItemLeft:
                        if (CurrentItem != null && CurrentRow != null && CurrentRow.GhostVisible() && !Timeline.IsReadOnly)
                        {
                            var newStart = Timeline.RaiseSnapEvent(CurrentRow.GhostItem.NewStart);
                            // The owner may reject the new start. Unlike a move, sorting and line
                            // renumbering here run only for multi-line rows.
                            if (Timeline.RaiseItemStartChangedEvent(CurrentItem.ItemData.Item, newStart))
                            {
                                CurrentItem.ItemData.Start = newStart;
                                CurrentItem.ItemData.LineNumber = CurrentRow.GhostItem.NewLineNumber;
                                if (CurrentRow.RowData.MultiLine)
                                {
                                    CurrentRow.RowData.Sort();
                                    CurrentRow.RowData.SetLineNumbers();
                                }
                            }
                            CurrentItem.IsMoving = false;
                        }
                        break;
                    case TimelineMouseModes.SizeItemRight:
                        if (CurrentItem != null && CurrentRow != null && CurrentRow.GhostVisible() && !Timeline.IsReadOnly)
                        {
                            // Only the end is snapped and offered to the owner, with the same
                            // multi-line re-sort as the start case.
                            var newEnd = Timeline.RaiseSnapEvent(CurrentRow.GhostItem.NewEnd);
                            if (Timeline.RaiseItemEndChangedEvent(CurrentItem.ItemData.Item, newEnd))
                            {
                                CurrentItem.ItemData.End = newEnd;
                                CurrentItem.ItemData.LineNumber = CurrentRow.GhostItem.NewLineNumber;
                                if (CurrentRow.RowData.MultiLine)
                                {
                                    CurrentRow.RowData.Sort();
                                    CurrentRow.RowData.SetLineNumbers();
                                }
                            }
                            CurrentItem.IsMoving = false;
                        }
                        break;
                    case TimelineMouseModes.SelectRange:
                        if (CurrentRow != null)
                        {
                            // Finishes the selection at the pointer time.
                            CurrentRow.SetRangeSelection(false, null, Manager.MousePosition);
                            // A new item is requested only for a range longer than one hour in
                            // either direction. The earlier of the two times is passed as the
                            // start, so right-to-left drags work too.
                            if (Math.Abs((CurrentRow.rangeEnd - CurrentRow.rangeStart).TotalHours) > 1)
                            {
                                Timeline.RaiseCreateItemEvent(((CurrentRow.rangeStart > CurrentRow.rangeEnd) ? CurrentRow.rangeEnd : CurrentRow.rangeStart), (CurrentRow.rangeStart > CurrentRow.rangeEnd) ? CurrentRow.rangeStart : CurrentRow.rangeEnd, CurrentRow.DataItem);
                            }
                        }
                        break;
                }
                // The mode is reset on every left release, so the next move runs hover detection
                // again, and any ghost still visible is hidden.
                CurrentMouseMode = TimelineMouseModes.None;
                if (CurrentRow != null && CurrentRow.GhostVisible())
                    CurrentRow.HideGhost();
            }
            else if (e.ChangedButton == MouseButton.Right)
            {
                var pos = e.GetPosition(this);
                // The menu follows the hover result: the item menu over an item, the range menu
                // over ranges, otherwise the row menu, and nothing outside rows. Each menu gets
                // the Timeline as DataContext and opens at the pointer.
                if (CurrentRow != null)
                {
                    if (CurrentItem != null)
                    {
                        if (Timeline.ItemContextMenu != null)
                        {
                            Timeline.ItemContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                            Timeline.ItemContextMenu.DataContext = this.Timeline;
                            Timeline.ItemContextMenu.IsOpen = true;
                        }
                    }
                    else if (CurrentRanges != null && CurrentRanges.Count > 0)
                    {
                        if (Timeline.RangeContextMenu != null)
                        {
                            Timeline.RangeContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                            Timeline.RangeContextMenu.DataContext = this.Timeline;
                            Timeline.RangeContextMenu.IsOpen = true;
                        }
                    }
                    else
                    {
                        if (Timeline.RowContextMenu != null)
                        {
                            Timeline.RowContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                            Timeline.RowContextMenu.DataContext = this.Timeline;
                            Timeline.RowContextMenu.IsOpen = true;
                        }
                    }
                }
            }
            else if (e.ChangedButton == MouseButton.Middle)
            {
                // Ends the panning that a middle press started.
                ReleaseMouseCapture();
                var mpos = e.GetPosition(this);
                Cursor = Cursors.Arrow;
                CurrentMouseMode = TimelineMouseModes.None;
            }
        }

        // ReSharper disable TooManyDeclarations
        // ReSharper disable MethodTooLong

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // A left double-click edits or creates, a left press with Ctrl pans, and any other
            // left press turns the hover guess into the active mode.
            if (e.ChangedButton == MouseButton.Left)
            {
                // Taking focus gives this control the keyboard, so OnKeyDown sees later keys.
                Focus();
                // The press point is the origin for the first xDif.
                mstart = e.GetPosition(this);
                // On an editable timeline, a double-click edits the item under the pointer or asks
                // for a new item at the pointer time with no end. It returns before capture, so no
                // drag begins.
                if (e.ClickCount == 2 && !Timeline.IsReadOnly)
                {
                    if (CurrentItem != null)
                    {
                        Timeline.RaiseEditItemEvent(CurrentItem.ItemData.Item);
                    }
                    else
                    {
                        if (CurrentRow != null)
                            Timeline.RaiseCreateItemEvent(Manager.MousePosition, null, CurrentRow.DataItem);
                    }
                    return;
                }
                else
                {
                    // Ctrl forces panning, whatever is under the pointer.
                    if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    {
                        CurrentMouseMode = TimelineMouseModes.MovingGrid;
                        CaptureMouse();
                        return;
                    }
                    else
                    {

                        switch (PossibleMouseMode)
                        {
                            // Selects the row and the item and computes free space, ready for a
                            // move.
                            case TimelineMouseModes.SelectItem:
                                Manager.SelectedRow = CurrentRow.RowData;
                                CurrentRow.RowData.SelectedItem = CurrentItem.ItemData;
                                if (!Timeline.IsReadOnly)
                                    CurrentRow.RowData.CalculateFreeSpace(CurrentItem.ItemData);
                                break;
                            case TimelineMouseModes.SelectRange:
                                if (!Timeline.IsReadOnly)
                                {
                                    // A range press is accepted only where a new item could begin.
                                    CurrentRow.RowData.CalculateFreeSpace(null);
                                    bool ok = false;
                                    // Multi-line rows accept any start and have no end limit.
                                    if (CurrentRow.RowData.MultiLine)
                                    {
                                        ok = true;
                                        CurrentRow.RangeEndLimit = null;
                                    }
                                    else
                                    {
                                        DateTime? lsLimDT;
                                        DateTime? leLimDT;
                                        // The limits are the free gap around the pointer time. The
                                        // press counts only strictly inside that gap, and the gap
                                        // is stored on the row.
                                        CurrentRow.RowData.GetMoveLimits(null, Manager.MousePosition, Manager.MousePosition,
                                                                         out lsLimDT, out leLimDT);

                                        if (lsLimDT == null || Manager.MousePosition > lsLimDT.Value)
                                        {
                                            if (leLimDT == null || Manager.MousePosition < leLimDT.Value)
                                            {
                                                ok = true;
                                                CurrentRow.RangeEndLimit = leLimDT;
                                                CurrentRow.RangeStartLimit = lsLimDT;
                                            }
                                        }
                                    }
                                    if (ok)
                                    {
                                        CurrentMouseMode = TimelineMouseModes.SelectRange;
                                        // Range selection starts at the pointer time, and
                                        // OnMouseMove extends it.
                                        CurrentRow.SetRangeSelection(true, Manager.MousePosition);
                                    }
                                }
                                break;
                            // Only the mode is set here; the ghost waits for the drag threshold in
                            // OnMouseMove.
                            case TimelineMouseModes.MovingItem:
                                if (!Timeline.IsReadOnly)
                                {
                                    CurrentMouseMode = TimelineMouseModes.MovingItem;
                                    CurrentRow.RowData.CalculateFreeSpace(CurrentItem.ItemData);
                                }
                                break;
                            case TimelineMouseModes.SizeItemRight:
                                // The owner may refuse resizing. Once allowed, the ghost is shown
                                // at once from the current end, and free space is recomputed here
                                // only for multi-line rows.
                                if (!Timeline.IsReadOnly && Timeline.RaiseItemEndChangingEvent(CurrentItem.ItemData.Item))
                                {
                                    CurrentMouseMode = TimelineMouseModes.SizeItemRight;
                                    if (CurrentRow.RowData.MultiLine)
                                        CurrentRow.RowData.CalculateFreeSpace(CurrentItem.ItemData);
                                    ghostEnd = CurrentItem.ItemData.End.Value;
                                    CurrentRow.ShowGhost(CurrentItem.ItemData);
                                    CurrentItem.IsMoving = true;
                                }
                                break;
                            case TimelineMouseModes.SizeItemLeft:
                                if (!Timeline.IsReadOnly && Timeline.RaiseItemStartChangingEvent(CurrentItem.ItemData.Item))
                                {
                                    CurrentMouseMode = TimelineMouseModes.SizeItemLeft;
                                    if (CurrentRow.RowData.MultiLine)
                                        CurrentRow.RowData.CalculateFreeSpace(CurrentItem.ItemData);
                                    ghostStart = CurrentItem.ItemData.Start.Value;
                                    CurrentRow.ShowGhost(CurrentItem.ItemData);
                                    CurrentItem.IsMoving = true;
                                }
                                break;
                            case TimelineMouseModes.SelectRow:
                                Manager.SelectedRow = CurrentRow.RowData;
                                break;
                            case TimelineMouseModes.MovingGrid:
                                CurrentMouseMode = TimelineMouseModes.MovingGrid;
                                break;
                        }
                        // Capture is taken for every left press that reaches here, even when no
                        // mode was set, so moves and the release still arrive when the pointer
                        // leaves the control.
                        CaptureMouse();
                    }
                }
            }
            else if (e.ChangedButton == MouseButton.Right)
            {
                Focus();
                mstart = e.GetPosition(this);
                // A right press only changes selection, so the menu opened on release applies to
                // the clicked item or row; it starts no drag.
                switch (PossibleMouseMode)
                {
                    case TimelineMouseModes.SelectItem:
                        Manager.SelectedRow = CurrentRow.RowData;
                        CurrentRow.RowData.SelectedItem = CurrentItem.ItemData;
                        break;
                    case TimelineMouseModes.SelectRow:
                        Manager.SelectedRow = CurrentRow.RowData;
                        break;
                }
            }
            else if (e.ChangedButton == MouseButton.Middle)
            {
                // A middle press pans without needing a hover result.
                CurrentMouseMode = TimelineMouseModes.MovingGrid;
                CaptureMouse();
                return;
            }
            // The double-click, Ctrl and middle paths return before this call.
            base.OnMouseDown(e);
        }

        // ReSharper restore MethodTooLong
        // ReSharper restore TooManyDeclarations

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            // Ctrl with the wheel zooms around the pointer; the plain wheel scrolls.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                var mousePosition = e.GetPosition(this);
                var cp = ScaleScreen(mousePosition.X);
                var duration = Manager.TimelineMaximum - Manager.TimelineMinimum;
                // The delta uses integer division. A standard notch of 120 gives -1, times a
                // thirtieth of the span, so rolling forward over 30 days shrinks the view to 29.
                var durstep = -e.Delta / 100 * (duration.TotalSeconds / 30);
                var newdurSecs = duration.TotalSeconds + durstep;
                // The span is held between 1.5 days and 180 days.
                if (newdurSecs < 86400 * 1.5) newdurSecs = 86400 * 1.5;
                if (newdurSecs > 86400 * 180) newdurSecs = 86400 * 180;
                // The pointer's time keeps its X position. With a width of 1000, the pointer at
                // 250 and a new span of 4 days, the minimum lands one day before that time and the
                // maximum three days after.
                Manager.MoveGrid(cp.Subtract(TimeSpan.FromSeconds(newdurSecs * mousePosition.X / ActualWidth)),
                                 cp.Add(TimeSpan.FromSeconds(newdurSecs * (ActualWidth - mousePosition.X) / ActualWidth)));
                Manager.FixViewTimeSpanTo = null;
            }
            else
            {
                // Uses the same integer step: one unit per standard notch, with forward rolling
                // lowering ScrollValue.
                Manager.ScrollValue -= (e.Delta / 100);
            }
            // Marked handled so parent controls do not also scroll.
            e.Handled = true;
        }

        // ReSharper disable CyclomaticComplexity

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Left:
                    // Left and Right pan by 5 percent of the visible span, in opposite directions.
                    Manager.MoveGrid(TimeSpan.FromSeconds(Manager.TimelineDuration.TotalSeconds * 0.05));
                    e.Handled = true;
                    break;
                case Key.Right:
                    Manager.MoveGrid(TimeSpan.FromSeconds(-Manager.TimelineDuration.TotalSeconds * 0.05));
                    e.Handled = true;
                    break;
                // Up and Down step ScrollValue by one, PageUp and PageDown by ScrollThumbLength,
                // and Home and End jump to 0 and ScrollMaximum.
                case Key.Up:
                    Manager.ScrollValue -= 1;
                    e.Handled = true;
                    break;
                case Key.Down:
                    Manager.ScrollValue += 1;
                    e.Handled = true;
                    break;
                case Key.PageDown:
                    Manager.ScrollValue += Manager.ScrollThumbLength;
                    e.Handled = true;
                    break;
                case Key.PageUp:
                    Manager.ScrollValue -= Manager.ScrollThumbLength;
                    e.Handled = true;
                    break;
                case Key.End:
                    Manager.ScrollValue = Manager.ScrollMaximum;
                    e.Handled = true;
                    break;
                case Key.Home:
                    Manager.ScrollValue = 0;
                    e.Handled = true;
                    break;
                case Key.C:
                    // Ctrl+C and Ctrl+X only start a clipboard action in the manager; nothing
                    // reaches the owner until a paste.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        Manager.StartClipboardCopy();
                        e.Handled = true;
                    }
                    break;
                case Key.X:
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        Manager.StartClipboardMove();
                        e.Handled = true;
                    }
                    break;
                case Key.V:
                    // A paste needs a selected row other than the clipboard source row. A copy
                    // leaves the clipboard for further pastes, while a move clears it after
                    // raising its event.
                    if (Manager.SelectedRow != null && Manager.SelectedRow != Manager.ClipboardSourceRow)
                    {
                        if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                        {
                            if (Manager.ClipboardAction == ClipboardActions.Copy)
                            {
                                Timeline.RaiseCopyItemsEvent(Manager.SelectedRow.Data, Manager.ClipboardSourceRow.Data, Manager.ClipboardData.Select(a => a.Item).ToList());
                            }
                            else if (Manager.ClipboardAction == ClipboardActions.Move)
                            {
                                Timeline.RaiseMoveItemsEvent(Manager.SelectedRow.Data, Manager.ClipboardSourceRow.Data, Manager.ClipboardData.Select(a => a.Item).ToList());
                                Manager.ClearClipboard();
                            }
                            e.Handled = true;
                        }
                    }
                    break;
                case Key.Delete:
                    // Delete hands every selected item of the selected row to the owner, and it
                    // does not mark the key handled.
                    if (Manager.SelectedRow != null)
                    {
                        if (Manager.SelectedRow.SelectedItems.Count > 0)
                            Timeline.RaiseDeleteItemsEvent(Manager.SelectedRow.SelectedItems.Select(a => a.Item).ToList());
                    }
                    break;
                case Key.N:
                    // Ctrl+N asks for a new open-ended item at the pointer time in the hovered
                    // row.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (CurrentRow != null)
                            Timeline.RaiseCreateItemEvent(Manager.MousePosition, null, CurrentRow.DataItem);
                        e.Handled = true;
                    }
                    break;
            }
            // Base handling runs for every key, handled or not.
            base.OnKeyDown(e);
        }

        // ReSharper restore CyclomaticComplexity

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        #endregion

        /// <summary>
        /// Paints back to front: background, weekend fills, day lines, hour lines, the current-time
        /// line and the cursor line.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            var height = RenderSize.Height;
            var width = RenderSize.Width;

            dc.DrawRectangle(Background, null, new Rect(RenderSize));

            // Starts at midnight of the first visible day, stepped back to Monday; a minimum on a
            // Wednesday afternoon starts the loop at Monday 00:00, two days earlier.
            var startTime = new DateTime(Manager.TimelineMinimum.Year, Manager.TimelineMinimum.Month, Manager.TimelineMinimum.Day);
            while (startTime.DayOfWeek != DayOfWeek.Monday) startTime = startTime.Subtract(TimeSpan.FromDays(1));

            // Each day is the column from its midnight to the next; columns left of the view are
            // still drawn and then clipped.
            for (var t = startTime; t < Manager.TimelineMaximum; t = t.AddDays(1))
            {
                var x1 = ScaleTime(t);
                var x2 = ScaleTime(t.AddDays(1));
                if (t.DayOfWeek == DayOfWeek.Saturday || t.DayOfWeek == DayOfWeek.Sunday)
                {
                    dc.DrawRectangle(FreeDayBrush, null, new Rect(x1, 0, (x2 - x1), height));
                }
                // Day lines appear only once a day is at least 30 px wide.
                if (ScaleTimespan(TimeSpan.FromDays(1)) >= 30)
                    dc.DrawLine(new Pen(DayLineStroke, DayLineStrokeThickness), new Point(x1, 0), new Point(x1, height));
            }
            // Hour lines appear when a day is 450 px or more, about 19 px per hour. Midnight is
            // skipped because day lines are always drawn at that zoom.
            if (ScaleTimespan(TimeSpan.FromDays(1)) >= 450)
            {
                for (var t = startTime; t < Manager.TimelineMaximum; t = t.AddHours(1))
                {
                    if (t.Hour != 0)
                    {
                        var x = ScaleTime(t);
                        dc.DrawLine(new Pen(HourLineStroke, HourLineStrokeThickness), new Point(x, 0), new Point(x, height));
                    }
                }
            }
            // Red 3 px line at the current time, drawn when it lies inside the view.
            if (Manager.TimelineMinimum < DateTime.Now && Manager.TimelineMaximum > DateTime.Now)
            {
                var x = ScaleTime(DateTime.Now);
                dc.DrawLine(new Pen(Brushes.Red, 3), new Point(x, 0), new Point(x, height));
            }
            // Optional 1 px line at the pointer time, repainted on each MousePosition change.
            if (Timeline.ShowCursorLine)
            {
                var x = ScaleTime(Manager.MousePosition);
                dc.DrawLine(new Pen(Brushes.Black, 1), new Point(x, 0), new Point(x, height));
            }
        }
    }
}
