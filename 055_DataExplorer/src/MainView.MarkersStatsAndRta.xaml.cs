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
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using DataExplorer.DAL;
using DataExplorer.Markers;
using DataExplorer.RatingLevel;
using DataExplorer.Statistics;
using DataExplorer.Util;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using Microsoft.Win32;
using TordeZo;
using DataExplorer.Properties;
using LightningChartLib.WPF.Charting;
using TextBox = System.Windows.Controls.TextBox;


namespace DataExplorer
{
    /// <summary>
    /// Interaktionslogik für MainView.xaml
    /// </summary>
    public partial class MainView : UserControl, IDisposable
    {
        /// <summary>
        /// Saves a marker being edited before the tab changes. Tag must parse as an int, otherwise
        /// int.Parse throws.
        /// </summary>
        void GoSelectMarkers(object sender, RoutedEventArgs e)
        {
            SaveEditingMarker();

            Control ctl = sender as Control;
            if (ctl != null && ctl.Tag != null && this._tabControl != null)
            {
                this._tabControl.SelectedIndex = int.Parse(ctl.Tag.ToString());
            }
        }

        private void EditMarkerTypes(object sender, RoutedEventArgs e)
        {
            MainViewDataContext context = DataContext as MainViewDataContext;
            if (context == null)
                return;

            MarkerTypesGridWindow wnd = new MarkerTypesGridWindow();
            wnd.Project = this.projectFile;
            // The dialog edits copies of the marker types, so cancelling leaves the context
            // untouched.
            wnd.DataContext = context.MarkerTypes.Select(EditableMarkerTypeRow.FromMarkerType).ToList();
            wnd.Owner = Application.Current.MainWindow;
            this.IsEnabled = false;
            bool? r = wnd.ShowDialog();
            if (r.HasValue && r.Value)
            {
                List<EditableMarkerTypeRow> dataSource = wnd.DataContext as List<EditableMarkerTypeRow>;
                if (dataSource == null)
                    return;

                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Commits the edited rows as marker types, then reloads, because the committed
                    // types replace the ones currently bound.
                    context.CommitMarkerTypes(dataSource.Select(row => row.ToMarkerType()).ToList());
                    LoadMarkerTypes(context);
                }
                finally
                {
                    this.IsEnabled = true;
                    Mouse.OverrideCursor = null;
                }
            }
            this.IsEnabled = true;
        }

        /// <summary>
        /// Reloads the view after the marker types were committed. The lists now hold new
        /// instances, so each selection is looked up again by ID or start date. First throws if the
        /// selected item no longer exists, and the AuditIntervals indexer needs the same start date
        /// to still be present.
        /// </summary>
        private void LoadMarkerTypes(MainViewDataContext ctx)
        {
            // Empty the view at first, then restore it afterwards.
            // Otherwise, it will throw an InvalidOperation exception when accessing the Model dynamically created properties 
            ResultsViewGrid.DataSource = null;

            // The grid is bound to MarkerSummary again after being emptied.
            Binding binding = new Binding("MarkerSummary") { Source = ctx };
            BindingOperations.SetBinding(ResultsViewGrid, XamDataGrid.DataSourceProperty, binding);

            if (ctx.EditMarker != null)
            {
                LoadEditingMarker(ctx);
            }

            if (ctx.SelectedMarker != null)
            {
                long id = ctx.SelectedMarker.ID;
                // Replaces the stale object with the instance from the reloaded list, so that
                // reference comparisons in bindings still match.
                ctx.SelectedMarker = ctx.Markers.First(m => m.ID == id);
            }

            if (ctx.SelectedMarkerType != null)
            {
                long id = ctx.SelectedMarkerType.ID;
                // ID 1003 is not looked up in MarkerTypes. It is rebuilt through
                // CreateAuditMarkerType.
                ctx.SelectedMarkerType = id == 1003
                    ? ctx.CreateAuditMarkerType()[1003]
                    : ctx.MarkerTypes.First(m => m.ID == id);
            }

            if (ctx.SelectedAuditInterval != null)
            {
                DateTime startDate = ctx.SelectedAuditInterval.StartDate;
                ctx.SelectedAuditInterval = ctx.AuditIntervals[startDate];
            }

            if (ctx.SelectedFileMarker != null)
            {
                DateTime startDate = ctx.SelectedFileMarker.StartDate;
                ctx.SelectedFileMarker = ctx.FileMarkers.First(m => m.StartDate == startDate);
            }

            // Button visibility depends on the reloaded markers, so it is updated before the
            // charts.
            SetStatsButtonsVisibility();
            UpdateMarkerCharts(ctx, false);
        }

