using DataExplorer.DAL;
using DataExplorer.Properties;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Cursors;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using TordeZo;
using TordeZo.Media;
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using System.Windows.Shell;
using System.Windows.Threading;
using Infragistics.Documents.Excel;
using LightningChartLib.WPF.Charting;
using Microsoft.WindowsAPICodePack.Shell;
using DataExplorer.CdaManagement;
using System.IO.Compression;
using System.Security.Cryptography;
using DataExplorer.DAL.SQLite;
using LightningChartLib.WPF.Charting.Collections;
using LightningChartLib.WPF.Charting.Views;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views._3D;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Documents;
using System.ComponentModel;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    
    public partial class MainView : System.Windows.Controls.UserControl
    {
     
        private void DeleteMarkers_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedRecordCollection records = ResultsViewGrid.SelectedItems.Records;
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if ((records == null) || (dc == null))
            {
                return;
            }

            // Are you sure?
            if (MessageBoxResult.Yes != TaskDialog.Show(
                                    System.Windows.Application.Current.MainWindow,
                                    System.Windows.Application.Current.MainWindow.Title,
                                    DataExplorer.Properties.Resources.Text_DeleteMarkers,
                                    DataExplorer.Properties.Resources.Text_AreYouSureWantToDeleteSelectedMarkers,
                                    string.Empty,
                                    string.Empty,
                                    null,
                                    MessageBoxButton.YesNo,
                                    MessageBoxResult.Yes,
                                    CustomDialogIcons.Warning,
                                    CustomDialogIcons.None))
            {
                return;
            }
            

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                List<MarkerRow> markers = new List<MarkerRow>();
                // Add each selected marker
                foreach (Record record in records)
                {
                    if (record.RecordType == RecordType.DataRecord)
                    {
                        DataRecord dataRecord = (DataRecord)record;
                        // The exact runtime type is compared, so rows of types derived from
                        // MarkerRow or MarkerTypeTotalRow are not collected.
                        if (dataRecord.DataItem.GetType() == typeof(MarkerRow))
                        {
                            MarkerRow marker = (MarkerRow)dataRecord.DataItem;
                            markers.Add(marker);
                        }
                        else if (dataRecord.DataItem.GetType() == typeof(MarkerTypeTotalRow))
                        {
                            MarkerTypeTotalRow total = (MarkerTypeTotalRow)dataRecord.DataItem;
                            // ID 0 and IDs of 1000 or more are skipped, so selecting their total
                            // rows deletes nothing for them.
                            if ((total.ID != 0) && (total.ID < 1000)) // not standard markers selected, otherwise a lot of calculations would be done
                            {
                                // A marker is listed twice when both its own row and its type's
                                // total row are selected.
                                markers.AddRange(dc.Markers.Where(m => m.Type.ID == total.ID).ToList());
                            }
                        }
                    }
                }

                // Delete
                dc.DeleteMarkers(markers);
                UpdateMidsSeries(dc, dc.MidsList);

                // Fire-off cursor update or it seems to stay at some index
                if (dc.Cursor.MarkerLocked)
                {
                    dc.Cursor.Locked = false;
                    dc.Cursor.MarkerLocked = false;
                    DeleteRange1Series(dc);
                }

                // GUI changes
                RefreshView();
                LoadMarkers(dc, false);
                UpdateDataCount(dc);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private static void CopySelectedRecordsToClipboard(XamDataGrid grid)
        {
            StringBuilder text = new StringBuilder();
            bool first = true;
            foreach (Record record in grid.SelectedItems.Records)
            {
                // Only visible cells are copied, so the columns follow the grid's current column
                // choice. Cells are separated by tabs, and every row, including the last, ends in
                // CRLF.
                foreach (Cell cell in ((DataRecord)record).Cells.Where(g=>g.Visibility == Visibility.Visible))
	            {
                    string value;
		            if (cell.Value is DateTime)
		            {
                        DateTime date = (DateTime)cell.Value;
                        // FFF omits trailing zeros of the fraction, so half a second after noon is
                        // written as 12:00:00.5.
                        value = date.ToString("yyyy-MM-dd HH:mm:ss.FFF");
		            }
                    else if (cell.Value is System.TimeSpan) {
                        System.TimeSpan span = (System.TimeSpan)cell.Value;
                        // "g" is the culture-sensitive short form, for example 1:02:03 for one
                        // hour, two minutes and three seconds.
                        value = span.ToString("g");
                    }
                    else if (cell.Value is float) {
                        float number = (float)cell.Value;
                        // NaN becomes an empty cell. Other floats get one decimal in the current
                        // culture, so 63.27 gives 63.3.
                        value = float.IsNaN(number) ? string.Empty : number.ToString("0.0");
                    }
                    else
                    {
                        value = cell.Value == null ? string.Empty : cell.Value.ToString();
                    }
                    
                    if (first == true)
                    {
                        text.Append(value);
                        first = false;
                    }
                    else
                    {
                        text.Append("\t" + value);
                    }
                }
                // Reset so each row starts without a leading tab.
                first = true;
                text.Append("\r\n");
            }

            try
            {
                // Clipboard calls can fail while another process holds the clipboard; the error is
                // shown instead of being thrown.
                Clipboard.Clear();
                Clipboard.SetText(text.ToString());
            }
            catch (System.Exception ex)
	        {
                TaskDialog.ShowError(ex.Message, null, null);
	        }
        }
        private void CopyResults_OnClick(object sender, RoutedEventArgs e)
        {
            CopySelectedRecordsToClipboard(ResultsViewGrid);
        }

        /// <summary>
        /// Recurses only into records that have children; leaf records are never touched.
        /// </summary>
        private void SetExpanded(bool expanded, ViewableRecordCollection records)
        {
            foreach (Record record in records)
            {
                if (record.HasChildren == true)
                {
                    record.IsExpanded = expanded;
                    SetExpanded(expanded, record.ViewableChildRecords);
                }
            }
        }
        private void ExpandAll_OnClick(object sender, RoutedEventArgs e)
        {
            SetExpanded(true, ResultsViewGrid.ViewableRecords);
        }
        /// <summary>
        /// Unlike ExpandAll, this leaves top-level records as they are and collapses only their
        /// descendants.
        /// </summary>
        private void CollapseAll_OnClick(object sender, RoutedEventArgs e)
        {
            foreach (Record record in ResultsViewGrid.ViewableRecords)
            {
                if (record.HasChildren == true)
                {
                    SetExpanded(false, record.ViewableChildRecords);
                }
            }
        }
#if DUPLICATE_MEMBER // a repeat: the fuller copy of ChangeResultDateTimeFormat_OnClick is in MainView.MenuHandlers.cs
        private void ChangeResultDateTimeFormat_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            ResultDateTimeFormat format = (ResultDateTimeFormat) ((sender as MenuItem).Tag);
            ResultsDateTimeValueConverter.Format = format.GetDescription();
            dc.CalculateStartWidth();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                RefreshResultsGrid(dc);
                // Switching the generation mode to LazyLoad and back to Recycle makes the grid
                // regenerate its record containers. Rows already on screen are then converted
                // again with the new format.
                ResultsViewGrid.RecordContainerGenerationMode = ItemContainerGenerationMode.LazyLoad;
                ResultsViewGrid.RecordContainerGenerationMode = ItemContainerGenerationMode.Recycle;
                dc.ResultDateTimeFormat = format;
                dc.DateFormatChanged();
            }
            finally
            {
                // The wait cursor is cleared at Background priority, so it stays up until the
                // grid's queued layout and render work has run.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(delegate {
                                        Mouse.OverrideCursor = null; }));
            }
        }
