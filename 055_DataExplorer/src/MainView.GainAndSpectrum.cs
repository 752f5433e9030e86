#nullable enable

using System;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using TordeZo.Media;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Color = System.Windows.Media.Color;
using BarSeries = LightningChartLib.WPF.Charting.SeriesXY.BarSeries;

namespace DataExplorer;

public partial class MainView : UserControl , IDisposable
{
    //---------------------------------------------------------------------------------

    private void GainSlider_OnMouseLeftButtonUp( object sender , MouseButtonEventArgs e )
    {
        if ( DataContext is not MainViewDataContext datacontext)
            return;
        // Gain is applied on release only if a drag began on this slider, and never while the
        // voicenote file is the one playing.
        if ( Pse && datacontext.VoicenotePath != MyMediaElement.FileName )
            MyMediaElement.GainLog = GainSlider.Value;
        Pse = false;
    }

    private void GainSlider_OnMouseDown( object sender , MouseButtonEventArgs e )
    {
        Pse = true;
    }

    private void GainSlider_OnValueChanged( object sender , RoutedPropertyChangedEventArgs<double> e )
    {
        if ( DataContext is not MainViewDataContext datacontext)
            return;
        // Live gain changes are ignored while the voicenote file is the one playing.
        if ( MyMediaElement is not null && datacontext.VoicenotePath != MyMediaElement.FileName )
            MyMediaElement.GainLog = GainSlider.Value;
    }

    private void _mediaPlayer_PlaybackTimerTickEvent( object? sender , EventArgs e )
    {
        if ( DataContext is not MainViewDataContext datacontext)
            return;
        if ( MyMediaElement is not null && datacontext.Cursor.AudioMode )
        {
            AudioPlayerPosition.Text = FormatTimeSpan( MyMediaElement.Position );

            // While the slider is held, Pse is set and the player's gain must not overwrite the
            // value being dragged.
            if ( !Pse )
            {
                // The handler is detached while the slider follows the player, so AGC-driven gain
                // changes are not written back to the player as manual gain.
                GainSlider.ValueChanged -= GainSlider_OnValueChanged;
                GainSlider.Value        =  MyMediaElement.GainLog;
                GainSlider.ValueChanged += GainSlider_OnValueChanged;
            }

            var offset   = datacontext.Cursor.Audio.StartDate + MyMediaElement.Position;
            var fromToSpan = datacontext.EndDate - datacontext.StartDate;
            // A tenth of the visible span is the margin that triggers and sets scrolling. Example:
            // a 10-minute view gives 1 minute, so the view scrolls once playback passes minute 9.
            var fromToSpanInTicksDiv10 = new TimeSpan( fromToSpan.Ticks/10 );

            // Scrolls when playback reaches the last tenth of the view or has fallen before its
            // start.
            if ( offset > datacontext.EndDate-fromToSpanInTicksDiv10 || offset < datacontext.StartDate )
            {
                // Scrolls only while playing, only while the view can still move right, and only
                // while the position is inside the data range, so a paused player never shifts the
                // view.
                if ( offset <= datacontext.ToRange && datacontext.EndDate < datacontext.ToRange && !MyMediaElement.IsPaused )
                {
                    // The new view puts the playback position one tenth in from the left edge and
                    // keeps the same width.
                    datacontext.StartDate = offset - fromToSpanInTicksDiv10;
                    datacontext.EndDate   = datacontext.StartDate + fromToSpan;

                    // Near the end of the data the view is pinned to ToRange and the start is
                    // pulled back, so the width never shrinks.
                    if ( datacontext.EndDate > datacontext.ToRange )
                    {
                        datacontext.EndDate   = datacontext.ToRange;
                        datacontext.StartDate = datacontext.EndDate - fromToSpan;
                    }

                    LoadData( false );
                }
            }

            UpdateCursor( datacontext , offset , double.NaN );
        }
    }

    private void ApplyAgc( MainViewDataContext datacontext )
    {
        if ( _chkAgc.IsChecked == false )
        {
            datacontext.GainLog = GainSlider.Value;
            datacontext.EnsureSavedInDatabase();
        }
    }

    private string FormatTimeSpan( TimeSpan o )
    {
        // The last field is tenths of a second, so 1234 ms shows as ".2"; days are dropped, so
        // positions of 24 hours or more wrap.
        return string.Format( "{0:D2}:{1:D2}:{2:D2}.{3:0}" , o.Hours , o.Minutes , o.Seconds , o.Milliseconds / 100 );
    }