        private void GenerateAutoMarkers(object sender, RoutedEventArgs e)
        {
            MarkerGeneratorWindow wnd = new MarkerGeneratorWindow();
            wnd.Owner = Application.Current.MainWindow;

            MarkerGeneratorContext ctx = wnd.DataContext as MarkerGeneratorContext;
            if (ctx == null)
                return;

            MainViewDataContext mainvm = DataContext as MainViewDataContext;
            if (mainvm == null)
                return;

            // The generator receives the file name without extension and its folder.
            ctx.Init(mainvm, Path.GetFileNameWithoutExtension(projectFile.Name), projectFile.DirectoryName);

            this.IsEnabled = false;
            bool? r = wnd.ShowDialog();
            if (r.HasValue && r.Value)
            {
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    // The type ID is resolved before deleting, because the dialog returns a key
                    // into MarkerTypes rather than an ID.
                    long type_id = mainvm.MarkerTypes[ctx.SelectedMarkerType].ID;
                    // Only markers of the selected type are deleted before the new ones are added.
                    if (ctx.DeleteMarkersBeforeAdding)
                    {
                        mainvm.DeleteMarkers(mainvm.Markers.Where(m => m.Type.ID == type_id).ToList());
                    }
                    mainvm.AddMarkers(ctx.Result, (int)type_id);

                    // Mids are reloaded before the charts and marker list are updated, because the
                    // new markers change them.
                    LoadValidMids(mainvm, mainvm.MidsList);
                    Cursor = null;

                    SetStatsButtonsVisibility();
                    UpdateMarkerCharts(mainvm, false);
                    LoadMarkers(mainvm);
                }
                finally
                {
                    this.IsEnabled = true;
                    Mouse.OverrideCursor = null;
                }
            }
            this.IsEnabled = true;

            // The generator options are saved even when the dialog was cancelled.
            mainvm.SaveAutomaticMarkersOptions(ctx.GetOptions());
        }

        /// <summary>
        /// The binding is cleared and set again so the combo box follows the current EditMarker
        /// object, not a previous one.
        /// </summary>
        private void LoadEditingMarker(MainViewDataContext ctx)
        {
            BindingOperations.ClearBinding(_cboEditMarkerType, ComboBox.SelectedValueProperty);
            Binding binding = new Binding("Type") { Source = ctx.EditMarker };
            BindingOperations.SetBinding(_cboEditMarkerType, ComboBox.SelectedValueProperty, binding);
        }

        private void SaveToExcel(object sender, RoutedEventArgs e)
        {
            MainViewDataContext mainvm = DataContext as MainViewDataContext;
            if (mainvm == null)
                return;

            // Falls back to My Documents when the remembered folder no longer exists.
            if (!Directory.Exists(resultsExportFolder))
                resultsExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = resultsExportFolder;
            // Produces the filter "*.xlsx|*.xlsx".
            dialog.Filter = string.Format("*{0}|*{0}", ".xlsx");
            dialog.FilterIndex = 1;
            string fileName = Path.GetFileNameWithoutExtension(this.projectFile.Name);
            dialog.FileName = fileName;
            dialog.OverwritePrompt = true;

            try
            {
                this.IsEnabled = false;

                bool? r = dialog.ShowDialog();
                if (!r.HasValue || !r.Value)
                    return;

                // The file name without extension is also passed to the exporter.
                ExcelExporter.Default.Save(mainvm, ResultsViewGrid, Path.GetFileNameWithoutExtension(dialog.FileName), dialog.FileName);

                // The folder is remembered and persisted only after a successful save.
                resultsExportFolder = new FileInfo(dialog.FileName).DirectoryName;
                Settings.Default.LastExportFolder = resultsExportFolder;
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // A failed save returns before the folder is remembered and before the file is
                // opened.
                TaskDialog.ShowError(ex.Message);
                return;
            }
            finally
            {
                this.IsEnabled = true;
            }

            try
            {
                // On .NET 8, UseShellExecute defaults to false. It must be true to open the .xlsx
                // with its associated application.
                ProcessStartInfo psi = new ProcessStartInfo() { UseShellExecute = true, FileName = dialog.FileName };
                Process pExcel = new Process() { StartInfo = psi };
                pExcel.Start();
            }
            catch (Exception ex)
            {
                // The file has already been saved at this point, so failing to open it is only a
                // warning.
                TaskDialog.ShowWarning(ex.Message);
            }
        }


