/*
 * Holds the state of a WPF user control that implements IDisposable and hosts several
 * LightningChart charts, a list view, an Infragistics XamDataGrid, an audio player panel and
 * marker editing bars. Named markup elements are internal fields, and the IComponentConnector and
 * IStyleConnector interfaces are how WPF wires them up. Chart objects that must stay fixed for the
 * control's lifetime are readonly, while selection, audio and playback state are plain mutable
 * fields. Value converters and routed commands are static, so every instance shares them.
 */
using DataExplorer.Classes;
using DataExplorer.Classes.Annotations;
using DataExplorer.Helpers;
using DataExplorer.Models;
using DataExplorer.Tools;
using DataExplorer.UserControls;
using DataExplorer.Views;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors.Events;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using Microsoft.Xaml.Behaviors;
using TordeZo;
using TordeZo.Generation;
using NtiLib;
using NtiLib.Math;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Color = LightningChartLib.WPF.Charting.Color;
using ContextMenu = System.Windows.Controls.ContextMenu;
using FontFamily = System.Windows.Media.FontFamily;
using Label = LightningChartLib.WPF.Charting.Axes.Label;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.MessageBox;
using TordeZo.Media;
namespace DataExplorer
{
public partial class MainView : System.Windows.Controls.UserControl, System.IDisposable, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        private string _currentFileName;

        private System.IO.FileInfo _audioFile;

        private bool _isInitialized;

        /// <summary>
        /// These use the fully qualified System.Windows.Media.Color because the file aliases the
        /// bare name Color to the LightningChart color type. Being readonly, they can only be
        /// assigned in a constructor or initializer.
        /// </summary>
        private readonly System.Windows.Media.Color _primaryColor;

        private readonly System.Windows.Media.Color _secondaryColor;

        private readonly System.Windows.Media.Color _accentColor;

        private readonly System.Windows.Media.Color _selectionColor;

        private readonly System.Windows.Media.Color _markerColor;

        /// <summary>
        /// Readonly only fixes the reference: the annotation object cannot be swapped after
        /// construction, but its properties can still change.
        /// </summary>
        private readonly LightningChartLib.WPF.Charting.Annotations.AnnotationXY _cursorAnnotation;

        private readonly System.Windows.Input.Cursor _dragCursor;

        /// <summary>
        /// Three separate cursor objects are kept, so moving one of them does not move the other
        /// two.
        /// </summary>
        private readonly LightningChartLib.WPF.Charting.Views.ViewXY.LineSeriesCursor _playbackCursor;

        private readonly LightningChartLib.WPF.Charting.Views.ViewXY.LineSeriesCursor _mainChartCursor;

        private readonly LightningChartLib.WPF.Charting.Views.ViewXY.LineSeriesCursor _audioChartCursor;

        private readonly LightningChartLib.WPF.Charting.SeriesXY.FreeformPointLineSeries _freeformSeries;

        /// <summary>
        /// Unlike the cursors and the freeform series, this reference can be reassigned, and it
        /// stays null until something sets it.
        /// </summary>
        private LightningChartLib.WPF.Charting.SeriesXY.PointLineSeriesBase _selectedSeries;

        /// <summary>
        /// Both bands are mutable references, so they may be replaced or left null, unlike the
        /// readonly chart objects above.
        /// </summary>
        private LightningChartLib.WPF.Charting.SeriesXY.Band _selectionBand;

        private LightningChartLib.WPF.Charting.SeriesXY.Band _markerBand;

        /// <summary>
        /// Both bounds default to 0.0, which leaves an empty range at zero until they are assigned.
        /// </summary>
        private double _selectionStart;

        private double _selectionEnd;

        /// <summary>
        /// Element type PointLineSeriesBase lets this list hold any series deriving from it,
        /// including the freeform series type used above.
        /// </summary>
        private System.Collections.Generic.List<LightningChartLib.WPF.Charting.SeriesXY.PointLineSeriesBase> _seriesList;

        /// <summary>
        /// Internal gives every type in the same assembly access to these axes, but readonly means
        /// they are set only during construction.
        /// </summary>
        internal readonly LightningChartLib.WPF.Charting.Axes.AxisY LevelAxisY;

        internal readonly LightningChartLib.WPF.Charting.Axes.AxisY AudioAxisY;

        /// <summary>
        /// A static readonly converter is created once and shared by every MainView instance, so
        /// any state it kept would be shared across all of them.
        /// </summary>
        private static readonly DataExplorer.HeaderLabelConverter _headerLabelConverter;

        private static readonly DataExplorer.WidthLabelConverter _widthLabelConverter;

        private static readonly DataExplorer.MidToVisibleMultiConverter _midToVisibleConverter;

