#pragma warning disable CS1591
namespace DataExplorer
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media.Media3D;
    using System.Windows.Threading;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.Controls;
    using TordeZo.Media;
    using LightningChartLib.WPF.Charting;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using DataExplorer.DAL;
    using Controls;
    using Nti.DALFactory;
    using Nti.Data.Common;


    /// <summary>
    ///   Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        #region Methods

        #region Event Handlers

        private void DeleteMarkerOnClick(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedRecordCollection selectedRecords = ResultsViewGrid.SelectedItems.Records;
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (selectedRecords == null || dataContext == null)
            {
                return;
            }

            var dr = TaskDialog.Show(Application.Current.MainWindow, Application.Current.MainWindow.Title, DataExplorer.Properties.Resources.Text_DeleteMarkers, DataExplorer.Properties.Resources.Text_AreYouSureWantToDeleteSelectedMarkers, string.Empty, string.Empty, null, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxResult.Yes, CustomDialogIcons.Warning, CustomDialogIcons.None);
            // Only Yes proceeds. No, or closing the dialog, leaves the markers untouched.
            if (dr != MessageBoxResult.Yes) return;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var markersDataToDelete = new List<MarkerRow>();
                foreach (Record record in selectedRecords)
                {
                    if (record.RecordType == RecordType.DataRecord)
                    {
                        var row = record as DataRecord;
                        // The exact type is compared, so instances of types derived from MarkerRow
                        // or MarkerTypeTotalRow are not matched.
                        if (row.DataItem.GetType() == typeof(MarkerRow))
                        {
                            var markerRow = row.DataItem as MarkerRow;
                            markersDataToDelete.Add(markerRow);
                        }
                        else if (row.DataItem.GetType() == typeof(MarkerTypeTotalRow))
                        {
                            var markerTypeTotalRow = row.DataItem as MarkerTypeTotalRow;
                            // Marker label or total selected => marker record should be in first level => should have children.
                            if (markerTypeTotalRow.ID != 0 && markerTypeTotalRow.ID < 1000)
                            {
                                // The result is materialised with ToList so the list no longer
                                // depends on dataContext.Markers once the deletion runs.
                                markersDataToDelete.AddRange(dataContext.Markers.Where(markerRow => markerRow.ParentID == markerTypeTotalRow.ID).ToList());
                            }
                        }
                    }
                }
                // Markers are deleted before SetMarkers, so the recomputed marker status no longer
                // includes them.
                dataContext.DeleteMarkers(markersDataToDelete);

                // Update MarkerStatus
                SetMarkers(dataContext, dataContext.MidsList);

                // When the cursor is locked to a marker, both lock flags are cleared first so
                // RelockMarkers starts from an unlocked cursor. The marker it was locked to may
                // have been deleted.
                if (dataContext.Cursor.MarkerLocked)
                {
                    dataContext.Cursor.Locked = false;
                    dataContext.Cursor.MarkerLocked = false;
                    RelockMarkers(dataContext);
                }

                // Update Markers and Audio
                UpdateChartsMarkers();
                UpdateAudio(dataContext, false);
                UpdateResults(dataContext);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private static void ResultsViewCopyClick(XamDataGrid resultGrid)
        {
            var clipboardText = new System.Text.StringBuilder();
            var firstCellInRow = true;
            foreach (Record record in resultGrid.SelectedItems.Records)
            {
                // Every selected record must be a DataRecord, because the cast throws for any
                // other record type.
                var dataRecord = (DataRecord)record;
                // Special cells are skipped. Cells are separated by tabs and rows end with CRLF,
                // so the text pastes as a table.
                foreach (Cell cell in dataRecord.Cells.Where(cell => cell.IsSpecial == false))
                {
                    string value;
                    if (cell.Value is DateTime)
                    {
                        // FFF omits trailing zeros, so a time with half a second is copied as
                        // "...:00.5".
                        value = ((DateTime)cell.Value).ToString("yyyy-MM-dd HH:mm:ss.FFF");
                    }
                    else if (cell.Value is TimeSpan)
                    {
                        // "g" is the culture-sensitive short form with no leading zeros in the
                        // first component, for example 1:02:03.
                        value = ((TimeSpan)cell.Value).ToString("g");
                    }
                    else if (cell.Value is float)
                    {
                        // NaN is copied as an empty cell. Other values get one decimal in the
                        // current culture, so 65.24 becomes "65.2".
                        value = float.IsNaN((float)cell.Value) ? string.Empty : ((float)cell.Value).ToString("0.0");
                    }
                    else
                    {
                        value = cell.Value == null ? string.Empty : cell.Value.ToString();
                    }

                    if (firstCellInRow)
                    {
                        clipboardText.Append(value);
                        firstCellInRow = false;
                    }
                    else
                    {
                        clipboardText.Append("\t" + value);
                    }
                }

                firstCellInRow = true;
                clipboardText.Append("\r\n");
            }

            try
            {
                // Clipboard failures, such as another process holding the clipboard, are shown to
                // the user instead of being thrown.
                Clipboard.Clear();
                Clipboard.SetText(clipboardText.ToString());
            }
            catch (Exception exception)
            {
                TaskDialog.ShowError(exception.Message, null, null);
            }
        }

        private void ResultsViewCopyClick(object sender, RoutedEventArgs e)
        {
            ResultsViewCopyClick(ResultsViewGrid);
        }

        /// <summary>
        /// The method recurses only through records that have children. Leaf records are never
        /// touched.
        /// </summary>
        private void ResultsViewExpandChildren(bool state, ViewableRecordCollection records)
        {
            foreach (Record record in records)
            {
                if (record.HasChildren)
                {
                    record.IsExpanded = state;
                    ResultsViewExpandChildren(state, record.ViewableChildRecords);
                }
            }
        }

        private void ResultsViewExpandAll(object sender, RoutedEventArgs e)
        {
            ResultsViewExpandChildren(true, ResultsViewGrid.ViewableRecords);
        }

        private void ResultsViewCollapseAll(object sender, RoutedEventArgs e)
        {
            // Top-level records keep their expanded state. Only their descendants are collapsed.
            foreach (Record record in ResultsViewGrid.ViewableRecords)
            {
                if (record.HasChildren)
                {
                    ResultsViewExpandChildren(false, record.ViewableChildRecords);
                }
            }
        }

        private void ChangeResultDateTimeFormat_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            // The menu item's Tag must hold a ResultDateTimeFormat, or the cast throws.
            var format = (ResultDateTimeFormat)(sender as MenuItem).Tag;
            // The converter format is static. It must be set before the grid regenerates, or the
            // rows would still render with the old format.
            ResultsDateTimeValueConverter.Format = format.GetMyDateTimeFormat();
            dataContext.CalculateStartWidth();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The view state is stored before the containers are regenerated, because
                // regeneration discards the current grid state.
                StoreResultsViewState(dataContext);

                // DataPresenter bug followed suggestion http://forums.infragistics.com/forums/p/35890/202453.aspx#202453            
                ResultsViewGrid.RecordContainerGenerationMode = ItemContainerGenerationMode.LazyLoad;
                ResultsViewGrid.RecordContainerGenerationMode = ItemContainerGenerationMode.Recycle;

                dataContext.ResultDateTimeFormat = format;
                dataContext.InvalidateMarkerSummaryResult();
            }
            finally
            {
                // The wait cursor is cleared at Background priority. It stays visible until the
                // higher-priority layout and render work queued by the regeneration has run.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => Mouse.OverrideCursor = null));
            }
        }

        private void ChangeResultDateTimeFormat_OnChecked(object sender, RoutedEventArgs e)
        {
            foreach (MyMenuItem menuItem in ((MenuItem)sender).Items.OfType<MyMenuItem>())
            {
                var format = (ResultDateTimeFormat)menuItem.Tag;
                // Exactly the item whose format equals the converter's current format is checked.
                menuItem.IsChecked = (ResultsDateTimeValueConverter.Format == format.GetMyDateTimeFormat());
            }
        }

        private void CanExecuteSaveData(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            // Without a MainViewDataContext, CanExecute keeps its default of false.
            e.CanExecute = dataContext.IsWritable;
        }

        private void OnEditMids(object sender, ExecutedRoutedEventArgs e)
        {
            // Any marker still being edited is saved before the table dialog opens. This runs even
            // when the data context check below returns.
            EnableEditMarkers(sender, null);

            var midsWindow = new MidsWindow {Owner = Application.Current.MainWindow};
            var dataContext = midsWindow.DataContext as MidWindowDataContext;
            MainViewDataContext mainViewDataContext = DataContext as MainViewDataContext;
            if (mainViewDataContext == null)
            {
                return;
            }
            dataContext.Load(mainViewDataContext);

            IsEnabled = false;
            var dr = midsWindow.ShowDialog();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // A cancelled dialog passes false. The grid and cursor refresh that follows runs
                // either way.
                mainViewDataContext.SaveMidsTableChanges(dr == true, dataContext.Mids, dataContext.K1, dataContext.K2, dataContext.K3,dataContext.AuditInterval);

                // Update MarkerStatus
                SetMarkers(mainViewDataContext, mainViewDataContext.MidsList);
                UpdateFilters(mainViewDataContext, mainViewDataContext.MidsList);

                // The data source is cleared before rebinding, so the grid rebuilds from the
                // recomputed MarkerSummary.
                ResultsViewGrid.DataSource = null;
                var b = new Binding("MarkerSummary") { Source = mainViewDataContext };
                ResultsViewGrid.SetBinding(XamDataGrid.DataSourceProperty, b);

                LoadData(true);

                mainViewDataContext.Cursor.Locked = false;
                mainViewDataContext.Cursor.MarkerLocked = false;
                RelockMarkers(mainViewDataContext);
            }
            finally
            {
                // The view is re-enabled and the cursor reset even if saving or reloading throws.
                IsEnabled = true;
                Mouse.OverrideCursor = null;
            }
        }

        private void MidResults_OnChecked(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as MainViewDataContext;
            if (dataContext != null)
            {
                var checkbox = sender as CheckBox;
                if (checkbox != null)
                {
                    var mid = (checkbox).DataContext as MidRow;
                    if (mid != null && dataContext.IsWritable)
                    {
                        dataContext.UpdateMid(mid);
                    }
                    // ValidMidsValuesOnDb is recomputed from all rows even when nothing is written
                    // to the database.
                    dataContext.ValidMidsValuesOnDb = dataContext.AreMidsValuesOnDbValid(dataContext.MidsList.All);
                }
                LoadData(false);
            }
            UpdateChartsMarkers();
        }

        private void MidResults_OnFilter(object sender, FilterEventArgs e)
        {
            var mid = e.Item as MidRow;
            // Accepted is set before the null check, so null items and non-MidRow items are
            // rejected.
            e.Accepted = mid != null && mid.Visible && mid.MustBeRecalculated == false && mid.Hidden == false;
            if (mid == null)
            {
                return;
            }

            var dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }

            if (mid.Stat)
            {
                // Statistic rows are hidden from the chart when stats are off, invalid, or
                // AuditInterval is zero.
                if (!dataContext.ShowStatsInChart || dataContext.StatsIsInvalid || dataContext.AuditInterval == 0)
                    e.Accepted = false;
            }
            
            // RTA rows appear only when their octave mode matches the current one.
            if (mid.Type == MidType.RTA && dataContext.ShowOneOctave != mid.OneOctave)
            {
                e.Accepted = false;
            }
        }

        private void MidChart_OnFilter(object sender, FilterEventArgs e)
        {
            var mid = e.Item as MidRow;
            e.Accepted = mid != null && mid.BbNotMath && (mid.IsNL == false);
        }

        private void MidSummary_OnFilter(object sender, FilterEventArgs e)
        {
            var mid = e.Item as MidRow;
            e.Accepted = mid != null && mid.Result && (mid.MustBeRecalculated == false) && (mid.Hidden == false);
            if (mid == null)
            {
                return;
            }

            var dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }

            if (mid.Stat)
            {
                // Unlike the chart filter, this one does not check AuditInterval.
                if (!dataContext.ShowStatsInResult || dataContext.StatsIsInvalid)
                    e.Accepted = false;
            }
            
            if (mid.Type == MidType.RTA && dataContext.ShowOneOctave != mid.OneOctave)
            {
                e.Accepted = false;
            }
        }

        private void MidSummary_OnFilter2(object sender, FilterEventArgs e)
        {
            var mid = e.Item as MidRow;
            e.Accepted = mid != null && mid.BbNotMath && (mid.IsNL == false);
        }

        private void SelectResult_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            // On the results view only the Result flag changes and no data is reloaded. On the
            // other views Visible changes and the chart data is reloaded.
            if (ResultsViewRadioButton.IsChecked == true)
            {
                foreach (MidRow mid in dataContext.MidsList.ResultEnabledMids.Where(mid => mid.Result == false))
                {
                    mid.Result = true;
                    if (dataContext.IsWritable)
                    {
                        dataContext.UpdateMid(mid);
                    }
                }
                dataContext.ValidMidsValuesOnDb = dataContext.AreMidsValuesOnDbValid(dataContext.MidsList.All);
            }
            else
            {
                foreach (MidRow mid in dataContext.MidsList.ChartEnabledMids.Where(mid => mid.Visible == false))
                {
                    mid.Visible = true;
                    if (dataContext.IsWritable)
                    {
                        dataContext.UpdateMid(mid);
                    }
                }
                dataContext.ValidMidsValuesOnDb = dataContext.AreMidsValuesOnDbValid(dataContext.MidsList.All);

                LoadData(false);
            }
            UpdateChartsMarkers();
        }

        private void UnSelectResult_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            if (ResultsViewRadioButton.IsChecked == true)
            {
                foreach (MidRow mid in dataContext.MidsList.ResultEnabledMids.Where(mid => mid.Result == true))
                {
                    mid.Result = false;
                    if (dataContext.IsWritable)
                    {
                        dataContext.UpdateMid(mid);
                    }
                }
                dataContext.ValidMidsValuesOnDb = dataContext.AreMidsValuesOnDbValid(dataContext.MidsList.All);
            }
            else
            {
                foreach (MidRow mid in dataContext.MidsList.ChartEnabledMids.Where(mid => mid.Visible))
                {
                    mid.Visible = false;
                    if (dataContext.IsWritable)
                    {
                        dataContext.UpdateMid(mid);
                    }
                }
                dataContext.ValidMidsValuesOnDb = dataContext.AreMidsValuesOnDbValid(dataContext.MidsList.All);

                LoadData(false);
            }
            UpdateChartsMarkers();
        }

        private void SelectAll_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            foreach (MidRow mid in dataContext.MidsList.All)
            {
                mid.Visible = true;
                if (dataContext.IsWritable)
                {
                    dataContext.UpdateMid(mid);
                }
            }
            dataContext.ValidMidsValuesOnDb = dataContext.AreMidsValuesOnDbValid(dataContext.MidsList.All);

            LoadData(false);
            UpdateChartsMarkers();
        }

        private void SpectralLayout_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }

            if (ChartsViewGrid == null)
            {
                return;
            }
            // Layout changes made while the view is hidden are ignored. Options are saved only for
            // writable data.
            if (Visibility != Visibility.Visible)
            {
                return;
            }
            AdjustSpectrumChartMargin();
            if (dataContext.IsWritable)
            {
                dataContext.SaveOptionsOnExit();
            }
        }

        private void Layout_Checked(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;
            if (item == null)
            {
                return;
            }
            foreach (MenuItem layoutItem in LayoutMenu.Items.OfType<MenuItem>())
            {
                // The static Equals handles a null Tag without throwing.
                layoutItem.IsChecked = Equals(layoutItem.Tag, item.DataContext);
            }
        }

        private void Layout_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;

            if (item == null)
            {
                return;
            }
            if (item.Tag == null)
            {
                return;
            }

            _cboSpectralLayout.SelectedItem = item.Tag;
        }

        private void ExportMainViewToClipboard(object sender, RoutedEventArgs e)
        {
            MainChart.ExportToClipboardBitmap();
        }

        private void ExportSpectrogramViewToClipboard(object sender, RoutedEventArgs e)
        {
            SpectrogramChart.ExportToClipboardBitmap();
        }

        private void ExportSpectrumViewToClipboard(object sender, RoutedEventArgs e)
        {
            SpectrumChart.ExportToClipboardBitmap();
        }

        private void CopyRTA(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            var clipboardText = new System.Text.StringBuilder();
            // The output is a title line, then a column header line, then one line per band with
            // the frequency and the level to one decimal.
            clipboardText.AppendFormat("{0}\t{1}", dataContext.Cursor.RtaTitle, dataContext.Cursor.RtaHeader);
            clipboardText.AppendLine();
            clipboardText.AppendFormat(DataExplorer.Properties.Resources.Text_Frequency + " [Hz]\t{0} [dB]", dataContext.RtaPrefix);

            if (dataContext.Cursor.RtaData != null)
            {
                for (int i = 0; i < dataContext.Cursor.RtaData.Count; i++)
                {
                    clipboardText.AppendLine();
                    // RtaParents is indexed like RtaData, so it must hold at least RtaData.Count
                    // entries.
                    double frequency = dataContext.RtaParents[i].Frequency;
                    double value = dataContext.Cursor.RtaData[i];
                    clipboardText.AppendFormat("{0}\t{1:0.0}", frequency, value);
                }
            }
            DataObject dataObject = new DataObject();
            dataObject.SetData(DataFormats.Text, clipboardText.ToString());
            try
            {
                Clipboard.Clear();
                // Passing true keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception exception)
            {
                TaskDialog.ShowError(exception.Message, null, null);
            }
        }

        private void EnableEditMarkers(object sender, RoutedEventArgs e)
        {
            // In marker edit mode, the primary button no longer zooms, so clicks reach the
            // markers. The pending marker is saved first.
            if (_chkMarkers.IsChecked == true)
            {
                SaveEditingMarker();
                // BeginUpdate and EndUpdate batch each option change into a single redraw of the
                // chart.
                MainChart.BeginUpdate();
                MainChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.None;
                MainChart.EndUpdate();

                SpectrogramChart.BeginUpdate();
                SpectrogramChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.None;
                SpectrogramChart.EndUpdate();
            }
            else
            {
                MainChart.BeginUpdate();
                MainChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.Zoom;
                MainChart.EndUpdate();

                SpectrogramChart.BeginUpdate();
                SpectrogramChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.Zoom;
                SpectrogramChart.EndUpdate();
            }
        }

        private void SwitchToAudioView(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            dataContext.ShowAudio = true;
            DataTableChanged(sender, e);
        }

        private void DataTableChanged(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext != null)
            {
                if (dataContext.IsWritable)
                {
                    // The spectral view is toggled only for writable data. The data is reloaded in
                    // both cases.
                    dataContext.ToggleSpectralView();
                }
            }
            LoadData(false);
        }

        private void ChartRatio(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            var dlg = new ChartsRatioWindow {Owner = Application.Current.MainWindow};
            var context = dlg.DataContext as ChartsRatioDataContext;
            if (context == null)
            {
                return;
            }
            // The ratio of row 2's height to row 4's height, clamped to the dialog's range. For
            // example, 300 / 150 gives 2.
            context.ChartsRatio = Math.Max(Math.Min(ChartsViewGrid.RowDefinitions[2].ActualHeight / ChartsViewGrid.RowDefinitions[4].ActualHeight, ChartsRatioWindow.MaximumValue), ChartsRatioWindow.MinimumValue);
            IsEnabled = false;
            var dr = dlg.ShowDialog();
            if (dr == true)
            {
                ChartsViewGrid.SetChartRatio(context.ChartsRatio);
                // The ratio is applied to the grid and stored in the data context only when the
                // dialog is confirmed.
                dataContext.SaveChartsRatio(context.ChartsRatio);
            }

            IsEnabled = true;
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of MainGrid_Row3ValueChanged is in MainView.ClickHandlers.xaml.cs
        private void MainGrid_Row3ValueChanged(object sender, EventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            dataContext.SaveChartsRatio(ChartsViewGrid.GetChartsRatio());
        }
#endif

        private void ColumnResultsFromSelectedMid(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext != null)
            {
                ChartToMids(dataContext);
            }
        }

        private void ChartToMids(MainViewDataContext dataContext)
        {
            // The chart's current range becomes the loaded date range, and a full reload follows.
            dataContext.StartDate = dataContext.FromRange;
            dataContext.EndDate = dataContext.ToRange;
            LoadData(true);
        }

        private void SetRange(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }
            var window = new ZoomWindow();
            var context = window.DataContext as ZoomDataContext;
            if (context == null)
            {
                return;
            }
            window.Owner = Application.Current.MainWindow;

            // The third argument is nine intervals. For example, a 1-second Interval gives 9
            // seconds.
            context.SetMinMax(dataContext.FromRange, dataContext.ToRange, TimeSpan.FromMilliseconds(dataContext.Interval.TotalMilliseconds * 9));
            context.StartDate = dataContext.StartDate;
            context.EndDate = dataContext.EndDate;
            context.YAuto = dataContext.YAuto;
            if (dataContext.YAuto)
            {
                double minY, maxY;
                GetMainChartRange(dataContext, out minY, out maxY);
                // With automatic scaling, the dialog is prefilled with the automatic range rounded
                // outward to major ticks.
                context.YManualMin = RoundDownMajorTick(minY);
                context.YManualMax = RoundUpMajorTick(maxY);
            }
            else
            {
                context.YManualMin = dataContext.YManualMin;
                context.YManualMax = dataContext.YManualMax;
            }
            context.ShowRta = dataContext.HasSpectral;
            context.RtaAuto = dataContext.RtaAuto;
            if (dataContext.RtaAuto)
            {
                double minRta, maxRta;
                GetRtaRange(dataContext, out minRta, out maxRta);
                // The automatic RTA range always starts at 0. Only its maximum is rounded up.
                context.RtaManualMin = 0;
                context.RtaManualMax = RoundUpMajorTick(maxRta);
            }
            else
            {
                context.RtaManualMin = dataContext.RtaManualMin;
                context.RtaManualMax = dataContext.RtaManualMax;
            }

            IsEnabled = false;
            var dr = window.ShowDialog();
            if (dr == true)
            {
                dataContext.StartDate = context.StartDate;
                dataContext.EndDate = context.EndDate;

                dataContext.YAuto = context.YAuto;
                if (dataContext.YAuto == false)
                {
                    // The bounds are reordered, so a range entered upside down is stored with its
                    // minimum first.
                    dataContext.YManualMin = Math.Min(context.YManualMin, context.YManualMax);
                    dataContext.YManualMax = Math.Max(context.YManualMin, context.YManualMax);
                }

                dataContext.RtaAuto = context.RtaAuto;
                if (dataContext.RtaAuto == false)
                {
                    // The context values are read for both bounds, so the reordering does not
                    // depend on the assignment just made.
                    dataContext.RtaManualMin = Math.Min(context.RtaManualMin, context.RtaManualMax);
                    dataContext.RtaManualMax = Math.Max(context.RtaManualMin, context.RtaManualMax);
                }

                // Persist changes
                if (dataContext.IsWritable)
                {
                    // The Y range is persisted only for writable data. The reload follows in both
                    // cases.
                    dataContext.UpdateYRange();
                }
                LoadData(true);
            }
            IsEnabled = true;
        }

        private void PrevResult(object sender, RoutedEventArgs e)
        {
            PageHorizontaly(Direction.Left);
        }

        private void NextResult(object sender, RoutedEventArgs e)
        {
            PageHorizontaly(Direction.Right);
        }

        private enum Direction { Left, Right }

        private void PageHorizontaly(Direction direction)
        {
            MainViewDataContext dataContext = DataContext as MainViewDataContext;
            if (dataContext == null)
            {
                return;
            }

            // Calc. the new chart start/end dates
            // Ticks are used, because TimeSpan can be negativ.
            var ticks = (dataContext.EndDate - dataContext.StartDate).Ticks;
            // Pages by one eighth of the visible span. Integer division truncates, so an 80-minute
            // window moves by 10 minutes.
            var span = new TimeSpan(ticks / 8);
            if (direction == Direction.Left)
            {
                span = -span;
            }
            DateTime newStartDate = dataContext.StartDate + span;
            DateTime newEndDate = dataContext.EndDate + span;
            // Move forward or backwards only if there are more time point left 
            DateTime minDate = dataContext.MinDateSelectedTable;
            DateTime maxDate = dataContext.MaxDateSelectedTable;
            // The window moves only if at least ten time points fall inside it. Otherwise the
            // dates stay unchanged, but the data is still reloaded.
            if (dataContext.NumberOfTimePoints(newStartDate, newEndDate) >= 10)
            {
                if (newStartDate >= minDate && newEndDate <= maxDate)
                {
                    dataContext.StartDate = newStartDate;
                    dataContext.EndDate = newEndDate;
                }
                else
                {
                    // The clamped cases below keep the shifted window's width and pin one end to
                    // the table limit. If both ends overshoot, the window becomes the whole table
                    // range.
                    TimeSpan span1 = (newEndDate - newStartDate);
                    if (newStartDate < minDate && newEndDate > maxDate)
                    {
                        dataContext.StartDate = minDate;
                        dataContext.EndDate = maxDate;
                    }
                    else if (newStartDate < minDate)
                    {
                        dataContext.StartDate = minDate;
                        dataContext.EndDate = dataContext.StartDate + span1;
                    }
                    else
                    {
                        dataContext.EndDate = maxDate;
                        dataContext.StartDate = dataContext.EndDate - span1;
                    }
                }
            }
            LoadData(false);
        }

        private void ZoomInHorizontaly(object sender, RoutedEventArgs e)
        {
            double chartWidth = MainChart.ViewXY.XAxes[0].Maximum - MainChart.ViewXY.XAxes[0].Minimum;
            // Zoom-in trims 0.1931 / 2 of the visible width from each end, so the width shrinks to
            // 0.8069 of its value. For example, 100 becomes 80.69, centred on the same midpoint.
            double borderSize = chartWidth * 0.1931 / 2;
            MainChart.ViewXY.XAxes[0].SetRange(
                MainChart.ViewXY.XAxes[0].Minimum + borderSize,
                MainChart.ViewXY.XAxes[0].Maximum - borderSize
                );
        }

        private void ZoomOutHorizontaly(object sender, RoutedEventArgs e)
        {
            double chartWidth = MainChart.ViewXY.XAxes[0].Maximum - MainChart.ViewXY.XAxes[0].Minimum;
            // Zoom-out widens the range by 0.23931094311562773 of its width, half on each side.
            // Since 0.8069 × 1.23931094311562773 ≈ 1.0000, one zoom-out restores the width left by
            // one zoom-in (100 → 80.69 → 100).
            double borderSize = chartWidth * 0.23931094311562773 / 2;
            MainChart.ViewXY.XAxes[0].SetRange(
                MainChart.ViewXY.XAxes[0].Minimum - borderSize,
                MainChart.ViewXY.XAxes[0].Maximum + borderSize
                );
        }
        #endregion

        #region Menu Items Checked

        private void ViewMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            var viewMenu = sender as MenuItem;
            if (viewMenu == null)
            {
                return;
            }
            foreach (MyMenuItem menuItem in viewMenu.Items.OfType<MyMenuItem>())
            {
                viewMenu.Checked -= ViewMenu_Checked;
                // Check marks follow the selected tab index, so each item's Tag must match its
                // tab's index as a string. The handler is detached from the parent menu while a
                // check mark is set, so the bubbled Checked event does not switch views.
                menuItem.IsChecked = menuItem.Tag.ToString() == _tabControl.SelectedIndex.ToString();
                viewMenu.Checked += ViewMenu_Checked;
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of ViewMenu_Checked is in MainView.ClickHandlers.xaml.cs
        private void ViewMenu_Checked(object sender, RoutedEventArgs e)
        {
            Control menuItem = sender as Control;
            if (menuItem != null && menuItem.Tag != null)
            {
                switch (menuItem.Tag.ToString())
                {
                    // Tags "0" to "3" must match the tab indices compared in
                    // ViewMenu_SubmenuOpened. Any other tag is ignored.
                    case "0":
                        ChartsViewRadioButton.IsChecked = true;
                        break;
                    case "1":
                        DataViewRadioButton.IsChecked = true;
                        break;
                    case "2":
                        ResultsViewRadioButton.IsChecked = true;
                        break;
                    case "3":
                        AudioViewRadioButton.IsChecked = true;
                        break;
                }
            }
        }
#endif
        #endregion

        #endregion
    }
}
