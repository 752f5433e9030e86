using LightningChartLib.WPF.Charting.SeriesXY;
using Infragistics.Windows.DataPresenter;
using DataExplorer.DAL;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.ComponentModel;

namespace DataExplorer
{
    public partial class MainView : UserControl, IDisposable
    {
        bool IsBandOver(Band b)
        {
            // Hidden bands never count as hit. The position is truncated to whole pixels.
            return b.Visible && b.Title.IsPositionOver((int)newMarkerClickPoint.X, (int)newMarkerClickPoint.Y, true);
        }

        bool IsSeriesOver(BarSeries b)
        {
            // A series counts as over when its fill colour equals cursorBarColor.
            return b.Fill.Color == cursorBarColor;
        }

        private enum Side
        {
            Right = 0,
            Left = 1,
        }
    }

#if DUPLICATE_MEMBER // repeats of MyGrid.cs, MyCheckBox.cs, MyMenuItem.cs and ShowCursorUnlockConverter.cs, which are built
    public class MyGrid : Grid
    {
        public static readonly DependencyProperty Show3rdRowProperty
            = DependencyProperty.Register("Show3rdRow", typeof(bool), typeof(MyGrid), new UIPropertyMetadata(false, OnShow3rdRowDependencyPropertyChanged));

        public static readonly DependencyProperty Show2ndRowProperty
            = DependencyProperty.Register("Show2ndRow", typeof(bool), typeof(MyGrid), new UIPropertyMetadata(true, OnShow2ndRowDependencyPropertyChanged));

        private GridLength _row4Height = new GridLength(1, GridUnitType.Star);

        private readonly GridLength _gridLength0 = new GridLength(3);

        private readonly GridLength _zeroGridLength = new GridLength(0);

        private readonly GridLength _auto32GridLength = new GridLength(32, GridUnitType.Pixel);

        private readonly DependencyPropertyDescriptor _row4HeightProp = DependencyPropertyDescriptor.FromProperty(RowDefinition.HeightProperty, typeof(RowDefinition));

        private EventHandler Row3ValueChangedEventHandler;

        private bool _leaveRatio;

        public MyGrid()
        {
            _leaveRatio = true;
        }

        public bool Show3rdRow
        {
            set
            {
                SetValue(Show3rdRowProperty, value);
            }

            get
            {
                return (bool)GetValue(Show3rdRowProperty);
            }
        }

        public bool Show2ndRow
        {
            set
            {
                SetValue(Show2ndRowProperty, value);
            }

            get
            {
                return (bool)GetValue(Show2ndRowProperty);
            }
        }

        private static void OnShow2ndRowDependencyPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var grid = obj as MyGrid;
            if (grid == null || !(e.NewValue is bool))
            {
                return;
            }

            grid.ShowHide2ndRow((bool)e.NewValue);
        }

        private static void OnShow3rdRowDependencyPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var grid = obj as MyGrid;
                if (grid == null || !(e.NewValue is bool))
                {
                    return;
                }

            // Show3rdRow already holds the new value here, so the minimums match the new state.
            ResetRowSizes(grid);

