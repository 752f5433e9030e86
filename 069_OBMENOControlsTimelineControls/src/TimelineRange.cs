/*
 * A control that shows templated content for a time range on a timeline row, tall enough to cover
 * all of the row's sub-rows. The host sets ParentRow and RangeData; the RangeData setter
 * subscribes to PropertyChanged and copies Length and Data into read-only dependency properties.
 * Setting the data item, template or selector calls LoadContent, which builds the content and
 * registers it as the control's only visual child. MeasureOverride sizes the control from the
 * scaled range length and the row height, and the public Arrange places the content inside it. The
 * control draws nothing itself.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;

namespace OBMENO.Controls.TimelineControls
{
    [DebuggerDisplay("Start={Start}, End={End}, Length={Length}")]
    public class TimelineRange : Control
    {
        static TimelineRange()
        {
            // DataItem can only be set inside this class. Changing it reloads the content so a
            // selector can choose a template for the new data.
            DataItemPropertyKey = DependencyProperty.RegisterReadOnly("DataItem", typeof(object), typeof(TimelineRange),
                new PropertyMetadata(null, delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    (o as TimelineRange).LoadContent();
                }));
            ContentTemplateProperty = DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(TimelineRange),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    (o as TimelineRange).LoadContent();
                }));
            ContentTemplateSelectorProperty = DependencyProperty.Register("ContentTemplateSelector", typeof(DataTemplateSelector), typeof(TimelineRange),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    (o as TimelineRange).LoadContent();
                }));
            LengthPropertyKey = DependencyProperty.RegisterReadOnly("Length", typeof(TimeSpan), typeof(TimelineRange),
                new PropertyMetadata(new TimeSpan()));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimelineRange), new FrameworkPropertyMetadata(typeof(TimelineRange)));
        }

        private static readonly DependencyPropertyKey DataItemPropertyKey;

        public static readonly DependencyProperty ContentTemplateProperty;
        public static readonly DependencyProperty ContentTemplateSelectorProperty;
        private static readonly DependencyPropertyKey LengthPropertyKey;

        private FrameworkElement _content;
        /// <summary>
        /// Holds the template the selector returned last time, so the content is rebuilt only when
        /// a different, non-null template is selected.
        /// </summary>
        private DataTemplate _lastTemplate = null;

        public object DataItem
        {
            get { return GetValue(DataItemPropertyKey.DependencyProperty); }
            private set { SetValue(DataItemPropertyKey, value); }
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

        internal FrameworkElement Content
        {
            get { return _content; }
        }

        /// <summary>
        /// Unlike TimelineItem, this method registers the content as a visual child. The old
        /// content is removed before the new one is added, so at most one child is registered. With
        /// only ContentTemplate, the content is built once and a later template change does not
        /// replace it.
        /// </summary>
        internal void LoadContent()
        {
            if (ContentTemplateSelector != null)
            {
                var template = ContentTemplateSelector.SelectTemplate(DataItem, this);
                if (template != _lastTemplate && template != null)
                {
                    if (_content != null)
                    {
                        RemoveVisualChild(_content);
                    }
                    _content = (FrameworkElement)template.LoadContent();
                    AddVisualChild(_content);
                    _content.DataContext = this;
                    _content.InvalidateVisual();
                    _lastTemplate = template;
                }
            }
            else if (ContentTemplate != null && _content == null)
            {
                _content = (FrameworkElement)ContentTemplate.LoadContent();
                AddVisualChild(_content);
                _content.DataContext = this;
                _content.InvalidateVisual();
            }
            // Redraws the range after every call, even when the content was kept.
            this.InvalidateVisual();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            LoadContent();
        }

        protected override int VisualChildrenCount
        {
            get
            {
                // Only the templated content is a child, and only once it has been loaded.
                return _content != null ? 1 : 0;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            // The index is not checked: any index returns the content, and the method throws only
            // when there is no content.
            if (_content == null)
            {
                throw new ArgumentOutOfRangeException();
            }
            return _content;
        }

        internal TimelineRow ParentRow { get; set; }

        public TimelineRange()
        {
            // The range ignores mouse hits, so input goes to the controls beneath it.
            this.IsHitTestVisible = false;
        }

        internal RangeData RangeData
        {
            get { return _rangeData; }
            // Replacing the data detaches the old handler and clears DataItem first, so assigning
            // null leaves DataItem null. Length keeps its last value when the new data is null.
            set
            {
                if (_rangeData != null)
                {
                    _rangeData.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_itemData_PropertyChanged);
                    this.DataItem = null;
                }
                _rangeData = value;
                if (_rangeData != null)
                {
                    _rangeData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_itemData_PropertyChanged);
                    this.Length = _rangeData.Length;
                    DataItem = _rangeData.Data;
                }
            }
        }

        private RangeData _rangeData;

        /// <summary>
        /// Only Length and Data are mirrored; other property changes are ignored.
        /// </summary>
        void _itemData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Length")
            {
                this.Length = _rangeData.Length;
            }
            else if (e.PropertyName == "Data")
            {
                DataItem = _rangeData.Data;
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
        }

        public new void Arrange(Rect rect)
        {
            base.Arrange(rect);
            if (this.Content != null)
            {
                var content = this.Content;
                if (content != null)
                {
                    // The content starts at the range's origin at full width, with its height
                    // reduced by 2 pixels and never below 3.
                    content.Arrange(new Rect(0, 0, rect.Width, Math.Max(3, rect.Height - 2)));
                }
            }
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return arrangeBounds;
        }

        /// <summary>
        /// The width is the scaled range length with no border inset. The height covers every
        /// sub-row plus the manager's extra range height, minus 2. Example: ItemHeight 30, RowCount
        /// 3 and ExtraRangeHeight 10 give a height of 98. Without a row, data, start, end or
        /// positive width, the base measure is used.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {

            if (ParentRow != null
                && _rangeData != null)
            {
                if (_rangeData.Start != null)
                {
                    if (_rangeData.End != null)
                    {
                        var width = ParentRow.ParentRows.ScaleTimespan(_rangeData.End.Value - _rangeData.Start.Value);
                        if (width > 0)
                        {
                            var newSize = new Size(width, ParentRow.ParentRows.Manager.ItemHeight * ParentRow.RowData.RowCount + ParentRow.ParentRows.Manager.ExtraRangeHeight - 2);

                            if (this.Content != null)
                            {
                                var content = this.Content;
                                if (content != null)
                                {
                                    content.Measure(newSize);
                                }
                            }

                            return newSize;
                        }
                    }
                }
            }
            return base.MeasureOverride(constraint);
        }
    }
}