        private static readonly DataExplorer.StatMidsToVisibleMultiConverter _statMidsToVisibleConverter;

        private static readonly System.Windows.Controls.BooleanToVisibilityConverter BooleanToVisibilityConverter;

        /// <summary>
        /// Paired with the IDisposable implementation, this flag defaults to false until it is set.
        /// </summary>
        private bool _isDisposed;

        private System.Windows.Controls.ContextMenu _legendContextMenu;

        private bool _isDragging;

        private System.Windows.Point _dragStartPoint;

        /// <summary>
        /// DateTime defaults to DateTime.MinValue, so before the first assignment any elapsed-time
        /// comparison against it yields a very large gap.
        /// </summary>
        private System.DateTime _lastClickTime;

        /// <summary>
        /// A WeakReference does not keep its target alive, so Target can come back null once the
        /// element has been garbage collected.
        /// </summary>
        private System.WeakReference _lastClickedElement;

        /// <summary>
        /// This array is null until assigned, and readiness is tracked in the separate _audioLoaded
        /// flag rather than by checking the array.
        /// </summary>
        private float[] _audioSamples;

        private bool _audioLoaded;

        /// <summary>
        /// Public static readonly commands are single shared instances, so markup and command
        /// bindings in any MainView can reference the same objects.
        /// </summary>
        public static readonly System.Windows.Input.RoutedUICommand CloseAudioCommand;

        public static readonly System.Windows.Input.RoutedUICommand PauseContinueCommand;

        /// <summary>
        /// These are two independent flags, and the declarations alone do not stop both from being
        /// true at once.
        /// </summary>
        private bool _isPlaying;

        private bool _isPaused;

        private TordeZo.Media.MediaPlayer _mediaPlayer;

        /// <summary>
        /// Both times are doubles that default to 0.0 until assigned.
        /// </summary>
        private double _playStartTime;

        private double _playEndTime;

        private bool _isUpdating;

        private string _statusText;

        /// <summary>
        /// These private delegate fields are null until a handler is attached, and attaching
        /// several handlers combines them into one multicast delegate.
        /// </summary>
        private System.EventHandler<PrintEventArgs> _printStarting;

        private System.EventHandler<PrintEventArgs> _printPageRequested;

        private System.EventHandler<PrintEventArgs> _printCompleted;

        private System.EventHandler _closeRequested;

        /// <summary>
        /// Internal element fields are assigned through IComponentConnector.Connect while the
        /// markup loads, so they are null before that point.
        /// </summary>
        internal DataExplorer.MyMenuItem DataMenuItem;

        internal DataExplorer.MyMenuItem AudioMenuItem;

        internal System.Windows.Controls.MenuItem LayoutMenu;

        internal System.Windows.Controls.RadioButton ChartsViewRadioButton;

        internal System.Windows.Controls.RadioButton DataViewRadioButton;

        internal System.Windows.Controls.RadioButton ResultsViewRadioButton;

        internal System.Windows.Controls.RadioButton AudioViewRadioButton;

        internal System.Windows.Controls.Primitives.ToggleButton LevelSelectorToggleButton;

        internal System.Windows.Controls.Button VoiceNoteButton;

        internal System.Windows.Shapes.Rectangle VoiceNoteRectangle;

        internal System.Windows.Controls.ComboBox _cboSpectralLayout;

        internal System.Windows.Controls.CheckBox _chkMarkers;

        internal System.Windows.Controls.ComboBox _cboNewMarkerType;

        internal System.Windows.Controls.Button btnRtaStats;

        internal System.Windows.Controls.TabControl _tabControl;

        internal DataExplorer.MyGrid ChartsViewGrid;

        internal LightningChartLib.WPF.Charting.LightningChart OverViewChart;

        internal LightningChartLib.WPF.Charting.LightningChart AudioChart;

        internal System.Windows.Controls.ContextMenu AudioChartMenu;

        internal System.Windows.Controls.MenuItem _mnuPlayAudio;

        internal System.Windows.Controls.MenuItem _mnuPauseAudio;

        internal System.Windows.Controls.MenuItem _mnuContinueAudio;

        internal System.Windows.Controls.MenuItem _mnuStopAudio;

        internal System.Windows.Controls.Separator _mnuSeparatorBrowse;

        internal System.Windows.Controls.MenuItem _mnuBrowseAudio;

        internal System.Windows.Controls.MenuItem _mnuToneAnalysis;

        internal System.Windows.Controls.Separator _mnuSeparatorAudio;
        
        /// <summary>
        /// MainChart is a distinct instance from OverViewChart, AudioChart, SpectrogramChart and
        /// SpectrumChart, and each keeps its own views and axes.
        /// </summary>
        internal LightningChartLib.WPF.Charting.LightningChart MainChart;