            grid.ShowHide3rdRow((bool)e.NewValue);
        }

        public void ShowHide3rdRow(bool show)
        {
            if (RowDefinitions.Count < 3)
            {
                return;
            }

            if (show)
            {
                RowDefinitions[3].Height = _gridLength0;
                RowDefinitions[4].Height = _row4Height;
                // The handler is attached only after the height is restored, so that restoring
                // does not raise the event.
                _row4HeightProp.AddValueChanged(RowDefinitions[4], OnRow4HeightPropChange);
            }
            else
            {
                // The handler is detached before zeroing, so that hiding raises no
                // Row3ValueChanged. The current height is saved so that showing restores it.
                _row4HeightProp.RemoveValueChanged(RowDefinitions[4], OnRow4HeightPropChange);
                _row4Height = RowDefinitions[4].Height;
                RowDefinitions[3].Height = _zeroGridLength;
                RowDefinitions[4].Height = _zeroGridLength;
            }
        }

        /// <summary>
        /// Raised when row 4's height changes, except during SetChartRatio.
        /// </summary>
        private void OnRow4HeightPropChange(object sender, EventArgs e)
        {
            if (_leaveRatio && Row3ValueChangedEventHandler != null)
            {
                Row3ValueChangedEventHandler(this, new EventArgs());
            }
        }

        public event EventHandler Row3ValueChanged
        {
            add
            {
                Row3ValueChangedEventHandler = (EventHandler)Delegate.Combine(Row3ValueChangedEventHandler, value);
            }

            remove
            {
                Row3ValueChangedEventHandler = (EventHandler)Delegate.Remove(Row3ValueChangedEventHandler, value);
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo info)
        {
            // The minimum heights are pixel values, so they are recomputed on every resize.
            ResetRowSizes(this);
            base.OnRenderSizeChanged(info);
        }

        private static void ResetRowSizes(MyGrid grid)
        {
            // Skipped before the grid has a laid-out height, because the minimums are derived from
            // ActualHeight.
            if (grid.ActualHeight == 0)
            {
                return;
            }

            if (grid.Show3rdRow)
            {
                // Rows 2 and 4 each get a minimum of one eleventh of the height left after rows 0,
                // 1 and 3. For example, 600 high with rows of 50, 32 and 3 gives (600 - 85) / 11 ≈
                // 46.8 pixels each.
                var value = (grid.ActualHeight - grid.RowDefinitions[0].Height.Value - grid.RowDefinitions[1].Height.Value - grid.RowDefinitions[3].Height.Value) / 11;
                grid.RowDefinitions[2].MinHeight = value;
                grid.RowDefinitions[4].MinHeight = value;
            }
            else
            {
                grid.RowDefinitions[2].MinHeight = 0;
                grid.RowDefinitions[4].MinHeight = 0;
            }
        }

        public void ShowHide2ndRow(bool show)
        {
            if (RowDefinitions.Count < 2)
            {
                return;
            }

            if (show)
            {
                RowDefinitions[1].Height = _auto32GridLength;
            }
            else
            {
                RowDefinitions[1].Height = _zeroGridLength;
            }
        }

        public void SetChartRatio(double ratio)
        {
            RowDefinitions[2].Height = new GridLength(double.IsInfinity(ratio) ? 1 : ratio, GridUnitType.Star);
            // An infinite ratio gives the whole space to row 2 (1* against 0*). Otherwise row 4
            // stays at 1* and row 2 carries the ratio.
            _row4Height = new GridLength(double.IsInfinity(ratio) ? 0 : 1, GridUnitType.Star);
            // While row 4 is hidden, only the stored height changes, and it is applied on the next
            // show.
            if (RowDefinitions[4].Height != _zeroGridLength)
            {
                // This suppresses Row3ValueChanged so that a programmatic height change is not
                // reported as a user change.
                _leaveRatio = false;
                RowDefinitions[4].Height = _row4Height;
                _leaveRatio = true;
            }
        }

        public double GetChartsRatio()
        {
            // When row 4 is hidden, the stored height is used. For example, 2* over 1* gives 2. A
            // stored 0* gives infinity, which matches the input that SetChartRatio accepts.
            return RowDefinitions[2].Height.Value / (Show3rdRow ? RowDefinitions[4].Height.Value : _row4Height.Value);
        }
    }

    public class MyCheckBox : CheckBox
    {
        protected override void OnToggle()
        {
            // Indeterminate goes to unchecked, so toggling never reaches the null state.
            if (IsChecked == true)
            {
                IsChecked = false;
            }
            else if (IsChecked == false)
            {
                IsChecked = true;
            }
            else
            {
                IsChecked = false;
            }
        }
    }

    public class MyMenuItem : MenuItem
    {
        /// <summary>
        /// A circle of radius 4 centred at (5, 5) fills a 10 by 10 box with a 1-unit margin.
        /// </summary>
        private static readonly EllipseGeometry GlyphGeometry =
            new EllipseGeometry
            {
                RadiusX = 4,
                RadiusY = 4,
                Center = new Point(5, 5),
            };

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Custom glyph
            var path = GetTemplateChild("Glyph") as System.Windows.Shapes.Path ?? GetTemplateChild("GlyphPanel") as System.Windows.Shapes.Path;
            if (path != null)
            {
                path.Data = GlyphGeometry;
            }
        }
    }

    public sealed class ShowCursorUnlockConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A wrong value count keeps the current target value instead of collapsing it.
            if (values == null) return Binding.DoNothing;
            if (values.Count() != 2) return Binding.DoNothing;
            try
            {
                var v1 = (bool)values[0];
                var v2 = (bool)values[1];
                // Visible only when the first value is true and the second is false.
                return v1 && !v2 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
#endif

    internal class MarkerTypeGroupByComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            var first = x as GroupByRecord;
            // Anything that is not a GroupByRecord with a MarkerTypeRow value compares as equal.
            if (first == null) return 0;
            var second = y as GroupByRecord;
            if (second == null) return 0;
            var firstmtr = first.Value as MarkerTypeRow;
            var seconmtr = second.Value as MarkerTypeRow;
            if (firstmtr == null) return 0;
            return firstmtr.CompareTo(seconmtr);
        }
    }
}
