/*
 * A modal dialog for choosing a zoom range. OK is allowed only while no element in the logical
 * tree under the command's sender has a validation error, and Cancel closes it with false.
 * ZoomDataContext holds the range and clamps start and end into the minDate–maxDate bounds while
 * keeping at least minDuration between them. SetMinMax must run before any date is set, since the
 * bounds otherwise stay at DateTime.MinValue and zero. It also carries Y-axis and Rta axis
 * settings, which DefaultY and DefaultRta load from stored settings.
 */
using System;
using System.Linq;

using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataExplorer.Properties;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for ZoomWindow.xaml
    /// </summary>
    public partial class ZoomWindow : Window
    {
        public ZoomWindow()
        {
            InitializeComponent();
        }

        void cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        void ApplyCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = AreAllChildrenBindingsValid(sender as DependencyObject);
        }

        /// <summary>
        /// Walks the logical tree depth-first; All stops at the first child with an error, and
        /// children that are not DependencyObjects, such as plain strings, are skipped by OfType.
        /// </summary>
        bool AreAllChildrenBindingsValid(DependencyObject parent)
            => !Validation.GetHasError(parent) && LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>().All(AreAllChildrenBindingsValid);

        void ApplyExecuteHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus to OK first makes the edited box lose focus, so a binding that updates
            // on lost focus commits and validates before the check below.
            btnOk.Focus();
            if (!AreAllChildrenBindingsValid(sender as DependencyObject)) return;
            DialogResult = true;
        }
    }

    public class ZoomDataContext : ObservableModel
    {
        public void SetMinMax(DateTime min, DateTime max, TimeSpan minDuration)
        { 
            minDate = min;
            maxDate = max;
            this.minDuration = minDuration;
        }

        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                // Example: minDate 10:00, minDuration 1h, end 10:30, start set to 9:00 gives start
                // 10:00; the gap of 30m is too short, so end becomes 11:00, and if maxDate is
                // 10:45, end is 10:45 and start is pushed back to 9:45.
                _startDate = value < minDate ? minDate : value;
                if(_endDate - _startDate < minDuration)
                {
                    _endDate = _startDate + minDuration;
                    if (_endDate > maxDate)
                    {
                        _endDate = maxDate;
                        _startDate = _endDate - minDuration;
                    }
                }
                // All three are raised because the clamping above may have moved either end.
                OnPropertyChanged(nameof(StartDate));
                OnPropertyChanged(nameof(EndDate));
                OnPropertyChanged(nameof(Duration));
            }
        }

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                // Mirrors StartDate: when the gap is too short, start moves back instead, and if
                // that passes minDate the range is rebuilt forward from minDate.
                _endDate = value > maxDate ? maxDate : value;
                if (_endDate - _startDate < minDuration)
                {
                    _startDate = _endDate - minDuration;
                    if (_startDate < minDate)
                    {
                        _startDate = minDate;
                        _endDate = _startDate + minDuration;
                    }
                }
                OnPropertyChanged(nameof(StartDate));
                OnPropertyChanged(nameof(EndDate));
                OnPropertyChanged(nameof(Duration));
            }
        }

        public TimeSpan Duration
        {
            get => EndDate.Subtract(StartDate); 
            set
            {
                // Keeps the start fixed and sets the end; a duration of 30m with minDuration 1h
                // gives end = start + 1h, and the EndDate setter may still shift start if maxDate
                // is hit.
                var start = StartDate;
                EndDate = start.Add(value < minDuration ? minDuration : value);
            }
        }

        public bool YAuto { get => _yAuto; set { _yAuto = value; OnPropertyChanged(nameof(YAuto)); } }

        public double YManualMin { get => _yManualMin; set { _yManualMin = value;  OnPropertyChanged(nameof(YManualMin)); } }

        public double YManualMax { get => _yManualMax; set { _yManualMax = value; OnPropertyChanged(nameof(YManualMax)); } }

        public void DefaultY()
        {
            // The manual limits are loaded only when auto is off; otherwise the previous manual
            // values stay.
            YAuto = Settings.Default.YAuto;
            if (!YAuto)
            {
                YManualMin = Settings.Default.YManualMin;
                YManualMax = Settings.Default.YManualMax;
            }
        }

        public void DefaultRta()
        {
            RtaAuto = Settings.Default.RtaAuto;
            if (!RtaAuto)
            {
                RtaManualMin = Settings.Default.RtaManualMin;
                RtaManualMax = Settings.Default.RtaManualMax;
            }
        }

        public bool ShowRta { get => _showRta; set { _showRta = value; OnPropertyChanged(nameof(ShowRta)); } }

        public bool RtaAuto { get => _rtaAuto; set { _rtaAuto = value; OnPropertyChanged(nameof(RtaAuto)); } }

        public double RtaManualMin { get => _rtaManualMin; set { _rtaManualMin = value; OnPropertyChanged(nameof(RtaManualMin)); } }

        public double RtaManualMax { get => _rtaManualMax; set { _rtaManualMax = value; OnPropertyChanged(nameof(RtaManualMax)); } }

        public ZoomDataContext()
        {
            // Rta is shown by default, while every other flag starts false.
            _showRta = true;
        }

        /// <summary>
        /// Bounds set by SetMinMax and read only by the date setters.
        /// </summary>
        DateTime minDate;
        DateTime maxDate;
        TimeSpan minDuration;
        DateTime _startDate;
        DateTime _endDate;
        bool _yAuto;
        double _yManualMin;
        double _yManualMax;
        bool _showRta;
        bool _rtaAuto;
        double _rtaManualMin;
        double _rtaManualMax;
    }
}
