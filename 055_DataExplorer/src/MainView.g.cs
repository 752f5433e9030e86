#pragma warning disable 1591

namespace DataExplorer {
    
    
    /// <summary>
    /// MainView
    /// </summary>
    public partial class MainView : System.Windows.Controls.UserControl, System.IDisposable, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        #line 35 "..\..\MainView.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "8.0.1.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 20 "..\..\MainView.xaml"
            ((DataExplorer.MainView)(target)).Loaded += new System.Windows.RoutedEventHandler(this.MainView_OnLoaded);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 24 "..\..\MainView.xaml"
            ((System.Windows.Data.CollectionViewSource)(target)).Filter += new System.Windows.Data.FilterEventHandler(this.DataMenuCollection_OnFilter);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 26 "..\..\MainView.xaml"
            ((System.Windows.Data.CollectionViewSource)(target)).Filter += new System.Windows.Data.FilterEventHandler(this.AudioMenuCollection_OnFilter);
            
            #line default
            #line hidden
            return;
            case 4:
            
            #line 28 "..\..\MainView.xaml"
            ((System.Windows.Data.CollectionViewSource)(target)).Filter += new System.Windows.Data.FilterEventHandler(this.LayoutBarCollection_OnFilter);
            
            #line default
            #line hidden
            return;
            case 5:
            
            #line 30 "..\..\MainView.xaml"
            ((System.Windows.Data.CollectionViewSource)(target)).Filter += new System.Windows.Data.FilterEventHandler(this.MainMenuCollection_OnFilter);
            
            #line default
            #line hidden
            return;
            case 9:
            
            #line 37 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.OpenCommand_OnCanExecute);

            
            #line default
            #line hidden
            
            #line 37 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.OpenCommand_OnExecuted);

            
            #line default
            #line hidden
            return;
            case 10:
            
            #line 41 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.CreateCommand_OnExecuted);

            
            #line default
            #line hidden
            return;
            case 11:
            
            #line 45 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.PrintCommand_OnExecuted);

            
            #line default
            #line hidden
            return;
            case 12:
            
            #line 49 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.SaveCommand_OnExecuted);

            
            #line default
            #line hidden
            
            #line 49 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SaveCommand_OnCanExecute);

            
            #line default
            #line hidden
            return;
            case 13:
            
            #line 56 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuFileProjectOpen_OnClick);

            
            #line default
            #line hidden
            return;
            case 14:
            
            #line 64 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuData_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 15:
            this.DataMenuItem = ((DataExplorer.MyMenuItem)(target));
            return;
            case 16:
            this.AudioMenuItem = ((DataExplorer.MyMenuItem)(target));
            return;
            case 17:
            
            #line 110 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuDebugShowDialog_OnClick);

            
            #line default
            #line hidden
            return;
            case 18:
            this.LayoutMenu = ((System.Windows.Controls.MenuItem)(target));
            
            #line 114 "..\..\MainView.xaml"
            this.LayoutMenu.SubmenuOpened += new System.Windows.RoutedEventHandler(this.LayoutMenu_OnSubmenuOpened);
            
            #line default
            #line hidden
            return;
            case 19:
            
            #line 116 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuLayoutShortCutsItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 20:
            
            #line 137 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuHelpItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 21:
            
            #line 165 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuDebugItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 22:
            
            #line 181 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuTestsItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 23:
            
            #line 187 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuTestRtaDbsTable_OnClick);

            
            #line default
            #line hidden
            return;
            case 24:
            
            #line 189 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuDataLoadDataAndAudio_OnClick);

            
            #line default
            #line hidden
            return;
            case 25:
            
            #line 193 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuHelpFeedbackItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 26:
            
            #line 199 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuHelpAbout_OnClick);

            
            #line default
            #line hidden
            return;
            case 27:
            
            #line 208 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartFit_OnClick);

            
            #line default
            #line hidden
            return;
            case 28:
            
            #line 219 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.SaveProject_Click);

            
            #line default
            #line hidden
            return;
            case 29:
            
            #line 226 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OpenProject_Click);

            
            #line default
            #line hidden
            return;
            case 30:
            
            #line 238 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartReset_OnClick);

            
            #line default
            #line hidden
            return;
            case 31:
            
            #line 242 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuViewAction1_OnClick);

            
            #line default
            #line hidden
            return;
            case 32:
            
