/*
 * Code-behind for a modal WPF dialog that edits rows of MidWindowDataContext.Mids. For each row
 * group (Bb, RTA, math, stat and NL) it offers three actions: restore saved Visible, Result and
 * Color values from Settings.Default, set Visible on the rows that pass the current filter, or
 * clear it. Filter buttons change the selection state held by the data context and then refresh
 * the matching CollectionViewSource, whose Filter handlers read that state again for every item. A
 * Calculate button runs RecalculateMidsValuesOnDb on a worker thread, reports progress to two
 * progress bars, and can cancel the run; the window refuses to close while it runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DataExplorer.DAL;
using DataExplorer.Properties;

namespace DataExplorer;

/// <summary>
///     Interaction logic for MidsWindow.xaml
/// </summary>
public partial class MidsWindow
{
    /// <summary>
    /// Created in the constructor on the UI thread, so Progress&lt;int&gt; posts each report back
    /// to that thread and UpdateProgressBar can touch controls safely.
    /// </summary>
    public IProgress<int> Progress;
    /// <summary>
    /// Non-null only between the start of a calculation in Calculate_Click and the end of its
    /// await; the cancel branch of the same handler uses it.
    /// </summary>
    private CancellationTokenSource _cts;

    public MidsWindow()
    {
        InitializeComponent();
        Progress = new Progress<int>(UpdateProgressBar);
    }

    /// <summary>
    /// The window handle exists once SourceInitialized fires, which lets the title-bar buttons be
    /// changed at this point.
    /// </summary>
    protected override void OnSourceInitialized(EventArgs e)
    {
        base.OnSourceInitialized(e);
        WpfUtilities.HideMinimizeAndMaximizeButtons(this);
    }

    /// <summary>
    /// Setting DialogResult on a modal window closes it; this handler always returns false to the
    /// caller.
    /// </summary>
    private void BtnOk_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    /// <summary>
    /// Decides whether the OK command is enabled, using the same validity check that Ok_Click
    /// repeats before it commits.
    /// </summary>
    private void CanOk_Execute(object? sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = tabControl.IsValid(sender as DependencyObject);
    }

    private void Ok_Click(object? sender, ExecutedRoutedEventArgs e)
    {
        // Moving focus to the button first lets an editor bound on LostFocus push its pending
        // value, so validation sees the latest input.
        btnOk.Focus();
        if (!tabControl.IsValid(sender as DependencyObject))
        {
            return;
        }
        DialogResult = true;
    }

    /// <summary>
    /// Acts as a toggle: when no calculation is running it starts one, otherwise it cancels the
    /// running one through the shared token source.
    /// </summary>
    private async void Calculate_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        if (!dc.Calculating)
        {
            // The bars stay indeterminate until the first progress report arrives, and
            // UpdateProgressBar then switches them to determinate.
            progressBarGliding.IsIndeterminate = true;
            progressBarGliding.Value = 0;
            progressBarRtaMath.IsIndeterminate = true;
            progressBarRtaMath.Value = 0;
            _cts = new CancellationTokenSource();

            // Await the calculation task
            await Task.Run(() => dc.RecalculateMidsValuesOnDb(Progress, _cts.Token), _cts.Token);

            // Both paths dispose and clear the token source, so the next click starts a fresh run
            // with a new token.
            if (_cts.IsCancellationRequested)
            {
                _cts.Dispose();
                _cts = null;
                return;
            }
            _cts.Dispose();
            _cts = null;
        }
        else
        {
            // Reached while dc.Calculating is true, which relies on _cts having been set by the
            // start branch above.
            _cts.Cancel();
        }
    }

    private void MidsWindow_Closing(object? sender, CancelEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Closing is vetoed while a calculation is running, because the worker still holds the
        // data context and the token source.
        if (dc.Calculating)
        {
            TaskDialog.ShowError(Properties.Resources.Text_PleaseCancelCalculationBeforeClosing, owner: this);
            e.Cancel = true;
        }
    }

    private void SelectGliding_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // ToDictionary throws if two saved entries share a Name, so each saved Bb name must be
        // unique.
        var dictionary = (from a in Settings.Default.BbMids
            select a).ToDictionary((SettingsMid a) => a.Name);
        var weights = dc.GetSelectedBbWeighting();
        var bbSelectedReadings = dc.GetBbSelectedReading();
        foreach (var mid in dc.Mids.Where(mid => mid.BbNotMath && !mid.IsNL))
        {
            // A row is restored only if a saved entry with its exact name exists, the second
            // character of its name is one of the selected weighting characters, and at least one
            // selected reading matches it; a name shorter than two characters cannot be indexed
            // here.
            if (!dictionary.ContainsKey(mid.Name) || weights.All(f => f != mid.Name[1])
                                                  || bbSelectedReadings.All(t => !dc.ReadingMatches(mid, t)))
            {
                continue;
            }

            var settingsMid = dictionary[mid.Name];
            mid.Visible = settingsMid.Visible;
            mid.Result = settingsMid.Result;
            mid.Color = settingsMid.Color;
        }
    }

    /// <summary>
    /// Only rows that pass the current weighting and reading selection and have Dt set are changed;
    /// all other rows keep their Visible value.
    /// </summary>
    private void SelectAllGliding_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var weights = dc.GetSelectedBbWeighting();
        var bbSelectedReadings = dc.GetBbSelectedReading();
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.BbNotMath && !mid.IsNL && mid.Dt))
        {
            if (weights.Any(f => f == mid.Name[1])
                && bbSelectedReadings.Any(t => dc.ReadingMatches(mid, t)))
            {
                mid.Visible = true;
            }
        }
    }

    /// <summary>
    /// Same row selection as SelectAllGliding_OnClick, but clears Visible instead of setting it.
    /// </summary>
    private void UnselectAllGliding_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var weights = dc.GetSelectedBbWeighting();
        var bbSelectedReadings = dc.GetBbSelectedReading();
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.BbNotMath && !mid.IsNL && mid.Dt))
        {
            if (weights.Any(f => f == mid.Name[1])
                && bbSelectedReadings.Any(t => dc.ReadingMatches(mid, t)))
            {
                mid.Visible = false;
            }
        }
    }

    private void SelectRtaGliding_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // The four saved RTA lists are merged into one lookup keyed by Name, and any name that
        // appears twice after Union makes ToDictionary throw.
        var dictionary = Settings.Default.RtaMids
            .Union(Settings.Default.RtaMinMids)
            .Union(Settings.Default.RtaMaxMids)
            .Union(Settings.Default.RtaInstMids)
            .ToDictionary((SettingsMid a) => a.Name);
        var selectedOptions = dc.GetSelectedRtaBasedOn();
        var selectedFrequencies = dc.GetSelectedRtaFrequencies();
        // Only rows whose OneOctave flag equals the current ShowOneOctave mode are considered, so
        // rows of the other octave mode keep their values.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.RtaNotMath && dc.ShowOneOctave == mid.OneOctave))
        {
            // The key is "L", the weighting in lower case, then the part of the name from '@'
            // onward with "Oct" removed; for weighting A and name "x@1000Oct" this gives
            // "La@1000". Every row name must contain '@' for Substring to succeed.
            var key = string.Format("L{0}{1}", mid.GetWeighting().ToString().ToLowerInvariant(),
                mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
            // A row is skipped unless its key is saved, some selected based-on option occurs in
            // its name, and its Frequency equals one of the selected frequencies.
            if (!dictionary.ContainsKey(key) || selectedOptions.All(b => !mid.Name.Contains(b))
                                             || selectedFrequencies.All(f => mid.Frequency != f))
            {
                continue;
            }

            var settingsMid = dictionary[key];
            mid.Visible = settingsMid.Visible;
            mid.Result = settingsMid.Result;
            mid.Color = settingsMid.Color;
        }
    }

    private void SelectAllRtaGliding_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var selectedOptions = dc.GetSelectedRtaBasedOn();
        var selectedFrequencies = dc.GetSelectedRtaFrequencies();
        // Dt-flagged rows in the current octave mode that pass both RTA selections are made
        // visible.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.RtaNotMath && mid.Dt && dc.ShowOneOctave == mid.OneOctave))
        {
            if (selectedOptions.Any(b => mid.Name.Contains(b))
                && selectedFrequencies.Any(f => mid.Frequency == f))
            {
                mid.Visible = true;
            }
        }
    }

    private void UnselectAllRtaGliding_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var selectedOptions = dc.GetSelectedRtaBasedOn();
        var selectedFrequencies = dc.GetSelectedRtaFrequencies();
        // Mirror of SelectAllRtaGliding_OnClick that hides the same rows.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.RtaNotMath && mid.Dt && dc.ShowOneOctave == mid.OneOctave))
        {
            if (selectedOptions.Any(b => mid.Name.Contains(b))
                && selectedFrequencies.Any(f => mid.Frequency == f))
            {
                mid.Visible = false;
            }
        }
    }

    private void SelectMath_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Math Bb rows are matched to saved entries by exact name, with no filter selection
        // involved.
        var dictionary = (from a in Settings.Default.MathBbMids
            select a).ToDictionary((SettingsMid a) => a.Name);
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.BbMath))
        {
            if (dictionary.ContainsKey(mid.Name))
            {
                var settingsMid = dictionary[mid.Name];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }
    }

    private void SelectAllMath_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Every Dt-flagged math Bb row is shown, whatever the filters say.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.BbMath && mid.Dt))
        {
            mid.Visible = true;
        }
    }

    private void UnselectAllMath_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.BbMath && mid.Dt))
        {
            mid.Visible = false;
        }
    }

    private void SelectRta_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        var dictionary = (from a in Settings.Default.MathRtaMids
            select a).ToDictionary((SettingsMid a) => a.Name);
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.RtaMath && dc.ShowOneOctave == mid.OneOctave))
        {
            // The saved key drops the first three characters of the row name, removes "Oct" and
            // adds the prefix "#L"; for example "abc500Oct" becomes "#L500".
            var key = "#L" + mid.Name.Substring(3).Replace("Oct", string.Empty);
            if (dictionary.ContainsKey(key))
            {
                var settingsMid = dictionary[key];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
                // A saved frequency is used as it is when it is one of dc.Frequencies; otherwise
                // it is translated through Const.Frequencies, and the same rule applies to
                // ToFrequency below.
                mid.FromFrequency = dc.Frequencies.Contains(settingsMid.FromFrequency)
                    ? settingsMid.FromFrequency
                    : Const.Frequencies[settingsMid.FromFrequency];
                mid.ToFrequency = dc.Frequencies.Contains(settingsMid.ToFrequency)
                    ? settingsMid.ToFrequency
                    : Const.Frequencies[settingsMid.ToFrequency];
            }
        }
    }

    private void SelectAllRta_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Shows every Dt-flagged math RTA row in the current octave mode.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.RtaMath && mid.Dt && dc.ShowOneOctave == mid.OneOctave))
        {
            mid.Visible = true;
        }
    }

    private void UnselectAllRta_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Hides every Dt-flagged math RTA row in the current octave mode.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.RtaMath && mid.Dt && dc.ShowOneOctave == mid.OneOctave))
        {
            mid.Visible = false;
        }
    }

    private void SelectStats_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Stat rows are restored by exact name from the saved stat list; rows without a saved
        // entry are left unchanged.
        var dictionary = (from a in Settings.Default.StatMids
            select a).ToDictionary((SettingsMid a) => a.Name);
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.Stat))
        {
            if (dictionary.ContainsKey(mid.Name))
            {
                var settingsMid = dictionary[mid.Name];
                mid.Visible = settingsMid.Visible;
                mid.Result = settingsMid.Result;
                mid.Color = settingsMid.Color;
            }
        }
    }

    private void NlSelect_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        var dictionary = (from a in Settings.Default.NlMids
            select a).ToDictionary((SettingsMid a) => a.Name);
        var nlSelectedFrequencies = dc.GetNlSelectedFrequencies();
        var nlSelectedLevels = dc.GetNlSelectedLevels();
        // Rows with Hidden set are never touched by the NL actions.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.IsNL && !mid.Hidden))
        {
            // A row is restored only if it is saved under its name, its Frequency is in the
            // selected NL frequencies, and its name contains at least one selected level.
            if (!dictionary.ContainsKey(mid.Name) || !nlSelectedFrequencies.Contains(mid.Frequency)
                                                  || nlSelectedLevels.All(l => !mid.Name.Contains(l)))
            {
                continue;
            }

            var settingsMid = dictionary[mid.Name];
            mid.Visible = settingsMid.Visible;
            mid.Result = settingsMid.Result;
            mid.Color = settingsMid.Color;
        }
    }

    private void NlSelectAll_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var nlSelectedFrequencies = dc.GetNlSelectedFrequencies();
        var nlSelectedLevels = dc.GetNlSelectedLevels();
        // Shows Dt-flagged, non-hidden NL rows that pass the frequency and level selections.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.IsNL && !mid.Hidden && mid.Dt))
        {
            if (nlSelectedFrequencies.Contains(mid.Frequency) && nlSelectedLevels.Any(f => mid.Name.Contains(f)))
            {
                mid.Visible = true;
            }
        }
    }

    private void NlUnselectAll_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var nlSelectedFrequencies = dc.GetNlSelectedFrequencies();
        var nlSelectedLevels = dc.GetNlSelectedLevels();
        // Hides the same NL rows that NlSelectAll_OnClick would show.
        foreach (var mid in dc.Mids.Where((MidRow mid) => mid.IsNL && !mid.Hidden && mid.Dt))
        {
            if (nlSelectedFrequencies.Contains(mid.Frequency) && nlSelectedLevels.Any(f => mid.Name.Contains(f)))
            {
                mid.Visible = false;
            }
        }
    }

    /// <summary>
    /// Runs once per item on each view refresh, and reads the selections again on every call. If
    /// the DataContext is not set, Accepted keeps its default of true and every item shows.
    /// </summary>
    private void BbMidsFilter(object? s, FilterEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        var selectedWeights = dc.GetSelectedBbWeighting();
        var selectedReadings = dc.GetBbSelectedReading();
        // The view accepts an item when it is a non-math, non-NL Bb row, its second name character
        // is a selected weighting, and a selected reading matches it; this is the same test the Bb
        // gliding actions use.
        e.Accepted = e.Item is MidRow mid && mid.BbNotMath && !mid.IsNL &&
                     selectedWeights.Any(f=> f == mid.Name[1])
                     && selectedReadings.Any(t=> dc.ReadingMatches(mid, t));
    }

    private void RtaMidsFilter(object? s, FilterEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var selectedOptions = dc.GetSelectedRtaBasedOn();
        var selectedFrequencies = dc.GetSelectedRtaFrequencies();
        // The frequency test sits inside the option lambda but does not depend on the option, so
        // the result equals requiring a matching option and a matching frequency separately.
        e.Accepted = e.Item is MidRow mid && mid.RtaNotMath 
                                          && dc.ShowOneOctave == mid.OneOctave
                                          && selectedOptions.Any(b =>
                                              mid.Name.Contains(b) &&
                                              selectedFrequencies.Any(f => mid.Frequency == f));
    }

    private void BbMidsPrintFilter(object? s, FilterEventArgs e)
    {
        // Needs no data context: it keeps only math Bb rows.
        e.Accepted = e.Item is MidRow mid && mid.BbMath;
    }
    private void RtaMidsPrintFilter(object? s, FilterEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        // Keeps math RTA rows of the current octave mode, with no option or frequency selection.
        e.Accepted =  e.Item is MidRow mid && mid.RtaMath 
                                           && dc.ShowOneOctave == mid.OneOctave;
    }

    private void StatMidsPrintFilter(object? s, FilterEventArgs e)
    {
        // Stat rows without a Father are left out of this view.
        e.Accepted = e.Item is MidRow mid && mid.Stat && mid.Father != null;
    }

    private void NlMidsPrintFilter(object? s, FilterEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        var nlSelectedFrequencies = dc.GetNlSelectedFrequencies();
        var nlSelectedLevels = dc.GetNlSelectedLevels();
        // Applies the same NL frequency and level test as the NL actions, so this view lists
        // exactly the rows those actions touch.
        e.Accepted = e.Item is MidRow mid && mid.IsNL && !mid.Hidden && nlSelectedFrequencies.Contains(mid.Frequency)
                                          && nlSelectedLevels.Any(l => mid.Name.Contains(l));
    }

    private void BbWeightingButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // With Shift held, the Grid column of the clicked element is passed; otherwise -1 is
        // passed. The data context decides what each value does to the weighting selection, and
        // the view refresh below re-runs BbMidsFilter.
        dc.BbWeightingFilterChange(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
            ? Grid.GetColumn(e.OriginalSource as UIElement)
            : -1);

        ((CollectionViewSource)FindResource("BbMids"))?.View?.Refresh();
    }

    private void BbReadingButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Same Shift and column convention as BbWeightingButton_OnClick, applied to the reading
        // selection.
        dc.BbReadingFilterChange(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
            ? Grid.GetColumn(e.OriginalSource as UIElement)
            : -1);

        ((CollectionViewSource)FindResource("BbMids"))?.View?.Refresh();
    }

    private void BbClearFilter_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // The filter state is reset first, so the refresh that follows evaluates every row against
        // the cleared selection.
        dc.ClearBbFilter();
        ((CollectionViewSource)FindResource("BbMids"))?.View?.Refresh();
    }

    private void RtaBasedOnButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Same Shift and column convention, applied to the RTA based-on selection, then the
        // RtaMids view is refreshed.
        dc.RtaBasedOnFilterChange(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
            ? Grid.GetColumn(e.OriginalSource as UIElement)
            : -1);

        ((CollectionViewSource)FindResource("RtaMids"))?.View?.Refresh();
    }

    private void RtaFrequencyButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // With Shift held, the position of the button's Content in dc.Frequencies is passed.
        // Content must be a boxed double for the cast, and a value not in the list gives -1, the
        // same as no Shift.
        dc.RtaFrequencyFilterChange(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
            ? dc.Frequencies.IndexOf((double)(e.OriginalSource as ContentControl).Content)
            : -1);

        ((CollectionViewSource)FindResource("RtaMids"))?.View?.Refresh();
    }

    private void RtaClearFilter_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }
        // Resets the RTA selections, then re-filters the RtaMids view.
        dc.ClearRtaFilter();
        ((CollectionViewSource)FindResource("RtaMids"))?.View?.Refresh();
    }

    private void NlFrequencyButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // The Shift and column convention for the NL frequency selection matches the Bb buttons.
        dc.NlFrequencyFilterChange(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
            ? Grid.GetColumn(e.OriginalSource as UIElement)
            : -1);

        ((CollectionViewSource)FindResource("NlMids"))?.View?.Refresh();
    }

    private void NlLevelButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Same convention for the NL level selection.
        dc.NlLevelFilterChange(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
            ? Grid.GetColumn(e.OriginalSource as UIElement)
            : -1);

        ((CollectionViewSource)FindResource("NlMids"))?.View?.Refresh();
    }

    private void NlClearFilter_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is not MidWindowDataContext dc)
        {
            return;
        }

        // Resets the NL selections, then re-filters the NlMids view.
        dc.ClearNlFilter();
        ((CollectionViewSource)FindResource("NlMids"))?.View?.Refresh();
    }

    /// <summary>
    /// Called on the UI thread through Progress. Both bars show the same value, scaled down by ten,
    /// so a report of 500 displays as 50.
    /// </summary>
    private void UpdateProgressBar(int value)
    {
        // Update progress bar
        progressBarGliding.IsIndeterminate = false;
        progressBarGliding.Value = value / 10.0;
        progressBarRtaMath.IsIndeterminate = false;
        progressBarRtaMath.Value = value / 10.0;;
    }
}