    private void PlayMenItem_Click( object sender , RoutedEventArgs e )
    {
        try
        {
            var from = (DateTime) _mnuPlay.Tag;
            var datarow = _mnuPlay.DataContext as DAL.AudioRow;
            PlayAudio( datarow , from );
        }
        catch ( Exception x )
        {
            TaskDialog.ShowError( x.Message );
            ClosePlayer();
        }
    }

    private void PlayButton_Click( object sender , RoutedEventArgs e )
    {
        try
        {
            playerPlay.Pause();
            SwitchPlayerMode();
        }
        catch ( Exception x )
        {
            TaskDialog.ShowError( x.Message );
        }
    }

    private void PauseButton_Click( object sender , RoutedEventArgs e )
    {
        try
        {
            if ( DataContext is not MainViewDataContext datacontext)
                return;

            // A player paused on a file other than the voicenote resumes where it stopped instead
            // of restarting from the view.
            if ( playerPlay.IsPaused && playerPlay.FileName != datacontext.VoicenotePath )
            {
                // We need this for playing in the results view into the main grid, so we can play while paused, if we click Play in another row
                playerPlay.Play();
                SwitchPlayerMode();
            }
            else
            {
                // Starts at the first audio row, by start date, that reaches past the view start;
                // First throws when no row does, which the catch reports before closing the
                // player.
                var firstAudioRow = datacontext.Audio.OrderBy( a => a.StartDate ).First( a => a.EndDate > datacontext.StartDate );
                // Playback begins at the view start, or at the row's own start when the row begins
                // later.
                PlayAudio( firstAudioRow , firstAudioRow.StartDate > datacontext.StartDate ? firstAudioRow.StartDate : datacontext.StartDate );
            }
        }
        catch ( Exception x )
        {
            TaskDialog.ShowError( x.Message );
            ClosePlayer();
        }
    }

    private void BrowseAudioMenItem_Click( object sender , RoutedEventArgs e )
    {
        if ( _mnuBrowseAudio.Tag == null )
            return;

        var filenamewithoutext = Path.GetFileNameWithoutExtension( x0C.Name );
        // The wav is looked up in a subfolder named after the data file, with the menu tag as its
        // file name.
        var combine2           = Path.Combine( x0C.Directory!.FullName , Path.Combine( filenamewithoutext , _mnuBrowseAudio.Tag + ".wav" ) );
        if ( !File.Exists( combine2 ) )
        {
            TaskDialog.ShowError( string.Format( Properties.Resources.Error_CouldNotFindFile , combine2 ) );
            return;
        }

        // The /select switch opens Explorer with the file highlighted.
        Process.Start( "explorer.exe" , $"/select,\"{combine2}\"" );
    }

    private void SetGainControls( bool limitGain , double gainRange )
    {
        // With limited gain AGC is forced off, the check box is shown ticked but locked, and gain
        // is capped at 0 so it can only attenuate.
        if ( limitGain )
        {
            playerPlay.AutomaticGainControl = false;
            GainSlider.IsEnabled     = false;
            _chkAgc.IsChecked        = true;
            _chkAgc.IsEnabled        = false;
            if ( playerPlay.GainLog > 0 )
                playerPlay.GainLog = 0;
            GainSlider.Minimum = -gainRange;
            GainSlider.Maximum = 0;
            return;
        }

        // Without the limit the stored AGC choice is restored and the slider spans the symmetric
        // range.
        playerPlay.AutomaticGainControl = YsM;
        GainSlider.IsEnabled     = !MyMediaElement.AutomaticGainControl;
        _chkAgc.IsChecked        = playerPlay.AutomaticGainControl;
        _chkAgc.IsEnabled        = true;
        GainSlider.Minimum       = -gainRange;
        GainSlider.Maximum       = gainRange;
    }

    private void MediaPlayer_PlaybackEnded( object? sender , EventArgs e )
    {
        ClosePlayer();
    }

    private void CloseButton_Click( object sender , RoutedEventArgs e )
    {
        ClosePlayer();
    }

    private void SwitchPlayerMode()
    {
        if ( MyMediaElement.IsPaused )
        {
            PlayButton.Visibility  = Visibility.Visible;
            PauseButton.Visibility = Visibility.Collapsed;
            return;
        }

        PauseButton.Visibility = Visibility.Visible;
        PlayButton.Visibility  = Visibility.Collapsed;
    }