#endif
        private void DateTimeFormatMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            foreach (MyMenuItem item in (sender as MenuItem).Items.OfType<MyMenuItem>())
            {
                item.IsChecked = ResultsDateTimeValueConverter.Format == ((ResultDateTimeFormat)item.Tag).GetDescription();
            }
        }
        /// <summary>
        /// With no data context, CanExecute keeps its default of false, so the command stays
        /// disabled.
        /// </summary>
        private void IsWritable_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }

            e.CanExecute = dc.IsWritable;
        }

        private void EditMids_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Applies the current marker mode to the charts first. With markers on, this saves a
            // marker being edited before the dialog opens.
            Markers_OnClick(sender, null);
            MidsWindow window = new MidsWindow();
            window.Owner = System.Windows.Application.Current.MainWindow;
            MidWindowDataContext midsContext = window.DataContext as MidWindowDataContext;
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            midsContext.Load(dc);

            // The view stays disabled while the modal dialog is open.
            IsEnabled = false;
            
            bool? result = window.ShowDialog();

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Called whether or not the dialog was confirmed; the first argument tells it
                // whether to keep the edits.
                dc.SaveMidsTableChanges(result == true, midsContext.Mids, midsContext.K1, midsContext.K2, midsContext.K3, midsContext.AuditInterval);

                UpdateMidsSeries(dc, dc.MidsList);
                UpdateResultFields(dc, dc.MidsList);

                // Clearing and rebinding DataSource makes the results grid rebuild from
                // MarkerSummary after the mids table changed.
                ResultsViewGrid.DataSource = null;
                Binding binding = new Binding ("MarkerSummary");
                binding.Source = dc;
                ResultsViewGrid.SetBinding(Infragistics.Windows.DataPresenter.DataPresenterBase.DataSourceProperty, binding);

                LoadData(true);
                dc.Cursor.Locked = false;
                dc.Cursor.MarkerLocked = false;
                DeleteRange1Series(dc);
            }
            finally
            {
                IsEnabled = true;
                Mouse.OverrideCursor = null;
            }
        }

        private void MidCheckBox_Click(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc != null)
            {
                CheckBox checkBox = sender as CheckBox;
                if (checkBox != null)
                {
                    MidRow mid = checkBox.DataContext as MidRow;
                    if (mid != null)
                    {
                        if (dc.IsWritable == true)
                        {
                            dc.UpdateMid(mid);
                        }
                    }
                    // Recomputed even when nothing was written to the store, so the view follows
                    // the in-memory change.
                    dc.ValidMidsValuesOnDb = dc.AreMidsValuesOnDbValid(dc.MidsList.All);
                }
                LoadData(false);
            }
            RefreshView();
        }

        private void ChartMids_Filter(object sender, FilterEventArgs e)
        {
            MidRow mid = e.Item as MidRow;
            // Starts from the mid's own flags. The checks below can only reject further and never
            // accept.
            e.Accepted = (mid != null) && (mid.Visible == true) && (mid.MustBeRecalculated == false) && (mid.Hidden == false);
            if (mid == null)
            {
                return;
            }
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }

            // Check statistics
            if (mid.Stat)
            {
                // Statistics mids are hidden when statistics are off for the chart, marked
                // invalid, or the audit interval is 0 after the cast to long.
                if ((dc.ShowStatsInChart == false) || (dc.StatsIsInvalid == true) || ((long)dc.AuditInterval == 0L))
                {
                    e.Accepted = false;
                }
            }

            // Only one 1/1 or 1/3 octaves can be displayed,
            if (mid.Type == MidType.RTA)
            {
                // An RTA mid passes only when its octave kind matches ShowOneOctave.
                if (dc.ShowOneOctave != mid.OneOctave)
                {
                    e.Accepted = false;
                }
            }
           
        }
        private void ChartBroadbandMids_Filter(object sender, FilterEventArgs e)
        {
            MidRow mid = e.Item as MidRow;
            // Visible and Hidden are not checked here; only mids with BbNotMath set and IsNL false
            // pass.
            e.Accepted = (mid != null) && mid.BbNotMath && (mid.IsNL == false);
        }
        private void ResultMids_Filter(object sender, FilterEventArgs e)
        {
            MidRow mid = e.Item as MidRow;
            e.Accepted = (mid != null) && (mid.Result == true) && (mid.MustBeRecalculated == false) && (mid.Hidden == false);
            if (mid == null)
            {
                return;
            }
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }

            // Check statistics
            if (mid.Stat)
            {
                // Unlike the chart filter, the audit interval is not checked here.
                if ((dc.ShowStatsInResult == false) || (dc.StatsIsInvalid == true))
                {
                    e.Accepted = false;
                }
            }

            // Only one 1/1 or 1/3 octaves can be displayed,
            if (mid.Type == MidType.RTA)
            {
                if (dc.ShowOneOctave != mid.OneOctave)
                {
                    e.Accepted = false;
                }
            }

        }
        private void ResultBroadbandMids_Filter(object sender, FilterEventArgs e)
        {
            MidRow mid = e.Item as MidRow;
            e.Accepted = (mid != null) && mid.BbNotMath && (mid.IsNL == false);
        }

        private void ShowAll_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            if (ResultsViewRadioButton.IsChecked == true)
            {
                // Flags change in memory in any case and are written to the store only when
                // IsWritable.
                foreach (MidRow mid in dc.MidsList.ResultEnabledMids.Where(d => d.Result == false))
                {
                    mid.Result = true;
                    if (dc.IsWritable == true)
                    {
                        dc.UpdateMid(mid);
                    }
                }
                dc.ValidMidsValuesOnDb = dc.AreMidsValuesOnDbValid(dc.MidsList.All);
            }
            else
            {
                foreach (MidRow mid in dc.MidsList.ChartEnabledMids.Where(h => h.Visible == false))
                {
                    mid.Visible = true;
                    if (dc.IsWritable == true)
                    {
                        dc.UpdateMid(mid);
                    }
                }
                dc.ValidMidsValuesOnDb = dc.AreMidsValuesOnDbValid(dc.MidsList.All);
                // Data is reloaded only in the chart branch; the results branch just refreshes the
                // view.
                LoadData(false);
            }
            RefreshView();
        }
        private void HideAll_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            if (ResultsViewRadioButton.IsChecked == true)
            {
                foreach (MidRow mid in dc.MidsList.ResultEnabledMids.Where(d => d.Result == true))
                {
                    mid.Result = false;
                    if (dc.IsWritable == true)
                    {
                        dc.UpdateMid(mid);
                    }
                }
                dc.ValidMidsValuesOnDb = dc.AreMidsValuesOnDbValid(dc.MidsList.All);
            }
            else
            {
                foreach (MidRow mid in dc.MidsList.ChartEnabledMids.Where(h => h.Visible == true))
                {
                    mid.Visible = false;
                    if (dc.IsWritable == true)
                    {
                        dc.UpdateMid(mid);
                    }
                }
                dc.ValidMidsValuesOnDb = dc.AreMidsValuesOnDbValid(dc.MidsList.All);
                LoadData(false);
            }
            RefreshView();
        }
