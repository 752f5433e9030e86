/*
 * Draws the inner spans of a timeline item as short bars along the item's bottom edge. The owning
 * TimelineItem sets ParentItem, then measures and arranges this control inside its selection
 * border. At render time the control reaches the TimelineRow through ParentItem and uses the row's
 * ParentRows scale to turn each span's start and end times into pixel positions measured from the
 * item's own start. It takes no input and clips to its bounds, so any part of a span outside the
 * item is cut off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OBMENO.Controls.TimelineControls
{
    public class TimelineInnerItems : Control
    {
        static TimelineInnerItems()
        {
            // HeightScale is the share of this control's height that each span bar fills; with the
            // default 0.2, a control 50 pixels high draws bars 10 pixels high.
            HeightScaleProperty = DependencyProperty.Register("HeightScale", typeof(double), typeof(TimelineInnerItems),
                new PropertyMetadata(0.2));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimelineInnerItems), new FrameworkPropertyMetadata(typeof(TimelineInnerItems)));
        }

        public static readonly DependencyProperty HeightScaleProperty;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        public double HeightScale
        {
            get { return (double)GetValue(HeightScaleProperty); }
            set { SetValue(HeightScaleProperty, value); }
        }

        internal TimelineItem ParentItem { get; set; }

        public TimelineInnerItems()
        {
            // It is neither focusable nor hit-testable, so input goes to what lies beneath.
            // Clipping keeps spans that reach past the item's edges inside it. The red background
            // and black one-pixel border are local values, so they take precedence over style
            // setters; OnRender uses them as the fill and outline of each span bar.
            this.Focusable = false;
            this.IsHitTestVisible = false;
            this.ClipToBounds = true;
            Background = Brushes.Red;
            BorderBrush = Brushes.Black;
            BorderThickness = new Thickness(1);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return base.ArrangeOverride(arrangeBounds);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return base.MeasureOverride(constraint);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (ParentItem != null)
            {
                var row = ParentItem.ParentObject as TimelineRow;
                if (row != null)
                {
                    var itemDataItem = ParentItem.ItemData;
                    if (itemDataItem != null)
                    {
                        var innerSpans = itemDataItem.InnerSpans;
                        if (innerSpans != null)
                        {
                            // Pixel position of the item's start. Each span is drawn relative to
                            // it, so the bars line up with the item's own coordinate space.
                            var itemLeft = row.ParentRows.ScaleTime(ParentItem.ItemData.Start.Value);

                            var h = this.RenderSize.Height;
                            var w = this.RenderSize.Width;

                            var bh = h * HeightScale;

                            foreach (var span in innerSpans)
                            {
                                // Example: the item starts at scaled x=100, a span covers x=130 to
                                // x=160, and SelectedBorderThickness is 2. Then left = 130-100-1 =
                                // 29 and right = 59, so the bar is 30 pixels wide, shifted left by
                                // half the selection border.
                                var left = row.ParentRows.ScaleTime(span.Start) - itemLeft - (this.ParentItem.SelectedBorderThickness / 2);
                                var right = row.ParentRows.ScaleTime(span.End) - itemLeft - (this.ParentItem.SelectedBorderThickness / 2);

                                // The bar sits on the bottom edge (y = h - bh). Only the top
                                // border thickness sets the outline width, and no outline is drawn
                                // when it is 0.
                                dc.DrawRectangle(
                                    this.Background,
                                    BorderThickness.Top > 0 ? new Pen(BorderBrush, BorderThickness.Top) : null,
                                    new Rect(left, h - bh, right - left, bh));
                            }
                        }
                    }
                }
            }
        }
    }
}