    private void AgcCheckBox_Checked_Unchecked( object sender , RoutedEventArgs e )
    {
        if ( MyMediaElement is not null )
        {
            // The slider is disabled whenever AGC is on, because the player sets the gain itself.
            MyMediaElement.AutomaticGainControl = _chkAgc.IsChecked == true;
            YsM                                 = playerPlay.AutomaticGainControl;
            GainSlider.IsEnabled                = !MyMediaElement.AutomaticGainControl;
            if ( DataContext is not MainViewDataContext datacontext)
                return;
            datacontext.Agc = YsM;
            datacontext.SaveAgc();
        }
    }

    private void SetRange( Color color )
    {
        // All range lines share the given color at a fixed alpha of 0xb4, leaving them partly
        // transparent.
        var c = Color.FromArgb( 0xb4 , color.R , color.G , color.B );
        j0z.LineStyle.Color = c;
        d0h.LineStyle.Color = c;
        Ts1.LineStyle.Color = c;
        UsZ.LineStyle.Color = c;
    }

    //---------------------------------------------------------------------------------
    private void SpectrogramChart_OnMouseUp( object sender , MouseEventArgs e )
    {
        var datacontext = DataContext as MainViewDataContext;
        // Clicks are ignored while the cursor is locked or audio is playing, so the marker cursor
        // does not move under them.
        if ( datacontext is not null && ( datacontext.Cursor.Locked || datacontext.Cursor.AudioMode ) )
            return;

        if ( !SpectrogramChartMenu.IsOpen )
            SetMarkerTypeColors( datacontext );

        if ( _chkMarkers.IsChecked == true && _newMarkerBand is not null )
        {
            EraseCursorMarker();
            SetCursorMarker( datacontext );
        }

        Cursor = null;
    }

    private void SpectrogramChart_OnMouseDown( object sender , MouseEventArgs e )
    {
        SpectrogramChart.Focus();
        if ( _chkMarkers.IsChecked == true )
            Cursor = spectrogramMarkerCursor;
    }

    private void MenuItem_LegendBoxRight_Click( object sender , RoutedEventArgs e )
    {
        SpectrogramChart.ViewXY.LegendBoxes[0].Visible = !SpectrogramChart.ViewXY.LegendBoxes[0].Visible;
        if ( DataContext is not MainViewDataContext datacontext || !datacontext.IsWritable)
            return;
        datacontext.ShowLegendSpectrum = SpectrogramChart.ViewXY.LegendBoxes[0].Visible;
        // Shift while toggling also moves the legend box to the bottom right.
        if ( Keyboard.IsKeyDown( Key.LeftShift ) || Keyboard.IsKeyDown( Key.RightShift ) )
            SpectrogramChart.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.BottomRight;
        datacontext.SaveShowLegend();
    }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of AdjustSpectrumChartMargin is in MainView.PlaybackAndSpectrum.xaml.cs
    public void AdjustSpectrumChartMargin()
    {
        if ( DataContext is not MainViewDataContext datacontext)
            return;
        if ( datacontext.SpectralLayout == SpectralLayout.None )
            return;

        // The margins differ by layout; any layout other than these two, once None has returned,
        // throws.
        var margin = datacontext.SpectralLayout switch
        {
            SpectralLayout.SpectrogramAndSpectrum => new Thickness( 50 , 20 , 10 , 45 ) ,
            SpectralLayout.Spectrum               => new Thickness( 60 , 20 , 30 , 45 ) ,
            _                                     => throw new ArgumentOutOfRangeException( nameof( datacontext.SpectralLayout ) )
        };
        // Layout is updated first so the margin and skew are computed from current sizes.
        SpectrumChart.UpdateLayout();
        SpectrumChart.BeginUpdate();
        SpectrumChart.ViewXY.Margins = margin;
        SpectrumChart.EndUpdate();
        SetSkewed( SpectrumChart , datacontext );
    }
#endif

    private void SpectrumChart_OnRangeChangedXAny( object sender , RangeChangedEventArgs e )
    {
        if ( DataContext is not MainViewDataContext datacontext ) 
            return;
        SetSkewed( SpectrumChart , datacontext );
    }

