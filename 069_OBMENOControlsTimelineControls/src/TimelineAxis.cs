/*
 * Draws the header scale of a timeline: week bands with week numbers, month names, day labels with
 * day lines, hour lines when zoomed far enough, and markers for the current time and the mouse. It
 * reads the visible range from the shared DataManager assigned through Manager and converts
 * between times and pixels with the TimelineBase helpers. Wheel zooming and middle-button dragging
 * change the range only through Manager.MoveGrid, and the manager's change notifications then
 * cause a redraw. Manager must be assigned before rendering or mouse input, since those paths use
 * it without a null check.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace OBMENO.Controls.TimelineControls
{
    public class TimelineAxis : TimelineBase
    {
        #region Properties
        public Brush WeekBackgroundBrush
        {
            get { return (Brush)GetValue(WeekBackgroundBrushProperty); }
            set { SetValue(WeekBackgroundBrushProperty, value); }
        }

        public Brush WeekNumberBrush
        {
            get { return (Brush)GetValue(WeekNumberBrushProperty); }
            set { SetValue(WeekNumberBrushProperty, value); }
        }

        public double WeekNumberFontSize
        {
            get { return (double)GetValue(WeekNumberFontSizeProperty); }
            set { SetValue(WeekNumberFontSizeProperty, value); }
        }

        public Brush DayLineStroke
        {
            get { return (Brush)GetValue(DayLineStrokeProperty); }
            set { SetValue(DayLineStrokeProperty, value); }
        }

        public double DayLineStrokeThickness
        {
            get { return (double)GetValue(DayLineStrokeThicknessProperty); }
            set { SetValue(DayLineStrokeThicknessProperty, value); }
        }

        public Brush HourLineStroke
        {
            get { return (Brush)GetValue(HourLineStrokeProperty); }
            set { SetValue(HourLineStrokeProperty, value); }
        }

        public double HourLineStrokeThickness
        {
            get { return (double)GetValue(HourLineStrokeThicknessProperty); }
            set { SetValue(HourLineStrokeThicknessProperty, value); }
        }

        public double HourFontSize
        {
            get { return (double)GetValue(HourFontSizeProperty); }
            set { SetValue(HourFontSizeProperty, value); }
        }

        /// <summary>
        /// Setting this also fills the _dataManager field read by the TimelineBase scale helpers,
        /// and subscribes to PropertyChanged so range and mouse changes trigger a redraw.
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

        private void _dataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three property names cause a redraw; any other manager change leaves the
            // axis as drawn.
            if (e.PropertyName == "TimelineMaximum" || e.PropertyName == "TimelineMinimum" || e.PropertyName == "MousePosition")
                InvalidateVisual();
        }



        #endregion

        #region Dependency Properties
        /// <summary>
        /// The default is null, which DrawRectangle treats as no fill, so week bands stay invisible
        /// unless a brush is set.
        /// </summary>
        public static readonly DependencyProperty WeekBackgroundBrushProperty =
            DependencyProperty.Register("WeekBackgroundBrush", typeof(Brush), typeof(TimelineAxis), new PropertyMetadata(null));

        public static readonly DependencyProperty WeekNumberBrushProperty =
            DependencyProperty.Register("WeekNumberBrush", typeof(Brush), typeof(TimelineAxis), new PropertyMetadata(Brushes.White));

        public static readonly DependencyProperty WeekNumberFontSizeProperty =
            DependencyProperty.Register("WeekNumberFontSize", typeof(double), typeof(TimelineAxis), new PropertyMetadata(20.0));

        public static readonly DependencyProperty DayLineStrokeProperty =
            DependencyProperty.Register("DayLineStroke", typeof(Brush), typeof(TimelineAxis), new PropertyMetadata(Brushes.LightSteelBlue));

        public static readonly DependencyProperty DayLineStrokeThicknessProperty =
            DependencyProperty.Register("DayLineStrokeThickness", typeof(double), typeof(TimelineAxis), new PropertyMetadata((double)1));

        public static readonly DependencyProperty HourLineStrokeProperty =
            DependencyProperty.Register("HourLineStroke", typeof(Brush), typeof(TimelineAxis), new PropertyMetadata(Brushes.Green));

        public static readonly DependencyProperty HourLineStrokeThicknessProperty =
            DependencyProperty.Register("HourLineStrokeThickness", typeof(double), typeof(TimelineAxis), new PropertyMetadata((double)1));

        public static readonly DependencyProperty HourFontSizeProperty =
            DependencyProperty.Register("HourFontSize", typeof(double), typeof(TimelineAxis), new PropertyMetadata((double)10));
        #endregion

        #region Constructor
        public TimelineAxis()
        {
            Focusable = false;
            // Clipping cuts off drawing that starts left of the control, such as the band and
            // lines for the Monday before TimelineMinimum.
            ClipToBounds = true;
        }
        #endregion

        #region Events

        /// <summary>
        /// Zooms around the cursor: the time under the mouse keeps its x position while the visible
        /// span shrinks or grows by one thirtieth per 100 wheel units.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            Point pos = e.GetPosition(this);
            DateTime posTime = ScaleScreen(pos.X);
            TimeSpan origTS = Manager.TimelineMaximum - Manager.TimelineMinimum;
            // Delta and 100 are integers, so the quotient truncates: a standard notch of 120 gives
            // 1, and a delta smaller than 100 in size gives no change. For a 30-day span
            // (2,592,000 s), one forward notch subtracts 86,400 s and leaves 29 days.
            double ScaleFactor = -e.Delta / 100 * (origTS.TotalSeconds / 30);

            double newTS = origTS.TotalSeconds + ScaleFactor;

            // The new span is clamped between 129,600 s (36 hours) and 15,552,000 s (180 days).
            if (newTS < 60 * 60 * 36)//1.5 Days
            {
                newTS = 60 * 60 * 36;
            }

            if (newTS > 60 * 60 * 24 * 30 * 6)//6 Months
            {
                newTS = 60 * 60 * 24 * 30 * 6;
            }
            
            // The new start lies pos.X/ActualWidth of the new span before posTime, and the end
            // lies the rest after it. With the mouse at 250 of 1000 px and a 29-day span, 7.25
            // days stay left of the cursor and 21.75 days stay right.
            Manager.MoveGrid(posTime.Subtract(TimeSpan.FromSeconds((newTS * (pos.X)) / ActualWidth)), posTime.Add(TimeSpan.FromSeconds(newTS * (ActualWidth - pos.X) / ActualWidth)));
            Manager.FixViewTimeSpanTo = null;
            
            // Marking the preview handled keeps the bubbling wheel event from reaching ancestors
            // such as a scroll viewer.
            e.Handled = true;
        }


        /// <summary>
        /// mouseX is the pixel x of the last processed drag position, and leftDown tells whether a
        /// drag is in progress; only the middle button sets leftDown.
        /// </summary>
        double mouseX;
        bool leftDown;

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Middle)
            {
                Point pos = e.GetPosition(this);
                mouseX = pos.X;
                leftDown = true;
                // Capturing keeps move and up events arriving even when the pointer leaves the
                // control during the drag.
                CaptureMouse();
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Middle)
            {
                leftDown = false;
                ReleaseMouseCapture();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point elementPosition = e.GetPosition(this);
            // This runs on every move, dragged or not; the PropertyChanged handler above redraws
            // on a MousePosition change.
            Manager.MousePosition = ScaleScreen(elementPosition.X);
            if (leftDown)
            {
                // Only the pixel change since the last move is converted, and mouseX is reset
                // afterwards, so each move shifts the range by its own increment.
                double deltaX = elementPosition.X - mouseX;
                Manager.MoveGrid(ScaleScreenLen(deltaX));
                mouseX = elementPosition.X;
            }
        }


        #endregion

        #region Rendering
        protected override void OnRender(DrawingContext dc)
        {
            double height = RenderSize.Height;
            double width = RenderSize.Width;
            
            base.OnRender(dc);

            // Drawing starts at midnight of the first visible day, stepped back to the Monday on
            // or before it, so week bands align on Mondays and may begin left of the control.
            DateTime current = new DateTime(Manager.TimelineMinimum.Year, Manager.TimelineMinimum.Month, Manager.TimelineMinimum.Day);
            while (current.DayOfWeek != DayOfWeek.Monday)
                current = current.Subtract(TimeSpan.FromDays(1));

            double OverallMaxheightOfWeek = 0;
            double OverallMaxheightOfMonth = 0;
            DateTime dateTime = current;
            // This is the width of one week in pixels; with 1000 px showing 10 days, a week is 700
            // px.
            var weekX = ScaleTimespan(TimeSpan.FromDays(7));
            while (dateTime < Manager.TimelineMaximum)
            {
                double x1 = ScaleTime(dateTime);
                dc.DrawRectangle(WeekBackgroundBrush, null, new Rect(x1, 0, weekX, height));
                // Passing the Thursday of the week with FirstFourDayWeek and Monday yields the ISO
                // 8601 week number. If the prefixed label is not narrower than the band, the bare
                // number is drawn instead, even if that still overflows.
                FormattedText ftWeek = CreateFT("KW" + CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dateTime.AddDays(3), CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString(), true, WeekNumberFontSize, WeekNumberBrush);
                if (ftWeek.Width < weekX)
                    dc.DrawText(ftWeek, new Point(x1 + 2, 0));
                else
                {
                    //Try again without "KW" for some space
                    ftWeek = CreateFT(CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dateTime.AddDays(3), CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString(), true, WeekNumberFontSize, WeekNumberBrush);
                    dc.DrawText(ftWeek, new Point(x1 + 2, 0));
                }
                
                dateTime = dateTime.AddDays(7);
                // Only the last label's height is kept; it becomes the y where day labels and day
                // lines begin, and it stays 0 if no week is drawn.
                OverallMaxheightOfWeek = ftWeek.Height;
            }
            dateTime = current;

            // Month labels start from the 1st of the month before current unless current is
            // already a 1st, so a month that began before the view still gets a label; January
            // wraps to December of the previous year.
            if (dateTime.Day > 1)
                dateTime=new DateTime(dateTime.Month==1?dateTime.Year-1:dateTime.Year, dateTime.Month == 1 ? 12 : dateTime.Month - 1, 1);
            //Write the month lines
            while (dateTime < Manager.TimelineMaximum)
            {
                double x1 = ScaleTime(dateTime);

                // Clamping places the label of a partly visible month at the left edge.
                if (x1 < 0)
                    x1 = 0;

                string displayText = dateTime.ToString("MMMM yyyy");

                FormattedText ft = CreateFT(displayText);
                dateTime = dateTime.AddMonths(1);
                // x2 is where the next month starts; the label is drawn only if it fits into the
                // visible part of the month between x1 and x2.
                double x2 = ScaleTime(dateTime);

                //Draw only when the text fits inside the current month.
                if (ft.Width < x2 - x1)
                    dc.DrawText(ft, new Point(x1, 0));

            }


            //Wite Days
            DateTime day = current;
            // How much of each day to write is chosen by comparing text widths with one day's
            // width. Full "ddd, d" labels are used when the day is wider than 1.5 times that text.
            // Otherwise plain numbers are used, then odd numbers except 31 once 1.5 times "30" no
            // longer fits, and nothing once "30" itself is wider than a day. Example: 40 px per
            // day, a 35 px full label and a 14 px "30" give plain numbers.
            bool D = true;//Days
            bool DS = false;//Days only every 2nd day
            bool DD = false;//Day with only Days written.
            FormattedText ft2 = CreateFT(day.ToString("ddd, d"));
            double FTHeight = OverallMaxheightOfWeek;
            double MaxLineStart = FTHeight;
            OverallMaxheightOfMonth = MaxLineStart;
            if (ft2.Width * 1.5 > ScaleTimespan(TimeSpan.FromDays(1)))
            {
                D = false;
                ft2 = CreateFT("30");
                if (ft2.Width * 1.5 > ScaleTimespan(TimeSpan.FromDays(1)))
                    DS = true;
                if (ft2.Width > ScaleTimespan(TimeSpan.FromDays(1)))
                    DD = true;
            }

            // When DD is set, the whole loop is skipped, so neither day labels nor day lines are
            // drawn.
            if (DD == false)
                while (day < Manager.TimelineMaximum)
                {
                    double x1 = ScaleTime(day);

                    string text = "";
                    if (DD == false)
                    {
                        if (D) text = day.ToString("ddd, d");
                        else if (!DS) text = day.Day.ToString();
                        else if (((day.Day & 1) != 0) && (day.Day != 31)) text = day.Day.ToString();

                        if (text != "")
                        {
                            FormattedText ft = CreateFT(text);
                            dc.DrawText(ft, new Point(x1, FTHeight));
                        }
                    }

                    // Day lines run from below the week row to the bottom edge.
                    dc.DrawLine(new Pen(DayLineStroke, DayLineStrokeThickness), new Point(x1, MaxLineStart), new Point(x1, height));
                    day = day.AddDays(1);
                }

            // Hour lines appear only when a day is wider than 35 * 13 = 455 px. Midnight is
            // skipped because its day line is already drawn, and every third hour gets a label
            // centered on its line.
            if (ScaleTimespan(TimeSpan.FromDays(1)) > 35 * 13)
            {
                DateTime time = current;
                while (time < Manager.TimelineMaximum)
                {
                    double x1 = ScaleTime(time);

                    if (time.Hour != 0)
                    {
                        if (time.Hour % 3 == 0)
                        {
                            ft2 = CreateFT(time.Hour.ToString(), null, HourFontSize);
                            dc.DrawText(ft2, new Point(
                                x1 - (ft2.Width / 2),
                                MaxLineStart));
                        }
                        // ft2 still holds the last formatted text, so each line starts below the
                        // latest hour label; before the first one, that is the text measured for
                        // the day labels.
                        dc.DrawLine(new Pen(HourLineStroke, HourLineStrokeThickness), new Point(x1, MaxLineStart + ft2.Height), new Point(x1, height));
                    }
                    time = time.AddHours(1);
                }
                ft2 = CreateFT("3", null, HourFontSize);
                // Adding the hour-label height moves the now and mouse markers below the hour
                // labels.
                OverallMaxheightOfMonth = OverallMaxheightOfMonth + ft2.Height;
            }

            // The red marker for now is drawn only when the current local time lies strictly
            // inside the visible range.
            if ((Manager.TimelineMinimum < DateTime.Now) && (Manager.TimelineMaximum > DateTime.Now))
            {
                double x1 = ScaleTime(DateTime.Now);
                dc.DrawLine(new Pen(Brushes.Red, 3), new Point(x1, OverallMaxheightOfMonth), new Point(x1, height));
            }

            double mouse = ScaleTime(Manager.MousePosition);
            // The mouse marker is drawn unconditionally; a position outside the range lands
            // outside the control and is clipped.
            dc.DrawLine(new Pen(Brushes.Black, 1), new Point(mouse, OverallMaxheightOfMonth), new Point(mouse, height));

        }

        #endregion

        #region Measuring

        /// <summary>
        /// The requested height is the bold week-label height plus one day-label height, and all
        /// available width is claimed.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            double height = 0;
            var ft = CreateFT("KW50", true, WeekNumberFontSize, WeekNumberBrush);
            height += ft.Height; //for weeks
            ft = CreateFT("Mon,31"); //for the days
            height += ft.Height;
            ft = CreateFT("12", null, HourFontSize);
            return new Size(constraint.Width, height);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return base.ArrangeOverride(arrangeBounds);
        }
        #endregion
    }
}