#if DUPLICATE_MEMBER // a repeat: the fuller copy of SelectAll_OnClick is in MainView.MenuHandlers.cs
        private void SelectAll_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            // Writes every mid back as it is, without changing any flag.
            foreach (MidRow row in dc.MidsList.All)
            {
                if (dc.IsWritable == true)
                {
                    dc.UpdateMid(row);
                }
            }
            dc.ValidMidsValuesOnDb = dc.AreMidsValuesOnDbValid(dc.MidsList.All);
            LoadData(false);
            RefreshView();
        }
#endif

        private void SpectralLayout_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            // SelectionChanged can be raised while the XAML is still loading, before
            // ChartsViewGrid is assigned.
            if (ChartsViewGrid == null)
            {
                return;
            }
            // While this view is hidden, the margin is not adjusted and the layout is not saved.
            if (Visibility != Visibility.Visible)
            {
                return;
            }
            AdjustSpectrumChartMargin();
            // Save settings
            if (dc.IsWritable == true)
            {
                dc.SaveSettings();
            }
        }
        private void LayoutMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            if (menu == null)
            {
                return;
            }
            foreach (MenuItem item in LayoutMenu.Items.OfType<MenuItem>())
            {
                item.IsChecked = Equals (item.Tag , menu.DataContext);
            }
        }
