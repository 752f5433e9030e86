// The handlers that MainView.xaml connects and no partial file of MainView holds: each does what
// its name and its element say, through the view's existing handlers and the data context.
namespace DataExplorer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Infragistics.Windows.DataPresenter.Events;

    public partial class MainView
    {
        /// <summary>
        /// Null whenever DataContext is unset or is not a MainViewDataContext, since as does not
        /// throw; readers such as the update-marker check use ?. for that reason.
        /// </summary>
        private MainViewDataContext ViewContext => DataContext as MainViewDataContext;

        private void MainView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Keyboard focus goes to MainChart once the view is loaded, so its PreviewKeyUp
            // handler receives keys before the user clicks the chart.
            MainChart.Focus();
        }

        // The menus' item lists show every item they hold.
        private void MainMenuCollection_OnFilter(object sender, FilterEventArgs e) => e.Accepted = e.Item != null;
        /// <summary>
        /// Null entries are rejected, so a null in a source collection never appears as an empty
        /// item; the four filters behave the same.
        /// </summary>
        private void DataMenuCollection_OnFilter(object sender, FilterEventArgs e) => e.Accepted = e.Item != null;
        private void AudioMenuCollection_OnFilter(object sender, FilterEventArgs e) => e.Accepted = e.Item != null;
        private void LayoutBarCollection_OnFilter(object sender, FilterEventArgs e) => e.Accepted = e.Item != null;

        // Project commands: open goes back to the project browser, save keeps the marker being edited,
        // print hands the view to the print preview.
        private void OpenCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = true;
        /// <summary>
        /// Open, create, the File menu's open and the open-project button all end in NotifyGoBack,
        /// so they behave the same whatever the command's parameter.
        /// </summary>
        private void OpenCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e) => NotifyGoBack();
        private void CreateCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e) => NotifyGoBack();
        private void MenuFileProjectOpen_OnClick(object sender, RoutedEventArgs e) => NotifyGoBack();
        private void OpenProject_Click(object sender, RoutedEventArgs e) => NotifyGoBack();
        /// <summary>
        /// Passes the same arguments on, so CanExecuteSaveData alone sets e.CanExecute for the save
        /// command.
        /// </summary>
        private void SaveCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e) => CanExecuteSaveData(sender, e);
        /// <summary>
        /// The save command and the save button both run SaveEditingMarker, as does the
        /// update-marker command below.
        /// </summary>
        private void SaveCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e) => SaveEditingMarker();
        private void SaveProject_Click(object sender, RoutedEventArgs e) => SaveEditingMarker();
        /// <summary>
        /// The print command reuses the print preview binding's handler with the same sender and
        /// arguments.
        /// </summary>
        private void PrintCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e) => PrintPreviewCommandBinding_OnExecuted(sender, e);
        /// <summary>
        /// Enabled only with a context, a marker under edit and a writable context; ?. yields null
        /// for a missing context, so the comparison is false and IsWritable is never read then.
        /// </summary>
        private void UpdateMarkerCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = ViewContext?.EditMarker != null && ViewContext.IsWritable;
        private void UpdateMarkerCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e) => SaveEditingMarker();
        /// <summary>
        /// Closing the edit panel takes the same path as cancelling the edit.
        /// </summary>
        private void EditMarker_Close_OnClick(object sender, RoutedEventArgs e) => CancelEdit_Click(sender, e);
        private void ExportProjectAsNew_Click(object sender, RoutedEventArgs e) => ExportAsNewProjectButton_Click(sender, e);

        // The tool bar's view switches select the tab of the same name.
        private void SubView_OnChecked(object sender, RoutedEventArgs e)
        {
            // Returns at once while _tabControl is null, so a Checked event raised before it is
            // assigned does nothing instead of throwing.
            if (_tabControl == null)
                return;
            // Data selects tab 1, Results tab 2, and every other sender, the charts and audio
            // buttons included, tab 0; the audio button thus shows tab 0 and then switches to the
            // audio view.
            _tabControl.SelectedIndex = sender == DataViewRadioButton ? 1 : sender == ResultsViewRadioButton ? 2 : 0;
            if (sender == AudioViewRadioButton)
                SwitchToAudioView(sender, e);
        }

        /// <summary>
        /// Menu items check the tool bar's radio buttons instead of setting the index, so
        /// SubView_OnChecked does the switching and the buttons show the current view; checking a
        /// button that is already checked raises no Checked event.
        /// </summary>
        private void MenuSubViewCharts_OnClick(object sender, RoutedEventArgs e) => ChartsViewRadioButton.IsChecked = true;
        private void MenuSubViewData_OnClick(object sender, RoutedEventArgs e) => DataViewRadioButton.IsChecked = true;
        private void MenuView_AuditData_OnClick(object sender, RoutedEventArgs e) => DataViewRadioButton.IsChecked = true;
        private void MenuAuditData_Click(object sender, RoutedEventArgs e) => DataViewRadioButton.IsChecked = true;
        private void MenuViewAction1_OnClick(object sender, RoutedEventArgs e) => ChartsViewRadioButton.IsChecked = true;
        private void MenuViewAction2_OnClick(object sender, RoutedEventArgs e) => DataViewRadioButton.IsChecked = true;
        private void MenuViewAction3_OnClick(object sender, RoutedEventArgs e) => ResultsViewRadioButton.IsChecked = true;
        /// <summary>
        /// Count - 1 selects the last tab; with no tabs this is -1, which leaves nothing selected.
        /// </summary>
        private void MenuView_Properties_OnClick(object sender, RoutedEventArgs e) => _tabControl.SelectedIndex = _tabControl.Items.Count - 1;
        /// <summary>
        /// Loading data and audio reuses the full-range handler, the same one the main chart's fit
        /// uses.
        /// </summary>
        private void MenuDataLoadDataAndAudio_OnClick(object sender, RoutedEventArgs e) => XRangeAll_Click(sender, e);
        private void ToolbarAction_OnClick(object sender, RoutedEventArgs e) => ToolbarButton_OnClick(sender, e);

        // Submenus fill their items when they open.
        private void LayoutMenu_OnSubmenuOpened(object sender, RoutedEventArgs e) => LayoutMenu_SubmenuOpened(sender, e);
        /// <summary>
        /// The Data menu fills itself through the View menu's handler, which gets this menu as
        /// sender.
        /// </summary>
        private void MenuData_OnSubmenuOpened(object sender, RoutedEventArgs e) => ViewMenu_SubmenuOpened(sender, e);
        /// <summary>
        /// The shortcut submenu shares the layout menu's handler, so that handler is called with
        /// either menu as sender.
        /// </summary>
        private void MenuLayoutShortCutsItems_OnSubmenuOpened(object sender, RoutedEventArgs e) => LayoutMenu_SubmenuOpened(sender, e);
        /// <summary>
        /// These four do nothing; they let the XAML's event attributes bind.
        /// </summary>
        private void MenuHelpItems_OnSubmenuOpened(object sender, RoutedEventArgs e) { }
        private void MenuHelpFeedbackItems_OnSubmenuOpened(object sender, RoutedEventArgs e) { }
        private void MenuDebugItems_OnSubmenuOpened(object sender, RoutedEventArgs e) { }
        private void MenuTestsItems_OnSubmenuOpened(object sender, RoutedEventArgs e) { }
        /// <summary>
        /// The About window is modal and owned by the main window, so it stays above it;
        /// ShowDialog's result is ignored.
        /// </summary>
        private void MenuHelpAbout_OnClick(object sender, RoutedEventArgs e) => new AboutWindow { Owner = Application.Current.MainWindow }.ShowDialog();
        private void MenuDebugShowDialog_OnClick(object sender, RoutedEventArgs e) => TaskDialog.ShowInformation(DirectXInfo.Text);
        /// <summary>
        /// Passes null as the ExecutedRoutedEventArgs, so EditMids_Executed receives no command or
        /// parameter from this menu.
        /// </summary>
        private void MenuTestRtaDbsTable_OnClick(object sender, RoutedEventArgs e) => EditMids_Executed(sender, null);

        // Audio: play, pause, continue and stop the project's audio; the voice note; the gain control.
        private void MenuPlay_OnClick(object sender, RoutedEventArgs e) => OnPlayMenuItemClick(sender, e);
        private void MenuPause_OnClick(object sender, RoutedEventArgs e) => OnPauseButtonClick(sender, e);
        /// <summary>
        /// Continue uses the play button's handler, while Play above uses the play menu item's own
        /// handler.
        /// </summary>
        private void MenuContinue_OnClick(object sender, RoutedEventArgs e) => OnPlayButtonClick(sender, e);
        private void MenuStop_OnClick(object sender, RoutedEventArgs e) => OnStopButtonClick(sender, e);
        private void MenuBrowseForAudio_OnClick(object sender, RoutedEventArgs e) => OnBrowseAudioMenuItemClick(sender, e);
        private void VoiceRecorder_OnClick(object sender, RoutedEventArgs e) => btnPlayAudio_Click(sender, e);
        private void ToggleAutoGainControl_OnClick(object sender, RoutedEventArgs e) => OnAgcCheckBoxClick(sender, e);
        private void MenuToggleAudioVisibility_OnClick(object sender, RoutedEventArgs e) => ShowAudio_OnClick(sender, e);
        /// <summary>
        /// Anything but Visible, Hidden included, becomes Visible; Visible becomes Collapsed, which
        /// also frees the player's layout space.
        /// </summary>
        private void MenuToggleAudioStateBar_OnClick(object sender, RoutedEventArgs e) => AudioPlayer.Visibility = AudioPlayer.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        private void MenuToneAnalysis_OnClick(object sender, RoutedEventArgs e) => mnuAnalyzeMarker_Click(sender, e);

        // Charts: the pointer, the keys and the size of each chart go to that chart's handlers.
        private void Chart_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) => ClickNewMarkerHandler(sender, e);

        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            // The audio chart has its own mouse-move handler; any other chart sending this event
            // gets the main chart's.
            if (sender == AudioChart)
                AudioChart_MouseMove(sender, e);
            else
                MainChart_MouseMove(sender, e);
        }

        /// <summary>
        /// Enter and leave go to the audio chart's handlers for every chart, with the chart that
        /// raised the event as sender.
        /// </summary>
        private void Chart_MouseEnter(object sender, MouseEventArgs e) => AudioChart_MouseEnter(sender, e);
        private void Chart_MouseLeave(object sender, MouseEventArgs e) => AudioChart_MouseLeave(sender, e);
        /// <summary>
        /// Size changes of every chart wired to this handler go to the main chart's handler.
        /// </summary>
        private void Chart_SizeChanged(object sender, SizeChangedEventArgs e) => MainChart_SizeChanged(sender, e);
        private void MainChart_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) => MainChart_MouseUp(sender, e);
        private void MainChart_PreviewKeyUp(object sender, KeyEventArgs e) => MainChart_KeyUp(sender, e);
        private void SpectrogramChart_MouseEnter(object sender, MouseEventArgs e) => OnSpectrogramChartMouseEnter(sender, e);
        private void SpectrogramChart_MouseLeave(object sender, MouseEventArgs e) => OnSpectrogramChartMouseLeave(sender, e);
        private void SpectrumChart_MouseEnter(object sender, MouseEventArgs e) => OnSpectrumChartMouseEnter(sender, e);
        private void SpectrumChart_MouseLeave(object sender, MouseEventArgs e) => OnSpectrumChartMouseLeave(sender, e);
        private void SpectrumChart_PreviewKeyDown(object sender, KeyEventArgs e) => OnSpectrumChartKeyDown(sender, e);
        private void SpectrumChart_PreviewKeyUp(object sender, KeyEventArgs e) => OnSpectrumChartKeyUp(sender, e);
        private void SpectrumChart_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) => OnSpectrumChartIsVisibleChanged(sender, e);
        private void CboSpectralLayout_OnSelectionChanged(object sender, SelectionChangedEventArgs e) => SpectralLayout_OnSelectionChanged(sender, e);
        private void TextBlock_OnSizeChanged(object sender, SizeChangedEventArgs e) => OnLabelPresenterSizeChanged(sender, e);

        // Fit shows the whole project, reset also drops the zoom selection.
        private void MenuItemMainChartFit_OnClick(object sender, RoutedEventArgs e) => XRangeAll_Click(sender, e);

        private void MenuItemMainChartReset_OnClick(object sender, RoutedEventArgs e)
        {
            // The zoom selection is removed first, so none is left once the full range is applied.
            RemoveZoomSelection();
            XRangeAll_Click(sender, e);
        }

        private void MenuItemSpectrumChartFit_OnClick(object sender, RoutedEventArgs e) => ChartHelper.BestFit(SpectrumChart);

        private void MenuToggleGridlinesVisibility_OnClick(object sender, RoutedEventArgs e)
        {
            // Each Y axis's major grid is inverted on its own, so mixed states stay mixed: one
            // axis on and one off become off and on; X axes are untouched.
            foreach (var axis in MainChart.ViewXY.YAxes)
                axis.MajorGrid.Visible = !axis.MajorGrid.Visible;
        }

        // Context menus of the charts.
        private void MainChartMenu_OnOpen(object sender, RoutedEventArgs e) => MainChartMenu_Opened(sender, e);
        private void SpectrogramChartMenu_OnOpen(object sender, RoutedEventArgs e) => SpectrogramChartMenu_Opened(sender, e);
        private void AudioChartMenu_OnOpen(object sender, RoutedEventArgs e) => AudioChartMenu_Opened(sender, e);
        private void ChartMenu_OnClosed(object sender, RoutedEventArgs e) => Menu_Closed(sender, e);
        /// <summary>
        /// Chart menus and several menu items share Button_Click, which receives the clicked item
        /// as sender.
        /// </summary>
        private void ChartMenu_OnClick(object sender, RoutedEventArgs e) => Button_Click(sender, e);
        private void MainChartMenuItem_OnClick(object sender, RoutedEventArgs e) => Button_Click(sender, e);
        private void SpectrumChartMenuItem_OnClick(object sender, RoutedEventArgs e) => Button_Click(sender, e);
        private void SpectrogramChartMenuItem_OnClick(object sender, RoutedEventArgs e) => SpectrogramChartMenuItemToggleLock_Click(sender, e);
        private void MainChartMenuItem_OnClickLock(object sender, RoutedEventArgs e) => MainChartMenuItemToggleLock_Click(sender, e);
        private void MainChartLegendMenu_OnClick(object sender, RoutedEventArgs e) => _chkLegend_Click(sender, e);
        private void SpectrogramsLegendMenu_OnClick(object sender, RoutedEventArgs e) => OnSpectrogramLegendMenuItemClick(sender, e);
        /// <summary>
        /// Only forces MainChart to redraw; the checkbox's value itself is not read here.
        /// </summary>
        private void LegendCheckBox_OnClick(object sender, RoutedEventArgs e) => MainChart.InvalidateVisual();

        // Markers, audit intervals and file markers under the pointer: lock, export to CSV, export as a project.
        private void AuditIntervalMenuItem_OnClickLock(object sender, RoutedEventArgs e) => OnLockAuditInterval(sender, e);
        private void AuditIntervalMenuItem_OnClickCsv(object sender, RoutedEventArgs e) => AuditExportLogToCsvMenuItemClick(sender, e);
        private void AuditIntervalMenuItem_OnClickSplit(object sender, RoutedEventArgs e) => MainChartMenuAuditInterval_Click(sender, e);
        private void FileMarkerMenuItem_OnClickLock(object sender, RoutedEventArgs e) => OnLockFileMarker(sender, e);
        /// <summary>
        /// The file marker's CSV and split items call the same handler; the audit interval items
        /// above go to different ones.
        /// </summary>
        private void FileMarkerMenuItem_OnClickCsv(object sender, RoutedEventArgs e) => MainChartMenuFileMarker_Click(sender, e);
        private void FileMarkerMenuItem_OnClickSplit(object sender, RoutedEventArgs e) => MainChartMenuFileMarker_Click(sender, e);
        private void UnmarkedAuditRecordMenuItem_OnClickLock(object sender, RoutedEventArgs e) => menuItemLockUnmarked_Click(sender, e);
        private void ToggleMarkerDisplay_OnClick(object sender, RoutedEventArgs e) => Markers_OnClick(sender, e);
        /// <summary>
        /// IsChecked is bool?, and != true maps both null and false to true, and true to false.
        /// </summary>
        private void MenuToggleMarkerDisplay_OnClick(object sender, RoutedEventArgs e) => _chkMarkers.IsChecked = _chkMarkers.IsChecked != true;
        /// <summary>
        /// The tool bar's and the menu's marker bar toggles both run Markers_OnClick.
        /// </summary>
        private void MenuToggleMarkerBar_OnClick(object sender, RoutedEventArgs e) => Markers_OnClick(sender, e);
        private void MenuNextMarker_OnClick(object sender, RoutedEventArgs e) => NextResult(sender, e);

        // Tool bar toggles of the chart rows and the statistics.
        private void MenuToggleZoomOptionsBar_OnClick(object sender, RoutedEventArgs e) => Zoom_OnClick(sender, e);
        /// <summary>
        /// Same toggle as the audio state bar, for the overview chart.
        /// </summary>
        private void MenuToggleScannerOverviewBar_OnClick(object sender, RoutedEventArgs e) => OverViewChart.Visibility = OverViewChart.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        private void MenuToggleFrameRateDisplay_OnClick(object sender, RoutedEventArgs e) => RtaStatisticsItem_OnClick(sender, e);

        // The results grid.
        private void ResultsViewGrid_OnInitializeRecord(object sender, InitializeRecordEventArgs e) => OnResultsGridInitializeRecord(sender, e);
        private void ResultsView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) => OnResultsGridMouseDoubleClick(sender, e);

        /// <summary>The marker menu's export: the marker's span of the log to a CSV file.</summary>
        private void MarkerMenuExportCsv_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext must be a marker row; any other sender or context
            // does nothing, and the export spans StartDate to EndDate.
            if ((sender as FrameworkElement)?.DataContext is DAL.MarkerRow marker)
                ExportLogToCsv(marker.StartDate, marker.EndDate);
        }

        // The audio commands: pause or continue the player, and only while it holds a file.
        private void OnPauseContinue(object sender, ExecutedRoutedEventArgs e) => SwitchPlayerMode();

        /// <summary>
        /// False while playerPlay is null and when it is neither playing nor paused, so pause and
        /// continue are disabled for a stopped player.
        /// </summary>
        private void cbPauseContinueCanExecute(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = playerPlay != null && (playerPlay.IsPlaying || playerPlay.IsPaused);
    }
}