#if DUPLICATE_MEMBER // a repeat: the fuller copy of GoPrintPreview is in MainView.PrintingAndStatistics.xaml.cs
        public event EventHandler<PrintEventArgs> GoPrintPreview
        {
            add { sf += value; }
            remove { sf -= value; }
        }
#endif

#if DUPLICATE_MEMBER // a repeat: the fuller copy of NotifyGoPrintPreview is in MainView.PrintingAndStatistics.xaml.cs
        protected void NotifyGoPrintPreview()
        {
            // The delegate is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave a null handler.
            EventHandler<PrintEventArgs> handler = sf;
            if (handler != null)
            {
                MainViewDataContext ctxt = DataContext as MainViewDataContext;
                if (ctxt != null)
                {
                    // The spectrum sample series is reset before the visuals are handed to the
                    // preview.
                    ResetRtaSampleDataSeries(ctxt);
                }

                handler(this, GetPrintEventArgs());
            }
        }
#endif

#if DUPLICATE_MEMBER // a repeat: the fuller copy of ReadyToPrint is in MainView.PrintingAndStatistics.xaml.cs
        public bool ReadyToPrint()
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return false;

            // Printing with outdated level or spectrum statistics needs confirmation. Cancel
            // returns false.
            if (ctxt.StatsCalculationRequired || ctxt.RtaStatsCalculationRequired)
            {
                MessageBoxResult r = TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title,
                    Properties.Resources.Text_Warning, Properties.Resources.Text_LevelStatisticsDataNotCalculatedDoYouWantToContinue, string.Empty, string.Empty, null,
                    MessageBoxButton.OKCancel, MessageBoxResult.OK, CustomDialogIcons.Warning);
                if (r != MessageBoxResult.OK)
                    return false;
            }

            return true;
        }