    private void SpectrogramChart_OnSizeChanged( object sender , SizeChangedEventArgs e )
    {
        if ( DataContext is not MainViewDataContext datacontext ) 
            return;
        SetSkewed( SpectrumChart , datacontext );
    }

    private void SpectrumChart_OnIsVisibleChanged( object sender , DependencyPropertyChangedEventArgs e )
    {
        if ( (bool) e.NewValue )
            AdjustSpectrumChartMargin();
    }

    private void Series_OnPointerMove( object sender , MouseEventArgs e )
    {
        if ( DataContext is not MainViewDataContext datacontext )
            return;

        // With a locked cursor and a chosen frequency in the combined layout, hovering must not
        // replace the locked readout.
        if ( datacontext.Cursor.Locked )
            if ( datacontext.Cursor.RtaFrequency is not null && datacontext.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum )
                return;

        if ( datacontext.Cursor.AudioMode is true )
            return;

        shiftHeldInView = Keyboard.IsKeyDown( Key.RightShift ) || Keyboard.IsKeyDown( Key.LeftShift );
        SpectrumChart.BeginUpdate();
        var bar   = ( (BarSeries) sender );
        var index = SpectrumChart.ViewXY.BarSeries.IndexOf( bar );
        for ( var i = 0 ; i < SpectrumChart.ViewXY.BarSeries.Count; i++ )
        {
            var series = SpectrumChart.ViewXY.BarSeries[i];
            // The hovered bar gets the highlight color; bars in the tone set get the tone color
            // unless hovered.
            var color  = i == index ? cursorBarColor : datacontext.Cursor.RtaColor;
            //highlight records for corresponding tone octaves
            if ( datacontext.Cursor.Tones is not null )
            {
                if ( datacontext.Cursor.Tones.Contains( i ) )
                    if ( color != cursorBarColor )
                        color = toneBarColor;
            }

            series.Fill.Color         = color;
            series.Fill.GradientColor = color;
        }

        UpdateBarSeriesLabels( index );
        // In the combined layout the readout goes to the chart title; in the spectrum-only layout
        // it goes to the cursor values instead.
        if ( datacontext.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum )
        {
            SpectrumChart.Title!.Text  = $"f: {datacontext.RtaParents[index].Frequency} Hz {datacontext.RtaPrefix}: {bar.GetYValue( 0 ):0.0} dB";
            SpectrumChart.Title.Align = LightningChartLib.WPF.Charting.ChartTitleAlignment.TopLeftInner;
        }
        else
        {
            datacontext.Cursor.RtaFrequency = datacontext.RtaParents[index].Frequency;
            datacontext.Cursor.RtaValue     = bar.GetYValue( 0 );
        }

        SpectrumChart.EndUpdate();
        e.Handled = true;
    }

    private void UpdateBarSeriesLabels( int index )
    {
        if ( DataContext is not MainViewDataContext datacontext )
            return;
        if ( datacontext.Cursor.Locked && datacontext.Cursor.RtaFrequency is not null &&
             datacontext.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum )
            return;

        if ( datacontext.Cursor.AudioMode )
            return;

        for ( int i = 0 ; i < SpectrumChart.ViewXY.BarSeries.Count ; i++ )
        {
            var series = SpectrumChart.ViewXY.BarSeries[i];
            // Labels appear only in the spectrum-only layout with Shift held, on the hovered bar
            // and its two neighbours.
            if ( datacontext.SpectralLayout == SpectralLayout.Spectrum && index != -1 )
                if ( i == index || i == index - 1 || i == index + 1 )
                    if ( shiftHeldInView )
                    {
                        string label = string.Empty;
                        if ( i == index )
                        {
                            label = datacontext.Cursor.RtaData[i].ToString( "0.0" );
                        }
                        else if ( i == index - 1 )
                        {
                            // Neighbours show their difference from the hovered bar, signed; for
                            // example 52.3 next to 50.0 shows "+2.3", and an exact match shows
                            // "0".
                            label = ( datacontext.Cursor.RtaData[i] - datacontext.Cursor.RtaData[i + 1] ).ToString( "+0.0;-0.0;0" );
                        }
                        else if ( i == index + 1 )
                        {
                            label = ( datacontext.Cursor.RtaData[i] - datacontext.Cursor.RtaData[i - 1] ).ToString( "+0.0;-0.0;0" );
                        }

                        series.LabelStyle.Color   = series.Fill.Color;
                        series.Values[0].Text    = label;
                        series.LabelStyle.Visible = true;
                        // Labelled bars skip the hide step below; every other bar has its label
                        // hidden.
                        continue;
                    }

            series.LabelStyle.Visible = false;
        }
    }

