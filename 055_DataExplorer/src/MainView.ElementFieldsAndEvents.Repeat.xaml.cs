/*
 * Holds the view's named and unnamed layout elements and connects their events to the view's
 * handlers. ConnectLayoutEvents dereferences these fields one after another, so every field it
 * touches must be assigned before it runs. Many controls feed the same handler: a menu item, a
 * toolbar button and a chart context menu often share one Click or SubmenuOpened handler, so each
 * of those actions behaves the same from any entry point. The three time-based charts share the
 * mouse, key and menu-closed handlers. Each has its own enter, leave and menu-opened handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using LightningChartLib.WPF.Charting;

#nullable disable

namespace DataExplorer
{
  public partial class MainView
  {
    #region Named layout elements

    /// <summary>
    /// Named elements are internal fields. ConnectLayoutEvents reads most of them without null
    /// checks, so a null field there throws NullReferenceException. Subscriptions made before that
    /// point stay in place.
    /// </summary>
    internal MyMenuItem DataMenuItem;
    internal MyMenuItem AudioMenuItem;
    internal MenuItem LayoutMenu;
    internal RadioButton ChartsViewRadioButton;
    internal RadioButton DataViewRadioButton;
    internal RadioButton ResultsViewRadioButton;
    internal RadioButton AudioViewRadioButton;
    internal ToggleButton LevelSelectorToggleButton;
    internal Button VoiceNoteButton;
    internal Rectangle VoiceNoteRectangle;
    /// <summary>
    /// Its SelectionChanged goes to OnSpectralLayoutSelectionChanged, which also runs when the
    /// selection is changed from code.
    /// </summary>
    internal ComboBox _cboSpectralLayout;
    internal CheckBox _chkMarkers;
    internal ComboBox _cboNewMarkerType;
    internal Button btnRtaStats;
    internal TabControl _tabControl;
    internal MyGrid ChartsViewGrid;
    /// <summary>
    /// Only PreviewMouseLeftButtonDown is subscribed on this chart. It shares that handler with
    /// MainChart and SpectrogramChart, which also get the matching button-up, key, move and
    /// enter/leave handlers.
    /// </summary>
    internal LightningChart OverViewChart;
    internal LightningChart AudioChart;
    internal ContextMenu AudioChartMenu;
    internal MenuItem _mnuPlayAudio;
    internal MenuItem _mnuPauseAudio;
    internal MenuItem _mnuContinueAudio;
    internal MenuItem _mnuStopAudio;
    internal Separator _mnuSeparatorBrowse;
    internal MenuItem _mnuBrowseAudio;
    internal MenuItem _mnuToneAnalysis;
    internal Separator _mnuSeparatorAudio;
    internal LightningChart MainChart;
    internal ContextMenu MainChartMenu;
    internal MenuItem _mnuItemLock;
    internal MenuItem _mnuMarkers;
    internal MenuItem _mnuUnmarked;
    internal MenuItem _mnuItemLockUnmarked;
    internal MenuItem _mnuAuditInterval;
    internal MenuItem _mnuItemLockAuditInterval;
    internal MenuItem _mnuItemAuditInterval_ExportAsNewProject;
    internal MenuItem _mnuItemAuditInterval_ExportLogToCsv;
    internal MenuItem _mnuFileMarker;
    internal MenuItem _mnuItemLockFileMarker;
    internal MenuItem _mnuItemFileMarker_ExportAsNewProject;
    internal MenuItem _mnuItemFileMarker_ExportLogToCsv;
    internal Separator _mnuSeparator;
    internal MenuItem _mnuPlay;
    internal MenuItem _mnuPause;
    internal MenuItem _mnuContinue;
    internal MenuItem _mnuStop;
    internal MenuItem MainChartLegendMenu;
    internal MenuItem _mnuExportAsNewProject;
    internal Popup _popCursor;
    /// <summary>
    /// PlayButton is wired to OnContinueAudioClick, while the chart menus' Play items go to
    /// OnPlayAudioClick, so the two paths can behave differently.
    /// </summary>
    internal GroupBox AudioPlayer;
    internal Button PlayButton;
    internal Button PauseButton;
    internal Button StopButton;
    internal TextBlock AudioPlayerPosition;
    internal CheckBox _chkAgc;
    internal Slider GainSlider;
    internal GroupBox _grdOffsetBar;
    internal Grid _grdNavigationBar;
    internal GroupBox _grdMarkerBar;
    internal ComboBox _cboEditMarkerType;
    internal TextBox _txtEditMarkerStart;
    internal TextBox _txtEditMarkerEnd;
    internal TextBox _txtEditMarkerDuration;
    internal TextBox _txtEditMarkerNotes;
    internal GroupBox _grdNewMarkerBar;
    internal ComboBox _cboNewMarkerType2;
    internal TextBox _txtNewMarkerStart;
    internal TextBox _txtNewMarkerEnd;
    internal TextBox _txtNewMarkerDuration;
    internal LightningChart SpectrogramChart;
    internal ContextMenu SpectrogramChartMenu;
    internal MenuItem _mnuItemLockSpectrogram;
    internal MenuItem _mnuPlaySpectrogram;
    internal MenuItem _mnuPauseSpectrogram;
    internal MenuItem _mnuContinueSpectrogram;
    internal MenuItem _mnuStopSpectrogram;
    internal Separator _mnuSeparatorSpectrogram;
    internal MenuItem SpectrogramChartLegendMenu;
    internal LightningChart SpectrumChart;
    internal ContextMenu SpectrumChartMenu;
    internal ListView DataViewListView;
    internal GridView DataViewGridView;
    internal XamDataGrid ResultsViewGrid;
    internal Grid ProjectProperties;
    internal StatusBarItem DebugStatus;
    internal TextBlock DirectXInfo;
    internal TextBlock ChartsWidthInfo;

    #endregion

    #region Unnamed layout elements

    /// <summary>
    /// Each view source gets its own Filter handler. An item rejected there is hidden from controls
    /// bound to that view but stays in the underlying collection.
    /// </summary>
    private CollectionViewSource _cvsMarkers;
    private CollectionViewSource _cvsNewMarkerTypes;
    private CollectionViewSource _cvsEditMarkerTypes;
    private CollectionViewSource _cvsResults;

    /// <summary>
    /// Only Open, Print and DeleteMarker get CanExecute handlers. WPF treats a binding that has
    /// Executed but no CanExecute handler as executable, so Save and Close stay enabled whenever
    /// their binding is reached.
    /// </summary>
    private CommandBinding _cmdOpen;
    private CommandBinding _cmdSave;
    private CommandBinding _cmdClose;
    private CommandBinding _cmdPrint;
    private CommandBinding _cmdDeleteMarker;

    /// <summary>
    /// ConnectLayoutEvents adds a SizeChanged EventSetter to this style. A style is sealed once it
    /// is first applied, and adding setters after that throws, so the setter must be added before
    /// any element uses the style.
    /// </summary>
    private Style _chartHostStyle;
    /// <summary>
    /// Both item check boxes report clicks to the single OnItemCheckBoxClick handler.
    /// </summary>
    private CheckBox _chkMarkerItem;
    private CheckBox _chkResultItem;
    private Button _btnNavigation;
    private Button _btnNavigationLock;

    /// <summary>
    /// The Axis, Scale and Display items for the main, spectrogram and spectrum menus each share
    /// one SubmenuOpened handler. The same is true of the two Options items and the two Columns
    /// items. The opened item arrives as the handler's sender.
    /// </summary>
    private MenuItem _mnuOpenProject;
    private MenuItem _mnuRecentProjects;
    private MenuItem _mnuAudioExport;
    private MenuItem _mnuAxis;
    private MenuItem _mnuScale;
    private MenuItem _mnuDisplay;
    private MenuItem _mnuOptions;
    private MenuItem _mnuCopyToClipboard;
    private MenuItem _mnuSaveChartImage;
    private MenuItem _mnuColumns;
    private MenuItem _mnuViewOptions;
    private MenuItem _mnuZoomFull;
    private MenuItem _mnuZoomIn;
    private MenuItem _mnuZoomOut;
    private MenuItem _mnuZoomToSelection;
    private MenuItem _mnuPrevious;
    private MenuItem _mnuNext;
    private MenuItem _mnuExportProject;
    private MenuItem _mnuExportLogToCsv;
    private MenuItem _mnuExportSelection;
    private MenuItem _mnuShowMarkers;
    private MenuItem _mnuAddMarker;
    private MenuItem _mnuEditMarker;
    private MenuItem _mnuDeleteMarker;
    private MenuItem _mnuRta;
    private MenuItem _mnuRtaStats;
    private MenuItem _mnuFft;
    private MenuItem _mnuReport;
    private MenuItem _mnuLevelSelectionAll;
    private MenuItem _mnuLevelSelectionNone;
    private MenuItem _mnuAudioChartSettings;
    private MenuItem _mnuMainChartZoomFull;
    private MenuItem _mnuMainChartZoomToSelection;
    private MenuItem _mnuMainChartSettings;
    private MenuItem _mnuSpectrogramZoomFull;
    private MenuItem _mnuSpectrogramZoomToSelection;
    private MenuItem _mnuSpectrogramAxis;
    private MenuItem _mnuSpectrogramScale;
    private MenuItem _mnuSpectrogramDisplay;
    private MenuItem _mnuSpectrogramSettings;
    private MenuItem _mnuSpectrumCopyData;
    private MenuItem _mnuSpectrumExport;
    private MenuItem _mnuSpectrumAxis;
    private MenuItem _mnuSpectrumScale;
    private MenuItem _mnuSpectrumDisplay;
    private MenuItem _mnuSpectrumOptions;
    private MenuItem _mnuSpectrumCopyToClipboard;
    private MenuItem _mnuResultsCopy;
    private MenuItem _mnuResultsExport;
    private MenuItem _mnuResultsColumns;
    private MenuItem _mnuResultsAutoFit;

    /// <summary>
    /// These buttons mostly reuse the handlers of the matching menu items, so both paths run the
    /// same action.
    /// </summary>
    private Button _btnOpenProject;
    private Button _btnZoomFull;
    private Button _btnZoomIn;
    private Button _btnZoomOut;
    private Button _btnZoomToSelection;
    private Button _btnPrevious;
    private Button _btnNext;
    private Button _btnExportProject;
    private Button _btnExportCharts;
    private Button _btnExportSelection;
    private Button _btnAddMarker;
    private Button _btnExportLogToCsv;
    private Button _btnMarkerExportSelection;
    private Button _btnRta;
    private Button _btnFft;
    private Button _btnReport;
    private Button _btnApplyMarkerEdit;
    private Button _btnStatusZoomFull;

    #endregion

    /// <summary>
    /// Subscribe once only. Each += adds another delegate and each call adds another EventSetter,
    /// so a second call would make every handler run twice per event.
    /// </summary>
    private void ConnectLayoutEvents()
    {
      Loaded += OnMainViewLoaded;

      // The filter handlers run whenever a view source refreshes its view, not only once at
      // startup.
      _cvsMarkers.Filter += OnMarkersViewSourceFilter;
      _cvsNewMarkerTypes.Filter += OnNewMarkerTypesViewSourceFilter;
      _cvsEditMarkerTypes.Filter += OnEditMarkerTypesViewSourceFilter;
      _cvsResults.Filter += OnResultsViewSourceFilter;

      // Click is raised only by user interaction. Setting IsChecked from code does not reach
      // OnItemCheckBoxClick.
      _chkMarkerItem.Click += OnItemCheckBoxClick;
      _chkResultItem.Click += OnItemCheckBoxClick;
      // The EventSetter attaches OnChartHostSizeChanged to every element that takes this style.
      // That includes elements that have not been created yet, which a direct subscription could
      // not reach.
      _chartHostStyle.Setters.Add(new EventSetter(SizeChangedEvent, new SizeChangedEventHandler(OnChartHostSizeChanged)));

      // Open and Print both have CanExecute handlers, so WPF can disable their commands. Save and
      // Close rely on the default described on the field.
      _cmdOpen.CanExecute += OnOpenCommandCanExecute;
      _cmdOpen.Executed += OnOpenCommandExecuted;
      _cmdSave.Executed += OnSaveCommandExecuted;
      _cmdClose.Executed += OnCloseCommandExecuted;
      _cmdPrint.Executed += OnPrintCommandExecuted;
      _cmdPrint.CanExecute += OnPrintCommandCanExecute;

      _mnuOpenProject.Click += OnOpenProjectClick;
      // SubmenuOpened fires each time the submenu is opened, so its handler runs before the user
      // sees the items.
      _mnuRecentProjects.SubmenuOpened += OnRecentProjectsSubmenuOpened;
      _mnuAudioExport.Click += OnAudioExportClick;
      LayoutMenu.SubmenuOpened += OnLayoutMenuSubmenuOpened;
      _mnuAxis.SubmenuOpened += OnAxisSubmenuOpened;
      _mnuScale.SubmenuOpened += OnScaleSubmenuOpened;
      _mnuDisplay.SubmenuOpened += OnDisplaySubmenuOpened;
      _mnuOptions.SubmenuOpened += OnOptionsSubmenuOpened;
      _mnuCopyToClipboard.Click += OnCopyToClipboardClick;
      _mnuSaveChartImage.Click += OnSaveChartImageClick;
      _mnuColumns.SubmenuOpened += OnColumnsSubmenuOpened;
      _mnuViewOptions.Click += OnViewOptionsClick;
      _mnuZoomFull.Click += OnZoomFullClick;
      _mnuZoomIn.Click += OnZoomInClick;
      _mnuZoomOut.Click += OnZoomOutClick;
      _mnuZoomToSelection.Click += OnZoomToSelectionClick;
      _mnuPrevious.Click += OnPreviousClick;
      _mnuNext.Click += OnNextClick;
      _mnuExportProject.Click += OnExportAsNewProjectClick;
      _mnuExportLogToCsv.Click += OnExportLogToCsvClick;
      _mnuExportSelection.Click += OnExportSelectionClick;
      _mnuShowMarkers.Click += OnMarkersClick;
      _mnuAddMarker.Click += OnAddMarkerClick;
      _mnuEditMarker.Click += OnEditMarkerClick;
      _mnuDeleteMarker.Click += OnDeleteMarkerClick;
      _mnuRta.Click += OnRtaClick;
      _mnuRtaStats.Click += OnRtaStatsClick;
      _mnuFft.Click += OnFftClick;
      _mnuReport.Click += OnReportClick;

      _btnOpenProject.Click += OnOpenProjectClick;
      // All four view radio buttons share one Checked handler, and Unchecked is not subscribed.
      // The handler therefore runs only for the button that becomes checked.
      ChartsViewRadioButton.Checked += OnViewRadioButtonChecked;
      DataViewRadioButton.Checked += OnViewRadioButtonChecked;
      ResultsViewRadioButton.Checked += OnViewRadioButtonChecked;
      AudioViewRadioButton.Checked += OnViewRadioButtonChecked;
      _mnuLevelSelectionAll.Click += OnLevelSelectionAllClick;
      _mnuLevelSelectionNone.Click += OnLevelSelectionNoneClick;
      VoiceNoteButton.Click += OnVoiceNoteButtonClick;
      _cboSpectralLayout.SelectionChanged += OnSpectralLayoutSelectionChanged;

      // Toolbar buttons reuse the menu handlers, so zoom, navigation, export and analysis act the
      // same from either place.
      _btnZoomFull.Click += OnZoomFullClick;
      _btnZoomIn.Click += OnZoomInClick;
      _btnZoomOut.Click += OnZoomOutClick;
      _btnZoomToSelection.Click += OnZoomToSelectionClick;
      _btnPrevious.Click += OnPreviousClick;
      _btnNext.Click += OnNextClick;
      _btnExportProject.Click += OnExportAsNewProjectClick;
      _btnExportCharts.Click += OnExportChartsClick;
      _btnExportSelection.Click += OnExportSelectionClick;
      // Using Click rather than Checked means changing IsChecked from code does not call
      // OnMarkersClick.
      _chkMarkers.Click += OnMarkersClick;
      _btnAddMarker.Click += OnAddMarkerClick;
      _btnExportLogToCsv.Click += OnExportLogToCsvClick;
      _btnMarkerExportSelection.Click += OnExportSelectionClick;
      _btnRta.Click += OnRtaClick;
      // This field is named without the leading underscore but is wired like the other toolbar
      // buttons.
      btnRtaStats.Click += OnRtaStatsClick;
      _btnFft.Click += OnFftClick;
      _btnReport.Click += OnReportClick;

      // OverViewChart gets only the left-button-down preview. It has no button-up, move or key
      // handlers.
      OverViewChart.PreviewMouseLeftButtonDown += OnChartPreviewMouseLeftButtonDown;

      AudioChart.MouseLeave += OnAudioChartMouseLeave;
      // OnChartMouseMove is shared by the audio, main and spectrogram charts. Enter and leave use
      // chart-specific handlers.
      AudioChart.MouseMove += OnChartMouseMove;
      AudioChart.MouseEnter += OnAudioChartMouseEnter;
      // The audio, main and spectrogram menus all share OnChartMenuClosed. Each uses its own
      // Opened handler.
      AudioChartMenu.Closed += OnChartMenuClosed;
      AudioChartMenu.Opened += OnAudioChartMenuOpened;
      _mnuPlayAudio.Click += OnPlayAudioClick;
      _mnuPauseAudio.Click += OnPauseAudioClick;
      _mnuContinueAudio.Click += OnContinueAudioClick;
      _mnuStopAudio.Click += OnStopAudioClick;
      _mnuBrowseAudio.Click += OnBrowseAudioClick;
      _mnuToneAnalysis.Click += OnToneAnalysisClick;
      _mnuAudioChartSettings.Click += OnAudioChartSettingsClick;

      // Preview events tunnel down before the chart sees the bubbling mouse and key events. This
      // gives the view first look at clicks and keys on the chart.
      MainChart.PreviewMouseLeftButtonDown += OnChartPreviewMouseLeftButtonDown;
      MainChart.PreviewMouseLeftButtonUp += OnChartPreviewMouseLeftButtonUp;
      MainChart.MouseEnter += OnMainChartMouseEnter;
      MainChart.MouseMove += OnChartMouseMove;
      MainChart.MouseLeave += OnMainChartMouseLeave;
      MainChart.PreviewKeyDown += OnChartPreviewKeyDown;
      MainChart.PreviewKeyUp += OnChartPreviewKeyUp;
      // MainChart also gets its own SizeChanged handler, separate from the size handler added
      // through _chartHostStyle.
      MainChart.SizeChanged += OnMainChartSizeChanged;
      MainChartMenu.Closed += OnChartMenuClosed;
      MainChartMenu.Opened += OnMainChartMenuOpened;
      // _mnuItemLock, _btnNavigationLock and _mnuItemLockSpectrogram all call OnLockClick. The
      // unmarked, audit-interval and file-marker lock items each have their own handler.
      _mnuItemLock.Click += OnLockClick;
      _mnuMainChartZoomFull.Click += OnZoomFullClick;
      _mnuMainChartZoomToSelection.Click += OnZoomToSelectionClick;
      _mnuItemLockUnmarked.Click += OnLockUnmarkedClick;
      _mnuItemLockAuditInterval.Click += OnLockAuditIntervalClick;
      _mnuItemAuditInterval_ExportAsNewProject.Click += OnAuditIntervalExportAsNewProjectClick;
      _mnuItemAuditInterval_ExportLogToCsv.Click += OnAuditIntervalExportLogToCsvClick;
      _mnuItemLockFileMarker.Click += OnLockFileMarkerClick;
      _mnuItemFileMarker_ExportAsNewProject.Click += OnFileMarkerExportAsNewProjectClick;
      _mnuItemFileMarker_ExportLogToCsv.Click += OnFileMarkerExportLogToCsvClick;
      // The main chart's playback items reuse the audio chart menu handlers.
      _mnuPlay.Click += OnPlayAudioClick;
      _mnuPause.Click += OnPauseAudioClick;
      _mnuContinue.Click += OnContinueAudioClick;
      _mnuStop.Click += OnStopAudioClick;
      MainChartLegendMenu.Click += OnMainChartLegendClick;
      _mnuMainChartSettings.Click += OnMainChartSettingsClick;
      _mnuExportAsNewProject.Click += OnExportAsNewProjectClick;

      // Play maps to OnContinueAudioClick, and Pause and Stop map to the same handlers as the menu
      // items.
      PlayButton.Click += OnContinueAudioClick;
      PauseButton.Click += OnPauseAudioClick;
      StopButton.Click += OnStopAudioClick;
      _chkAgc.Click += OnAgcClick;
      // ValueChanged fires for programmatic value changes as well as for dragging the slider.
      GainSlider.ValueChanged += OnGainSliderValueChanged;

      _btnNavigation.Click += OnNavigationButtonClick;
      _btnNavigationLock.Click += OnLockClick;

      // Delete marker goes through a command binding, so it can be enabled or disabled through
      // OnDeleteMarkerCommandCanExecute.
      _cmdDeleteMarker.CanExecute += OnDeleteMarkerCommandCanExecute;
      _cmdDeleteMarker.Executed += OnDeleteMarkerCommandExecuted;
      _btnApplyMarkerEdit.Click += OnApplyMarkerEditClick;

      // The spectrogram gets the same mouse and key preview handlers as MainChart but no
      // SizeChanged subscription of its own.
      SpectrogramChart.PreviewMouseLeftButtonDown += OnChartPreviewMouseLeftButtonDown;
      SpectrogramChart.PreviewMouseLeftButtonUp += OnChartPreviewMouseLeftButtonUp;
      SpectrogramChart.MouseMove += OnChartMouseMove;
      SpectrogramChart.MouseLeave += OnSpectrogramChartMouseLeave;
      SpectrogramChart.PreviewKeyDown += OnChartPreviewKeyDown;
      SpectrogramChart.PreviewKeyUp += OnChartPreviewKeyUp;
      SpectrogramChart.MouseEnter += OnSpectrogramChartMouseEnter;
      SpectrogramChartMenu.Closed += OnChartMenuClosed;
      SpectrogramChartMenu.Opened += OnSpectrogramChartMenuOpened;
      _mnuItemLockSpectrogram.Click += OnLockClick;
      _mnuSpectrogramZoomFull.Click += OnZoomFullClick;
      _mnuSpectrogramZoomToSelection.Click += OnZoomToSelectionClick;
      _mnuPlaySpectrogram.Click += OnPlayAudioClick;
      _mnuPauseSpectrogram.Click += OnPauseAudioClick;
      _mnuContinueSpectrogram.Click += OnContinueAudioClick;
      _mnuStopSpectrogram.Click += OnStopAudioClick;
      // These submenus share their handlers with the main and spectrum menus.
      _mnuSpectrogramAxis.SubmenuOpened += OnAxisSubmenuOpened;
      _mnuSpectrogramScale.SubmenuOpened += OnScaleSubmenuOpened;
      _mnuSpectrogramDisplay.SubmenuOpened += OnDisplaySubmenuOpened;
      SpectrogramChartLegendMenu.Click += OnSpectrogramChartLegendClick;
      _mnuSpectrogramSettings.Click += OnSpectrogramChartSettingsClick;

      // The spectrum chart has its own key handlers and no mouse-button or move handlers.
      SpectrumChart.MouseEnter += OnSpectrumChartMouseEnter;
      SpectrumChart.MouseLeave += OnSpectrumChartMouseLeave;
      SpectrumChart.PreviewKeyDown += OnSpectrumChartPreviewKeyDown;
      SpectrumChart.PreviewKeyUp += OnSpectrumChartPreviewKeyUp;
      // IsVisibleChanged also fires when an ancestor is shown or hidden, such as a tab or panel,
      // not only when the chart's own Visibility changes.
      SpectrumChart.IsVisibleChanged += OnSpectrumChartIsVisibleChanged;
      _mnuSpectrumCopyData.Click += OnSpectrumCopyDataClick;
      _mnuSpectrumExport.Click += OnSpectrumExportClick;
      _mnuSpectrumAxis.SubmenuOpened += OnAxisSubmenuOpened;
      _mnuSpectrumScale.SubmenuOpened += OnScaleSubmenuOpened;
      _mnuSpectrumDisplay.SubmenuOpened += OnDisplaySubmenuOpened;
      _mnuSpectrumOptions.SubmenuOpened += OnOptionsSubmenuOpened;
      _mnuSpectrumCopyToClipboard.Click += OnCopyToClipboardClick;

      // InitializeRecord is raised per record as the grid sets it up.
      ResultsViewGrid.InitializeRecord += OnResultsViewGridInitializeRecord;
      ResultsViewGrid.MouseDoubleClick += OnResultsViewGridMouseDoubleClick;
      _mnuResultsCopy.Click += OnResultsCopyClick;
      _mnuResultsExport.Click += OnResultsExportClick;
      _mnuResultsColumns.SubmenuOpened += OnColumnsSubmenuOpened;
      _mnuResultsAutoFit.Click += OnResultsAutoFitClick;

      // This is the fifth entry point to OnZoomFullClick, after the menu item, the toolbar button
      // and the main and spectrogram chart menus.
      _btnStatusZoomFull.Click += OnZoomFullClick;
    }
  }
}