#endif

        private PrintEventArgs GetPrintEventArgs()
        {
            // Printers receive the visuals in this order: level chart, spectrogram, results grid,
            // spectrum.
            return new PrintEventArgs(new List<Visual> { MainChart, SpectrogramChart, ResultsViewGrid, SpectrumChart });
        }

        void PrintPreview_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            NotifyGoPrintPreview();
        }

        void Button_Click(object sender, ExecutedRoutedEventArgs e)
        {
            NotifyGoPrint();
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of GoPrint is in MainView.PrintingAndStatistics.xaml.cs
        public event EventHandler<PrintEventArgs> GoPrint
        {
            add { sg += value; }
            remove { sg -= value; }
        }
#endif

#if DUPLICATE_MEMBER // a repeat: the fuller copy of NotifyGoPrint is in MainView.PrintingAndStatistics.xaml.cs
        protected void NotifyGoPrint()
        {
            EventHandler<PrintEventArgs> handler = sg;
            if (handler != null)
            {
                handler(this, GetPrintEventArgs());
            }
        }
#endif

        /// <summary>
        /// ExportXPS event handler
        /// </summary>
        void Button_Click_1(object sender, RoutedEventArgs e)
        {
            NotifyExportXps();
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of ExportXps is in MainView.PrintingAndStatistics.xaml.cs
        public event EventHandler<PrintEventArgs> ExportXps
        {
            add { exportXpsHandlers += value; }
            remove { exportXpsHandlers -= value; }
        }
#endif

#if DUPLICATE_MEMBER // a repeat: the fuller copy of NotifyExportXps is in MainView.PrintingAndStatistics.xaml.cs
        protected void NotifyExportXps()
        {
            EventHandler<PrintEventArgs> handler = exportXpsHandlers;
            if (handler != null)
            {
                handler(this, GetPrintEventArgs());
            }
        }
#endif

        void Button_Click_2(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return;

            StatsWindow win = new StatsWindow();
            win.Owner = Application.Current.MainWindow;
            win.Project = this.projectFile;
            if (Settings.Default.ChartDeviceType != RendererDeviceType.Auto)
            {
                win.lcuStats.ChartRenderOptions.DeviceType = Settings.Default.ChartDeviceType;
            }

            StatsWindowDataContext ctx = win.DataContext as StatsWindowDataContext;
            if (ctx == null)
                return;

            ctx.Init(ctxt);
            win.ApplyResult();

            this.IsEnabled = false;
            win.ShowDialog();
            this.IsEnabled = true;

            // The dialog result is ignored, so the window's settings are copied back however it
            // was closed.
            ctxt.StatsMid = ctx.StatsMid;
            ctxt.StatsAuto = ctx.AutoSize;
            ctxt.StatsXManualMin = ctx.MinManualX;
            ctxt.StatsXManualMax = ctx.MaxManualX;
            ctxt.StatsYManualMax = ctx.MaxManualY;
            ctxt.ShowStatsInChart = ctx.ShowStatsInChart;
            ctxt.ShowStatsInResult = ctx.ShowStatsInResult;

            this.ApplyStats(ctxt);
        }

        void Button_Click_3(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return;

            StatsRtaWindow win = new StatsRtaWindow();
            win.Owner = Application.Current.MainWindow;
            win.Project = this.projectFile;
            if (Settings.Default.ChartDeviceType != RendererDeviceType.Auto)
            {
                win.RtaStatsSpectrum.ChartRenderOptions.DeviceType = Settings.Default.ChartDeviceType;
            }

            double from, to;
            // In automatic mode, the computed lower bound is discarded. The range always starts at
            // 0 and the upper bound is rounded up by NiceCeiling.
            if (ctxt.RtaAuto)
            {
                GetAutomaticRtaStats(ctxt, out from, out to);
                from = 0;
                to = NiceCeiling(to);
            }
            else
            {
                from = ctxt.RtaManualMin;
                to = ctxt.RtaManualMax;
            }

            StatsRtaWindowDataContext ctx = win.DataContext as StatsRtaWindowDataContext;
            if (ctx == null)
                return;

            ctx.Init(ctxt, from, to);
            win.ApplyResult();

            this.IsEnabled = false;
            win.ShowDialog();
            this.IsEnabled = true;

            // Resets the count of mids used for statistics from the current subset before the
            // statistics are applied.
            ctxt.StatsMid.SetStatsMidsCount(ctxt.MidsList.StatsSubset().Count);
            ctxt.ShowRtaStatsInResult = ctx.ShowRtaStatsInResult;

            // Orders the band so that "from" is never above "to". For example, 8000 and 100 become
            // 100 to 8000.
            ctxt.RtaStatsFromFrequency = Math.Min(ctx.FromFrequency, ctx.ToFrequency);
            ctxt.RtaStatsToFrequency = Math.Max(ctx.FromFrequency, ctx.ToFrequency);

            this.ApplyStats(ctxt);
        }


        /// <summary>
        /// Recomputes the statistics, then reloads mids, rebinds the grid, reloads data, unlocks
        /// the cursor and redraws the statistics charts. Later steps read what the earlier ones
        /// produce.
        /// </summary>
        private void ApplyStats(MainViewDataContext ctxt)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                ctxt.ApplyStats();

                LoadValidMids(ctxt, ctxt.MidsList);
                LoadRtaStatMids(ctxt, ctxt.MidsList);

                // Empty the view at first, then restore it afterwards.
                // Otherwise, it will throw an InvalidOperation exception when accessing the Model dynamically created properties 
                ResultsViewGrid.DataSource = null;
                Binding binding = new Binding("MarkerSummary") { Source = ctxt };
                BindingOperations.SetBinding(ResultsViewGrid, XamDataGrid.DataSourceProperty, binding);

                LoadData(true);

                // Both cursor locks are released after the reload, so the cursor can move freely
                // over the new data.
                ctxt.Cursor.Locked = false;
                ctxt.Cursor.MarkerLocked = false;

                RefreshStatsCharts(ctxt);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Shows the Daily Exposure window (DEN).
        /// </summary>
        private void ShowDenMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            DenWindow win = new DenWindow();
            win.Owner = Application.Current.MainWindow;
            MainViewDataContext ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            DenWindowDataContext ctx1 = win.DataContext as DenWindowDataContext;
            if (ctx1 == null)
                return;

            ctx1.Init(ctx);

            this.IsEnabled = false;
            win.ShowDialog();
            this.IsEnabled = true;
        }

        void Button_Click_5(object sender, RoutedEventArgs e)
        {
            var win = new RatingWindow
            {
                Owner = Application.Current.MainWindow
            };

            var ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            var ctx1 = win.DataContext as RatingWindowDataContext;
            if (ctx1 == null)
                return;

            ctx1.Init(ctx);
            // A previous result is shown only when a rating already exists.
            if (ctx.Rating != null)
            {
                win.ApplyResult();
            }

            this.IsEnabled = false;
            win.ShowDialog();
            this.IsEnabled = true;
        }

        private void RtaBasedOn_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            MenuItem mnu = sender as MenuItem;
            if (mnu == null)
                return;

            // Matches the menu header against the prefix list, ignoring case. An unknown or
            // already selected prefix does nothing.
            int i = ctx.RtaPrefixList.FindIndex(n => string.Compare(n, mnu.Header.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0);
            if (i == -1 || ctx.RtaPrefixIndex == i)
                return;

            ctx.SetSelectedRtaPrefix(i, true);
            // The prefix is persisted only when the file is writable, but the view switches in
            // either case.
            if (ctx.IsWritable)
                ctx.SaveSelectedRtaPrefix();

            SpectrogramChart.Title.Text = ctx.RtaPrefix;

            LoadData(false);

            LoadMarkers(ctx);
        }

        private void rtaBasedOn_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return;

            MenuItem rtaBasedOnMenu = sender as MenuItem;
            if (rtaBasedOnMenu == null)
                return;

            foreach (MenuItem mi in rtaBasedOnMenu.Items.OfType<MenuItem>())
            {
                // Equals compares the boxed Tag with the boxed index, so a Tag set as a string in
                // XAML would never match an int and no item would be checked.
                mi.IsChecked = Equals(mi.Tag, ctxt.RtaPrefixIndex);
            }
        }

        private void RtaWeighting_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            MenuItem mnu = sender as MenuItem;
            if (mnu == null)
                return;

            // Unboxing requires Tag to be a boxed int. Any other type throws InvalidCastException.
            if (ctx.RtaWeighting == (int)mnu.Tag)
                return;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                ctx.RtaWeighting = (int)mnu.Tag;
                if (ctx.IsWritable)
                    ctx.SaveSelectedRtaPrefix();
                // The spectrum range is recomputed because it depends on the weighting.
                ctx.UpdateRtaRange();

                SpectrogramChart.Title.Text = ctx.RtaPrefix;

                // Empty the view at first, then restore it afterwards.
                // Otherwise, it will throw an InvalidOperation exception when accessing the Model dynamically created properties 
                ResultsViewGrid.DataSource = null;
                Binding binding = new Binding("MarkerSummary") { Source = ctx };
                BindingOperations.SetBinding(ResultsViewGrid, XamDataGrid.DataSourceProperty, binding);

                LoadData(true);

                LoadMarkers(ctx);

                // Cursor values are refreshed from the reloaded data for the new weighting.
                UpdateCursorValuesText(ctx);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Recomputes cursor readouts and re-resolves the edited and selected items against the
        /// reloaded lists, in the same way as LoadMarkerTypes.
        /// </summary>
        private void UpdateCursorValuesText(MainViewDataContext ctx)
        {
            if (ctx.Cursor.Position != null)
            {
                TimeSpan ts = ctx.Cursor.Position.Value - ctx.StartDate;
                // Converts the cursor offset into a sample index. For example, 2.5 s after the
                // start at a sampling frequency of 10 Hz gives 2500 / 1000 * 10 = 25.
                int index = (int)Math.Round(ts.TotalMilliseconds / 1000 * MainChart.ViewXY.SampleDataSeries[0].SamplingFrequency);
                if (ctx.StartDate == ctx.MinDateSelectedTable)
                    index--;
                // Positions before the start or past the end of the data leave the cursor values
                // unchanged rather than indexing out of range.
                if (index >= 0 && index < ctx.Data.Count)
                {
                    foreach (var m in ctx.MidsList.FilterForCharts(false, ctx))
                    {
                        m.CursorValue = ctx.ExtendedData[m][index];
                    }
                }
            }

            if (ctx.EditMarker != null)
            {
                ctx.UpdateEditingMarker();
                LoadEditingMarker(ctx);
            }

            if (ctx.SelectedMarker != null)
            {
                long id = ctx.SelectedMarker.ID;
                ctx.SelectedMarker = ctx.Markers.First(m => m.ID == id);
            }

            if (ctx.SelectedMarkerType != null)
            {
                long id = ctx.SelectedMarkerType.ID;
                ctx.SelectedMarkerType = id == 1003
                    ? ctx.CreateAuditMarkerType()[1003]
                    : ctx.MarkerTypes.First(m => m.ID == id);
            }

            if (ctx.SelectedAuditInterval != null)
            {
                DateTime startDate = ctx.SelectedAuditInterval.StartDate;
                ctx.SelectedAuditInterval = ctx.AuditIntervals[startDate];
            }

            if (ctx.SelectedFileMarker != null)
            {
                DateTime startDate = ctx.SelectedFileMarker.StartDate;
                ctx.SelectedFileMarker = ctx.FileMarkers.First(m => m.StartDate == startDate);
            }
        }

        private void rtaWeighting_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return;

            MenuItem rtaWeightingMenu = sender as MenuItem;
            if (rtaWeightingMenu == null)
                return;

            foreach (MenuItem mi in rtaWeightingMenu.Items.OfType<MenuItem>())
            {
                mi.IsChecked = Equals(mi.Tag, ctxt.RtaWeighting);
            }
        }

        private void RtaResolution_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            MenuItem mnu = sender as MenuItem;
            if (mnu == null)
                return;

            // Tag must be a boxed RtaResolution here, not its underlying number.
            if (ctx.RtaResolution == (RtaResolution)mnu.Tag)
                return;

            ctx.RtaResolution = (RtaResolution)mnu.Tag;
            if (ctx.IsWritable)
                ctx.UpdateRtaResolution();

            // The resolution change is applied to the data before mids and the grid are reloaded
            // from it.
            ctx.ChangeRtaResolution();

            LoadValidMids(ctx, ctx.MidsList);
            LoadRtaStatMids(ctx, ctx.MidsList);

            // Empty the view at first, then restore it afterwards.
            // Otherwise, it will throw an InvalidOperation exception when accessing the Model dynamically created properties 
            ResultsViewGrid.DataSource = null;
            Binding binding = new Binding("MarkerSummary") { Source = ctx };
            BindingOperations.SetBinding(ResultsViewGrid, XamDataGrid.DataSourceProperty, binding);

            LoadData(true);

            LoadMarkers(ctx);
        }

        private void rtaResolution_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return;

            MenuItem resolutionMenu = sender as MenuItem;
            if (resolutionMenu == null)
                return;

            foreach (MenuItem mi in resolutionMenu.Items.OfType<MenuItem>())
            {
                mi.IsChecked = Equals(mi.Tag, ctxt.RtaResolution);
            }
        }

        private void ShowTones_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            MenuItem mnu = sender as MenuItem;
            if (mnu == null)
                return;

            // A null Tag casts to a null ShowTones, so the menu item without a Tag turns tone
            // display off.
            ctx.ShowTones = (PureToneMethod?)mnu.Tag;
            if (ctx.IsWritable)
                ctx.UpdateShowTones();

            LoadMarkers(ctx);
        }

        /// <summary>
        /// Checks the menu item of the currently selected tone detection method.
        /// </summary>
        private void showTones_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctx = DataContext as MainViewDataContext;
            if (ctx == null)
                return;

            MenuItem showTonesMenu = sender as MenuItem;
            if (showTonesMenu == null)
                return;

            foreach (MenuItem mi in showTonesMenu.Items.OfType<MenuItem>())
            {
                // object.Equals(null, null) is true, so the item with a null Tag is checked when
                // ShowTones is null.
                mi.IsChecked = Equals(mi.Tag, ctx.ShowTones);
            }
        }

        private void ShowWakeSleepIntervals_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext ctxt = DataContext as MainViewDataContext;
            if (ctxt == null)
                return;

            // The setting is persisted only when the file is writable, but markers are reloaded
            // either way.
            if (ctxt.IsWritable)
                ctxt.UpdateShowWakeSleepIntervals();

            LoadMarkers(ctxt);
        }
    }
}