    private void Series_OnPointerEnter( object sender , MouseEventArgs e )
    {
        if ( DataContext is not MainViewDataContext datacontext )
            return;
        if ( datacontext.Cursor.Locked )
            if ( datacontext.Cursor.RtaFrequency is not null && datacontext.SpectralLayout == SpectralLayout.SpectrogramAndSpectrum )
                return;

        if ( datacontext.Cursor.AudioMode is true )
            return;

        SpectrumChart.BeginUpdate();
        BarSeries bar = (BarSeries) sender;
        int index = SpectrumChart.ViewXY.BarSeries.IndexOf(bar);
        Color color = datacontext.Cursor.RtaColor;

        //highlight tone
        if (datacontext.Cursor.Tones is not null && datacontext.Cursor.Tones.Contains(index) && color != cursorBarColor)
            color = toneBarColor;

        bar.Fill.Color = color;
        bar.Fill.GradientColor = color;
        SpectrumChart.Title!.Text = datacontext.Cursor.RtaTitle;
        SpectrumChart.Title.Align = LightningChartLib.WPF.Charting.ChartTitleAlignment.TopLeftOuter;
        // Passing -1 hides every bar label.
        UpdateBarSeriesLabels(-1);
        SpectrumChart.EndUpdate();

        e.Handled = true;
    }

    private void SpectrumChart_OnPointerMove( object sender , MouseEventArgs e )
    {
        SpectrumChart.Focus();
    }

    //---------------------------------------------------------------------------------
    private void SpectrumChart_OnPointerLeave( object sender , MouseEventArgs e )
    {
        SpectrumChart.BeginUpdate();
        UpdateBarSeriesLabels( -1 );
        SpectrumChart.EndUpdate();
    }

    //---------------------------------------------------------------------------------
    private void MainView_OnPreviewKeyDown( object sender , KeyEventArgs e )
    {
        if ( e.Key is Key.LeftShift or Key.RightShift )
        {
            // Key repeat while Shift is held would otherwise redo the labels on every repeat.
            if ( shiftHeldInView )
                return;
            shiftHeldInView = true;
            if ( DataContext is not MainViewDataContext )
                return;
            SpectrumChart.BeginUpdate();
            var index = -1;
            // The hovered bar is found by its highlight color, since no index is kept; with none
            // highlighted, -1 hides all labels.
            for ( int i = 0; i < SpectrumChart.ViewXY.BarSeries.Count; i++ )
            {
                BarSeries bar = SpectrumChart.ViewXY.BarSeries[i];
                if ( bar.Fill.Color == cursorBarColor )
                {
                    index = i;
                     break;
                }
            }
            UpdateBarSeriesLabels( index );
            SpectrumChart.EndUpdate();
            return;
        }
    }

    //---------------------------------------------------------------------------------
    private void MainView_OnPreviewKeyUp( object sender , KeyEventArgs e )
    {
        if ( e.Key is Key.LeftShift or Key.RightShift )
        {
            shiftHeldInView = false;
            SpectrumChart.BeginUpdate();
            UpdateBarSeriesLabels( -1 );
            SpectrumChart.EndUpdate();
            e.Handled = true;
        }
    }

    private void ResultsViewGrid_OnRecordAdded( object sender , PropertyChangedEventArgs e )
    {
        if ( e.PropertyName != nameof( Field.CellWidthResolved ) )
            return;

        if ( DataContext is not MainViewDataContext datacontext )
            return;
        if ( sender is Field field )
            datacontext.NotesWidth = field.CellWidthResolved;
    }

    private void NotesField_OnSizeChanged( object sender , SizeChangedEventArgs e )
    {
        // Size changes of a label presenter whose field index is -1 are ignored.
        if (sender is LabelPresenter lp && lp.Field is not null && lp.Field.Index == -1)
            return;

        if ( DataContext is not MainViewDataContext datacontext )
            return;
        // A first layout from zero width is not stored, and neither is a width equal to the stored
        // one.
        if ( Math.Abs( e.NewSize.Width - datacontext.NotesWidth ) > double.Epsilon && Math.Abs( e.PreviousSize.Width ) > double.Epsilon )
        {
            datacontext.NotesWidth = e.NewSize.Width;
        }
    }