        internal System.Windows.Controls.ContextMenu MainChartMenu;

        internal System.Windows.Controls.MenuItem _mnuItemLock;

        internal System.Windows.Controls.MenuItem _mnuMarkers;

        internal System.Windows.Controls.MenuItem _mnuUnmarked;

        internal System.Windows.Controls.MenuItem _mnuItemLockUnmarked;

        internal System.Windows.Controls.MenuItem _mnuAuditInterval;

        internal System.Windows.Controls.MenuItem _mnuItemLockAuditInterval;

        internal System.Windows.Controls.MenuItem _mnuItemAuditInterval_ExportAsNewProject;

        internal System.Windows.Controls.MenuItem _mnuItemAuditInterval_ExportLogToCsv;

        internal System.Windows.Controls.MenuItem _mnuFileMarker;

        internal System.Windows.Controls.MenuItem _mnuItemLockFileMarker;

        internal System.Windows.Controls.MenuItem _mnuItemFileMarker_ExportAsNewProject;

        internal System.Windows.Controls.MenuItem _mnuItemFileMarker_ExportLogToCsv;

        internal System.Windows.Controls.Separator _mnuSeparator;

        internal System.Windows.Controls.MenuItem _mnuPlay;

        internal System.Windows.Controls.MenuItem _mnuPause;

        internal System.Windows.Controls.MenuItem _mnuContinue;

        internal System.Windows.Controls.MenuItem _mnuStop;

        internal System.Windows.Controls.MenuItem MainChartLegendMenu;

        internal System.Windows.Controls.MenuItem _mnuExportAsNewProject;

        internal System.Windows.Controls.Primitives.Popup _popCursor;

        internal System.Windows.Controls.GroupBox AudioPlayer;

        internal System.Windows.Controls.Button PlayButton;

        internal System.Windows.Controls.Button PauseButton;

        internal System.Windows.Controls.Button StopButton;

        internal System.Windows.Controls.TextBlock AudioPlayerPosition;

        internal System.Windows.Controls.CheckBox _chkAgc;
        
        internal System.Windows.Controls.Slider GainSlider;

        internal System.Windows.Controls.GroupBox _grdOffsetBar;
        
        internal System.Windows.Controls.Grid _grdNavigationBar;
        
        internal System.Windows.Controls.GroupBox _grdMarkerBar;

        internal System.Windows.Controls.ComboBox _cboEditMarkerType;

        internal System.Windows.Controls.TextBox _txtEditMarkerStart;

        internal System.Windows.Controls.TextBox _txtEditMarkerEnd;

        internal System.Windows.Controls.TextBox _txtEditMarkerDuration;

        internal System.Windows.Controls.TextBox _txtEditMarkerNotes;

        internal System.Windows.Controls.GroupBox _grdNewMarkerBar;

        internal System.Windows.Controls.ComboBox _cboNewMarkerType2;

        internal System.Windows.Controls.TextBox _txtNewMarkerStart;

        internal System.Windows.Controls.TextBox _txtNewMarkerEnd;

        internal System.Windows.Controls.TextBox _txtNewMarkerDuration;
        
        internal LightningChartLib.WPF.Charting.LightningChart SpectrogramChart;

        internal System.Windows.Controls.ContextMenu SpectrogramChartMenu;

        internal System.Windows.Controls.MenuItem _mnuItemLockSpectrogram;

        internal System.Windows.Controls.MenuItem _mnuPlaySpectrogram;

        internal System.Windows.Controls.MenuItem _mnuPauseSpectrogram;

        internal System.Windows.Controls.MenuItem _mnuContinueSpectrogram;

        internal System.Windows.Controls.MenuItem _mnuStopSpectrogram;

        internal System.Windows.Controls.Separator _mnuSeparatorSpectrogram;

        internal System.Windows.Controls.MenuItem SpectrogramChartLegendMenu;

        internal LightningChartLib.WPF.Charting.LightningChart SpectrumChart;

        internal System.Windows.Controls.ContextMenu SpectrumChartMenu;
        
        internal System.Windows.Controls.ListView DataViewListView;

        internal System.Windows.Controls.GridView DataViewGridView;

        /// <summary>
        /// Unlike the other grids in this control, this is the Infragistics XamDataGrid, which
        /// matches the Infragistics event namespaces imported at the top.
        /// </summary>
        internal Infragistics.Windows.DataPresenter.XamDataGrid ResultsViewGrid;

        internal System.Windows.Controls.Grid ProjectProperties;

        internal System.Windows.Controls.Primitives.StatusBarItem DebugStatus;

        internal System.Windows.Controls.TextBlock DirectXInfo;

        internal System.Windows.Controls.TextBlock ChartsWidthInfo;

        private bool _contentLoaded;
    }
}
