/*
 * Shows one cell of a row-based table: the cell displays a value from its row's data item in a
 * form chosen by its column, and paints its own background, alternating and selection overlays and
 * per-side border lines. GenerateContent builds the content whenever Column or IsPinCell changes.
 * UpdateContent then fills it, and it has to run after GenerateContent because it looks for the
 * label that GenerateContent created. Assigning DataItem subscribes the cell to that row's
 * PropertyChanged events. Row_PropertyChanged then refills the label, repaints on a selection
 * change, or asks the parent table to re-measure. Layout ignores the content's desired size and
 * gives the content the whole area the cell is offered.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;


namespace OBMENO.Controls.TimelineControls
{
    public class TableCell : ContentControl
    {
        public TableCell()
        {
            // Stops generated content from drawing outside the cell when it is larger than the
            // area the cell is given.
            ClipToBounds = true;
        }

        #region Properties

        /// <summary>
        /// AffectsRender on this property and the next two makes any change repaint the cell
        /// through OnRender without manual invalidation. The alternate brush defaults to light gray
        /// and the selection brush to null, which fills nothing.
        /// </summary>
        public static readonly DependencyProperty AlternateBackgroundBrushProperty = DependencyProperty.Register("AlternateBackgroundBrush", typeof(Brush), typeof(TableCell), new FrameworkPropertyMetadata(Brushes.LightGray, FrameworkPropertyMetadataOptions.AffectsRender));
        public Brush AlternateBackgroundBrush
        {
            get { return (Brush)GetValue(AlternateBackgroundBrushProperty); }
            set { SetValue(AlternateBackgroundBrushProperty, value); }
        }

        public static readonly DependencyProperty RowSelectedBackgroundBrushProperty = DependencyProperty.Register("RowSelectedBackgroundBrush", typeof(Brush), typeof(TableCell), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public Brush RowSelectedBackgroundBrush
        {
            get { return (Brush)GetValue(RowSelectedBackgroundBrushProperty); }
            set { SetValue(RowSelectedBackgroundBrushProperty, value); }
        }

        public static readonly DependencyProperty IsAlternatingProperty = DependencyProperty.Register("IsAlternating", typeof(bool), typeof(TableCell), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public bool IsAlternating
        {
            get { return (bool)GetValue(IsAlternatingProperty); }
            set { SetValue(IsAlternatingProperty, value); }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old row to the new one, so the cell
        /// stops reacting to a row it no longer shows; setting null only unsubscribes. Existing
        /// content gets the new row as its DataContext, so bound labels, templates and the pin
        /// checkbox follow it, and then the label is refilled.
        /// </summary>
        internal static readonly DependencyProperty DataItemProperty = DependencyProperty.Register("DataItem", typeof(RowData), typeof(TableCell), new PropertyMetadata(null, new PropertyChangedCallback((o, e) =>
        {
            TableCell cell = o as TableCell;

            if (e.OldValue is RowData)
            {
                (e.OldValue as RowData).PropertyChanged -= cell.Row_PropertyChanged;
            }

            if (e.NewValue is RowData)
            {
                RowData row = e.NewValue as RowData;
                
                row.PropertyChanged += cell.Row_PropertyChanged;

                if(cell.Content is FrameworkElement)
                {
                    (cell.Content as FrameworkElement).DataContext = row;
                }
            }

            cell.UpdateContent();
        })));
        internal RowData DataItem
        {
            get { return (RowData)GetValue(DataItemProperty); }
            set { SetValue(DataItemProperty, value); }
        }

        /// <summary>
        /// Reads straight from the row rather than from a dependency property, so it needs DataItem
        /// to be set. A change only reaches the screen through the InvalidateVisual call in
        /// Row_PropertyChanged.
        /// </summary>
        public bool IsSelected
        {
            get { return DataItem.IsSelected; }
        }

        /// <summary>
        /// Assigned from outside; while it is null, RowCount changes from the row are ignored.
        /// </summary>
        internal TimelineTable ParentTable { get; set; }

        /// <summary>
        /// The three checks are independent, so one event can trigger more than one. Refilling
        /// happens only for a plain property column whose PropertyName equals the changed name: a
        /// column on "Name" refreshes when the row reports "Name", while bound and templated
        /// columns update through their own bindings.
        /// </summary>
        private void Row_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RowCount" && ParentTable != null)
            {
                ParentTable.InvalidateMeasure();
            }

            if (e.PropertyName == "IsSelected")
            {
                InvalidateVisual();
            }

            if (Column != null && !Column.IsTemplated && Column.PropertyName == e.PropertyName)
            {
                this.UpdateContent();
            }
        }

        /// <summary>
        /// Changing the column rebuilds the content and fills the new label from the current row.
        /// </summary>
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.Register("Column", typeof(DataColumn), typeof(TableCell),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, 
            new PropertyChangedCallback((o, e) =>
            {
                // Order matters: UpdateContent looks for the label inside the panel that
                // GenerateContent has just placed in Content.
                var thiso = o as TableCell;
                thiso.GenerateContent();
                thiso.UpdateContent();
            })));

        public DataColumn Column
        {
            get { return (DataColumn)GetValue(ColumnProperty); }
            set { SetValue(ColumnProperty, value); }
        }

        
        /// <summary>
        /// Only rebuilds the content, because the pin checkbox is bound to IsPinned and needs no
        /// UpdateContent pass.
        /// </summary>
        public static readonly DependencyProperty IsPinCellProperty = DependencyProperty.Register("IsPinCell", typeof(bool), typeof(TableCell), new PropertyMetadata(false,
            new PropertyChangedCallback((o, e) =>
            {
                (o as TableCell).GenerateContent();
            })));
        public bool IsPinCell
        {
            get { return (bool)GetValue(IsPinCellProperty); }
            set { SetValue(IsPinCellProperty, value); }
        }
        #endregion

        /// <summary>
        /// Does nothing unless a column, a row and the row's data are all present. It only fills
        /// content that is a StackPanel whose first child is a Label, which is the shape
        /// GenerateContent builds for non-templated columns.
        /// </summary>
        private void UpdateContent()
        {
            if (Column != null && DataItem != null && DataItem.Data != null)
            {
                StackPanel panel = Content as StackPanel;
                if (panel != null)
                {
                    Label label = panel.Children[0] as Label;

                    if (label != null && !Column.IsTemplated && Column.Binding == null && Column.PropertyName != null)
                    {
                        // The property is looked up by reflection once and cached on the column,
                        // so every cell of that column reuses the PropertyInfo found on the first
                        // data object's type. If the lookup fails, nothing is cached, the label
                        // keeps its previous content, and the lookup is tried again on the next
                        // call.
                        if (Column._PropertyInfo == null)
                        {
                            PropertyInfo pi = DataItem.Data.GetType().GetProperty(Column.PropertyName);
                            if (pi != null)
                            {
                                Column._PropertyInfo = pi;
                            }
                        }
                        if (Column._PropertyInfo != null)
                        {
                            // The raw value is stored, and the ContentStringFormat set in
                            // GenerateContent formats it for display.
                            label.Content = Column._PropertyInfo.GetValue(DataItem.Data);
                        }
                    }
                   
                }
            }
        }

        /// <summary>
        /// Replaces Content by a fixed priority: a pin checkbox, then a bound label, then an empty
        /// label for a named property, then a loaded template. If none applies, such as a column
        /// with neither binding nor property name, the old content stays.
        /// </summary>
        private void GenerateContent()
        {
            // A pin cell ignores Column entirely, which is why this branch returns early.
            if (this.IsPinCell)
            {
                var cb = new CheckBox();
                // TwoWay writes checkbox clicks back to IsPinned on the row.
                cb.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsPinned")
                {
                    Mode = BindingMode.TwoWay
                });
                cb.DataContext = DataItem;
                cb.Margin = new Thickness(2);
                cb.Content = "";
                cb.HorizontalAlignment = HorizontalAlignment.Center;
                cb.VerticalAlignment = VerticalAlignment.Center;

                Content = cb;

                return;
            }

            if (Column != null)
            {
                if (!Column.IsTemplated)
                {
                    if (Column.Binding != null)
                    {
                        StackPanel panel = new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                        };
                        Label label = new Label();
                        label.SetBinding(ContentProperty, Column.Binding);
                        // Unless the column's binding sets its own source, its path resolves
                        // against the RowData, because that is the panel's DataContext.
                        panel.DataContext = DataItem;
                        panel.Margin = new Thickness(2);
                        label.ContentStringFormat = Column.Format;
                        label.SetResourceReference(StyleProperty, "BoundDataColumnLabelStyle");
                        panel.Children.Add(label);

                        Content = panel;
                    }
                    else if (Column.PropertyName != null)
                    {

                        StackPanel panel = new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                        };
                        Label label = new Label();
                        // Starts empty; UpdateContent writes the value once the column and the
                        // row's data are present.
                        label.Content = "";
                        panel.Margin = new Thickness(2);
                        label.ContentStringFormat = Column.Format;
                        label.SetResourceReference(StyleProperty, "BoundDataColumnLabelStyle");
                        panel.Children.Add(label);

                        Content = panel;
                    }
                }
                else if (Column.IsTemplated && Column.Template != null)
                {
                    // LoadContent builds a fresh element tree for this cell from the column's
                    // template; the cast expects the template's root to be a FrameworkElement.
                    FrameworkElement element = Column.Template.LoadContent() as FrameworkElement;
                    element.DataContext = DataItem;
                    element.Margin = new Thickness(2);

                    Content = element;
                }
            }
        }
        // Override Framework Methods

        protected override Size MeasureOverride(Size constraint)
        {
            // The content is measured so it can be arranged, but its desired size is not used.
            if (Content is FrameworkElement)
            {
                (Content as FrameworkElement).Measure(constraint);
            }

            // Returns the whole constraint, so the cell claims all the space offered whatever its
            // content wants.
            return constraint;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Stretches the content over the full cell rectangle; for example, a 100 by 20 cell
            // arranges its content at (0, 0, 100, 20).
            if (Content is FrameworkElement)
            {
                (Content as FrameworkElement).Arrange(new Rect(0, 0, arrangeBounds.Width, arrangeBounds.Height));
            }

            return base.ArrangeOverride(arrangeBounds);
        }

        protected override void OnRender(DrawingContext dc)
        {
            double lineHeight = RenderSize.Height - 0;
            double lineWidth = RenderSize.Width;

            Rect rec = new Rect(this.RenderSize);
            // Layers are painted in order: the plain Background, then the alternate brush for
            // alternating rows, then the selection brush on top of both when the row is selected.
            dc.DrawRectangle(Background, null, rec);

            if (IsAlternating)
            {
                dc.DrawRectangle(AlternateBackgroundBrush, null, new Rect(this.RenderSize));
            }
            if (IsSelected)
            {
                dc.DrawRectangle(RowSelectedBackgroundBrush, null, new Rect(this.RenderSize));
            }

            // Each side is drawn as a line along that edge with its own thickness. For a 100 by 20
            // cell with a Bottom thickness of 1, the bottom line runs from (0, 20) to (100, 20).
            if (BorderThickness.Top > 0)
            {
                dc.DrawLine(new Pen(BorderBrush, BorderThickness.Top), new Point(0, 0), new Point(lineWidth, 0));
            }
            if (BorderThickness.Bottom > 0)
            {
                dc.DrawLine(new Pen(BorderBrush, BorderThickness.Bottom), new Point(0, lineHeight), new Point(lineWidth, lineHeight));
            }
            if (BorderThickness.Left > 0)
            {
                dc.DrawLine(new Pen(BorderBrush, BorderThickness.Left), new Point(0, 0), new Point(0, lineHeight));
            }
            if (BorderThickness.Right > 0)
            {
                dc.DrawLine(new Pen(BorderBrush, BorderThickness.Right), new Point(lineWidth, 0), new Point(lineWidth, lineHeight));
            }

            base.OnRender(dc);
        }
    }
}
