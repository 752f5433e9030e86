using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DataExplorer.DAL;
using Parameters;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for MidsWindow.xaml
    /// </summary>
    public partial class MidsWindow
    {
        public IProgress<int> Progress;
        private CancellationTokenSource ts;

        public MidsWindow()
        {
            InitializeComponent();

            Progress = new Progress<int>(ProgressUpdate);
        }

        private void ProgressUpdate(int obj)
        {
            progressBarGliding.IsIndeterminate = false;
            progressBarGliding.Value = obj / (double)10;
            progressBarRtaMath.IsIndeterminate = false;
            progressBarRtaMath.Value = obj / (double)10;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            WpfUtilities.HideMinimizeAndMaximizeButtons(this);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOk_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = tabControl.IsValid(sender as DependencyObject); }

        private void btnOk_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            btnOk.Focus();

            if (!tabControl.IsValid(sender as DependencyObject))
                return;

            DialogResult = true;
        }

        private async void buttonCalculate_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            if (dataContext.Calculating)
            {
                ts.Cancel();
                return;
            }

            progressBarGliding.IsIndeterminate = true;
            progressBarGliding.Value = 0;
            progressBarRtaMath.IsIndeterminate = true;
            progressBarRtaMath.Value = 0;

            ts = new CancellationTokenSource();

            await Task.Run(() => dataContext.RecalculateMidsValuesOnDb(Progress, ts.Token), ts.Token);

            if (ts.IsCancellationRequested)
            {
                ts.Dispose();
                ts = null;
            }
            else
            {
                ts.Dispose();
                ts = null;
            }
        }

        private void MidsWindow_OnClosing(object sender, CancelEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            if (!dataContext.Calculating) 
                return;

            TaskDialog.ShowError(specificMessage: Properties.Resources.Text_PleaseCancelCalculationBeforeClosing, owner: this);
            e.Cancel = true;
        }


        #region Tab Gliding

        private void MenuItemCommon_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var settings = Properties.Settings.Default.BbMids.ToDictionary(keySelector: settingsMid => settingsMid.Name, elementSelector: settingsMid => settingsMid);
            var weighting = dataContext.GetSelectedBbWeighting();
            var reading = dataContext.GetBbSelectedReading();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.BbNotMath && !mid.IsNL))
            {
                if (!settings.ContainsKey(key: mid.Name) ||
                    weighting.All(predicate: f => f != mid.Name[1]) ||
                    reading.All(predicate: t => !dataContext.ReadingMatches(midRow: mid, readingType: t)))
                    continue;
                var settingsMid = settings[key: mid.Name];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }

        private void MenuItemCommon_Audit_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as MidWindowDataContext;
            if (dataContext is null)
                return;

            var weighting = dataContext.GetSelectedBbWeighting();
            var reading = dataContext.GetBbSelectedReading();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.BbNotMath && !mid.IsNL && mid.Dt))
            {
                if (weighting.Any(predicate: f => f == mid.Name[1])
                    && reading.Any(predicate: t => dataContext.ReadingMatches(midRow: mid, readingType: t)))
                {
                    mid.Visible = true;
                }
            }
        }

        private void MenuItemCommon_Clear_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as MidWindowDataContext;
            if (dataContext is null)
                return;

            var weighting = dataContext.GetSelectedBbWeighting();
            var reading = dataContext.GetBbSelectedReading();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.BbNotMath && !mid.IsNL && mid.Dt))
            {
                if (weighting.Any(predicate: f => f == mid.Name[1])
                    && reading.Any(predicate: t => dataContext.ReadingMatches(midRow: mid, readingType: t)))
                {
                    mid.Visible = false;
                }
            }
        }

        private void BbWeighting_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.BbWeightingFilterChange(
                columnIndex: Keyboard.IsKeyDown(key: Key.LeftShift) ||
                             Keyboard.IsKeyDown(key: Key.RightShift) ?
                                Grid.GetColumn(element: e.OriginalSource as UIElement) :
                                -1);
            (FindResource(resourceKey: "BbMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void BbReading_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.BbReadingFilterChange(
                columnIndex: Keyboard.IsKeyDown(key: Key.LeftShift) ||
                             Keyboard.IsKeyDown(key: Key.RightShift) ?
                             Grid.GetColumn(element: e.OriginalSource as UIElement) :
                             -1);
            (FindResource(resourceKey: "BbMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void btnClearFilters_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.ClearBbFilter();
            (FindResource(resourceKey: "BbMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void IsHidden_OnFilter(object sender, FilterEventArgs e)
        {
            var dataContext = DataContext as MidWindowDataContext;
            if (dataContext is null)
                return;

            var weighting = dataContext.GetSelectedBbWeighting();
            var reading = dataContext.GetBbSelectedReading();
            e.Accepted = e.Item is MidRow mid
                         && mid.BbNotMath && !mid.IsNL
                         && weighting.Any(predicate: f => f == mid.Name[1])
                         && reading.Any(predicate: t => dataContext.ReadingMatches(midRow: mid, readingType: t));
        }

        #endregion

        #region Tab RTA

        private void RtaMeasuredBasedOn_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.RtaBasedOnFilterChange(
                columnIndex: Keyboard.IsKeyDown(key: Key.LeftShift) ||
                             Keyboard.IsKeyDown(key: Key.RightShift) ?
                                 Grid.GetColumn(element: e.OriginalSource as UIElement) :
                                 -1);
            (FindResource(resourceKey: "RtaMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void RtaFrequency_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;


            dataContext.RtaFrequencyFilterChange(
                columnIndex: Keyboard.IsKeyDown(key: Key.LeftShift) ||
                             Keyboard.IsKeyDown(key: Key.RightShift) ?
                                dataContext.Frequencies.IndexOf((double)(e.OriginalSource as ContentControl)?.Content) :
                                -1);
            (FindResource(resourceKey: "RtaMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void btnRtaClearFilters_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.ClearRtaFilter();
            (FindResource(resourceKey: "RtaMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void IsHiddenRta_OnFilter(object sender, FilterEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var measuredBasedOn = dataContext.GetSelectedRtaBasedOn();
            var frequenciesFilter = dataContext.GetSelectedRtaFrequencies();
            e.Accepted = e.Item is MidRow mid
                         && mid.RtaNotMath && dataContext.ShowOneOctave == mid.OneOctave
                         && measuredBasedOn.Any(predicate: b => mid.Name.Contains(value: b) && frequenciesFilter.Any(predicate: f => mid.Frequency == f));
        }

        private void IsHiddenBbMath_OnFilter(object sender, FilterEventArgs e) { e.Accepted = e.Item is MidRow mid && mid.BbMath; }

        private void IsHiddenWaMath_OnFilter(object sender, FilterEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            e.Accepted = e.Item is MidRow mid && mid.RtaMath && dataContext.ShowOneOctave == mid.OneOctave;
        }

        private void IsHiddenStat_OnFilter(object sender, FilterEventArgs e)
        {
            e.Accepted = e.Item is MidRow mid && mid.Stat && mid.Father != null;
        }

        private void IsHiddenNL_OnFilter(object sender, FilterEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var frequenciesFilter = dataContext.GetNlSelectedFrequencies();
            var levelsFilter = dataContext.GetNlSelectedLevels();
            e.Accepted = e.Item is MidRow mid && mid.IsNL && !mid.Hidden && frequenciesFilter.Contains(mid.Frequency) &&
                         levelsFilter.Any(predicate: lvl => mid.Name.Contains(value: lvl));
        }

        private void MenuItemRta_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var settings = Properties.Settings.Default.RtaMids.Union(Properties.Settings.Default.RtaMinMids)
                .Union(Properties.Settings.Default.RtaMaxMids).Union(Properties.Settings.Default.RtaInstMids)
                .ToDictionary(keySelector: settingsMid => settingsMid.Name, elementSelector: settingsMid => settingsMid);
            var measuredBasedOn = dataContext.GetSelectedRtaBasedOn();
            var frequencies = dataContext.GetSelectedRtaFrequencies();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.RtaNotMath && dataContext.ShowOneOctave == mid.OneOctave))
            {
                var baseName =
                    $"L{mid.BaseName().ToString().ToLowerInvariant()}{mid.Name.Substring(startIndex: mid.Name.IndexOf(value: '@')).Replace(oldValue: "Oct", newValue: string.Empty)}";
                if (!settings.ContainsKey(key: baseName) ||
                    measuredBasedOn.All(predicate: n => !mid.Name.Contains(value: n)) ||
                    frequencies.All(predicate: f => mid.Frequency != f))
                    continue;
                var settingsMid = settings[key: baseName];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }

        private void MenuItemWaRtaAudit_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var measuredBasedOn = dataContext.GetSelectedRtaBasedOn();
            var frequencies = dataContext.GetSelectedRtaFrequencies();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.RtaNotMath && mid.Dt && dataContext.ShowOneOctave == mid.OneOctave))
            {
                if (measuredBasedOn.Any(predicate: b => mid.Name.Contains(value: b)) &&
                    frequencies.Any(predicate: f => mid.Frequency == f))
                {
                    mid.Visible = true;
                }
            }
        }

        private void MenuItemWaRtaClear_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var measuredBasedOn = dataContext.GetSelectedRtaBasedOn();
            var frequencies = dataContext.GetSelectedRtaFrequencies();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.RtaNotMath && mid.Dt && dataContext.ShowOneOctave == mid.OneOctave))
            {
                if (measuredBasedOn.Any(predicate: b => mid.Name.Contains(value: b)) &&
                    frequencies.Any(predicate: f => mid.Frequency == f))
                {
                    mid.Visible = false;
                }
            }
        }

        #endregion


        #region Tab Math

        private void MenuItemMathBb_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var settings = Properties.Settings.Default.MathBbMids.ToDictionary(keySelector: settingsMid => settingsMid.Name, elementSelector: settingsMid => settingsMid);
            var mids = dataContext.Mids.Where(predicate: mid => mid.BbMath);
            foreach (var mid in mids)
            {
                if (!settings.ContainsKey(key: mid.Name))
                    continue;
                var settingsMid = settings[key: mid.Name];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }

        private void MenuItemMathBbClear_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var mids = dataContext.Mids.Where(predicate: mid => mid.BbMath && mid.Dt);
            foreach (var mid in mids)
            {
                mid.Visible = false;
            }
        }

        private void MenuItemMathBbAudit_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var mids = dataContext.Mids.Where(predicate: mid => mid.BbMath && mid.Dt);
            foreach (var mid in mids)
            {
                mid.Visible = true;
            }
        }

        private void MenuItemMathRta_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var settings = Properties.Settings.Default.MathRtaMids.ToDictionary(keySelector: settingsMid => settingsMid.Name, elementSelector: settingsMid => settingsMid);
            var mids = dataContext.Mids.Where(predicate: mid => mid.RtaMath && dataContext.ShowOneOctave == mid.OneOctave);
            foreach (var mid in mids)
            {
                var key = "#L" + mid.Name.Substring(startIndex: 3).Replace(oldValue: "Oct", newValue: string.Empty);
                if (!settings.ContainsKey(key: key))
                    continue;
                var settingsMid = settings[key: key];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
                mid.FromFrequency = dataContext.Frequencies.Contains(settingsMid.FromFrequency)
                    ? settingsMid.FromFrequency
                    : Const.Frequencies[settingsMid.FromFrequency];
                mid.ToFrequency = dataContext.Frequencies.Contains(settingsMid.ToFrequency)
                    ? settingsMid.ToFrequency
                    : Const.Frequencies[settingsMid.ToFrequency];
            }
        }

        private void MenuItemMathRtaAudit_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.RtaMath && mid.Dt && dataContext.ShowOneOctave == mid.OneOctave))
            {
                mid.Visible = true;
            }
        }

        private void MenuItemMathRtaClear_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.RtaMath && mid.Dt && dataContext.ShowOneOctave == mid.OneOctave))
            {
                mid.Visible = false;
            }
        }

        private void MenuItemMathStat_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var settings = Properties.Settings.Default.StatMids.ToDictionary(keySelector: settingsMid => settingsMid.Name, elementSelector: settingsMid => settingsMid);
            var mids = dataContext.Mids.Where(predicate: mid => mid.Stat);
            foreach (var mid in mids)
            {
                if (!settings.ContainsKey(key: mid.Name))
                    continue;
                var settingsMid = settings[key: mid.Name];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }

        private void MenuItemMathNl_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var settings = Properties.Settings.Default.NlMids.ToDictionary(keySelector: settingsMid => settingsMid.Name, elementSelector: settingsMid => settingsMid);
            var frequencies = dataContext.GetNlSelectedFrequencies();
            var levels = dataContext.GetNlSelectedLevels();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.IsNL && !mid.Hidden))
            {
                if (!settings.ContainsKey(key: mid.Name) ||
                    !frequencies.Contains(item: mid.Frequency) ||
                    levels.All(predicate: l => !mid.Name.Contains(value: l)))
                    continue;
                var settingsMid = settings[key: mid.Name];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }

        private void MenuItemMathNlClear_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var frequencies = dataContext.GetNlSelectedFrequencies();
            var levels = dataContext.GetNlSelectedLevels();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.IsNL && !mid.Hidden && mid.Dt))
            {
                if (!frequencies.Contains(item: mid.Frequency) ||
                    levels.All(predicate: l => !mid.Name.Contains(value: l)))
                    continue;
                mid.Visible = false;
            }
        }
        private void MenuItemMathNlAudit_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            var frequencies = dataContext.GetNlSelectedFrequencies();
            var levels = dataContext.GetNlSelectedLevels();
            foreach (var mid in dataContext.Mids.Where(predicate: mid => mid.IsNL && !mid.Hidden && mid.Dt))
            {
                if (!frequencies.Contains(item: mid.Frequency) ||
                    levels.All(predicate: l => !mid.Name.Contains(value: l)))
                    continue;
                mid.Visible = true;
            }
        }


        private void MathRtaFrequency_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.NlFrequencyFilterChange(
                columnIndex: Keyboard.IsKeyDown(key: Key.LeftShift) ||
                             Keyboard.IsKeyDown(key: Key.RightShift) ?
                                 Grid.GetColumn(element: e.OriginalSource as UIElement) :
                                 -1);
            (FindResource(resourceKey: "NlMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void MathRtaLevel_CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.NlLevelFilterChange(
                columnIndex: Keyboard.IsKeyDown(key: Key.LeftShift) ||
                             Keyboard.IsKeyDown(key: Key.RightShift) ?
                                 Grid.GetColumn(element: e.OriginalSource as UIElement) :
                                 -1);
            (FindResource(resourceKey: "NlMids") as CollectionViewSource)?.View?.Refresh();
        }

        private void btnMathRtaClearFilters_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is MidWindowDataContext dataContext))
                return;

            dataContext.ClearNlFilter();
            (FindResource(resourceKey: "NlMids") as CollectionViewSource)?.View?.Refresh();
        }
        #endregion
    }
}
