/*
 * Holds the state of the MainView user control, which is declared partial and implements
 * IDisposable, and declares fields only. They cover fixed opaque chart colors, chart series,
 * cursor and annotation objects, shared value converters and routed commands, mouse, playback and
 * zoom state, print handler delegates, project information, and references to the control's named
 * layout elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Helpers;
using Infragistics.Windows.Licensing;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.EventHelpers;
using LightningChartLib.WPF.Charting.PointMarkers;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs; 
using TordeZo.DSP;
using TordeZo.Media;
using TordeZo;
using Color = System.Windows.Media.Color;
using LightningChartLib.WPF.Charting.Shapes;
using Infragistics.Windows.DataPresenter.ExportOptions;
using System.IO.Packaging;
using System.Security.Cryptography;

namespace DataExplorer
{
    public partial class MainView : UserControl, IDisposable
    {
        #region ~~~ ColorBrushes ~~~

        /// <summary>
        /// Every color here has alpha 255, so all are fully opaque; this one is white (255, 255,
        /// 255).
        /// </summary>
        private readonly Color _backgroundColor = Color.FromArgb(255, 255, 255, 255);
        /// <summary>
        /// Black border color, with all three channels at 0.
        /// </summary>
        private readonly Color _borderColorBlack = Color.FromArgb(255, 0, 0, 0);
        private readonly Color _seriesForeground1 = Color.FromArgb(255, 150, 186, 222);
        /// <summary>
        /// Only the green channel is set, giving pure green (0, 255, 0).
        /// </summary>
        private readonly Color _seriesForeground2 = Color.FromArgb(255, 0, 255, 0);
        /// <summary>
        /// Equal red, green and blue values of 80 give a dark gray.
        /// </summary>
        private readonly Color _gridStripStyleFill2 = Color.FromArgb(255, 80, 80, 80);
        #endregion

        #region ~~~ Properties ~~~

        /// <summary>
        /// Readonly, so the reference to this single annotation can't be replaced after
        /// construction, though its properties can still be changed.
        /// </summary>
        private readonly AnnotationXY _annotation = new AnnotationXY();
        /// <summary>
        /// GetDefaultCursor is called from a field initializer, which runs before the constructor
        /// body and can't reference instance members, so that method has to be static.
        /// </summary>
        private readonly Cursor _cursor = GetDefaultCursor();

        /// <summary>
        /// The nested initializer sets Visible on the series' existing Title object rather than
        /// assigning a new title, so the cursor's title starts hidden.
        /// </summary>
        private readonly LineSeriesCursor _cursorSeries = new LineSeriesCursor { Title = { Visible = false } };
        /// <summary>
        /// Readonly with no initializer, so this and the next cursor can only be assigned in a
        /// constructor and otherwise stay null.
        /// </summary>
        private readonly LineSeriesCursor _cursorSeries2;
        private readonly LineSeriesCursor _cursorSeries3;
        /// <summary>
        /// As with the cursor above, the nested initializer changes the existing Title, leaving its
        /// text empty.
        /// </summary>
        private readonly FreeformPointLineSeries _freeformLineSeries = new FreeformPointLineSeries
        {
            Title = { Text = "" }
        };

        /// <summary>
        /// Typed as the base class, so it can hold any point-line series subtype and is null until
        /// assigned.
        /// </summary>
        private PointLineSeriesBase _lineSeries;
        private Band _rtaMaxMinBand;
        private Band _rtaAvgMaxMinBand;
        /// <summary>
        /// Like _extraMax, this starts at 0 until it is assigned.
        /// </summary>
        private double _max;
        private double _extraMax;
        /// <summary>
        /// No initializer, so the list is null until one is created and assigned.
        /// </summary>
        private List<PointLineSeriesBase> _barSeriesRefs;

        #endregion

        #region ~~~ Header Transformations ~~~

        /// <summary>
        /// Internal and readonly, so this axis and SpectrumChannelAxis can only be assigned in a
        /// constructor but can be read anywhere in the assembly.
        /// </summary>
        internal readonly AxisY RtaBarChannelAxis;
        internal readonly AxisY SpectrumChannelAxis;

        #endregion

        #region ~~~ Value Converters ~~~

        /// <summary>
        /// Static readonly, so one instance of each converter is shared by every MainView instance.
        /// </summary>
        private static readonly HeaderLabelConverter HeaderLabelConverter = new HeaderLabelConverter();
        private static readonly WidthLabelConverter WidthLabelConverter = new WidthLabelConverter();
        private static readonly MidToVisibleMultiConverter MidToVisibleMultiConverter = new MidToVisibleMultiConverter();
        private static readonly StatMidsToVisibleMultiConverter StatMidsToVisibleMultiConverter = new StatMidsToVisibleMultiConverter();
        private static readonly BooleanToVisibilityConverter BooleanToVisibilityConverter = new BooleanToVisibilityConverter();
        #endregion

        #region ~~~ other Classes and members ~~~

        #region ~~~ Popup members ~~~

        private bool _isDragInProgress = false;

        /// <summary>
        /// Null until a menu is assigned.
        /// </summary>
        private ContextMenu _libraryNoteContexMenu; 
        private bool _isPopupOpen;
        #endregion

        private Point _lastMousePosition;
        /// <summary>
        /// Initialized to the local time when the control is constructed, so any interval measured
        /// before the first mouse-down is counted from construction.
        /// </summary>
        private DateTime _lastMouseDown = DateTime.Now;                                         //Time of the last mousedown within the chart.
        /// <summary>
        /// A WeakReference doesn't keep its target alive, so Target can become null once the list
        /// is collected and has to be checked before use.
        /// </summary>
        private WeakReference _markerList;
        private float[] _audioData;

        private bool _lastMouseDoublecklick = false;                                            //Flag to know last mouseclick was a double cklick!!!
        /// <summary>
        /// Static routed commands shared by every instance; the first argument is the display text
        /// and MainView is the owner type.
        /// </summary>
        public static readonly RoutedUICommand CloseAudioCommand = new RoutedUICommand("Close Audio", "CloseAudio", typeof(MainView));
        public static readonly RoutedUICommand PauseContinueCommand = new RoutedUICommand("Pause / Continue", "CloseAudio", typeof(MainView));

        //Playback section
        private bool _isPlaying = false;
        private bool _isStoping = false;
        /// <summary>
        /// Fully qualified to separate it from the WPF MediaPlayer in System.Windows.Media, which
        /// is also imported.
        /// </summary>
        private TordeZo.Media.MediaPlayer _player;                                             //Mediaplayer
        //Zooming section
        private double _startWithFF = 0;
        private double _endWithFF = 0;
        private bool _isZoomed;
        private string _chartTitle = string.Empty;
        #endregion

        #region ~~~ Printing ~~~

        /// <summary>
        /// Plain delegate fields rather than events, so each one is null until a handler is
        /// assigned and must be null-checked before it is invoked.
        /// </summary>
        private EventHandler<PrintEventArgs> PrintingStarting;
        private EventHandler<PrintEventArgs> PrintingCompleted;
        private EventHandler<PrintEventArgs> PageStarting;
        /// <summary>
        /// Uses the non-generic EventHandler, unlike the other three printing delegates.
        /// </summary>
        private EventHandler PageCompleted;
        #endregion

        #region ~~~ MainArea ~~~

        //Project information
        private bool _isInitialized = false;

        private string _projectTitle;
        /// <summary>
        /// Holds file metadata only and stays null until a project file is assigned.
        /// </summary>
        private FileInfo _projectfile;
        #endregion

        #region ~~~ Layout ~~~

        /// <summary>
        /// Internal fields referencing named layout elements, accessible from anywhere in the
        /// assembly.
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
        internal System.Windows.Shapes.Rectangle VoiceNoteRectangle;
        /// <summary>
        /// Two combo boxes exist for marker types: this one, and _cboNewMarkerType2 inside the
        /// new-marker group.
        /// </summary>
        internal ComboBox _cboSpectralLayout;
        internal CheckBox _chkMarkers;
        internal ComboBox _cboNewMarkerType;
        internal Button btnRtaStats;
        internal TabControl _tabControl;
        internal MyGrid ChartsViewGrid;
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
        /// <summary>
        /// Fully qualified to distinguish this GridView from the Infragistics data presenter types
        /// imported above.
        /// </summary>
        internal System.Windows.Controls.GridView DataViewGridView;
        internal XamDataGrid ResultsViewGrid;
        internal Grid ProjectProperties;
        internal StatusBarItem DebugStatus;
        internal TextBlock DirectXInfo;
        internal TextBlock ChartsWidthInfo;
        #endregion
    }
}
