/*
 * Runs the audio player controls, the spectrum and spectrogram charts and the results grid of the
 * main view, all reading and writing the MainViewDataContext held in DataContext. On each playback
 * timer tick the player's position and gain are copied into the position text and gain slider, the
 * visible date window scrolls when the play head nears its edge, and the cursors move. Gain and
 * AGC controls write back to the player and store settings on the context. Ehq is true between a
 * slider mouse down and mouse up, and while it is true the timer leaves the slider alone. Hovering
 * spectrum bars and holding Shift recolor and label bars. Double-clicking a marker or total row in
 * the grid locks the cursor, selects the item, zooms the charts through ZoomToRange and reloads
 * data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.ComponentModel;
using Infragistics.Windows;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using LightningChartLib.WPF.Charting.SeriesXY;
using TordeZo.Media;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using LightningChartLib.WPF.Charting;
using System;
using System.Diagnostics;
using System.Linq;
using DataExplorer.DAL;
using DataExplorer.Charts;

namespace DataExplorer;

/// <summary>
/// Interaction logic for MainView.xaml
/// </summary>
public partial class MainView : UserControl
{
    private void OnGainSliderPreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }
        // The gain is pushed once more on release, but only if the slider was pressed first. It is
        // never pushed when the player's loaded file equals VoicenotePath.
        if (Ehq && context.VoicenotePath != MyMediaElement.FileName)
        {
            MyMediaElement.GainLog = GainSlider.Value;
        }
        // Clearing Ehq lets OnPlaybackTimerTick copy the player's gain back into the slider again.
        Ehq = false;
    }
    private void OnGainSliderPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        Ehq = true;
    }
    private void OnGainSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }
        // This runs for user drags and for any other change of Value. OnPlaybackTimerTick detaches
        // this handler while it sets Value, so that copy does not reach the player as a new gain.
        if (MyMediaElement != null && context.VoicenotePath != MyMediaElement.FileName)
        {
            MyMediaElement.GainLog = GainSlider.Value;
        }
    }
    private void OnPlaybackTimerTick(object sender, EventArgs e)
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }
        // Nothing is updated unless the cursor is in audio mode. The clock display, gain mirror,
        // window scroll and cursor move all depend on the player being active.
        if (MyMediaElement != null && context.Cursor.AudioMode)
        {
            // play position
            AudioPlayerPosition.Text = FormatPosition(MyMediaElement.Position);
            // gain
            if (!Ehq)
            {
                // The handler is removed while the slider is set from the player, so the write is
                // not sent back as a user gain change. It is reattached right after.
                GainSlider.ValueChanged -= OnGainSliderValueChanged;
                GainSlider.Value = MyMediaElement.GainLog;
                GainSlider.ValueChanged += OnGainSliderValueChanged;
            }
            // scroll and stop
            System.DateTime position = context.Cursor.Audio.StartDate + MyMediaElement.Position;
            // The margin is a tenth of the visible span. For example, a window from 10:00 to 10:10
            // is 10 minutes wide with a 1 minute margin, so scrolling starts once the play head
            // passes 10:09 or is before 10:00.
            TimeSpan span = context.EndDate - context.StartDate;
            TimeSpan margin = new TimeSpan(span.Ticks / 10);
            if (position > context.EndDate - margin || position < context.StartDate)
            {
                // The window only scrolls while playing, while the play head is inside ToRange,
                // and while the window has not reached ToRange yet. At the end of the data the
                // play head runs into the margin without further scrolling.
                if (position <= context.ToRange && (context.EndDate < context.ToRange) && (!MyMediaElement.IsPaused))
                {
                    // The window moves so the play head sits one margin past its start, and the
                    // span is kept. Continuing the example, a play head at 10:09:01 gives 10:08:01
                    // to 10:18:01. With ToRange at 10:15 the window is clamped to 10:05 to 10:15.
                    context.StartDate = position - margin;
                    context.EndDate = context.StartDate + span;
                    if (context.EndDate > context.ToRange)
                    {
                        context.EndDate = context.ToRange;
                        context.StartDate = context.EndDate - span;
                    }
                    // Charts are reloaded only when the window has actually moved. The cursor
                    // update below runs on every tick.
                    LoadData(false);
                }
            }
            // cursors
            UpdateCursorPosition(
                context,
                position,
                double.NaN
            );
        }
    }
    private void StoreGain(MainViewDataContext context)
    {
        // IsChecked is a nullable bool, so the gain is saved only when AGC is explicitly
        // unchecked. A null state saves nothing.
        if (_chkAgc.IsChecked == false)
        {
            context.GainLog = GainSlider.Value;
            context.SaveGainLog();
        }
    }
    private string FormatPosition(TimeSpan position)
    {
        // The fraction shows tenths of a second from integer division of milliseconds. For
        // example, 1 h 2 min 3 s 456 ms becomes "01:02:03.4". Hours above 23 are dropped because
        // Hours excludes whole days.
        return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:0}", position.Hours, position.Minutes, position.Seconds, position.Milliseconds / 100);
    }
    private void OnPlayMenuItemClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // The play menu carries its start time in Tag and its audio row in DataContext. A Tag
            // that is not a DateTime makes the cast throw, which ends in the catch below.
            DateTime start
                = (
                    DateTime
                )_mnuPlay
                    .Tag;
            DataExplorer.DAL.AudioRow audio =
                _mnuPlay
                    .DataContext as
                    DataExplorer.DAL.AudioRow;
            PlayAudio(audio, start);
        }
        catch (Exception ex)
        {
            TaskDialog.ShowError(ex.Message);
            // Any failure while starting playback shows the message and then calls StopAudio, so
            // the player and buttons do not stay half started.
            StopAudio();
        }
    }
    private void OnPauseButtonClick(object sender, RoutedEventArgs e)
    {
        try
        {
            playerPlay.Pause();
            // The buttons are refreshed from MyMediaElement.IsPaused after pausing playerPlay.
            UpdatePlayPauseButtons();
        }
        catch (Exception ex)
        {
            TaskDialog.ShowError(ex.Message);
        }
    }
    private void OnPlayButtonClick(object sender, RoutedEventArgs e)
    {
        try
        {
            if (!(DataContext is MainViewDataContext context))
            {
                return;
            }
            // A paused player is resumed where it stopped, unless the loaded file is
            // VoicenotePath. In every other case playback starts over from the visible window.
            if (playerPlay.IsPaused && playerPlay.FileName != context.VoicenotePath)
            {
                playerPlay.Play();
                UpdatePlayPauseButtons();
            }
            else
            {
                // The first audio row, by start date, that ends after the window start is chosen.
                // If no row qualifies, First throws, and the catch shows the error and stops
                // audio.
                DataExplorer.DAL.AudioRow audio =
                    context
                        .Audio
                        .OrderBy(a => a.StartDate)
                        .First(a => a.EndDate > context.StartDate);
                // Playback starts at the later of the row's start and the window start. For
                // example, a row from 09:58 with the window at 10:00 plays from 10:00.
                PlayAudio(
                    audio,
                    audio.StartDate > context.StartDate ? audio.StartDate : context.StartDate
                );
            }
        }
        catch (Exception ex)
        {
            TaskDialog.ShowError(ex.Message);
            StopAudio();
        }
    }
    private void OnBrowseAudioMenuItemClick(object sender, RoutedEventArgs e)
    {
        // Without a Tag there is no file name to build, so the menu does nothing.
        if (_mnuBrowseAudio.Tag == null)
        {
            return;
        }

        string folderName =
            Path
                .GetFileNameWithoutExtension(projectFile.Name);

        // The wav is expected as <projectFile's folder>\<projectFile's name without extension>\<Tag>.wav. For
        // example, "run1.xyz" with Tag "A01" gives "run1\A01.wav".
        string path =
            Path
                .Combine(
                    projectFile.Directory.FullName,
                    Path
                        .Combine(
                            folderName,
                            $"{_mnuBrowseAudio.Tag}.wav"
                        )
                );
        if (!File.Exists(path))
        {
            TaskDialog
                .ShowError(
                    string.Format(
                        Properties.Resources.Error_CouldNotFindFile,
                        path
                    )
                );
            return;
        }
        // explorer.exe with "/select," opens the containing folder with the wav highlighted. The
        // returned Process is not kept.
        _ = Process
            .Start(
                "explorer.exe",
                string.Format(
                    "/select,\"{0}\"",
                    path
                )
            );
    }
    private void ConfigureGainSlider(
        bool fixedGain,
        double gainRange
    )
    {
        // In fixed-gain mode AGC is turned off and both the slider and the AGC checkbox are
        // locked. The checkbox is still shown checked.
        if (fixedGain)
        {
            playerPlay.AutomaticGainControl = false;
            GainSlider.IsEnabled = false;
            _chkAgc.IsChecked = true;
            _chkAgc.IsEnabled = false;
            // Positive gain is clamped to 0 dB because the slider range below tops out at 0. For
            // example, gainRange 20 gives a slider range of -20 to 0.
            if (playerPlay.GainLog > 0)
            {
                playerPlay.GainLog = 0;
            }
            GainSlider.Minimum = -gainRange;
            GainSlider.Maximum = 0.0;
        }
        else
        {
            // Otherwise AGC is restored from uhS, which OnAgcCheckBoxClick keeps current. The
            // slider range becomes symmetric, for example -20 to +20 for gainRange 20.
            playerPlay.AutomaticGainControl = uhS;
            GainSlider.IsEnabled = !MyMediaElement.AutomaticGainControl;
            _chkAgc.IsChecked = playerPlay.AutomaticGainControl;
            _chkAgc.IsEnabled = true;
            GainSlider.Minimum = -gainRange;
            GainSlider.Maximum = gainRange;
        }
    }
    private void OnMediaEnded(object sender, EventArgs e)
    {
        StopAudio();
    }
    private void OnStopButtonClick(object sender, RoutedEventArgs e)
    {
        StopAudio();
    }
    private void UpdatePlayPauseButtons()
    {
        // Exactly one of the two buttons is visible at a time: Play while paused, Pause otherwise.
        if (MyMediaElement.IsPaused)
        {
            PlayButton.Visibility = Visibility.Visible;
            PauseButton.Visibility = Visibility.Collapsed;
        }
        else
        {
            PauseButton.Visibility = Visibility.Visible;
            PlayButton.Visibility = Visibility.Collapsed;
        }
    }
    private void OnAgcCheckBoxClick(object sender, RoutedEventArgs e)
    {
        if (MyMediaElement != null)
        {
            // The AGC state is written to the player, read back into uhS for ConfigureGainSlider,
            // and then used to lock the slider while AGC is on.
            MyMediaElement.AutomaticGainControl = _chkAgc.IsChecked == true;
            uhS = playerPlay.AutomaticGainControl;
            GainSlider.IsEnabled = !MyMediaElement.AutomaticGainControl;
            if (!(DataContext is MainViewDataContext context))
            {
                return;
            }
            // The setting is stored only when a MainViewDataContext is present. Without one, the
            // player and slider still change.
            context.Agc = uhS;
            context.SaveAgc();
        }
    }
    private void SetCursorColor(
        System.Windows.Media.Color color
    )
    {
        // Alpha 180 of 255 makes the cursor lines partly see-through while keeping the chosen hue.
        System.Windows.Media.Color cursorColor =
            System.Windows
                .Media
                .Color
                    .FromArgb(
                        180,
                        color.R,
                        color.G,
                        color.B
                    );
        // The same color goes to all four lines set here.
        hiz.LineStyle.Color =
            cursorColor;
        cursor.LineStyle.Color =
            cursorColor;
        mhg.LineStyle.Color =
            cursorColor;
        Che
            .LineStyle
                .Color = cursorColor;
    }
    private void OnSpectrogramChartMouseLeave(object sender, MouseEventArgs e)
    {
        MainViewDataContext context = DataContext as MainViewDataContext;
        if (context != null)
        {
            // A locked cursor or audio mode keeps the current spectrogram selection and cursor
            // when the mouse leaves.
            if (context.Cursor.Locked || context.Cursor.AudioMode)
            {
                return;
            }
        }
        // While the spectrogram's context menu is open, the selection is kept so the menu can act
        // on it.
        if (!SpectrogramChartMenu.IsOpen)
        {
            ClearSpectrumSelection(context);
        }
        // A marker drag still in progress when the mouse leaves is ended and its band applied, so
        // it does not stay half drawn.
        if (_chkMarkers.IsChecked == true && _newMarkerBand != null)
        {
            EndMarkerDrag();
            UpdateMarkerBand(context);
        }
        // Clearing the local Cursor returns to the inherited mouse cursor, undoing the marker
        // cursor set on mouse enter.
        Cursor = null;
    }
    private void OnSpectrogramChartMouseEnter(object sender, MouseEventArgs e)
    {
        // Focus is taken so the chart receives key events while the mouse is over it.
        SpectrogramChart.Focus();
        if (_chkMarkers.IsChecked == true)
        {
            Cursor = spectrogramMarkerCursor;
        }
    }
    private void OnSpectrogramLegendMenuItemClick(object sender, RoutedEventArgs e)
    {
        SpectrogramChart
            .ViewXY
            .LegendBoxes[0]
            .Visible = !SpectrogramChart.ViewXY.LegendBoxes[0].Visible;
        // The toggle always changes the chart. It is written to the context and saved only when
        // the context is writable.
        if (DataContext is MainViewDataContext context)
        {
            if (context.IsWritable)
            {
                context.ShowLegendSpectrum = SpectrogramChart.ViewXY.LegendBoxes[0].Visible;
                // Holding Shift while toggling also switches the legend box to an equidistant
                // manual position.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    SpectrogramChart
                        .ViewXY
                        .LegendBoxes[0]
                        .Position =
                        LegendBoxPositionXY.EquidistantManualPosition;
                }
                context.SaveShowLegend();
            }
        }
    }

    public void AdjustSpectrumChartMargin()
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        Thickness margins;
        switch (context.SpectralLayout)
        {
            // With no spectral layout the margins are left as they are. An unknown layout throws.
            case SpectralLayout.None:
                return;
            case SpectralLayout.SpectrogramAndSpectrum:
                // The Thickness values are left, top, right and bottom. The Spectrum-only layout
                // uses wider side margins than the combined layout.
                margins =
                    new Thickness(50, 20, 10, 45);
                break;
            case SpectralLayout.Spectrum:
                margins =
                    new Thickness(60, 20, 30, 45);
                break;
            default:
                throw new NotImplementedException();
        }
        // A layout pass runs first. The margin change sits between BeginUpdate and EndUpdate
        // before labels are recomputed for the new plot area.
        SpectrumChart.UpdateLayout();
        SpectrumChart.BeginUpdate();
        SpectrumChart.ViewXY.Margins = margins;
        SpectrumChart.EndUpdate();

        SpectrumChartHelper.UpdateLabels(SpectrumChart, context);
    }
    private void OnSpectrumAxisRangeChanged(
        object sender,
        RangeChangedEventArgs e
    )
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        // Bar labels depend on axis range and chart size, so both events recompute them through
        // SpectrumChartHelper.
        SpectrumChartHelper.UpdateLabels(SpectrumChart, context);
    }
    private void OnSpectrumChartSizeChanged(
        object sender,
        SizeChangedEventArgs e
    )
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        SpectrumChartHelper.UpdateLabels(SpectrumChart, context);
    }
    private void OnSpectrumChartIsVisibleChanged(
        object sender,
        DependencyPropertyChangedEventArgs e
    )
    {
        // NewValue is the new IsVisible value. Margins are reapplied only when the chart becomes
        // visible.
        if ((bool)e.NewValue)
        {
            AdjustSpectrumChartMargin();
        }
    }
    private void OnSpectrumBarMouseEnter(
        object sender,
        MouseEventArgs e
    )
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        // Hover is ignored when the cursor is locked on a frequency in the combined layout, or
        // while audio plays. This keeps the locked readout from being replaced.
        if (context.Cursor.Locked)
        {
            if (
                context
                    .Cursor
                    .RtaFrequency
                    .HasValue
                && context.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum)
            {
                return;
            }
        }
        if (
            context
                .Cursor
                .AudioMode
        )
        {
            return;
        }
        // shiftHeldOnSpectrumChart records whether Shift is held on entry. The key handlers keep it current afterwards.
        shiftHeldOnSpectrumChart = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
        SpectrumChart.BeginUpdate();
        // The sender is the hovered bar. Its position in BarSeries is the index shared by
        // RtaParents, RtaData and Tones.
        BarSeries bar = (BarSeries)sender;
        int index =
            SpectrumChart
                .ViewXY
                .BarSeries
                .IndexOf(bar);
        for (int i = 0; i < SpectrumChart.ViewXY.BarSeries.Count; i++)
        {
            BarSeries series =
                SpectrumChart
                    .ViewXY
                    .BarSeries[i];
            // The hovered bar gets cursorBarColor, bars listed in Tones get toneBarColor, and the
            // rest get RtaColor. A hovered tone bar keeps cursorBarColor.
            System.Windows.Media.Color color =
                index == i
                    ? cursorBarColor
                    : context.Cursor.RtaColor;
            if (context.Cursor.Tones != null)
            {
                if (context.Cursor.Tones.Contains(i))
                {
                    if (color != cursorBarColor)
                    {
                        color = toneBarColor;
                    }
                }
            }
            series
                .Fill
                .Color = color;
            series
                .Fill
                .GradientColor = color;
        }
        UpdateBarLabels(index);
        // In the combined layout the frequency and level appear in the spectrum title. In the
        // Spectrum-only layout they are written to the cursor's RtaFrequency and RtaValue.
        if (context.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum)
        {
            SpectrumChart
                .Title
                .Text =
                    $"f: {context.RtaParents[index].Frequency} Hz {context.RtaPrefix}: {bar.GetYValue(0):0.0} dB";
            SpectrumChart
                .Title
                .Align =
                    ChartTitleAlignment.Left;
        }
        else
        {
            context.Cursor.RtaFrequency = context.RtaParents[index].Frequency;
            context.Cursor.RtaValue = bar.GetYValue(0);
        }

        SpectrumChart.EndUpdate();
        // Marking the event handled keeps the chart's own mouse handling from acting on the same
        // move.
        e.Handled = true;
    }
    private void UpdateBarLabels(int index)
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }
        // The same guards as OnSpectrumBarMouseEnter apply, so a locked or audio-mode readout
        // keeps its labels.
        if (context.Cursor.Locked)
        {
            if (
                context
                    .Cursor
                    .RtaFrequency
                    .HasValue
                && context.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum)
            {
                return;
            }
        }
        if (
            context
                .Cursor
                .AudioMode
        )
        {
            return;
        }
        for (int i = 0; i < SpectrumChart.ViewXY.BarSeries.Count; i++)
        {
            BarSeries series =
                SpectrumChart
                    .ViewXY
                    .BarSeries[i];
            // Labels appear only in the Spectrum layout, only with Shift held, and only on the
            // hovered bar and its two neighbours. Every other bar's label is hidden, as is every
            // bar for index -1.
            if (context.SpectralLayout == SpectralLayout.Spectrum)
            {
                if (index != -1)
                {
                    if (i == index
                        || i == index - 1
                        || i == index + 1)
                    {
                        if (shiftHeldOnSpectrumChart)
                        {
                            string label = string.Empty;
                            if (i == index)
                            {
                                // The hovered bar shows its own level. Each neighbour shows its
                                // difference from the hovered bar. For example, with RtaData[4] =
                                // 60.0, [3] = 57.5 and [5] = 65.2 and bar 4 hovered, the labels
                                // are "60.0", "-2.5" and "+5.2". An exact zero shows "0".
                                label = context.Cursor.RtaData[i].ToString("0.0");
                            }
                            else if (i == index - 1)
                            {
                                label =
                                    (context.Cursor.RtaData[i] - context.Cursor.RtaData[i + 1]).ToString("+0.0;-0.0;0");
                            }
                            else if (i == index + 1)
                            {
                                label =
                                    (context.Cursor.RtaData[i] - context.Cursor.RtaData[i - 1]).ToString("+0.0;-0.0;0");
                            }
                            // The label takes the bar's current fill color, so it matches the
                            // hover, tone or normal color set just before.
                            series.LabelStyle.Color = series.Fill.Color;
                            series.Values[0].Text = label;
                            series.LabelStyle.Visible = true;
                            // continue skips the hide step at the end of the loop for labelled
                            // bars.
                            continue;
                        }
                    }
                }
            }
            series.LabelStyle.Visible = false;
        }
    }
    private void OnSpectrumBarMouseLeave(
        object sender,
        MouseEventArgs e
    )
    {
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        // The same guards as on enter apply, so a leave does not undo a locked or audio-mode
        // readout.
        if (context.Cursor.Locked)
        {
            if (
                context
                    .Cursor
                    .RtaFrequency
                    .HasValue
                && context.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum)
            {
                return;
            }
        }
        if (
            context
                .Cursor
                .AudioMode
        )
        {
            return;
        }
        SpectrumChart.BeginUpdate();
        BarSeries bar = (BarSeries)sender;
        int index =
            SpectrumChart
                .ViewXY
                .BarSeries
                .IndexOf(bar);
        System.Windows.Media.Color color =
            context
                .Cursor
                .RtaColor;
        if (context.Cursor.Tones != null)
        {
            if (context.Cursor.Tones.Contains(index))
            {
                // The color here is always RtaColor, so tone bars always get toneBarColor on leave.
                if (color != cursorBarColor)
                {
                    color = toneBarColor;
                }
            }
        }
        bar
            .Fill
            .Color = color;
        bar
            .Fill
            .GradientColor = color;
        // The title goes back to the cursor's RtaTitle, centered. All labels are hidden by passing
        // index -1.
        SpectrumChart
            .Title
            .Text =
                context
                    .Cursor
                    .RtaTitle;
        SpectrumChart
            .Title
            .Align =
                ChartTitleAlignment.TopCenter;
        UpdateBarLabels(-1);

        SpectrumChart.EndUpdate();
        e.Handled = true;
    }
    private void OnSpectrumChartMouseEnter(
        object sender,
        MouseEventArgs e
    )
    {
        SpectrumChart.Focus();
    }
    private void OnSpectrumChartMouseLeave(
        object sender,
        MouseEventArgs e
    )
    {
        // Labels are hidden when the mouse leaves the chart entirely. Bar colors and title are
        // handled by the bar leave handler.
        SpectrumChart.BeginUpdate();
        UpdateBarLabels(-1);
        SpectrumChart.EndUpdate();
    }
    private void OnSpectrumChartKeyDown(
        object sender,
        KeyEventArgs e
    )
    {
        switch (e.Key)
        {
            case Key.LeftShift:
            case Key.RightShift:
                // KeyDown repeats while Shift is held. The shiftHeldOnSpectrumChart guard avoids rebuilding labels on
                // each repeat.
                if (shiftHeldOnSpectrumChart)
                {
                    return;
                }
                shiftHeldOnSpectrumChart = true;
                if (!(DataContext is MainViewDataContext))
                {
                    return;
                }
                SpectrumChart.BeginUpdate();
                // The highlighted bar is located with IsBarHighlighted. FindIndex returns -1 when
                // no bar matches, and UpdateBarLabels then hides all labels.
                int index = SpectrumChart.ViewXY.BarSeries.FindIndex(IsBarHighlighted);
                UpdateBarLabels(index);
                SpectrumChart.EndUpdate();
                break;
        }
    }
    private void OnSpectrumChartKeyUp(
        object sender,
        KeyEventArgs e
    )
    {
        switch (e.Key)
        {
            case Key.LeftShift:
            case Key.RightShift:
                // Releasing either Shift key clears the flag and hides all labels, even if the
                // pointer is still over a bar.
                shiftHeldOnSpectrumChart = false;
                SpectrumChart.BeginUpdate();
                UpdateBarLabels(-1);
                SpectrumChart.EndUpdate();
                e.Handled = true;
                break;
        }
    }
    private void OnNotesFieldPropertyChanged(
        object sender,
        PropertyChangedEventArgs e
    )
    {
        // Only changes to the resolved cell width are stored in the context's NotesWidth.
        if (e.PropertyName == "CellWidthResolved")
        {
            if (!(DataContext is MainViewDataContext context))
            {
                return;
            }
            if (sender is Field field)
            {
                context.NotesWidth = field.CellWidthResolved;
            }
        }
    }

    private void OnLabelPresenterSizeChanged(
        object sender,
        SizeChangedEventArgs e
    )
    {
        // Label presenters whose field has Index -1 are ignored and do not affect NotesWidth.
        if (sender is LabelPresenter label && label.Field != null && label.Field.Index == -1)
        {
            return;
        }
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        if (e.NewSize.Width != context.NotesWidth)
        {
            // A change coming from zero width, the first layout, is not stored. Only later resizes
            // update NotesWidth.
            if (e.PreviousSize.Width != 0)
            {
                context.NotesWidth = e.NewSize.Width;
            }
        }
    }
    private void OnResultsGridInitializeRecord(
        object sender,
        InitializeRecordEventArgs e
    )
    {
        // Top-level records are always expanded with no expansion indicator. Those without
        // children are hidden entirely.
        if (e.Record.NestingDepth == 0)
        {
            e.Record.IsExpanded = true;
            e.Record.ExpansionIndicatorVisibility = Visibility.Collapsed;
            if (!e.Record.HasChildren)
            {
                e.Record.Visibility = Visibility.Collapsed;
            }
        }
        // Expansion of second-level MarkerTypeTotalRow records is restored from the row. The
        // record is then watched so later expand or collapse can be saved by
        // OnRecordPropertyChanged.
        if (e.Record.NestingDepth == 2 &&
            e.Record.HasChildren &&
            e.Record.RecordType == RecordType.DataRecord &&
            e.Record is DataRecord dataRecord)
        {
            if (dataRecord.DataItem is MarkerTypeTotalRow totalRow)
            {
                e.Record.IsExpanded = totalRow.IsExpanded;
                e.Record.PropertyChanged += OnRecordPropertyChanged;
            }
        }
        if (e.Record.NestingDepth == 1 && !e.Record.HasChildren)
        {
            // Hidden, unlike Collapsed, keeps the indicator's space, so childless rows stay
            // aligned with rows that can expand.
            e.Record.ExpansionIndicatorVisibility = Visibility.Hidden;
        }
        if (e.Record.NestingDepth == 2 &&
            !e.Record.HasChildren)
        {
            e.Record.ExpansionIndicatorVisibility = Visibility.Hidden;
        }
    }
    private void OnRecordPropertyChanged(
        object sender,
        PropertyChangedEventArgs e
    )
    {
        if (e.PropertyName == "IsExpanded")
        {
            if (!(sender is DataRecord record))
            {
                return;
            }
            if (!(record.DataItem is MarkerTypeTotalRow totalRow))
            {
                return;
            }
            if (!(DataContext is MainViewDataContext context))
            {
                return;
            }

            // Expansion changes are written back only when the context is writable. Otherwise the
            // grid state is not saved.
            if (context.IsWritable)
            {
                context.UpdateMarkerTypeTotalIsExpanded(totalRow, record.IsExpanded);
            }
        }
    }
    private void OnResultsGridMouseDoubleClick(
        object sender,
        MouseButtonEventArgs e
    )
    {
        if (!(sender is XamDataGrid grid))
        {
            return;
        }
        if (!(e.OriginalSource is DependencyObject source))
        {
            return;
        }
        // The double-click counts only when it lands inside the row presenter of the grid's active
        // record. Clicks on headers or other rows are ignored.
        if (!(Infragistics.Windows.Utilities.GetAncestorFromType(source, typeof(DataRecordPresenter), true) is DataRecordPresenter presenter))
        {
            return;
        }
        if (grid.ActiveRecord != presenter.Record)
        {
            return;
        }
        if (!(DataContext is MainViewDataContext context))
        {
            return;
        }

        Record record = grid.ActiveRecord;
        if (record.RecordType != RecordType.DataRecord)
        {
            return;
        }
        if (!(record is DataRecord dataRecord))
        {
            return;
        }
        // The exact type is compared, so a subclass of MarkerRow or MarkerTypeTotalRow is not
        // handled here.
        if (dataRecord.DataItem.GetType() == typeof(MarkerRow))
        {
            if (!(dataRecord.DataItem is MarkerRow marker))
            {
                return;
            }

            // Audio is stopped and the cursor reset before locking. The cursor then stays on the
            // chosen marker instead of following playback or the mouse.
            if (context.Cursor.AudioMode)
            {
                StopAudio();
            }
            ResetCursor(context);
            context.Cursor.Locked = true;
            context.Cursor.MarkerLocked = true;
            // The marker is looked up by ID in the context's own list, so the selection refers to
            // the context's row rather than the grid's data item.
            MarkerRow? selected = context.Markers.FirstOrDefault(a => a.ID == marker.ID);
            if (selected != null)
            {
                context.SelectedMarker = selected;
                ClearSpectrumSelection(context);
                ZoomToRange(
                    context,
                    selected.StartDate,
                    selected.EndDate
                );
            }
        }
        else if (dataRecord.DataItem.GetType() == typeof(MarkerTypeTotalRow))
        {
            if (!(dataRecord.DataItem is MarkerTypeTotalRow totalRow))
            {
                return;
            }
            // Total rows with ID 0 or 1000 do nothing on double-click and leave audio and cursor
            // untouched.
            if (totalRow.ID == 1000 || totalRow.ID == 0)
            {
                return;
            }

            if (context.Cursor.AudioMode)
            {
                StopAudio();
            }
            ResetCursor(context);
            context.Cursor.Locked = true;
            context.Cursor.MarkerLocked = true;
            if (totalRow.ID == 1001)
            {
                // ID 1001 rows look up an audit interval by the row's StartDate. ID 1002 rows find
                // the file marker with that StartDate. Both then zoom to the found item.
                MarkerRow? interval = context.AuditIntervals[totalRow.StartDate.Value];
                if (interval != null)
                {
                    context.SelectedAuditInterval = interval;
                    ClearSpectrumSelection(context);
                    ZoomToRange(
                        context,
                        interval.StartDate,
                        interval.EndDate
                    );
                }
            }
            else if (totalRow.ID == 1002)
            {
                MarkerRow? fileMarker = context.FileMarkers.FirstOrDefault(a => a.StartDate == totalRow.StartDate.Value);
                if (fileMarker != null)
                {
                    context.SelectedFileMarker = fileMarker;
                    ClearSpectrumSelection(context);
                    ZoomToRange(
                        context,
                        fileMarker.StartDate,
                        fileMarker.EndDate
                    );
                }
            }
            else if (totalRow.ID == 1003)
            {
                // ID 1003 and any other marker type are selected by ID. The window is widened to
                // the full FromRange to ToRange span instead of zooming.
                context.SelectedMarkerType = context.MarkerTypesById[1003];
                ClearSpectrumSelection(context);
                context.StartDate = context.FromRange;
                context.EndDate = context.ToRange;
            }
            else
            {
                MarkerTypeRow? markerType = context.MarkerTypes.FirstOrDefault(a => a.ID == totalRow.ID);
                if (markerType != null)
                {
                    context.SelectedMarkerType = markerType;
                    ClearSpectrumSelection(context);
                    context.StartDate = context.FromRange;
                    context.EndDate = context.ToRange;
                }
            }
        }

        // Data is reloaded and the view switches to the first tab and chart view. This also
        // happens when no matching item was found above.
        LoadData(false);
        _tabControl.SelectedIndex = 0;
        ChartsViewRadioButton.IsChecked = true;
        MainChart.Focus();
    }
    private void ZoomToRange(
        MainViewDataContext context,
        System.DateTime start,
        System.DateTime end
    )
    {
        // A tenth of the range is padded on each side, and the result is then widened to at least
        // nine Intervals. For example, 10:00:00 to 10:00:10 pads to 09:59:59 to 10:00:11. With a 2
        // s Interval the minimum is 18 s, so the result is centered as 09:59:56 to 10:00:14.
        long margin = (end - start).Ticks / 10;
        start = start.AddTicks(-margin);
        end = end.AddTicks(margin);

        long minSpan = 9 * context.Interval.Ticks;
        if ((end - start).Ticks < minSpan)
        {
            System.DateTime center = start.AddTicks((end - start).Ticks / 2);
            start = center.AddTicks(-minSpan / 2);
            end = center.AddTicks(minSpan / 2);
        }

        // A window past FromRange is clipped there. If clipping leaves it shorter than the
        // minimum, the end is extended instead.
        if (start < context.FromRange)
        {
            start = context.FromRange;
            if ((end - start).Ticks < minSpan)
            {
                end = start.AddTicks(minSpan);
            }
        }
        // The same clipping applies at ToRange, with the start pulled back to keep the minimum
        // span. This can move the start before FromRange again when the full range is shorter than
        // nine Intervals.
        if (end > context.ToRange)
        {
            end = context.ToRange;
            if ((end - start).Ticks < minSpan)
            {
                start = end.AddTicks(-minSpan);
            }
        }

        context.StartDate = start;
        context.EndDate = end;
    }
    private void OnMarkerCommandCanExecute(
        object sender,
        CanExecuteRoutedEventArgs e
    )
    {
        // Marker commands are disabled unless the results grid exists, is visible and the markers
        // checkbox is enabled.
        if (ResultsViewGrid == null ||
            ResultsViewGrid.Visibility != Visibility.Visible ||
            !_chkMarkers.IsEnabled)
        {
            e.CanExecute = false;
            return;
        }
        bool canExecute = false;
        // One qualifying record among the selection is enough. A MarkerRow or a total row with a
        // nonzero ID below 1000 enables the command, so rows with ID 1000 and above never do.
        foreach (Record record in ResultsViewGrid.SelectedItems.Records)
        {
            if (record.RecordType == RecordType.DataRecord)
            {
                DataRecord dataRecord = (DataRecord)record;
                if (dataRecord.DataItem.GetType() == typeof(MarkerRow))
                {
                    canExecute = true;
                }
                else if (dataRecord.DataItem.GetType() == typeof(MarkerTypeTotalRow))
                {
                    MarkerTypeTotalRow markerTypeTotalRow = (MarkerTypeTotalRow)dataRecord.DataItem;
                    if (markerTypeTotalRow.ID != 0 && markerTypeTotalRow.ID < 1000)
                    {
                        canExecute = true;
                    }
                }
            }
        }
        e.CanExecute = canExecute;
    }
}