#if DUPLICATE_MEMBER // a repeat: the fuller copy of Layout_Click is in MainView.MenuHandlers.cs
        private void Layout_Click(object sender, RoutedEventArgs e)
        {
            MenuItem e1 = sender as MenuItem;
            if (e1 == null)
            {
                return;
            }
            if (e1.Tag == null)
            {
                return;
            }
            // Setting the combo box selection raises SpectralLayout_SelectionChanged, which
            // adjusts the margin and saves the layout.
            _cboSpectralLayout.SelectedItem = e1.Tag;
        }
#endif

        private void ExportMainChart_OnClick(object sender, RoutedEventArgs e)
        {
            Chart.ExportXY(MainChart);
        }

        private void ExportSpectrogramChart_OnClick(object sender, RoutedEventArgs e)
        {
            Chart.ExportXY(SpectrogramChart);
        }
        private void ExportSpectrumChart_OnClick(object sender, RoutedEventArgs e)
        {
            Chart.ExportXY(SpectrumChart);
        }

        private void CopySpectrum_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }

            StringBuilder text = new StringBuilder();
            // The text holds a title line, a column header line, then one frequency and level pair
            // per band, with no trailing newline.
            text.AppendLine(dc.Cursor.RtaTitle + "\t" + dc.Cursor.RtaHeader);
            text.Append(DataExplorer.Properties.Resources.Text_Frequency + " [Hz]" + "\t" + dc.RtaPrefix + " [dB]");
            if (dc.Cursor.RtaData != null)
            {
                for (int i = 0; i < dc.Cursor.RtaData.Count; i++)
                {
                    text.AppendLine();
                    // RtaParents is matched to RtaData by index and must hold at least as many
                    // bands.
                    double frequency = dc.RtaParents[i].Frequency;
                    double value = dc.Cursor.RtaData[i];
                    text.Append (frequency.ToString() + "\t" + value.ToString("0.0"));
                }
            }
            
            DataObject clipData = new DataObject();
            clipData.SetData(DataFormats.Text, text.ToString());
            try
            {
                Clipboard.Clear();
                // Passing true keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(clipData, true);
            }
            catch (Exception ex)
            {
                TaskDialog.ShowError(ex.Message, null, null);
            }
        }

        private void Markers_OnClick(object sender, RoutedEventArgs e)
        {
            if (_chkMarkers.IsChecked == true)
            {
                // A marker being edited is saved before the primary button stops zooming.
                SaveEditingMarker();

                MainChart.BeginUpdate();
                // With markers on, the primary mouse button no longer zooms either chart;
                // switching markers off restores zoom on both.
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
               
        private void CloseAudio_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            dc.ShowAudio = false;
            // Reuses the ShowAudio handler so the hidden state is saved and the display reloaded
            // the same way.
            ShowAudio_OnClick(sender, e);
        }
        private void ShowAudio_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc != null)
            {
                if (dc.IsWritable == true)
                {
                    dc.SaveShowAudio();
                }
            }
           
            // Refresh the display
            LoadData(false);
        }
        private void ChartsRatio_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }

            // Show dialog
            ChartsRatioWindow window = new ChartsRatioWindow();
            window.Owner = System.Windows.Application.Current.MainWindow;
            ChartsRatioDataContext ratioContext = window.DataContext as ChartsRatioDataContext;
            if (ratioContext == null)
            {
                return;
            }
            // Starts the dialog at the current height ratio of row 2 to row 4, clamped to the
            // dialog's limits; 300 over 150 gives 2. A zero-height row 4 gives infinity, which
            // clamps to MaximumValue.
            ratioContext.ChartsRatio = Math.Max (Math.Min( ChartsViewGrid.RowDefinitions[2].ActualHeight / ChartsViewGrid.RowDefinitions[4].ActualHeight , ChartsRatioWindow.MaximumValue) , ChartsRatioWindow.MinimumValue);
            IsEnabled = false;
            if (window.ShowDialog() == true)
            {
                // Set ratio
                ChartsViewGrid.SetChartRatio(ratioContext.ChartsRatio);

                // Save ratio
                dc.SaveChartsRatio(ratioContext.ChartsRatio);
            }
            IsEnabled = true;
        }
        private void MainGrid_Row3ValueChanged(object sender, EventArgs e)
        {
            MainViewDataContext e1 = DataContext as MainViewDataContext;
            if (e1 == null)
            {
                return;
            }
           
            // Save ratio
            e1.SaveChartsRatio(ChartsViewGrid.GetChartsRatio());
        }
        private void Refresh_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc != null)
            {
                SetRange(dc);
            }
        }
        private void SetRange(MainViewDataContext dataContext)
        {
            // Resets the window to the full available range before reloading.
            dataContext.StartDate = dataContext.FromRange;
            dataContext.EndDate = dataContext.ToRange;
            LoadData(true);
        }

        private void Zoom_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            ZoomWindow window = new ZoomWindow();
            ZoomDataContext dataContext = window.DataContext as ZoomDataContext;
            if (dataContext == null)
            {
                return;
            }
            window.Owner = System.Windows.Application.Current.MainWindow;
            // The shortest allowed window is nine sample intervals, for example 9 s for a 1 s
            // interval.
            dataContext.SetMinMax(dc.FromRange, dc.ToRange, TimeSpan.FromMilliseconds(dc.Interval.TotalMilliseconds * 9));
            dataContext.StartDate = dc.StartDate;
            dataContext.EndDate = dc.EndDate;
            dataContext.YAuto = dc.YAuto;
            if (dc.YAuto)
            {
                double maximum;
                double minimum;
                GetMainChartRange(dc, out minimum, out maximum);
                // In auto mode, the dialog starts from the current data range rounded outward.
                dataContext.YManualMin = RoundDown(minimum);
                dataContext.YManualMax = RoundUp(maximum);
            }
            else
            {
                dataContext.YManualMin = dc.YManualMin;
                dataContext.YManualMax = dc.YManualMax;
            }
            dataContext.ShowRta = dc.HasSpectral;
            dataContext.RtaAuto = dc.RtaAuto;
            if (dc.RtaAuto)
            {
                double maximum, minimum;
                GetRtaRange(dc, out minimum, out maximum);
                // The automatic spectrum range always starts at 0.
                dataContext.RtaManualMin = 0;
                dataContext.RtaManualMax = RoundUp(maximum);
            }
            else
            {
                dataContext.RtaManualMin = dc.RtaManualMin;
                dataContext.RtaManualMax = dc.RtaManualMax;
            }
            IsEnabled = false;
            if (window.ShowDialog() == true)
            {
                dc.StartDate = dataContext.StartDate;
                dc.EndDate = dataContext.EndDate;
                dc.YAuto = dataContext.YAuto;
                if (!dc.YAuto)
                {
                    // Swapped inputs are accepted, and the smaller value becomes the minimum. Both
                    // lines read the dialog's values, so the order of these assignments does not
                    // matter.
                    dc.YManualMin = Math.Min(dataContext.YManualMin, dataContext.YManualMax);
                    dc.YManualMax = Math.Max(dataContext.YManualMin, dataContext.YManualMax);
                }
                dc.RtaAuto = dataContext.RtaAuto;
                if (!dc.RtaAuto)
                {
                    dc.RtaManualMin = Math.Min(dataContext.RtaManualMin, dataContext.RtaManualMax);
                    dc.RtaManualMax = Math.Max(dataContext.RtaManualMin, dataContext.RtaManualMax);
                }

                // Save the YRange
                if (dc.IsWritable == true)
                {
                    // The Y range is written to the store only when writable; the in-memory values
                    // apply either way.
                    dc.UpdateYRange();
                }
                LoadData(true);
            }
            IsEnabled = true;
        }

        // Arrow Left
        private void ScrollLeft_OnClick(object sender, RoutedEventArgs e)
        {
            ShiftRange(Direction.Left);
        }
        // Arrow Right
        private void ScrollRight_OnClick(object sender, RoutedEventArgs e)
        {
            ShiftRange(Direction.Right);
        }
        private void ShiftRange(Direction direction)
        {
            MainViewDataContext dc = DataContext as MainViewDataContext;
            if (dc == null)
            {
                return;
            }
            // The window moves by one eighth of its own length and keeps that length. For example,
            // an 80 minute window shifts by 10 minutes.
            long ticks = (dc.EndDate - dc.StartDate).Ticks;
            TimeSpan timeB1 = new TimeSpan(ticks / 8);
            if (direction == Direction.Left)
            {
                timeB1 = -timeB1;
            }
            DateTime start = dc.StartDate + timeB1;
            DateTime end = dc.EndDate + timeB1;
            DateTime min = dc.MinDateSelectedTable;
            DateTime max = dc.MaxDateSelectedTable;
            // The shift is applied only when the moved window still holds at least 10 time points.
            // Otherwise the range stays as it was, but the data is still reloaded below.
            if (dc.NumberOfTimePoints(start, end) >= 10D)
            {
                // Date range can be shifted
                if (start >= min && end <= max)
                {
                    dc.StartDate = start;
                    dc.EndDate = end;
                }
                else
                {
                    // Past an edge, the window is pinned to that edge and keeps its length. If it
                    // is longer than the whole table, it becomes exactly the table's range.
                    var range = (end - start);
                    if (start < min && end > max)
                    {
                        dc.StartDate = min;
                        dc.EndDate = max;
                    }
                    else if (start < min)
                    {
                        // Shift whole Dates to the right
                        dc.StartDate = min;
                        dc.EndDate = dc.StartDate + range;
                    }
                    else // end > max
                    {
                        // Shift whole Dates to the left
                        dc.EndDate = max;
                        dc.StartDate = dc.EndDate - range;
                    }
                }
            }
            LoadData(false);
        }

        // Plus1
        private void ZoomIn_OnClick(object sender, RoutedEventArgs e)
        {
            // Cuts 19.31 % of the visible span, half from each end. A 0 to 100 axis becomes 9.655
            // to 90.345, leaving 80.69.
            double b1 = (MainChart.ViewXY.XAxes[0].Maximum - MainChart.ViewXY.XAxes[0].Minimum) * (0.1931 * 0.5);
            MainChart.ViewXY.XAxes[0].SetRange(MainChart.ViewXY.XAxes[0].Minimum + b1, MainChart.ViewXY.XAxes[0].Maximum - b1);
        }
        // Minus1
        private void ZoomOut_OnClick(object sender, RoutedEventArgs e)
        {
            // Zoom-out widens by the inverse of ZoomIn's step. 0.23931094311562773 is 1/0.8069 -
            // 1, so a span of 80.69 grows back to 100, and one ZoomOut undoes one ZoomIn.
            double b1 = (MainChart.ViewXY.XAxes[0].Maximum - MainChart.ViewXY.XAxes[0].Minimum) * (0.23931094311562773 * 0.5);
            MainChart.ViewXY.XAxes[0].SetRange(MainChart.ViewXY.XAxes[0].Minimum - b1, MainChart.ViewXY.XAxes[0].Maximum + b1);
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of ViewMenu_SubmenuOpened is in MainView.MenuHandlers.cs
        private void ViewMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            MenuItem m = sender as MenuItem;
            if (m == null)
            {
                return;
            }
            foreach (MyMenuItem mmi in m.Items.OfType<MyMenuItem>())
            {
                // Checked is detached from the menu while IsChecked is synced, so marking the
                // current view's item does not raise ViewMenu_Checked and switch views again.
                m.Checked -= ViewMenu_Checked;

                // Tag of view items identifies view to display
                mmi.IsChecked = mmi.Tag.ToString() == _tabControl.SelectedIndex.ToString();

                m.Checked += ViewMenu_Checked;
            }
        }
#endif
        private void ViewMenu_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Control cm = sender as System.Windows.Controls.Control;
            if (cm == null)
            {
                return;
            }
            if (cm.Tag != null)
            {
                switch (cm.Tag.ToString())
                {
                    // Tags "0" to "3" select the charts, data, results and audio views; any other
                    // tag does nothing.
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
    }
}