    private void MarkerGridDataPresenter_OnInitializeRecord( object sender , InitializeRecordEventArgs e )
    {
        // Top-level records stay expanded with no indicator, and are hidden when they have no
        // children.
        if ( e.Record.NestingDepth == 0 )
        {
            e.Record.IsExpanded               = true;
            e.Record.ExpansionIndicatorVisibility = Visibility.Collapsed;
            if ( !e.Record.HasChildren )
                e.Record.Visibility = Visibility.Collapsed;
        }

        // Marker type total rows restore their saved expanded state, and later changes are tracked
        // for saving.
        if ( e.Record.NestingDepth == 2 && e.Record.HasChildren &&
             e.Record.RecordType == RecordType.DataRecord && e.Record is DataRecord r && r.DataItem is DAL.MarkerTypeTotalRow m )
        {
            e.Record.IsExpanded = m.IsExpanded;
            e.Record.PropertyChanged += RecordBase_IsExpandedChanged;
        }

        if ( e.Record.NestingDepth == 1 && !e.Record.HasChildren )
            e.Record.ExpansionIndicatorVisibility = Visibility.Hidden;
        if ( e.Record.NestingDepth == 2 && !e.Record.HasChildren )
            e.Record.ExpansionIndicatorVisibility = Visibility.Hidden;
    }

    private void RecordBase_IsExpandedChanged( object? sender, PropertyChangedEventArgs e )
    {
        if ( e.PropertyName == nameof( DataRecord.IsExpanded ) )
        {
            if ( sender is not DataRecord d || d.DataItem is not DAL.MarkerTypeTotalRow { } datarow)
                return;

            if ( DataContext is not MainViewDataContext datacontext)
                return;

            if ( datacontext.IsWritable )
                datacontext.UpdateMarkerTypeTotalIsExpanded( datarow , d.IsExpanded );
        }
    }

    private void XamDataGrid_MouseDoubleClick( object sender , MouseButtonEventArgs e )
    {
        var grid = sender as XamDataGrid;

        if ( e.OriginalSource is not DependencyObject source )
            return;

        if ( Infragistics.Windows.Utilities.GetAncestorFromType( source , typeof ( DataRecordPresenter ) , true )
            is not DataRecordPresenter selectedpresenter )
            return;

        // Only a double click on the active record counts, so clicks on headers or other rows do
        // nothing.
        if ( grid is null || grid.ActiveRecord != selectedpresenter.Record )
            return;
        if ( DataContext is not MainViewDataContext datacontext )
            return;

        var r = grid.ActiveRecord;
        if ( r.RecordType != RecordType.DataRecord )
            return;

        var dr = r as DataRecord;
        if ( dr is null )
            return;

        if ( dr.DataItem.GetType() == typeof(DAL.MarkerRow) )
        {
            var d = dr.DataItem as DAL.MarkerRow;
            if ( d == null )
                return;
            // A running player is closed before the cursor is locked on the new selection.
            if ( datacontext.Cursor.AudioMode )
                ClosePlayer();
            SetMediaPlayer( datacontext );
            datacontext.Cursor.Locked             = true;
            datacontext.Cursor.MarkerLocked       = true;
            var marker = datacontext.Markers.FirstOrDefault( m => m.ID == d.ID );
            if ( marker is not null )
            {
                datacontext.SelectedMarker = marker;
                SetMarkerTypeColors( datacontext );
                AdjustForeGroundRange( datacontext , marker.StartDate , marker.EndDate );
            }
        }
        else if ( dr.DataItem.GetType() == typeof(DAL.MarkerTypeTotalRow) )
        {
            var d = dr.DataItem as DAL.MarkerTypeTotalRow;
            if ( d == null )
                return;
            // IDs 0 and 1000 have no range to jump to; 1001 to 1003 stand for audit intervals,
            // file markers and a whole-range marker type.
            if ( d.ID == 1000 || d.ID == 0 )
                return;
            if ( datacontext.Cursor.AudioMode )
                ClosePlayer();
            SetMediaPlayer( datacontext );
            datacontext.Cursor.Locked       = true;
            datacontext.Cursor.MarkerLocked = true;

            if ( d.ID == 1001 )
            {
                // Audit intervals are keyed by start date; the indexer is used directly, so a row
                // whose StartDate is null fails here.
                var auditinterval = datacontext.AuditIntervals[d.StartDate!.Value];
                if ( auditinterval is not null )
                {
                    datacontext.SelectedAuditInterval = auditinterval;
                    SetMarkerTypeColors( datacontext );
                    AdjustForeGroundRange( datacontext ,
                        auditinterval.StartDate , auditinterval.EndDate );
                }
            }
            else if ( d.ID == 1002 )
            {
                var filemarker = datacontext.FileMarkers.
                    FirstOrDefault( fm => fm.DataSourceFileID == d.DataSourceFileID );
                if ( filemarker is not null )
                {
                    datacontext.SelectedFileMarker = filemarker;
                    SetMarkerTypeColors( datacontext );
                    AdjustForeGroundRange( datacontext , filemarker.StartDate , filemarker.EndDate );
                }
            }
            else if ( d.ID == 1003 )
            {
                datacontext.SelectedMarkerType = datacontext.MarkerTypesById[1003];
                SetMarkerTypeColors( datacontext );
                // Marker types select the whole data range instead of a single interval.
                datacontext.StartDate = datacontext.FromRange;
                datacontext.EndDate   = datacontext.ToRange;
            }
            else
            {
                var markertype = datacontext.MarkerTypes.FirstOrDefault( m => m.ID == d.ID );
                if ( markertype is not null )
                {
                    datacontext.SelectedMarkerType = markertype;
                    SetMarkerTypeColors( datacontext );
                    datacontext.StartDate = datacontext.FromRange;
                    datacontext.EndDate   = datacontext.ToRange;
                }
            }
        }

        LoadData( false );

        _tabControl.SelectedIndex = 0;
        ChartsViewRadioButton.IsChecked = true;
        MainChart.Focus();
    }

