using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DataExplorer.DAL;
using DataExplorer.Markers;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using Microsoft.Win32;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

namespace DataExplorer
{
    public partial class MainView
    {
        #region Event handlers for toolbar buttons

        /// <summary>
        /// Any pending marker edit is committed first, so switching tabs cannot throw away unsaved
        /// changes.
        /// </summary>
        private void ToolbarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // make sure the data itself is up-to-date...
            this.SaveEditingMarker();
            // ...before any navigation takes place.

            var item = sender as Control;
            if (item != null && item.Tag != null)
            {
                if (this._tabControl != null)
                {
                    // The button Tag must hold the target tab index as text; int.Parse throws on
                    // anything that is not an integer.
                    this._tabControl.SelectedIndex = int.Parse(item.Tag.ToString());
                }
            }
        }

        private void ToolbarEditMarkerTypes_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var win = new MarkerTypesGridWindow();
            win.Project = this.x0C;
            win.DataContext = dataContext.MarkerTypes.Select(mc => new EditableMarkerTypeRow(mc)).ToList();
            win.Owner = System.Windows.Application.Current.MainWindow;
            // The view is disabled while the dialog is open and re-enabled both in the finally
            // block and after the if, so every exit path restores it, including the early return
            // when the data does not come back as a list.
            this.IsEnabled = false; // parent modal
            var result = win.ShowDialog();
            if (result == true)
            {
                var data = win.DataContext as List<EditableMarkerTypeRow>;
                if (data == null) return;

                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Marker types are saved before the grid and the selections are rebound, so
                    // the rebinding sees the saved types.
                    dataContext.SaveMarkerTypes(data.Select(x => x.ToMarkerType()).ToList());

                    this.OnMarkerTypesChanged(dataContext);
                }
                finally
                {
                    this.IsEnabled = true;
                    Mouse.OverrideCursor = null;
                }
            }

            this.IsEnabled = true;
        }

        private void OnMarkerTypesChanged(MainViewDataContext dataContext)
        {
            // clear and rebind
            this.ResultsViewGrid.DataSource = null;
            // Clearing DataSource first and then setting a new binding makes the grid rebuild its
            // rows even when MarkerSummary returns the same instance.
            var b = new Binding(nameof(MainViewDataContext.MarkerSummary));
            b.Source = dataContext;
            BindingOperations.SetBinding(this.ResultsViewGrid, XamDataGrid.DataSourceProperty, b);

            if (dataContext.EditMarker != null)
            {
                this.UpdateEditMarkerTypeSelectedValueBinding(dataContext);
            }

            if (dataContext.SelectedMarker != null)
            {
                var markerID = dataContext.SelectedMarker.ID;
                // Selections are reattached to the freshly loaded objects by key. First() throws
                // if the selected marker was removed while marker types were being edited.
                dataContext.SelectedMarker = dataContext.Markers.First(mr => mr.ID == markerID);
            }

            if (dataContext.SelectedMarkerType != null)
            {
                var markerTypeID = dataContext.SelectedMarkerType.ID;
                // ID 1003 is resolved through GetMarkerTypesDict and not through MarkerTypes, in
                // the same way as after a weighting change.
                dataContext.SelectedMarkerType = markerTypeID == 1003 ? 
                    dataContext.MarkerTypesById[1003] : 
                    dataContext.MarkerTypes.First(mr => mr.ID == markerTypeID);
            }

            if (dataContext.SelectedAuditInterval != null)
            {
                var key = dataContext.SelectedAuditInterval.StartDate;
                dataContext.SelectedAuditInterval = dataContext.AuditIntervals[key];
            }

            if (dataContext.SelectedFileMarker != null)
            {
                var markerStartDate = dataContext.SelectedFileMarker.StartDate;
                dataContext.SelectedFileMarker = dataContext.FileMarkers.First(mr => mr.StartDate == markerStartDate);
            }

            this.ForceReloadResultsViewData();

            this.DataChanged(dataContext, false);
        }

        private void ToolbarGenerateMarkers_OnClick(object sender, RoutedEventArgs e)
        {
            var win = new MarkerGeneratorWindow();
            win.Owner = System.Windows.Application.Current.MainWindow;
            var dataContext = win.DataContext as MarkerGeneratorContext;
            if (dataContext == null) return;

            var mainDataContext = this.DataContext as MainViewDataContext;
            if (mainDataContext == null) return;

            dataContext.Init(mainDataContext, Path.GetFileNameWithoutExtension(this.x0C.Name), this.x0C.DirectoryName);
            this.IsEnabled = false; // parent modal
            var result = win.ShowDialog();
            if (result == true)
            {
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    
                    // SelectedMarkerType from the generator is used as an index into MarkerTypes,
                    // not as an ID; the real ID is looked up here.
                    var markerTypeID = mainDataContext.MarkerTypes[dataContext.SelectedMarkerType].ID;

                    // Old markers of the chosen type are removed before new ones are generated, so
                    // a run that replaces markers does not leave duplicates.
                    if (dataContext.DeleteMarkersBeforeAdding)
                    {
                        mainDataContext.DeleteMarkers(mainDataContext.Markers.Where(m => m.Type.ID == markerTypeID).ToList());
                    }

                    mainDataContext.AddMarkers(dataContext.Result, markerTypeID);

                    //reload
                    this.LoadSummaryDataIntoResultsView(mainDataContext, mainDataContext.MidsList);
                    this.Cursor = null;
                    this.ForceReloadResultsViewData();
                    this.DataChanged(mainDataContext, false);
                    this.EnablingMarkerAndFileCommands(mainDataContext);
                }
                finally
                {
                    this.IsEnabled = true;
                    Mouse.OverrideCursor = null;
                }
            }
            this.IsEnabled = true;
            // The generator options are saved even when the dialog is cancelled.
            mainDataContext.SaveAutomaticMarkersOptions(dataContext.GetOptions());
        }

        private void UpdateEditMarkerTypeSelectedValueBinding(MainViewDataContext dataContext)
        {
            // The old binding is cleared and bound again because EditMarker can be a new object,
            // and the combo box would otherwise stay tied to the previous row.
            BindingOperations.ClearBinding(this._cboEditMarkerType, Selector.SelectedValueProperty);
            var b = new Binding(nameof(DataExplorer.EditableMarkerRow.Type));
            b.Source = dataContext.EditMarker;
            BindingOperations.SetBinding(this._cboEditMarkerType, Selector.SelectedValueProperty, b);
        }

        private void ToolbarExportResults_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            // Falls back to My Documents when the remembered export folder no longer exists, so
            // the dialog never opens on a missing path.
            if (!Directory.Exists(this.resultsExportFolder))
            {
                this.resultsExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            var d = new Microsoft.Win32.SaveFileDialog();
            d.InitialDirectory = this.resultsExportFolder;
            // Produces the filter "*.xlsx|*.xlsx", which allows only spreadsheet files.
            d.Filter = string.Format("*{0}|*{0}", ".xlsx");
            d.FilterIndex = 1;
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.x0C.Name);
            d.FileName = fileNameWithoutExtension;
            d.OverwritePrompt = true;
            try
            {
                this.IsEnabled = false; // parent modal
                var dialogResult = d.ShowDialog();
                if (dialogResult != true) return;

                dataContext.ExportResultsExpandive(this.ResultsViewGrid, Path.GetFileNameWithoutExtension(d.FileName), d.FileName);
                // The folder is remembered only after a successful export, so a failed export
                // leaves the previous setting in place.
                this.resultsExportFolder = new FileInfo(d.FileName).DirectoryName;
                Properties.Settings.Default.LastExportFolder = this.resultsExportFolder;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                TaskDialog.ShowError(ex.Message);
                // Returns so that a failed export is not opened afterwards.
                return;
            }
            finally
            {
                this.IsEnabled = true;
            }

            // open the exported file
            try
            {
                // UseShellExecute opens the file with whatever program is associated with .xlsx.
                // If that fails, only a warning is shown, because the export itself has already
                // succeeded.
                var processInfo = new ProcessStartInfo
                                  {
                                      UseShellExecute = true,
                                      FileName = d.FileName,
                                  };

                new Process()
                {
                    StartInfo = processInfo,
                }.Start();
            }
            catch (Exception ex)
            {
                TaskDialog.ShowWarning(ex.Message);
            }
        }

        public bool ReadyToPrint()
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return false;
            }

            // Returns true straight away when no statistics need calculating. Otherwise the user
            // is asked, and only OK allows printing.
            if (!dataContext.StatsCalculationRequired && !dataContext.RtaStatsCalculationRequired ||
                TaskDialog.Show(
                    Application.Current.MainWindow,
                    Application.Current.MainWindow.Title,
                    Properties.Resources.Text_Warning,
                    Properties.Resources.Text_LevelStatisticsDataNotCalculatedDoYouWantToContinue, 
                    string.Empty,
                    string.Empty,
                    null, 
                    MessageBoxButton.OKCancel,
                    MessageBoxResult.OK,
                    CustomDialogIcons.Warning,
                    CustomDialogIcons.None)
                    == MessageBoxResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private PrintEventArgs CreatePrintEventArgs()
        {
            // The order of the visuals is the order in which print and export handlers receive the
            // charts and the grid.
            return new PrintEventArgs(new List<Visual> { this.MainChart, this.SpectrogramChart, this.ResultsViewGrid, this.SpectrumChart });
        }

        public event EventHandler<PrintEventArgs> GoPrintPreview
        {
            add { this.goPrintPreviewHandlers += value; }
            remove { this.goPrintPreviewHandlers -= value; }
        }

        /// <summary>
        /// Notifies the system that the user wants to print preview the current document.
        /// </summary>
        protected void NotifyGoPrintPreview()
        {
            // A local copy is taken so that a subscriber removed between the check and the call
            // cannot cause a null invocation.
            var handler = this.goPrintPreviewHandlers;
            if (handler != null)
            {
                var dataContext = this.DataContext as MainViewDataContext;
                if (dataContext != null)
                {
                    // The resolution is adjusted only for print preview, and only when a
                    // subscriber exists and the data context is set, before the visuals are handed
                    // to the handler.
                    this.ApplyResolutionOnPrintPreview(dataContext);
                }
                handler(this, CreatePrintEventArgs());
            }
        }

        private void PrintPreviewCommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.NotifyGoPrintPreview();
        }

        private void PrintCommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.NotifyGoPrint();
        }

        public event EventHandler<PrintEventArgs> GoPrint
        {
            add { this.goPrintHandlers += value; }
            remove { this.goPrintHandlers -= value; }
        }

        /// <summary>
        /// Notifies the system that the user wants to print the current document.
        /// </summary>
        protected void NotifyGoPrint()
        {
            var handler = this.goPrintHandlers;
            if (handler != null)
            {
                handler(this, CreatePrintEventArgs());
            }
        }

        private void ExportXps_OnClick(object sender, RoutedEventArgs e)
        {
            this.NotifyExportXps();
        }

        public event EventHandler<PrintEventArgs> ExportXps
        {
            add { this.exportXpsHandlers += value; }
            remove { this.exportXpsHandlers -= value; }
        }

        /// <summary>
        /// Notifies the system that the user wants to export the current document to an XPS file.
        /// </summary>
        protected void NotifyExportXps()
        {
            var handler = this.exportXpsHandlers;
            if (handler != null)
            {
                handler(this, CreatePrintEventArgs());
            }
        }
        #endregion

        #region Event handlers for menu items

        private void StatisticsItem_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var win = new DataExplorer.Statistics.StatsWindow();
            win.Owner = System.Windows.Application.Current.MainWindow;
            win.Project = this.x0C;
            // The chart renderer device type is overridden only when the user has chosen one; Auto
            // keeps the chart's own default.
            if (Properties.Settings.Default.ChartDeviceType != RendererDeviceType.Auto)
            {
                win.lcuStats.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
            }
            var statsWindowDataContext = win.DataContext as DataExplorer.Statistics.StatsWindowDataContext;
            if (statsWindowDataContext == null) return;

            statsWindowDataContext.Init(dataContext);
            win.ApplyResult();

            this.IsEnabled = false;
            win.ShowDialog();
            this.IsEnabled = true;

            // apply stats
            dataContext.StatsMid = statsWindowDataContext.StatsMid;
            dataContext.StatsAuto = statsWindowDataContext.AutoSize;
            dataContext.StatsXManualMin = statsWindowDataContext.MinManualX;
            dataContext.StatsXManualMax = statsWindowDataContext.MaxManualX;
            dataContext.StatsYManualMax = statsWindowDataContext.MaxManualY;
            dataContext.ShowStatsInChart = statsWindowDataContext.ShowStatsInChart;
            dataContext.ShowStatsInResult = statsWindowDataContext.ShowStatsInResult;

            this.ApplyStatisticsChartsAndTableFromLevelStatistics(dataContext);
        }
        private void RtaStatisticsItem_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var win = new DataExplorer.Statistics.StatsRtaWindow();
            win.Owner = System.Windows.Application.Current.MainWindow;
            win.Project = this.x0C;
            if (Properties.Settings.Default.ChartDeviceType != RendererDeviceType.Auto)
            {
                win.RtaStatsSpectrum.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
            }
            double yMin;
            double yMax;
            // In auto mode the lower limit is always 0 and only the upper limit comes from the
            // current channels, rounded by RoundUpdBType; the computed minimum is thrown away.
            if (dataContext.RtaAuto)
            {
                this.GetRtaStatsMinAndMaxForCurrentChannels(dataContext, out yMin, out yMax);
                yMin = 0;
                yMax = RoundUpdBType(yMax);
            }
            else
            {
                yMin = dataContext.RtaManualMin;
                yMax = dataContext.RtaManualMax;
            }

            var rtaStatsWindowDataContext = win.DataContext as DataExplorer.Statistics.StatsRtaWindowDataContext;
            if (rtaStatsWindowDataContext == null) return;

            rtaStatsWindowDataContext.Init(dataContext, yMin, yMax);
            win.ApplyResult();

            this.IsEnabled = false; // parent modal
            win.ShowDialog();
            this.IsEnabled = true;

            // apply stats
            dataContext.StatsMid.SetStatsMidsCount(dataContext.MidsList.StatsSubset().Count);

            dataContext.ShowRtaStatsInResult = rtaStatsWindowDataContext.ShowRtaStatsInResult;
            // From and To are put in order, so a range entered in reverse still gives From <= To.
            dataContext.RtaStatsFromFrequency = Math.Min(rtaStatsWindowDataContext.FromFrequency, rtaStatsWindowDataContext.ToFrequency);
            dataContext.RtaStatsToFrequency = Math.Max(rtaStatsWindowDataContext.FromFrequency, rtaStatsWindowDataContext.ToFrequency);

            this.ApplyStatisticsChartsAndTableFromLevelStatistics(dataContext);
        }

        private void ApplyStatisticsChartsAndTableFromLevelStatistics(MainViewDataContext dataContext)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // update chart and table
                dataContext.ApplyStats();

                this.LoadSummaryDataIntoResultsView(dataContext, dataContext.MidsList);
                this.LoadStatsDataIntoResultsView(dataContext, dataContext.MidsList);

                // clear and rebind to force table update
                this.ResultsViewGrid.DataSource = null;
                var b = new Binding(nameof(MainViewDataContext.MarkerSummary));
                b.Source = dataContext;
                BindingOperations.SetBinding(this.ResultsViewGrid, XamDataGrid.DataSourceProperty, b);

                // force reload level data
                this.LoadData(true);

                // Both cursor locks are released after the reload, so the cursor follows the
                // refreshed data.
                dataContext.Cursor.Locked = false;
                dataContext.Cursor.MarkerLocked = false;

                this.UpdateStatisticsView(dataContext);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
        #endregion

        #region Event handles for data context changes

        private void BasedOnMenuItem_OnSubmenuOpened(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var selectedMenuItemRtaBuilder = sender as MenuItem;
            if (selectedMenuItemRtaBuilder == null) return;

            foreach (var item in selectedMenuItemRtaBuilder.Items.OfType<MenuItem>())
            {
                // Menu Tags are compared with Equals, so a Tag must have the same boxed type as
                // the property to show as checked.
                item.IsChecked = Equals(item.Tag, dataContext.RtaPrefixIndex);
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of RtaBasedOn_OnClick is in MainView.MarkersStatsAndRta.xaml.cs
        private void RtaBasedOn_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var mi = sender as MenuItem;
            if (mi == null) return;

            // The Tag is matched against RtaPrefixList. An unknown Tag, or the prefix that is
            // already selected, changes nothing.
            var item = dataContext.RtaPrefixList.FindIndex(x => mi.Tag.Equals(x));
            if (item == -1 || dataContext.RtaPrefixIndex == item)
            {
                return;
            }

            dataContext.SetSelectedRtaPrefix(item, true);
            // The choice is written back only when the project is writable; otherwise it applies
            // to this session only.
            if (dataContext.IsWritable)
            {
                dataContext.SaveSelectedRtaPrefix();
            }
            this.SpectrogramChart.Title.Text = dataContext.RtaPrefix;
            this.LoadData(false);

            this.EnablingMarkerAndFileCommands(dataContext);
        }
#endif

        private void WeightingMenuItem_OnSubmenuOpened(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var selectedMenuItemRtaBuilder = sender as MenuItem;
            if (selectedMenuItemRtaBuilder == null) return;

            foreach (var item in selectedMenuItemRtaBuilder.Items.OfType<MenuItem>())
            {
                item.IsChecked = Equals(item.Tag, dataContext.RtaWeighting);
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of RtaWeighting_OnClick is in MainView.MarkersStatsAndRta.xaml.cs
        private void RtaWeighting_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var mi = sender as MenuItem;
            if (mi == null) return;

            // Tags must be boxed ints; a cast to any other type throws InvalidCastException.
            if (dataContext.RtaWeighting == (int)mi.Tag)
            {
                return;
            }

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                dataContext.RtaWeighting = (int)mi.Tag;
                if (dataContext.IsWritable)
                {
                    dataContext.SaveSelectedRtaPrefix();
                }
                // The reference and the prefix list depend on the weighting, so they are rebuilt
                // before the title and the grid are refreshed.
                dataContext.UpdateRtaRefAndPrefixList();
                this.SpectrogramChart.Title.Text = dataContext.RtaPrefix;
                this.ResultsViewGrid.DataSource = null;
                var b = new Binding(nameof(MainViewDataContext.MarkerSummary));
                b.Source = dataContext;
                BindingOperations.SetBinding(this.ResultsViewGrid, XamDataGrid.DataSourceProperty, b);
                this.LoadData(true);
                this.EnablingMarkerAndFileCommands(dataContext);
                // After the reload, the cursor values and the selections are reattached to the new
                // data.
                this.TraceCursorDataChanged(dataContext);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
#endif

        private void TraceCursorDataChanged(MainViewDataContext dataContext)
        {
            if (dataContext.Cursor.Position != null)
            {
                const double MILLIS_PER_SECOND = 1000.0;
                // Converts the cursor's offset from the data start into a sample index: seconds
                // since StartDate times the first series' sampling frequency, rounded. Example:
                // 2.5 s at 8 Hz gives index 20. This assumes MainChart has at least one sample
                // series.
                var index = (int)Math.Round(
                                ((dataContext.Cursor.Position.Value - dataContext.StartDate).TotalMilliseconds
                                 / MILLIS_PER_SECOND) *
                                this.MainChart.ViewXY.SampleDataSeries[0].SamplingFrequency);
                // When the view starts at the first date of the selected table, the index is
                // shifted back by one to line up with the stored samples; an index of 0 becomes -1
                // and is then dropped by the range check below.
                if (dataContext.StartDate == dataContext.MinDateSelectedTable)
                {
                    index--;
                }

                // Out-of-range indices, including a cursor before StartDate, leave the per-channel
                // cursor values as they were instead of reading past the data.
                if (index >= 0 && index < dataContext.Data.Count)
                {
                    foreach (var mid in dataContext.MidsList.FilterForCharts(false, dataContext))
                    {
                        // Each charted channel's cursor readout is taken from ExtendedData at the
                        // same index, so every filtered mid must have an entry there at least as
                        // long as Data.
                        mid.CursorValue = dataContext.ExtendedData[mid][index];
                    }
                }
            }

            // Selections hold object references, so after a reload each one is looked up again by
            // its key (ID or StartDate) in the new collections. First() and the dictionary indexer
            // throw if the selected item no longer exists.
            if (dataContext.EditMarker != null)
            {
                dataContext.UpdateEditMarker();
                this.UpdateEditMarkerTypeSelectedValueBinding(dataContext);
            }
            if (dataContext.SelectedMarker != null)
            {
                var markerID = dataContext.SelectedMarker.ID;
                dataContext.SelectedMarker = dataContext.Markers.First(mr => mr.ID == markerID);
            }

            if (dataContext.SelectedMarkerType != null)
            {
                var markerTypeID = dataContext.SelectedMarkerType.ID;
                // Marker type 1003 is read from GetMarkerTypesDict rather than from the
                // MarkerTypes list, so it must always be present in that dictionary.
                dataContext.SelectedMarkerType = markerTypeID == 1003
                                               ? dataContext.MarkerTypesById[1003]
                                               : dataContext.MarkerTypes.First(mr => mr.ID == markerTypeID);
            }

            if (dataContext.SelectedAuditInterval != null)
            {
                var key = dataContext.SelectedAuditInterval.StartDate;
                dataContext.SelectedAuditInterval = dataContext.AuditIntervals[key];
            }

            if (dataContext.SelectedFileMarker != null)
            {
                var markerStartDate = dataContext.SelectedFileMarker.StartDate;
                dataContext.SelectedFileMarker = dataContext.FileMarkers.First(
                    mr => mr.StartDate == markerStartDate);
            }
        }


        private void ResolutionMenuItem_OnSubmenuOpened(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var selectedMenuItemRtaBuilder = sender as MenuItem;
            if (selectedMenuItemRtaBuilder == null) return;

            foreach (var item in selectedMenuItemRtaBuilder.Items.OfType<MenuItem>())
            {
                item.IsChecked = Equals(item.Tag, dataContext.RtaResolution);
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of RtaResolution_OnClick is in MainView.MarkersStatsAndRta.xaml.cs
        private void RtaResolution_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var mi = sender as MenuItem;
            if (mi == null) return;

            // Tags must be RtaResolution values. Choosing the current resolution does nothing.
            if (dataContext.RtaResolution == (RtaResolution)mi.Tag)
            {
                return;
            }

            // no need to set the Wait cursor
            dataContext.RtaResolution = (RtaResolution)mi.Tag;
            if (dataContext.IsWritable)
            {
                dataContext.UpdateRtaResolution();
            }

            // reload
            dataContext.ChangeRtaResolution();
            this.LoadSummaryDataIntoResultsView(dataContext, dataContext.MidsList);
            this.LoadStatsDataIntoResultsView(dataContext, dataContext.MidsList);

            this.ResultsViewGrid.DataSource = null;
            var b = new Binding(nameof(MainViewDataContext.MarkerSummary));
            b.Source = dataContext;
            BindingOperations.SetBinding(this.ResultsViewGrid, XamDataGrid.DataSourceProperty, b);
            this.LoadData(true);

            // enable
            this.EnablingMarkerAndFileCommands(dataContext);
        }
#endif
        
        private void ShowTonesItem_OnSubmenuOpened(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var selectedMenuItemRtaBuilder = sender as MenuItem;
            if (selectedMenuItemRtaBuilder == null) return;

            foreach (var item in selectedMenuItemRtaBuilder.Items.OfType<MenuItem>())
            {
                item.IsChecked = Equals(item.Tag, dataContext.ShowTones);
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of ShowTones_OnClick is in MainView.MarkersStatsAndRta.xaml.cs
        private void ShowTones_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var mi = sender as MenuItem;
            if (mi == null) return;

            // A null Tag is allowed and clears the tone display.
            dataContext.ShowTones = (PureToneMethod?)mi.Tag;

            if (dataContext.IsWritable)
            {
                dataContext.UpdateLshowTones();
            }

            this.EnablingMarkerAndFileCommands(dataContext);
        }
#endif

        private void RtaOptionItem_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            if (dataContext.IsWritable)
            {
                dataContext.UpdateRtaOptions();
            }

            this.EnablingMarkerAndFileCommands(dataContext);
        }

        #endregion

        private void DenStatsSpaceItem_OnClick(object sender, RoutedEventArgs e)
        {
            var win = new DataExplorer.RatingLevel.DenWindow();
            win.Owner = System.Windows.Application.Current.MainWindow;

            var dataContext = this.DataContext as MainViewDataContext;
            if (dataContext == null) return;

            var denWindowDataContext = win.DataContext as DataExplorer.RatingLevel.DenWindowDataContext;
            if (denWindowDataContext == null) return;

            denWindowDataContext.Init(dataContext);

            this.IsEnabled = false; // parent modal
            win.ShowDialog();
            this.IsEnabled = true;
        }

        private void RatingLevelItem_OnClick(object sender, RoutedEventArgs e)
        {
            var win = new DataExplorer.RatingLevel.RatingWindow();
            win.Owner = System.Windows.Application.Current.MainWindow;

            var mainDataContext = this.DataContext as MainViewDataContext;
            if (mainDataContext == null) return;

            var ratingContext = win.DataContext as DataExplorer.RatingLevel.RatingWindowDataContext;
            if (ratingContext == null) return;

            ratingContext.Init(mainDataContext);

            // Earlier results are shown only when a rating already exists.
            if (mainDataContext.Rating != null) win.ApplyResult();

            this.IsEnabled = false; // parent modal
            win.ShowDialog();
            this.IsEnabled = true;
        }
    }
}