            #line 246 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuViewAction2_OnClick);

            
            #line default
            #line hidden
            return;
            case 33:
            
            #line 250 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.ExportProjectAsNew_Click);

            
            #line default
            #line hidden
            return;
            case 34:
            
            #line 254 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuViewAction3_OnClick);

            
            #line default
            #line hidden
            return;
            case 35:
            
            #line 258 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleMarkerBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 36:
            
            #line 262 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.ToggleMarkerDisplay_OnClick);

            
            #line default
            #line hidden
            return;
            case 37:
            
            #line 266 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleAudioVisibility_OnClick);

            
            #line default
            #line hidden
            return;
            case 38:
            
            #line 270 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleGridlinesVisibility_OnClick);

            
            #line default
            #line hidden
            return;
            case 39:
            
            #line 274 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleMarkerDisplay_OnClick);

            
            #line default
            #line hidden
            return;
            case 40:
            
            #line 278 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleZoomOptionsBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 41:
            
            #line 282 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleFrameRateDisplay_OnClick);

            
            #line default
            #line hidden
            return;
            case 42:
            
            #line 286 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleScannerOverviewBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 43:
            
            #line 290 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleAudioStateBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 44:
            
            #line 329 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuFileProjectOpen_OnClick);

            
            #line default
            #line hidden
            return;
            case 45:
            this.ChartsViewRadioButton = ((System.Windows.Controls.RadioButton)(target));
            
            #line 334 "..\..\MainView.xaml"
            this.ChartsViewRadioButton.Checked += new System.Windows.RoutedEventHandler(this.SubView_OnChecked);
            
            #line default
            #line hidden
            return;
            case 46:
            this.DataViewRadioButton = ((System.Windows.Controls.RadioButton)(target));
            
            #line 336 "..\..\MainView.xaml"
            this.DataViewRadioButton.Checked += new System.Windows.RoutedEventHandler(this.SubView_OnChecked);
            
            #line default
            #line hidden
            return;
            case 47:
            this.ResultsViewRadioButton = ((System.Windows.Controls.RadioButton)(target));
            
            #line 338 "..\..\MainView.xaml"
            this.ResultsViewRadioButton.Checked += new System.Windows.RoutedEventHandler(this.SubView_OnChecked);
            
            #line default
            #line hidden
            return;
            case 48:
            this.AudioViewRadioButton = ((System.Windows.Controls.RadioButton)(target));
            
            #line 340 "..\..\MainView.xaml"
            this.AudioViewRadioButton.Checked += new System.Windows.RoutedEventHandler(this.SubView_OnChecked);
            
            #line default
            #line hidden
            return;
            case 49:
            this.LevelSelectorToggleButton = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 50:
            
            #line 350 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuSubViewCharts_OnClick);

            
            #line default
            #line hidden
            return;
            case 51:
            
            #line 353 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuSubViewData_OnClick);

            
            #line default
            #line hidden
            return;
            case 52:
            this.VoiceNoteButton = ((System.Windows.Controls.Button)(target));
            
            #line 397 "..\..\MainView.xaml"
            this.VoiceNoteButton.Click += new System.Windows.RoutedEventHandler(this.VoiceRecorder_OnClick);
            
            #line default
            #line hidden
            return;
            case 53:
            this.VoiceNoteRectangle = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 54:
            this._cboSpectralLayout = ((System.Windows.Controls.ComboBox)(target));
            