    private void AdjustForeGroundRange( MainViewDataContext datacontext , DateTime startDate , DateTime endDate )
    {
        // Adds a tenth of the span on each side. Example: a 100 s marker becomes 120 s, from 10 s
        // before to 10 s after.
        var span = ( endDate - startDate ).Ticks / 10L;
        startDate = startDate.AddTicks( -span );
        endDate   = endDate.AddTicks( span );
        // The view is never narrower than nine intervals; shorter ranges are widened evenly around
        // their middle.
        var mtSpan = 9L * datacontext.Interval.Ticks;
        if ( ( endDate - startDate ).Ticks < mtSpan )
        {
            var middleDate = startDate.AddTicks( ( endDate - startDate ).Ticks / 2 );
            startDate = middleDate.AddTicks( -mtSpan / 2 );
            endDate   = middleDate.AddTicks( +mtSpan / 2 );
        }

        // Clamping to the data range keeps the nine-interval width by extending the other end,
        // which may itself pass the opposite limit on short data.
        if ( startDate < datacontext.FromRange )
        {
            startDate = datacontext.FromRange;
            if ( ( endDate - startDate ).Ticks < mtSpan )
                endDate = startDate.AddTicks( mtSpan );
        }

        if ( endDate > datacontext.ToRange )
        {
            endDate = datacontext.ToRange;
            if ( ( endDate - startDate ).Ticks < mtSpan )
                startDate = endDate.AddTicks( -mtSpan );
        }

        datacontext.StartDate = startDate;
        datacontext.EndDate   = endDate;
    }

    private void CloseAudioCanExecute( object sender , CanExecuteRoutedEventArgs e )
    {
        // The command is available only in the results view with markers enabled.
        if ( ResultsViewGrid?.Visibility != Visibility.Visible || !_chkMarkers.IsEnabled )
        {
            e.CanExecute = false;
            return;
        }

        bool b = false;
        foreach ( var r in ResultsViewGrid.SelectedItems.Records )
        {
            if ( r.RecordType != RecordType.DataRecord )
                continue;


            if ( ( (DataRecord)r ).DataItem.GetType() == typeof ( DAL.MarkerRow ) )
            {
                b = true;
            }
            else if ( ( (DataRecord)r ).DataItem.GetType() == typeof ( DAL.MarkerTypeTotalRow ) )
            {
                var mtt = (DAL.MarkerTypeTotalRow)((DataRecord)r ).DataItem;
                // Only real marker types count; ID 0 and the special rows from 1000 up do not
                // enable the command.
                if ( mtt.ID == 0 || mtt.ID >= 1000 )
                    continue;
                b = true;
            }
        }

        e.CanExecute = b;
    }
}
