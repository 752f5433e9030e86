/*
 * A control that shows one item on a timeline, sized from its ItemData's start and end times. The
 * host sets ParentObject, either a TimelineRow or a NestedTimeline, and ItemData; the ItemData
 * setter subscribes to PropertyChanged and copies Length, Data and IsLocked into dependency
 * properties. MeasureOverride turns the time span into a width with the row's ParentRows scale and
 * takes its height from the manager's item height. The public Arrange then places the templated
 * content and a TimelineInnerItems child inside the selection border. LoadContent builds the
 * content from ContentTemplateSelector or ContentTemplate and runs again whenever the data item or
 * either template property changes. OnRender draws the item's frame, using the selection and
 * moving styles when the item is selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;

namespace OBMENO.Controls.TimelineControls
{
    [DebuggerDisplay("Start={StartTime}, End={End}, Length={Length}")]
    public class TimelineItem : Control
    {
        static TimelineItem()
        {
            // DataItem can only be set inside this class. Changing it reloads the content, so a
            // template selector can pick a new template for the new data.
            DataItemPropertyKey = DependencyProperty.RegisterReadOnly("DataItem", typeof(object), typeof(TimelineItem),
                new PropertyMetadata(null, delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    (o as TimelineItem).LoadContent();
                }));
            SelectedBorderBrushProperty = DependencyProperty.Register("SelectedBorderBrush", typeof(Brush), typeof(TimelineItem),
                new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));
            // SelectedBorderThickness is also the inset used for the children in measure and
            // arrange and for the frame in OnRender. A default of 2.0 keeps content 2 pixels in
            // from each edge.
            SelectedBorderThicknessProperty = DependencyProperty.Register("SelectedBorderThickness", typeof(double), typeof(TimelineItem),
                new FrameworkPropertyMetadata(2.0, FrameworkPropertyMetadataOptions.AffectsRender));
            ContentTemplateProperty = DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(TimelineItem),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    (o as TimelineItem).LoadContent();
                }));
            ContentTemplateSelectorProperty = DependencyProperty.Register("ContentTemplateSelector", typeof(DataTemplateSelector), typeof(TimelineItem),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    (o as TimelineItem).LoadContent();
                }));
            // Only code in this assembly can set IsMoving. Because the property affects rendering,
            // toggling it redraws the item with or without the moving styles.
            IsMovingPropertyKey = DependencyProperty.RegisterReadOnly("IsMoving", typeof(bool), typeof(TimelineItem),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
            LengthPropertyKey = DependencyProperty.RegisterReadOnly("Length", typeof(TimeSpan), typeof(TimelineItem),
                new PropertyMetadata(new TimeSpan()));
            MovingBackgroundProperty = DependencyProperty.Register("MovingBackground", typeof(Brush), typeof(TimelineItem),
                new PropertyMetadata(null));
            // MovingBorderThickness and MovingBorderBrush default to null. OnRender then falls
            // back to SelectedBorderThickness and SelectedBorderBrush, so only the dash style and
            // optional background set a moving item apart.
            MovingBorderThicknessProperty = DependencyProperty.Register("MovingBorderThickness", typeof(double?), typeof(TimelineItem),
                new PropertyMetadata(null));
            MovingBorderBrushProperty = DependencyProperty.Register("MovingBorderBrush", typeof(Brush), typeof(TimelineItem),
                new PropertyMetadata(null));
            MovingBorderDashStyleProperty = DependencyProperty.Register("MovingBorderDashStyle", typeof(DashStyle), typeof(TimelineItem),
                new PropertyMetadata(DashStyles.Dot));
            // IsLocked is copied from ItemData.IsLocked by the ItemData setter and by the change
            // handler.
            IsLockedPropertyKey = DependencyProperty.RegisterReadOnly("IsLocked", typeof(bool), typeof(TimelineItem),
                new PropertyMetadata(false));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimelineItem), new FrameworkPropertyMetadata(typeof(TimelineItem)));
        }

        private static readonly DependencyPropertyKey DataItemPropertyKey;
        public static readonly DependencyProperty SelectedBorderBrushProperty;
        public static readonly DependencyProperty SelectedBorderThicknessProperty;
        public static readonly DependencyProperty ContentTemplateProperty;
        public static readonly DependencyProperty ContentTemplateSelectorProperty;
        internal static readonly DependencyPropertyKey IsMovingPropertyKey;
        private static readonly DependencyPropertyKey LengthPropertyKey;
        public static readonly DependencyProperty MovingBackgroundProperty;
        public static readonly DependencyProperty MovingBorderThicknessProperty;
        public static readonly DependencyProperty MovingBorderBrushProperty;
        public static readonly DependencyProperty MovingBorderDashStyleProperty;
        private static readonly DependencyPropertyKey IsLockedPropertyKey;

        /// <summary>
        /// Created in the constructor, so it is always present. It is the visual child that is
        /// drawn over any templated content.
        /// </summary>
        private TimelineInnerItems _InnerItems;

        private FrameworkElement _content;
        /// <summary>
        /// Holds the template the selector returned last time, so LoadContent rebuilds the content
        /// only when the selector picks a different template.
        /// </summary>
        private DataTemplate _lastTemplate = null;

        public object DataItem
        {
            get { return GetValue(DataItemPropertyKey.DependencyProperty); }
            private set { SetValue(DataItemPropertyKey, value); }
        }

        public Brush SelectedBorderBrush
        {
            get { return (Brush)GetValue(SelectedBorderBrushProperty); }
            set { SetValue(SelectedBorderBrushProperty, value); }
        }

        public double SelectedBorderThickness
        {
            get { return (double)GetValue(SelectedBorderThicknessProperty); }
            set { SetValue(SelectedBorderThicknessProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        public DataTemplateSelector ContentTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(ContentTemplateSelectorProperty); }
            set { SetValue(ContentTemplateSelectorProperty, value); }
        }

        public bool IsMoving
        {
            get { return (bool)GetValue(IsMovingPropertyKey.DependencyProperty); }
            internal set { SetValue(IsMovingPropertyKey, value); }
        }

        public TimeSpan Length
        {
            get
            {
                return (TimeSpan)GetValue(LengthPropertyKey.DependencyProperty);
            }
            private set
            {
                SetValue(LengthPropertyKey, value);
            }
        }

        public Brush MovingBackground
        {
            get { return (Brush)GetValue(MovingBackgroundProperty); }
            set { SetValue(MovingBackgroundProperty, value); }
        }

        public double? MovingBorderThickness
        {
            get { return (double?)GetValue(MovingBorderThicknessProperty); }
            set { SetValue(MovingBorderThicknessProperty, value); }
        }

        public Brush MovingBorderBrush
        {
            get { return (Brush)GetValue(MovingBorderBrushProperty); }
            set { SetValue(MovingBorderBrushProperty, value); }
        }

        public DashStyle MovingBorderDashStyle
        {
            get { return (DashStyle)GetValue(MovingBorderDashStyleProperty); }
            set { SetValue(MovingBorderDashStyleProperty, value); }
        }

        /// <summary>
        /// Read straight from ItemData rather than stored. The redraw when it changes comes from
        /// the "IsSelected" branch of the PropertyChanged handler.
        /// </summary>
        public bool IsSelected
        {
            get { return this.ItemData.IsSelected; }
        }
        public bool IsLocked
        {
            get { return (bool)GetValue(IsLockedPropertyKey.DependencyProperty); }
            set { SetValue(IsLockedPropertyKey, value); }
        }

        internal FrameworkElement Content
        {
            get { return _content; }
        }

        /// <summary>
        /// The selector takes priority over ContentTemplate. With a selector, the content is
        /// replaced only when the selector returns a non-null template that differs from the last
        /// one, so a null result keeps the existing content. The content's DataContext is this
        /// control, so the template binds to properties such as DataItem, Length and IsLocked
        /// rather than to the raw data.
        /// </summary>
        internal void LoadContent()
        {
            if (ContentTemplateSelector != null)
            {
                var template = ContentTemplateSelector.SelectTemplate(DataItem, this);
                if (template != _lastTemplate && template != null)
                {
                    _content = (FrameworkElement)template.LoadContent();
                    _content.DataContext = this;
                    _content.InvalidateVisual();
                    _lastTemplate = template;
                }
            }
            else if (ContentTemplate != null && _content == null)
            {
                // Without a selector, the content is built once. A later change to ContentTemplate
                // does not replace it, because _content is no longer null.
                _content = (FrameworkElement)ContentTemplate.LoadContent();
                _content.DataContext = this;
                _content.InvalidateVisual();
            }
            // Redraws the span bars every time, even when the content was kept.
            _InnerItems.InvalidateVisual();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Builds the content once the control template is applied, in case no property change
            // has triggered LoadContent yet.
            LoadContent();
        }

        protected override int VisualChildrenCount
        {
            get
            {
                // There is always one child, the inner items, plus the templated content once it
                // has been loaded.
                return _content == null ? 1 : 2;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            // When content exists it is child 0 and the inner items are child 1, so the span bars
            // render on top of it. Without content, the inner items are the only child, at index
            // 0.
            if (index == 1 || (_content == null && index == 0))
            {
                return _InnerItems;
            }

            return _content;
        }

        /// <summary>
        /// Either a TimelineRow or a NestedTimeline. Any other value leaves measure on the base
        /// fallback and OnRender drawing nothing.
        /// </summary>
        internal object ParentObject { get; set; }

        public TimelineItem()
        {
            // The item ignores focus and mouse hits; the constructor also links the inner items
            // back to this item so they can read its data and scale.
            this.Focusable = false;
            this.IsHitTestVisible = false;
            _InnerItems = new TimelineInnerItems();
            _InnerItems.ParentItem = this;
        }

        /// <summary>
        /// The setter unsubscribes from the old data before subscribing to the new, so only the
        /// current ItemData drives this control. Assigning null leaves Length at its last value but
        /// resets DataItem to null and IsLocked to false.
        /// </summary>
        internal ItemData ItemData
        {
            get { return _itemData; }
            set
            {
                if (_itemData != null)
                {
                    _itemData.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_itemData_PropertyChanged);
                }
                _itemData = value;
                if (_itemData != null)
                {
                    _itemData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_itemData_PropertyChanged);
                    this.Length = _itemData.Length;
                }

                DataItem = _itemData != null ? _itemData.Data : null;
                IsLocked = _itemData != null ? _itemData.IsLocked : false;

            }
        }

        private ItemData _itemData;

        /// <summary>
        /// Maps changed property names onto this control and ignores any others. A change to Data
        /// or IsLocked also redraws the parent row when the item sits directly in a TimelineRow.
        /// </summary>
        void _itemData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected")
            {
                this.InvalidateVisual();
            }
            else if (e.PropertyName == "Length")
            {
                this.Length = _itemData.Length;
            }
            else if (e.PropertyName == "Data")
            {
                DataItem = _itemData.Data;

                var row = ParentObject as TimelineRow;
                if (row != null)
                {
                    row.InvalidateVisual();
                }
            }
            else if (e.PropertyName == "IsLocked")
            {
                IsLocked = _itemData.IsLocked;
                var row = ParentObject as TimelineRow;
                if (row != null)
                {
                    row.InvalidateVisual();
                }
            }
        }

        /// <summary>
        /// Nothing is drawn unless the item is taller than 4 pixels, has positive width, has both
        /// Start and End, and maps to a positive scaled width. The frame is inset by half the
        /// border thickness so the centred stroke stays inside the item. Example: width 100,
        /// thickness 2 gives the rectangle (1, 1, 98, h-2), never narrower or shorter than 3.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (_itemData != null)
            {
                var h = this.RenderSize.Height;
                var w = this.RenderSize.Width;

                if (h > 4
                    && w > 0)
                {
                    if (_itemData.Start != null)
                    {
                        if (_itemData.End != null)
                        {

                            double width = 0;
                            var row = ParentObject as TimelineRow;
                            if (row != null)
                            {
                                width = row.ParentRows.ScaleTimespan(_itemData.End.Value - _itemData.Start.Value);
                            }
                            else
                            {
                                // For an item in a nested timeline, the time scale comes from the
                                // row that holds the nested timeline's own parent item.
                                var timeline = ParentObject as NestedTimeline;
                                if (timeline != null)
                                {
                                    var trow = timeline.ParentItem.ParentObject as TimelineRow;
                                    if (trow != null)
                                    {
                                        width = trow.ParentRows.ScaleTimespan(_itemData.End.Value - _itemData.Start.Value);
                                    }
                                }
                            }

                            if (width > 0)
                            {
                                var rect = new Rect(
                                    this.SelectedBorderThickness / 2,
                                    this.SelectedBorderThickness / 2,
                                    Math.Max(3, width - this.SelectedBorderThickness),
                                    Math.Max(3, h - this.SelectedBorderThickness));

                                // A selected item is filled with Background and outlined with the
                                // selection pen. While it is moving, the pen is dotted by default
                                // and MovingBackground, when set, replaces the fill. An unselected
                                // item gets a transparent fill and a BorderBrush outline whose
                                // width is the top border thickness.
                                if (this.IsSelected)
                                {
                                    Brush bg = this.Background;
                                    Pen pen = null;

                                    if (IsMoving)
                                    {
                                        pen = new Pen(this.MovingBorderBrush ?? SelectedBorderBrush, MovingBorderThickness ?? SelectedBorderThickness);
                                        pen.DashStyle = this.MovingBorderDashStyle;
                                        if (this.MovingBackground != null)
                                        {
                                            bg = this.MovingBackground;
                                        }
                                    }
                                    else 
                                    {
                                        pen = new Pen(this.SelectedBorderBrush, this.SelectedBorderThickness);
                                    }
                                    dc.DrawRectangle(bg, pen, rect);

                                }
                                else
                                {
                                    dc.DrawRectangle(Brushes.Transparent, new Pen(this.BorderBrush, this.BorderThickness.Top), rect);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This hides the base Arrange, so it runs only when the caller holds a TimelineItem
        /// reference. When the item starts left of the visible origin (rect.X &lt; 0), the content
        /// is shifted right to start at the visible edge. Example: X=-40, width 200, thickness 2
        /// places the content at x=40 with width max(3, 200-40-2) = 158 and height rect.Height-4.
        /// </summary>
        public new void Arrange(Rect rect)
        {
            base.Arrange(rect);
            if (rect.X < 0)
            {
                if (this.Content != null)
                {
                    var content = this.Content;
                    if (content != null)
                    {
                        content.Arrange(new Rect(-rect.X, SelectedBorderThickness, Math.Max(3, rect.Width + rect.X - SelectedBorderThickness), Math.Max(3, rect.Height - 2 * SelectedBorderThickness)));
                    }
                }
            }
            else if (this.Content != null)
            {
                var content = this.Content;
                if (content != null)
                {
                    content.Arrange(new Rect(SelectedBorderThickness, SelectedBorderThickness, Math.Max(3, rect.Width - 2 * SelectedBorderThickness), Math.Max(3, rect.Height - 2 * SelectedBorderThickness)));
                }
            }

            // The inner items always span the full width inside the border, whatever X is, so the
            // span bars keep their time positions while the content shifts.
            _InnerItems.Arrange(new Rect(SelectedBorderThickness, SelectedBorderThickness, Math.Max(3, rect.Width - 2 * SelectedBorderThickness), Math.Max(3, rect.Height - 2 * SelectedBorderThickness)));
        }

        /// <summary>
        /// Returns the bounds unchanged; the children are positioned by the public Arrange instead.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return arrangeBounds;
        }

        /// <summary>
        /// The row is the direct TimelineRow parent or, in a nested timeline, the row of that
        /// timeline's parent item. Example: a span that scales to 120 pixels, ItemHeight 30 and
        /// thickness 2 measures the children at 116x26 and reports 120x30. Without a row, data,
        /// start, end or positive width, the base measure is used.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            TimelineRow row = null;

            var r = this.ParentObject as TimelineRow;
            if (r != null)
            {
                row = r;
            }
            else
            {
                var timeline = this.ParentObject as NestedTimeline;
                if (timeline != null)
                {
                    var trow = timeline.ParentItem.ParentObject as TimelineRow;
                    if (trow != null)
                    {
                        row = trow;
                    }
                }
            }

            if (row != null
                && _itemData != null)
            {
                if (_itemData.Start != null)
                {
                    if (_itemData.End != null)
                    {
                        var width = row.ParentRows.ScaleTimespan(_itemData.End.Value - _itemData.Start.Value);
                        if (width > 0)
                        {
                            var newSize = new Size(Math.Max(3, width - 2 * SelectedBorderThickness), row.ParentRows.Manager.ItemHeight - 2 * SelectedBorderThickness);

                            if (this.Content != null)
                            {
                                var content = this.Content;
                                if (content != null)
                                {
                                    content.Measure(newSize);
                                }
                            }

                            _InnerItems.Measure(newSize);

                            return new Size(width, row.ParentRows.Manager.ItemHeight);
                        }
                    }
                }
            }
            return base.MeasureOverride(constraint);
        }
    }
}