            #line 419 "..\..\MainView.xaml"
            this._cboSpectralLayout.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.CboSpectralLayout_OnSelectionChanged);
            
            #line default
            #line hidden
            return;
            case 55:
            
            #line 425 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartFit_OnClick);

            
            #line default
            #line hidden
            return;
            case 56:
            
            #line 431 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.SaveProject_Click);

            
            #line default
            #line hidden
            return;
            case 57:
            
            #line 437 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.OpenProject_Click);

            
            #line default
            #line hidden
            return;
            case 58:
            
            #line 440 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartReset_OnClick);

            
            #line default
            #line hidden
            return;
            case 59:
            
            #line 443 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuViewAction1_OnClick);

            
            #line default
            #line hidden
            return;
            case 60:
            
            #line 446 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuViewAction2_OnClick);

            
            #line default
            #line hidden
            return;
            case 61:
            
            #line 449 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.ExportProjectAsNew_Click);

            
            #line default
            #line hidden
            return;
            case 62:
            
            #line 452 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.ToolbarAction_OnClick);

            
            #line default
            #line hidden
            return;
            case 63:
            
            #line 455 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleMarkerBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 64:
            this._chkMarkers = ((System.Windows.Controls.CheckBox)(target));
            
            #line 458 "..\..\MainView.xaml"
            this._chkMarkers.Click += new System.Windows.RoutedEventHandler(this.ToggleMarkerDisplay_OnClick);
            
            #line default
            #line hidden
            return;
            case 65:
            this._cboNewMarkerType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 66:
            
            #line 470 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleAudioVisibility_OnClick);

            
            #line default
            #line hidden
            return;
            case 67:
            
            #line 476 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuViewAction3_OnClick);

            
            #line default
            #line hidden
            return;
            case 68:
            
            #line 479 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleMarkerBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 69:
            
            #line 482 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleZoomOptionsBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 70:
            this.btnRtaStats = ((System.Windows.Controls.Button)(target));
            
            #line 485 "..\..\MainView.xaml"
            this.btnRtaStats.Click += new System.Windows.RoutedEventHandler(this.MenuToggleFrameRateDisplay_OnClick);
            
            #line default
            #line hidden
            return;
            case 71:
            
            #line 488 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleScannerOverviewBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 72:
            
            #line 491 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuToggleAudioStateBar_OnClick);

            
            #line default
            #line hidden
            return;
            case 73:
            this._tabControl = ((System.Windows.Controls.TabControl)(target));
            return;
            case 74:
            this.ChartsViewGrid = ((DataExplorer.MyGrid)(target));
            return;
            case 75:
            this.OverViewChart = ((LightningChartLib.WPF.Charting.LightningChart)(target));
            
            #line 559 "..\..\MainView.xaml"
            this.OverViewChart.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Chart_PreviewMouseLeftButtonDown);

            
            #line default
            #line hidden
            return;
            case 76:
            this.AudioChart = ((LightningChartLib.WPF.Charting.LightningChart)(target));
            
            #line 568 "..\..\MainView.xaml"
            this.AudioChart.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Chart_MouseLeave);

            
            #line default
            #line hidden
            
            #line 569 "..\..\MainView.xaml"
            this.AudioChart.MouseMove += new System.Windows.Input.MouseEventHandler(this.Chart_MouseMove);

            
            #line default
            #line hidden
            
            #line 570 "..\..\MainView.xaml"
            this.AudioChart.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Chart_MouseEnter);

            
            #line default
            #line hidden
            return;
            case 77:
            this.AudioChartMenu = ((System.Windows.Controls.ContextMenu)(target));
            
            #line 572 "..\..\MainView.xaml"
            this.AudioChartMenu.Closed += new System.Windows.RoutedEventHandler(this.ChartMenu_OnClosed);

            
            #line default
            #line hidden
            
            #line 572 "..\..\MainView.xaml"
            this.AudioChartMenu.Opened += new System.Windows.RoutedEventHandler(this.AudioChartMenu_OnOpen);

            
            #line default
            #line hidden
            return;
            case 78:
            this._mnuPlayAudio = ((System.Windows.Controls.MenuItem)(target));
            
            #line 573 "..\..\MainView.xaml"
            this._mnuPlayAudio.Click += new System.Windows.RoutedEventHandler(this.MenuPlay_OnClick);
            
            #line default
            #line hidden
            return;
            case 79:
            this._mnuPauseAudio = ((System.Windows.Controls.MenuItem)(target));
            
            #line 575 "..\..\MainView.xaml"
            this._mnuPauseAudio.Click += new System.Windows.RoutedEventHandler(this.MenuPause_OnClick);
            
            #line default
            #line hidden
            return;
            case 80:
            this._mnuContinueAudio = ((System.Windows.Controls.MenuItem)(target));
            
            #line 577 "..\..\MainView.xaml"
            this._mnuContinueAudio.Click += new System.Windows.RoutedEventHandler(this.MenuContinue_OnClick);
            
            #line default
            #line hidden
            return;
            case 81:
            this._mnuStopAudio = ((System.Windows.Controls.MenuItem)(target));
            
            #line 579 "..\..\MainView.xaml"
            this._mnuStopAudio.Click += new System.Windows.RoutedEventHandler(this.MenuStop_OnClick);
            
            #line default
            #line hidden
            return;
            case 82:
            this._mnuSeparatorBrowse = ((System.Windows.Controls.Separator)(target));
            return;
            case 83:
            this._mnuBrowseAudio = ((System.Windows.Controls.MenuItem)(target));
            
            #line 583 "..\..\MainView.xaml"
            this._mnuBrowseAudio.Click += new System.Windows.RoutedEventHandler(this.MenuBrowseForAudio_OnClick);
            
            #line default
            #line hidden
            return;
            case 84:
            this._mnuToneAnalysis = ((System.Windows.Controls.MenuItem)(target));
            
            #line 585 "..\..\MainView.xaml"
            this._mnuToneAnalysis.Click += new System.Windows.RoutedEventHandler(this.MenuToneAnalysis_OnClick);
            
            #line default
            #line hidden
            return;
            case 85:
            this._mnuSeparatorAudio = ((System.Windows.Controls.Separator)(target));
            return;
            case 86:
            
            #line 589 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.ChartMenu_OnClick);

            
            #line default
            #line hidden
            return;
            case 87:
            this.MainChart = ((LightningChartLib.WPF.Charting.LightningChart)(target));
            
            #line 596 "..\..\MainView.xaml"
            this.MainChart.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Chart_PreviewMouseLeftButtonDown);

            
            #line default
            #line hidden
            
            #line 597 "..\..\MainView.xaml"
            this.MainChart.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MainChart_PreviewMouseLeftButtonUp);

            
            #line default
            #line hidden
            
            #line 598 "..\..\MainView.xaml"
            this.MainChart.MouseEnter += new System.Windows.Input.MouseEventHandler(this.MainChart_MouseEnter);

            
            #line default
            #line hidden
            
            #line 598 "..\..\MainView.xaml"
            this.MainChart.MouseMove += new System.Windows.Input.MouseEventHandler(this.Chart_MouseMove);

            
            #line default
            #line hidden
            
            #line 599 "..\..\MainView.xaml"
            this.MainChart.MouseLeave += new System.Windows.Input.MouseEventHandler(this.MainChart_MouseLeave);

            
            #line default
            #line hidden
            
            #line 599 "..\..\MainView.xaml"
            this.MainChart.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.MainChart_PreviewKeyDown);

            
            #line default
            #line hidden
            
            #line 599 "..\..\MainView.xaml"
            this.MainChart.PreviewKeyUp += new System.Windows.Input.KeyEventHandler(this.MainChart_PreviewKeyUp);

            
            #line default
            #line hidden
            
            #line 600 "..\..\MainView.xaml"
            this.MainChart.SizeChanged += new System.Windows.SizeChangedEventHandler(this.Chart_SizeChanged);

            
            #line default
            #line hidden
            return;
            case 88:
            this.MainChartMenu = ((System.Windows.Controls.ContextMenu)(target));
            
            #line 602 "..\..\MainView.xaml"
            this.MainChartMenu.Closed += new System.Windows.RoutedEventHandler(this.ChartMenu_OnClosed);

            
            #line default
            #line hidden
            
            #line 602 "..\..\MainView.xaml"
            this.MainChartMenu.Opened += new System.Windows.RoutedEventHandler(this.MainChartMenu_OnOpen);

            
            #line default
            #line hidden
            return;
            case 89:
            this._mnuItemLock = ((System.Windows.Controls.MenuItem)(target));
            
            #line 603 "..\..\MainView.xaml"
            this._mnuItemLock.Click += new System.Windows.RoutedEventHandler(this.MainChartMenuItem_OnClickLock);
            
            #line default
            #line hidden
            return;
            case 90:
            
            #line 605 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartFit_OnClick);

            
            #line default
            #line hidden
            return;
            case 91:
            
            #line 608 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartReset_OnClick);

            
            #line default
            #line hidden
            return;
            case 92:
            this._mnuMarkers = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 93:
            this._mnuUnmarked = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 94:
            this._mnuItemLockUnmarked = ((System.Windows.Controls.MenuItem)(target));
            
            #line 614 "..\..\MainView.xaml"
            this._mnuItemLockUnmarked.Click += new System.Windows.RoutedEventHandler(this.UnmarkedAuditRecordMenuItem_OnClickLock);
            
            #line default
            #line hidden
            return;
            case 95:
            this._mnuAuditInterval = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 96:
            this._mnuItemLockAuditInterval = ((System.Windows.Controls.MenuItem)(target));
            
            #line 617 "..\..\MainView.xaml"
            this._mnuItemLockAuditInterval.Click += new System.Windows.RoutedEventHandler(this.AuditIntervalMenuItem_OnClickLock);
            
            #line default
            #line hidden
            return;
            case 97:
            this._mnuItemAuditInterval_ExportAsNewProject = ((System.Windows.Controls.MenuItem)(target));
            
            #line 619 "..\..\MainView.xaml"
            this._mnuItemAuditInterval_ExportAsNewProject.Click += new System.Windows.RoutedEventHandler(this.AuditIntervalMenuItem_OnClickSplit);
            
            #line default
            #line hidden
            return;
            case 98:
            this._mnuItemAuditInterval_ExportLogToCsv = ((System.Windows.Controls.MenuItem)(target));
            
            #line 621 "..\..\MainView.xaml"
            this._mnuItemAuditInterval_ExportLogToCsv.Click += new System.Windows.RoutedEventHandler(this.AuditIntervalMenuItem_OnClickCsv);
            
            #line default
            #line hidden
            return;
            case 99:
            this._mnuFileMarker = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 100:
            this._mnuItemLockFileMarker = ((System.Windows.Controls.MenuItem)(target));
            
            #line 626 "..\..\MainView.xaml"
            this._mnuItemLockFileMarker.Click += new System.Windows.RoutedEventHandler(this.FileMarkerMenuItem_OnClickLock);
            
            #line default
            #line hidden
            return;
            case 101:
            this._mnuItemFileMarker_ExportAsNewProject = ((System.Windows.Controls.MenuItem)(target));
            
            #line 628 "..\..\MainView.xaml"
            this._mnuItemFileMarker_ExportAsNewProject.Click += new System.Windows.RoutedEventHandler(this.FileMarkerMenuItem_OnClickSplit);
            
            #line default
            #line hidden
            return;
            case 102:
            this._mnuItemFileMarker_ExportLogToCsv = ((System.Windows.Controls.MenuItem)(target));
            
            #line 630 "..\..\MainView.xaml"
            this._mnuItemFileMarker_ExportLogToCsv.Click += new System.Windows.RoutedEventHandler(this.FileMarkerMenuItem_OnClickCsv);
            
            #line default
            #line hidden
            return;
            case 103:
            this._mnuSeparator = ((System.Windows.Controls.Separator)(target));
            return;
            case 104:
            this._mnuPlay = ((System.Windows.Controls.MenuItem)(target));
            
            #line 637 "..\..\MainView.xaml"
            this._mnuPlay.Click += new System.Windows.RoutedEventHandler(this.MenuPlay_OnClick);
            
            #line default
            #line hidden
            return;
            case 105:
            this._mnuPause = ((System.Windows.Controls.MenuItem)(target));
            
            #line 639 "..\..\MainView.xaml"
            this._mnuPause.Click += new System.Windows.RoutedEventHandler(this.MenuPause_OnClick);
            
            #line default
            #line hidden
            return;
            case 106:
            this._mnuContinue = ((System.Windows.Controls.MenuItem)(target));
            
            #line 641 "..\..\MainView.xaml"
            this._mnuContinue.Click += new System.Windows.RoutedEventHandler(this.MenuContinue_OnClick);
            
            #line default
            #line hidden
            return;
            case 107:
            this._mnuStop = ((System.Windows.Controls.MenuItem)(target));
            
            #line 643 "..\..\MainView.xaml"
            this._mnuStop.Click += new System.Windows.RoutedEventHandler(this.MenuStop_OnClick);
            
            #line default
            #line hidden
            return;
            case 108:
            this.MainChartLegendMenu = ((System.Windows.Controls.MenuItem)(target));
            
            #line 648 "..\..\MainView.xaml"
            this.MainChartLegendMenu.Click += new System.Windows.RoutedEventHandler(this.MainChartLegendMenu_OnClick);
            
            #line default
            #line hidden
            return;
            case 109:
            
            #line 649 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MainChartMenuItem_OnClick);

            
            #line default
            #line hidden
            return;
            case 110:
            this._mnuExportAsNewProject = ((System.Windows.Controls.MenuItem)(target));
            
            #line 650 "..\..\MainView.xaml"
            this._mnuExportAsNewProject.Click += new System.Windows.RoutedEventHandler(this.ExportProjectAsNew_Click);
            
            #line default
            #line hidden
            return;
            case 111:
            this._popCursor = ((System.Windows.Controls.Primitives.Popup)(target));
            return;
            case 112:
            this.AudioPlayer = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 113:
            this.PlayButton = ((System.Windows.Controls.Button)(target));
            
            #line 659 "..\..\MainView.xaml"
            this.PlayButton.Click += new System.Windows.RoutedEventHandler(this.MenuContinue_OnClick);
            
            #line default
            #line hidden
            return;
            case 114:
            this.PauseButton = ((System.Windows.Controls.Button)(target));
            
            #line 661 "..\..\MainView.xaml"
            this.PauseButton.Click += new System.Windows.RoutedEventHandler(this.MenuPause_OnClick);
            
            #line default
            #line hidden
            return;
            case 115:
            this.StopButton = ((System.Windows.Controls.Button)(target));
            
            #line 663 "..\..\MainView.xaml"
            this.StopButton.Click += new System.Windows.RoutedEventHandler(this.MenuStop_OnClick);
            
            #line default
            #line hidden
            return;
            case 116:
            this.AudioPlayerPosition = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 117:
            this._chkAgc = ((System.Windows.Controls.CheckBox)(target));
            
            #line 669 "..\..\MainView.xaml"
            this._chkAgc.Click += new System.Windows.RoutedEventHandler(this.ToggleAutoGainControl_OnClick);
            
            #line default
            #line hidden
            return;
            case 118:
            this.GainSlider = ((System.Windows.Controls.Slider)(target));
            
            #line 680 "..\..\MainView.xaml"
            this.GainSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.GainSlider_OnValueChanged);
            
            #line default
            #line hidden
            return;
            case 119:
            this._grdOffsetBar = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 120:
            this._grdNavigationBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 123:
            this._grdMarkerBar = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 124:
            
            #line 764 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.UpdateMarkerCommand_OnCanExecute);

            
            #line default
            #line hidden
            
            #line 764 "..\..\MainView.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.UpdateMarkerCommand_OnExecuted);

            
            #line default
            #line hidden
            return;
            case 125:
            this._cboEditMarkerType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 126:
            this._txtEditMarkerStart = ((System.Windows.Controls.TextBox)(target));
            return;
            case 127:
            this._txtEditMarkerEnd = ((System.Windows.Controls.TextBox)(target));
            return;
            case 128:
            this._txtEditMarkerDuration = ((System.Windows.Controls.TextBox)(target));
            return;
            case 129:
            this._txtEditMarkerNotes = ((System.Windows.Controls.TextBox)(target));
            return;
            case 130:
            
            #line 844 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.EditMarker_Close_OnClick);

            
            #line default
            #line hidden
            return;
            case 131:
            this._grdNewMarkerBar = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 132:
            this._cboNewMarkerType2 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 133:
            this._txtNewMarkerStart = ((System.Windows.Controls.TextBox)(target));
            return;
            case 134:
            this._txtNewMarkerEnd = ((System.Windows.Controls.TextBox)(target));
            return;
            case 135:
            this._txtNewMarkerDuration = ((System.Windows.Controls.TextBox)(target));
            return;
            case 136:
            this.SpectrogramChart = ((LightningChartLib.WPF.Charting.LightningChart)(target));
            
            #line 863 "..\..\MainView.xaml"
            this.SpectrogramChart.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Chart_PreviewMouseLeftButtonDown);

            
            #line default
            #line hidden
            
            #line 864 "..\..\MainView.xaml"
            this.SpectrogramChart.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.MainChart_PreviewMouseLeftButtonUp);

            
            #line default
            #line hidden
            
            #line 865 "..\..\MainView.xaml"
            this.SpectrogramChart.MouseMove += new System.Windows.Input.MouseEventHandler(this.Chart_MouseMove);

            
            #line default
            #line hidden
            
            #line 866 "..\..\MainView.xaml"
            this.SpectrogramChart.MouseLeave += new System.Windows.Input.MouseEventHandler(this.SpectrogramChart_MouseLeave);

            
            #line default
            #line hidden
            
            #line 867 "..\..\MainView.xaml"
            this.SpectrogramChart.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.MainChart_PreviewKeyDown);

            
            #line default
            #line hidden
            
            #line 868 "..\..\MainView.xaml"
            this.SpectrogramChart.PreviewKeyUp += new System.Windows.Input.KeyEventHandler(this.MainChart_PreviewKeyUp);

            
            #line default
            #line hidden
            
            #line 869 "..\..\MainView.xaml"
            this.SpectrogramChart.MouseEnter += new System.Windows.Input.MouseEventHandler(this.SpectrogramChart_MouseEnter);

            
            #line default
            #line hidden
            return;
            case 137:
            this.SpectrogramChartMenu = ((System.Windows.Controls.ContextMenu)(target));
            
            #line 875 "..\..\MainView.xaml"
            this.SpectrogramChartMenu.Closed += new System.Windows.RoutedEventHandler(this.ChartMenu_OnClosed);

            
            #line default
            #line hidden
            
            #line 875 "..\..\MainView.xaml"
            this.SpectrogramChartMenu.Opened += new System.Windows.RoutedEventHandler(this.SpectrogramChartMenu_OnOpen);

            
            #line default
            #line hidden
            return;
            case 138:
            this._mnuItemLockSpectrogram = ((System.Windows.Controls.MenuItem)(target));
            
            #line 876 "..\..\MainView.xaml"
            this._mnuItemLockSpectrogram.Click += new System.Windows.RoutedEventHandler(this.MainChartMenuItem_OnClickLock);
            
            #line default
            #line hidden
            return;
            case 139:
            
            #line 878 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartFit_OnClick);

            
            #line default
            #line hidden
            return;
            case 140:
            
            #line 881 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartReset_OnClick);

            
            #line default
            #line hidden
            return;
            case 141:
            this._mnuPlaySpectrogram = ((System.Windows.Controls.MenuItem)(target));
            
            #line 882 "..\..\MainView.xaml"
            this._mnuPlaySpectrogram.Click += new System.Windows.RoutedEventHandler(this.MenuPlay_OnClick);
            
            #line default
            #line hidden
            return;
            case 142:
            this._mnuPauseSpectrogram = ((System.Windows.Controls.MenuItem)(target));
            
            #line 884 "..\..\MainView.xaml"
            this._mnuPauseSpectrogram.Click += new System.Windows.RoutedEventHandler(this.MenuPause_OnClick);
            
            #line default
            #line hidden
            return;
            case 143:
            this._mnuContinueSpectrogram = ((System.Windows.Controls.MenuItem)(target));
            
            #line 886 "..\..\MainView.xaml"
            this._mnuContinueSpectrogram.Click += new System.Windows.RoutedEventHandler(this.MenuContinue_OnClick);
            
            #line default
            #line hidden
            return;
            case 144:
            this._mnuStopSpectrogram = ((System.Windows.Controls.MenuItem)(target));
            
            #line 888 "..\..\MainView.xaml"
            this._mnuStopSpectrogram.Click += new System.Windows.RoutedEventHandler(this.MenuStop_OnClick);
            
            #line default
            #line hidden
            return;
            case 145:
            this._mnuSeparatorSpectrogram = ((System.Windows.Controls.Separator)(target));
            return;
            case 146:
            
            #line 904 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuLayoutShortCutsItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 147:
            
            #line 925 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuHelpItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 148:
            
            #line 953 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuDebugItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 149:
            this.SpectrogramChartLegendMenu = ((System.Windows.Controls.MenuItem)(target));
            
            #line 962 "..\..\MainView.xaml"
            this.SpectrogramChartLegendMenu.Click += new System.Windows.RoutedEventHandler(this.SpectrogramsLegendMenu_OnClick);
            
            #line default
            #line hidden
            return;
            case 150:
            
            #line 964 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.SpectrogramChartMenuItem_OnClick);

            
            #line default
            #line hidden
            return;
            case 151:
            this.SpectrumChart = ((LightningChartLib.WPF.Charting.LightningChart)(target));
            
            #line 982 "..\..\MainView.xaml"
            this.SpectrumChart.MouseEnter += new System.Windows.Input.MouseEventHandler(this.SpectrumChart_MouseEnter);

            
            #line default
            #line hidden
            
            #line 983 "..\..\MainView.xaml"
            this.SpectrumChart.MouseLeave += new System.Windows.Input.MouseEventHandler(this.SpectrumChart_MouseLeave);

            
            #line default
            #line hidden
            
            #line 984 "..\..\MainView.xaml"
            this.SpectrumChart.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.SpectrumChart_PreviewKeyDown);

            
            #line default
            #line hidden
            
            #line 985 "..\..\MainView.xaml"
            this.SpectrumChart.PreviewKeyUp += new System.Windows.Input.KeyEventHandler(this.SpectrumChart_PreviewKeyUp);

            
            #line default
            #line hidden
            
            #line 986 "..\..\MainView.xaml"
            this.SpectrumChart.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.SpectrumChart_IsVisibleChanged);

            
            #line default
            #line hidden
            return;
            case 152:
            this.SpectrumChartMenu = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 153:
            
            #line 989 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemSpectrumChartFit_OnClick);

            
            #line default
            #line hidden
            return;
            case 154:
            
            #line 991 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.SpectrumChartMenuItem_OnClick);

            
            #line default
            #line hidden
            return;
            case 155:
            
            #line 1011 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuLayoutShortCutsItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 156:
            
            #line 1033 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuHelpItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 157:
            
            #line 1062 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuDebugItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 158:
            
            #line 1082 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuTestsItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 159:
            
            #line 1089 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuTestRtaDbsTable_OnClick);

            
            #line default
            #line hidden
            return;
            case 160:
            this.DataViewListView = ((System.Windows.Controls.ListView)(target));
            return;
            case 161:
            this.xsf = ((System.Windows.Controls.GridView)(target));
            return;
            case 162:
            this.ResultsViewGrid = ((Infragistics.Windows.DataPresenter.XamDataGrid)(target));
            
            #line 1113 "..\..\MainView.xaml"
            this.ResultsViewGrid.InitializeRecord += new System.EventHandler<Infragistics.Windows.DataPresenter.Events.InitializeRecordEventArgs>(this.ResultsViewGrid_OnInitializeRecord);

            
            #line default
            #line hidden
            
            #line 1122 "..\..\MainView.xaml"
            this.ResultsViewGrid.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.ResultsView_OnMouseDoubleClick);

            
            #line default
            #line hidden
            return;
            case 163:
            
            #line 1129 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuView_AuditData_OnClick);

            
            #line default
            #line hidden
            return;
            case 164:
            
            #line 1132 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuView_Properties_OnClick);

            
            #line default
            #line hidden
            return;
            case 165:
            
            #line 1136 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.MenuHelpFeedbackItems_OnSubmenuOpened);

            
            #line default
            #line hidden
            return;
            case 166:
            
            #line 1144 "..\..\MainView.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuAuditData_Click);

            
            #line default
            #line hidden
            return;
            case 167:
            this.ProjectProperties = ((System.Windows.Controls.Grid)(target));
            return;
            case 168:
            this.DebugStatus = ((System.Windows.Controls.Primitives.StatusBarItem)(target));
            return;
            case 169:
            this.DirectXInfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 170:
            this.ChartsWidthInfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 171:
            
            #line 1199 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemMainChartFit_OnClick);

            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        #line default
        #line hidden
        
        #line 1515 "..\..\MainView.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "8.0.1.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 6:
            
            #line 1418 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.LegendCheckBox_OnClick);

            
            #line default
            #line hidden
            break;
            case 7:
            
            #line 1462 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.LegendCheckBox_OnClick);

            
            #line default
            #line hidden
            break;
            case 8:
            
            #line 1586 "..\..\MainView.xaml"
            ((System.Windows.Style)(target)).Setters.Add(new System.Windows.EventSetter(System.Windows.FrameworkElement.SizeChangedEvent, new System.Windows.SizeChangedEventHandler(this.TextBlock_OnSizeChanged)));
            
            #line default
            #line hidden
            break;
            case 121:
            
            #line 791 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuNextMarker_OnClick);

            
            #line default
            #line hidden
            break;
            case 122:
            
            #line 799 "..\..\MainView.xaml"
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.MainChartMenuItem_OnClickLock);

            
            #line default
            #line hidden
            break;
            }
        }
    }
}

#pragma warning restore 1591
