/*
 * Serves as the view model for one opened measurement database. LoadStaticData opens it through
 * DbManager, copies the header settings into observable properties, works out which RTA band sets
 * exist and creates the DataProcessor that the later calculations share. LoadData picks a table
 * resolution for the visible range and turns its rows into per-mid chart arrays, applying
 * calibration offsets and, when set, audit-interval values. Edits to markers, stats, DEN and
 * rating settings write through DbManager and then run refresh chains (RefreshAfterDbChange,
 * RefreshMarkerSummaryAndDataChart) that reload marker types, markers, totals, audit intervals and
 * summary rows in a fixed order. Percentile results are cached in the nested Stats dictionary,
 * which is keyed by mid order, marker type and start date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using DataExplorer.DAL;

namespace DataExplorer;

public partial class MainViewDataContext : ObservableModel
{
	/// <summary>
	/// Created by LoadStaticData and set to null by Close. Members that read or write the database
	/// dereference it without checks, so they need LoadStaticData to have run and Close not yet to
	/// have run.
	/// </summary>
	private DbManager _dbManager;

	private bool _isWritable;

	/// <summary>
	/// Copied from the header on load and cleared by ConvertMarkers. While it is true, IsWritable
	/// stays false.
	/// </summary>
	private bool _conversionRequired;

	private bool _isReadOnly;

	private string _headerProperties;

	private PropertiesRow _properties;

	private string _deviceType;

	private string _deviceSN;

	private Version _deviceFirmware;

	private TimeSpan _interval;

	private bool _hasSpectral;

	private bool _oneThirdOctave;

	private bool _recordedOneThirdOctave;

	private bool _recordedOneOctave;

	private bool _showOneOctave;

	private bool _hasAudio;

	private string _voicenotePath;

	private bool _hasVoicenote;

	private Resolution _selectedResolution;

	private TimeSpan _selectedInterval;

	/// <summary>
	/// Rows of the selected resolution table between StartDate and EndDate. Index i here matches
	/// index i in every array of ExtendedData.
	/// </summary>
	private IList<LogDataRow> _data;

	/// <summary>
	/// Resolution tables available in the file. It picks the table for a time span and screen
	/// width, and gives each table's interval.
	/// </summary>
	private ResolutionTable _resolutions;

	/// <summary>
	/// Built in LoadStaticData over FromRange + Interval to ToRange, which is the span of the raw
	/// rows. Marker, total, audit, stats, DEN and rating calculations all go through it.
	/// </summary>
	private DataProcessor _processor;

	private AutomaticMarkersOptions _automaticMarkersOptions;

	private bool _hasNoiseLocator;

	private CursorDataContext _cursor;

	/// <summary>
	/// One float array per chart mid, each as long as Data. Values the chart cannot show are NaN.
	/// </summary>
	private Dictionary<MidRow, float[]> _extendedData;

	/// <summary>
	/// One Interval before the first raw row, so the first sample covers FromRange to FromRange +
	/// Interval.
	/// </summary>
	private DateTime _fromRange;

	private DateTime _toRange;

	private int _count;

	private DateTime _startDate;

	private DateTime _endDate;

	private TimeSpan _duration;

	private bool _yAuto;

	private double _yManualMin;

	private double _yManualMax;

	private bool _rtaAuto;

	private double _rtaManualMin;

	private double _rtaManualMax;

	private MidsList _midsList;

	/// <summary>
	/// Non-math RTA parents that match the octave mode in ShowOneOctave. They are laid out in
	/// blocks of RtaParentsCount bands, one block per entry of RtaPrefixList.
	/// </summary>
	private List<MidRow> _rtaParents;

	private int _rtaParentsCount;

	/// <summary>
	/// Start of the selected prefix's block in RtaParents. SetSelectedRtaPrefix sets it to
	/// RtaPrefixIndex * RtaParentsCount.
	/// </summary>
	private int _rtaParentsFromIndex;

	private int _rtaParentsToIndex;

	private int _rtaPrefixIndex;

	private string _rtaPrefix;

	private List<string> _rtaPrefixList;

	private bool _rtaBasedOnMinMaxIsVisible;

	private bool _rtaBasedOnInstIsVisible;

	/// <summary>
	/// Weighting index taken from the second character of the first RTA prefix, or 2 when the file
	/// has no RTA parents. GetOffset compares it with RtaWeighting to shift band levels.
	/// </summary>
	private int _recordedRtaWeighting;

	private int _rtaWeighting;

	private RtaResolution _rtaResolution;

	/// <summary>
	/// One row per stored math column, describing how its values were computed.
	/// AreMidsValuesOnDbValid compares these rows with the current mid settings to find columns
	/// that must be rebuilt.
	/// </summary>
	private IList<MidsValuesOnDbRow> _midsValuesOnDb;

	private bool _validMidsValuesOnDb;

	private float _k1;

	private float _k2;

	private float _k3;

	private SpectralLayout _spectralLayout;

	private IList<AudioRow> _audio;

	private bool _showAudio;

	private IList<MarkerRow> _markers;

	private IList<MarkerTypeRow> _markerTypes;

	/// <summary>
	/// Real marker types from the database, plus three synthetic entries added by
	/// UpdateMarkerTypes: 0 (recorded data), Const.RESULT_TOTAL and Const.UNMARKED.
	/// </summary>
	private Dictionary<int, MarkerTypeRow> _markerTypesById;

	private IList<MarkerTypeTotalRow> _markerTypeTotals;

	private IList<DataExplorer.Markers.MarkerSummaryRow> _markerSummary;

	/// <summary>
	/// Widest description in the marker summary, in the units returned by WidthLabelConverter.
	/// UpdateMarkerSummary recomputes it.
	/// </summary>
	private double _markerTypeWidth;

	private double _startWidth;

	/// <summary>
	/// Kept for the life of the object. CalculateStartWidth and CalculateDurationWidth reuse it to
	/// measure label text.
	/// </summary>
	private readonly WidthLabelConverter _widthLabelConverter;

	private readonly ResultsDateTimeValueConverter _resultsDateTimeValueConverter;

	private double _durationWidth;

	private int _newMarkerType;

	private DataExplorer.Markers.MarkerRowDataContext _editMarker;

	private DataExplorer.Markers.MarkerRowDataContext _newMarker;

	private MarkerRow _selectedMarker;

	private MarkerTypeRow _selectedMarkerType;

	private PureToneMethod? _showTones;

	private bool _isoIsEnabled;

	private bool _dmIsEnabled;

	private bool _showHearingThreshold;

	private MidRow _statsMid;

	private float[] _ln;

	private bool _statsAuto;

	private double _statsXManualMin;

	private double _statsXManualMax;

	private double _statsYManualMax;

	private bool _statsSingleMarker;

	private bool _showStatsInChart;

	private bool _showStatsInResult;

	private bool _showRtaStatsInResult;

	private double _rtaStatsFromFrequency;

	private double _rtaStatsToFrequency;

	/// <summary>
	/// Audit interval under which the stored stats were computed. When it differs from
	/// AuditInterval, StatsIsInvalid and RtaStatsIsInvalid report true even though Stats is filled.
	/// </summary>
	private Audit _calculatedStatsAuditInterval;

	private bool _calculatedStatsSingleMarker;

	/// <summary>
	/// Percentile distributions keyed by mid order, then marker type ID (or Const.AUDIT_GROUP /
	/// Const.FILE_MARKER_GROUP), then start date. Whole-type totals use DateTime.MinValue as the
	/// date key. The field is null when nothing is calculated; FetchStats never leaves it as an
	/// empty dictionary.
	/// </summary>
	public Dictionary<int, Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>> Stats;

	private bool _hasLaeq;

	/// <summary>
	/// Result of the last CalculateDen. It is set to null whenever markers are reloaded, which
	/// makes DenCalculationRequired true.
	/// </summary>
	private DenResult _den;

	private PeriodSettings _periodSettings;

	private bool _splitNight;

	private List<RatingPenalty> _ratingPenalties;

	private ImpulsePenalty _impulsePenalty;

	private MarkersFeature _markersFeature;

	private List<RatingPeriod> _ratingPeriods;

	private List<RatingResult> _rating;

	private Audit _auditInterval;

	private IList<Audit> _availableAuditInterval;

	/// <summary>
	/// Audit-interval rows keyed by their start date, each holding per-mid values. It is null when
	/// the processor or database returns no intervals, and callers test for that before use.
	/// </summary>
	private Dictionary<DateTime, MarkerRow> _auditIntervals;

	private MarkerRow _selectedAuditInterval;

	private IList<MarkerRow> _fileMarkers;

	private MarkerRow _selectedFileMarker;

	private bool _showNotes;

	private double _notesWidth;

	private FftPostWeighting _fftPostWeighting;

	private ToneAnalysisStandard _toneAnalysisStandard;

	private double _toneSeekCriterion;

	private bool _showLegend;

	private bool _showLegendSpectrum;

	private bool _agc;

	private double _gainLog;

	private ResultDateTimeFormat _resultDateTimeFormat;

	private double _chartsRatio;

	private ConstantLineRow[] _constantLines;

	public bool IsWritable
	{
		get
		{
			return _isWritable;
		}
		set
		{
			_isWritable = value;
		}
	}

	public bool ConversionRequired
	{
		get
		{
			return _conversionRequired;
		}
		set
		{
			_conversionRequired = value;
		}
	}

	public bool IsReadOnly
	{
		get
		{
			return _isReadOnly;
		}
		set
		{
			_isReadOnly = value;
		}
	}

	public string HeaderProperties
	{
		get
		{
			return _headerProperties;
		}
		private set
		{
			_headerProperties = value;
		}
	}

	public PropertiesRow Properties
	{
		get
		{
			return _properties;
		}
		private set
		{
			_properties = value;
		}
	}

	public string DeviceType
	{
		get
		{
			return _deviceType;
		}
		private set
		{
			_deviceType = value;
		}
	}

	public string DeviceSN
	{
		get
		{
			return _deviceSN;
		}
		private set
		{
			_deviceSN = value;
		}
	}

	public Version DeviceFirmware
	{
		get
		{
			return _deviceFirmware;
		}
		private set
		{
			_deviceFirmware = value;
		}
	}

	public TimeSpan Interval
	{
		get
		{
			return _interval;
		}
		private set
		{
			_interval = value;
		}
	}

	public bool HasSpectral
	{
		get
		{
			return _hasSpectral;
		}
		private set
		{
			_hasSpectral = value;
		}
	}

	public bool OneThirdOctave
	{
		get
		{
			return _oneThirdOctave;
		}
		private set
		{
			_oneThirdOctave = value;
		}
	}

	public bool RecordedOneThirdOctave
	{
		get
		{
			return _recordedOneThirdOctave;
		}
		private set
		{
			_recordedOneThirdOctave = value;
		}
	}

	public bool RecordedOneOctave
	{
		get
		{
			return _recordedOneOctave;
		}
		private set
		{
			_recordedOneOctave = value;
		}
	}

	public bool ShowOneOctave
	{
		get
		{
			return _showOneOctave;
		}
		private set
		{
			_showOneOctave = value;
		}
	}

	public bool HasAudio
	{
		get
		{
			return _hasAudio;
		}
		private set
		{
			_hasAudio = value;
		}
	}

	public string VoicenotePath
	{
		get
		{
			return _voicenotePath;
		}
		private set
		{
			_voicenotePath = value;
		}
	}

	public bool HasVoicenote
	{
		get
		{
			return _hasVoicenote;
		}
		private set
		{
			_hasVoicenote = value;
		}
	}

	public Resolution SelectedResolution
	{
		get
		{
			return _selectedResolution;
		}
		private set
		{
			_selectedResolution = value;
		}
	}

	public TimeSpan SelectedInterval
	{
		get
		{
			return _selectedInterval;
		}
		private set
		{
			_selectedInterval = value;
		}
	}

	public IList<LogDataRow> Data
	{
		get
		{
			return _data;
		}
		private set
		{
			_data = value;
		}
	}

	public AutomaticMarkersOptions AutomaticMarkersOptions
	{
		get
		{
			return _automaticMarkersOptions;
		}
		private set
		{
			_automaticMarkersOptions = value;
		}
	}

	public bool HasNoiseLocator
	{
		get
		{
			return _hasNoiseLocator;
		}
		private set
		{
			_hasNoiseLocator = value;
		}
	}

	public CursorDataContext Cursor
	{
		get
		{
			return _cursor;
		}
		private set
		{
			_cursor = value;
		}
	}

	public MainViewDataContext()
	{
		// Placeholder widths and defaults in effect before a file is loaded. LoadStaticData and
		// the width calculations replace most of them.
		_markerTypeWidth = 90.0;
		_startWidth = 130.0;
		_widthLabelConverter = new WidthLabelConverter();
		_resultsDateTimeValueConverter = new ResultsDateTimeValueConverter();
		_durationWidth = 90.0;
		_newMarkerType = 1;
		_markersFeature = MarkersFeature.CounterDuration;
		_notesWidth = 200.0;
		_toneSeekCriterion = 1.0;
		Cursor = new CursorDataContext();
	}

	/// <summary>
	/// Opens the file and fills every header-driven property in an order the later steps depend on.
	/// RTA layout comes before weighting, the processor before the refresh chain, and
	/// AutomaticMarkersOptions before ValidMidsValuesOnDb. The sidecar folder next to the file is
	/// probed last, inside a try block.
	/// </summary>
	public void LoadStaticData(string filename, FileInfo fileInfo)
	{
		_dbManager = new DbManager(filename);
		ConversionRequired = _dbManager.Header.ConversionRequired;
		OnPropertyChanged("ConversionRequired");
		IsReadOnly = _dbManager.IsReadOnly();
		OnPropertyChanged("IsReadOnly");
		// Computed after both inputs are known. A read-only file or one that still needs marker
		// conversion blocks every later write that tests IsWritable.
		IsWritable = !IsReadOnly && !ConversionRequired;
		OnPropertyChanged("IsWritable");
		HeaderProperties = _dbManager.Header.Properties;
		OnPropertyChanged("HeaderProperties");
		Properties = _dbManager.Properties;
		OnPropertyChanged("Properties");
		DeviceType = _dbManager.Header.DeviceType;
		OnPropertyChanged("DeviceType");
		DeviceSN = _dbManager.Header.DeviceSN;
		OnPropertyChanged("DeviceSN");
		DeviceFirmware = _dbManager.Header.DeviceFirmware;
		OnPropertyChanged("DeviceFirmware");
		// Reset before the sidecar probe, so a failure inside the try block leaves no voicenote
		// shown.
		HasVoicenote = false;
		OnPropertyChanged("HasVoicenote");
		VoicenotePath = string.Empty;
		HasSpectral = _dbManager.Header.HasSpectral;
		OnPropertyChanged("HasSpectral");
		SpectralLayout = _dbManager.Header.SpectralLayout;
		K1 = _dbManager.Header.K1;
		K2 = _dbManager.Header.K2;
		K3 = _dbManager.Header.K3;
		_showNotes = _dbManager.Header.ShowNotes;
		OnPropertyChanged("ShowNotes");
		_notesWidth = _dbManager.Header.NotesWidth;
		OnPropertyChanged("NotesWidth");
		FftPostWeighting = _dbManager.Header.FftPostWeighting;
		ToneAnalysisStandard = _dbManager.Header.ToneAnalysisStandard;
		ToneSeekCriterion = _dbManager.Header.ToneSeekCriterion;
		Interval = _dbManager.Header.Interval;
		_resolutions = _dbManager.GetResolutions();
		_midsList = _dbManager.MidsList;
		OnPropertyChanged("MidsList");
		// The recording counts as one-third-octave when the first non-math RTA parent is the 6.3
		// band. With no such parent, midRow is null, the lifted comparison is false, and so is the
		// flag.
		MidRow midRow = _midsList.Parents.FirstOrDefault((MidRow x) => x.RtaNotMath);
		RecordedOneThirdOctave = midRow?.Frequency == 6.3;
		OnPropertyChanged("RecordedOneThirdOctave");
		RecordedOneOctave = _midsList.Parents.Any((MidRow x) => x.OneOctave);
		OnPropertyChanged("RecordedOneOctave");
		RtaResolution = _dbManager.Header.RtaResolution;
		// One-octave display needs both band sets recorded and the saved resolution set to one
		// octave. Otherwise the one-third-octave bands, or whatever set exists, are shown.
		ShowOneOctave = RecordedOneThirdOctave && RecordedOneOctave && RtaResolution == RtaResolution.OneOctave;
		OnPropertyChanged("ShowOneOctave");
		// The filter reads ShowOneOctave, so ShowOneOctave has to be assigned before this line.
		RtaParents = _midsList.Parents.Where(RtaStatsMatchesShowOneOctave).ToList();
		if (RtaParents.Count > 0)
		{
			// The second character of the prefix is mapped by Const.ToIndex to the weighting that
			// was recorded. Only the first parent is read, so every prefix is assumed to carry the
			// same weighting.
			RecordedRtaWeighting = Const.ToIndex(RtaParents[0].NamePrefix[1]);
			OnPropertyChanged("RecordedRtaWeighting");
			RtaPrefixList = RtaParents.Select((MidRow x) => x.NamePrefix).Distinct().ToList();
			OnPropertyChanged("RtaPrefixList");
			// Bands per prefix. For example, 108 parents over 3 distinct prefixes gives 36, which
			// marks the layout as one-third-octave on the next step.
			RtaParentsCount = RtaParents.Count / RtaPrefixList.Count;
			OnPropertyChanged("RtaParentsCount");
			OneThirdOctave = RtaParentsCount == 36;
			OnPropertyChanged("OneThirdOctave");
			RtaBasedOnMinMaxIsVisible = RtaPrefixList.Any((string x) => x.Contains("min"));
			OnPropertyChanged("RtaBasedOnMinMaxIsVisible");
			RtaBasedOnInstIsVisible = RtaPrefixList.Any((string x) => x.Contains("inst"));
			OnPropertyChanged("RtaBasedOnInstIsVisible");
			// Passes save false so that opening a file does not clear or persist ShowTones. The
			// call indexes RtaPrefixList, so the list must already be set.
			SetSelectedRtaPrefix(_dbManager.Header.RtaPrefix, false);
		}
		else
		{
			RecordedRtaWeighting = 2;
			OnPropertyChanged("RecordedRtaWeighting");
			RtaPrefixList = new List<string>();
			OnPropertyChanged("RtaPrefixList");
			RtaParentsCount = 0;
			OnPropertyChanged("RtaParentsCount");
			OneThirdOctave = false;
			OnPropertyChanged("OneThirdOctave");
			RtaBasedOnMinMaxIsVisible = false;
			OnPropertyChanged("RtaBasedOnMinMaxIsVisible");
			RtaBasedOnInstIsVisible = false;
			OnPropertyChanged("RtaBasedOnInstIsVisible");
			// An index of -1 selects no prefix: RtaPrefix becomes empty and the parent window
			// becomes 0..0.
			SetSelectedRtaPrefix(-1, false);
		}
		// The setter pushes the weighting to every mid and rebuilds RtaPrefixList, then reads it
		// at RtaPrefixIndex. It therefore has to run after the prefix selection above.
		RtaWeighting = _dbManager.Header.RtaWeighting;
		MidsValuesOnDb = _dbManager.GetMidsValuesOnDb();
		ShowTones = _dbManager.Header.ShowTones;
		// Example: with a 1 s interval and a first raw row at 10:00:01, FromRange is 10:00:00, the
		// start of that first sample.
		FromRange = _dbManager.GetTableInfo(DataExplorer.DAL.Resolution.Raw).MinDate - Interval;
		OnPropertyChanged("FromRange");
		StartDate = FromRange;
		ToRange = _dbManager.GetTableInfo(DataExplorer.DAL.Resolution.Raw).MaxDate;
		OnPropertyChanged("ToRange");
		EndDate = ToRange;
		Duration = ToRange.Subtract(FromRange);
		ResultDateTimeFormat = _dbManager.Header.ResultDateTimeFormat;
		// The format has to be in place before CalculateStartWidth, which measures FromRange as
		// formatted by this converter.
		ResultsDateTimeValueConverter.Format = ResultDateTimeFormat.GetFormatString();
		CalculateStartWidth();
		CalculateDurationWidth();
		Count = _dbManager.GetTableInfo(DataExplorer.DAL.Resolution.Raw).Count;
		OnPropertyChanged("Count");
		// The processor gets the span of the actual raw rows (FromRange + Interval to ToRange),
		// not the widened display range.
		_processor = new DataProcessor(_dbManager, _midsList.Children, _resolutions, FromRange + Interval, ToRange);
		// Runs the full reload chain, including reading stored stats from the database. It needs
		// _processor, _resolutions and _midsList, which are all set above.
		RefreshAfterDbChange(reloadStats: true);
		HasLaeq = _midsList.Children.Any((MidRow x) => x.Name == "LAeq");
		OnPropertyChanged("HasLaeq");
		_den = null;
		// Close removes this handler again.
		PeriodSettings = new PeriodSettings(_dbManager.GetPeriodDefinitions());
		PeriodSettings.HasChanged += OnPeriodSettingsHasChanged;
		SplitNight = _dbManager.GetSplitNight();
		InvalidateDen();
		RatingPenalties = _dbManager.GetRatingPenalties();
		RatingPeriods = _dbManager.GetRatingPeriods();
		Tuple<ImpulsePenalty, MarkersFeature> tuple = _dbManager.GetImpulsePenaltyAndMarkersFeature();
		ImpulsePenalty = tuple.Item1;
		MarkersFeature = tuple.Item2;
		AutomaticMarkersOptions = _dbManager.GetAutomaticMarkersOptions();
		// AreMidsValuesOnDbValid reads AutomaticMarkersOptions and StatsMid, so it must run after
		// both are loaded.
		ValidMidsValuesOnDb = AreMidsValuesOnDbValid(_midsList.All);
		UpdateAudio();
		HasAudio = Audio.Count > 0;
		OnPropertyChanged("HasAudio");
		// The saved ShowAudio flag is applied only if the file actually has audio rows.
		ShowAudio = HasAudio && _dbManager.Header.ShowAudio;
		YAuto = _dbManager.Header.YAuto;
		YManualMin = _dbManager.Header.YManualMin;
		YManualMax = _dbManager.Header.YManualMax;
		RtaAuto = _dbManager.Header.RtaAuto;
		RtaManualMin = _dbManager.Header.RtaManualMin;
		RtaManualMax = _dbManager.Header.RtaManualMax;
		ShowLegend = _dbManager.Header.ShowLegend;
		ShowLegendSpectrum = _dbManager.Header.ShowLegendSpectrum;
		Agc = _dbManager.Header.Agc;
		GainLog = _dbManager.Header.GainLog;
		ChartsRatio = _dbManager.Header.ChartsRatio;
		ShowHearingThreshold = _dbManager.Header.ShowHearingThreshold;
		ConstantLines = _dbManager.GetConstantLines();
		HasNoiseLocator = _midsList.Parents.Any((MidRow x) => x.IsNL);
		OnPropertyChanged("HasNoiseLocator");
		try
		{
			XldbInfo xldbInfo = new XldbInfo(DeviceSN, HeaderProperties);
			// The sidecar folder sits next to the file and has the file's name without extension;
			// the voicenote and info.bin are looked up inside it.
			string path = Path.Combine(fileInfo.DirectoryName, Path.GetFileNameWithoutExtension(fileInfo.Name));
			VoicenotePath = Path.Combine(path, "voicenote.wav");
			HasVoicenote = File.Exists(VoicenotePath);
			OnPropertyChanged("HasVoicenote");
			string path2 = Path.Combine(path, "info.bin");
			// info.bin is rewritten when it is missing or holds different device details. Writing
			// happens only if the folder already exists and the file is writable.
			if (!File.Exists(path2) || !xldbInfo.Equals(XldbInfo.Deserialize(path2)))
			{
				if (Directory.Exists(path) && IsWritable)
				{
					xldbInfo.Serialize(path2);
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Reads the whole range at the resolution chosen for a width of 100 and discards the result.
	/// </summary>
	public void FirstFakeLoad()
	{
		_dbManager.GetData(FromRange, ToRange, _resolutions.GetResolution(FromRange, ToRange, 100.0));
	}

	/// <summary>
	/// Chooses the table from the visible span and the screen width, snaps the dates to that table
	/// and loads the rows. A width of 0 returns before anything changes.
	/// </summary>
	public void LoadData(double screenWidth)
	{
		if (screenWidth == 0.0)
		{
			return;
		}
		// When the full range is shown, the dates are replaced by the chosen table's own first and
		// last bounds, so the chart starts and ends on that table's grid.
		if (StartDate == FromRange && EndDate == ToRange)
		{
			SelectedResolution = _resolutions.GetResolution(FromRange, ToRange, screenWidth);
			SelectedInterval = _resolutions.Interval(SelectedResolution);
			StartDate = MinDateSelectedTable;
			EndDate = MaxDateSelectedTable;
		}
		else
		{
			SelectedResolution = _resolutions.GetResolution(StartDate, EndDate, screenWidth);
			SelectedInterval = _resolutions.Interval(SelectedResolution);
		}
		OnPropertyChanged("SelectedResolution");
		OnPropertyChanged("SelectedInterval");
		// Dates outside the table are clamped to its bounds, and dates inside are rounded to the
		// selected interval grid.
		StartDate = FitStartDateToBound(StartDate, SelectedResolution);
		EndDate = FitEndDateToBound(EndDate, SelectedResolution);
		Data = _dbManager.GetData(StartDate, EndDate, SelectedResolution);
		OnPropertyChanged("Data");
		// CalculateExtendedDataChartPoints reads Data[0], so this step expects at least one row.
		ExtendedData = CalculateExtendedDataChartPoints(Data);
	}

	public Dictionary<MidRow, float[]> ExtendedData
	{
		get
		{
			return _extendedData;
		}
		private set
		{
			_extendedData = value;
		}
	}

	/// <summary>
	/// Builds the chart arrays for Data. With an active audit interval, values come from the audit
	/// rows, so no split accumulator is created; otherwise the processor starts one at the first
	/// point's date.
	/// </summary>
	private Dictionary<MidRow, float[]> CalculateExtendedDataChartPoints(IList<LogDataRow> data)
	{
		bool flag = AuditInterval != Audit.None && AuditIntervals != null;
		_processor.UpdateMarkersSnapshot();
		ProcessedData auditSplitData = ((!flag) ? _processor.CreateSplitData(Markers, data[0].Date) : null);
		return MidsEvaluate(data, auditSplitData);
	}

	/// <summary>
	/// Fills one array per chart mid, indexed like data. Offsets are computed once per mid, and
	/// values for non-Dt mids are rebuilt point by point through AudioValues.
	/// </summary>
	private Dictionary<MidRow, float[]> MidsEvaluate(IList<LogDataRow> data, ProcessedData auditSplitData)
	{
		// Seconds covered by one chart point. It weights a whole row when the row has no excluded
		// marker inside it.
		double num = TimeHelper.TotalSeconds(SelectedInterval);
		// The Audit value is used directly as a tick count for the audit interval length.
		TimeSpan timeSpan = new TimeSpan((long)AuditInterval);
		bool flag = AuditInterval != Audit.None && AuditIntervals != null;
		Dictionary<MidRow, float> dictionary = new Dictionary<MidRow, float>();
		foreach (MidRow mid in _midsList.All)
		{
			dictionary[mid] = GetOffset(mid);
		}
		Dictionary<MidRow, float[]> mids2Data = new Dictionary<MidRow, float[]>();
		List<MidRow> list = _midsList.FilterForCharts(false, this);
		foreach (MidRow item in list)
		{
			mids2Data.Add(item, new float[data.Count]);
		}
		// Dt mids read straight from the row, so AudioValues is computed only when some chart mid
		// needs processed values.
		bool anyMathMids = list.Any((MidRow x) => !x.Dt);
		_processor.UpdateMarkersSnapshot();
		int splitIndex = 0;
		// Markers of types flagged Exclude. Their time spans are cut out of the processed values
		// in AudioValues.
		List<MarkerRow> excludedMarkers = Markers.Where((MarkerRow marker) => marker.Type.Exclude).ToList();
		for (int i = 0; i < data.Count; i++)
		{
			LogDataRow logDataRow = data[i];
			List<float?> audioValues = (anyMathMids ? AudioValues(auditSplitData, num, data, i, logDataRow, flag, timeSpan, excludedMarkers, splitIndex) : null);
			foreach (MidRow item2 in list)
			{
				mids2Data[item2][i] = ValueForMid(item2, dictionary, logDataRow, flag, audioValues, timeSpan);
			}
		}
		return mids2Data;
	}

	/// <summary>
	/// Returns the processed values for one chart point. With an audit interval it returns that
	/// interval's stored values. Otherwise it feeds the accumulator with the time since the
	/// previous point, leaving out spans covered by excluded markers, and returns the running
	/// result.
	/// </summary>
	private List<float?> AudioValues(ProcessedData auditSplitData, double audioTime, IList<LogDataRow> data, int pointIndex, LogDataRow logDataRow, bool hasAudit, TimeSpan auditInterval, List<MarkerRow> excludedMarkers, int splitIndex)
	{
		if (hasAudit)
		{
			// Start of the audit interval that holds the point. For 10-minute intervals, 10:07
			// gives ceiling 10:10 and key 10:00; a point at exactly 10:10 also maps to 10:00,
			// because its sample ends that interval. A missing key returns null, and the mid then
			// shows NaN.
			DateTime key = TimeHelper.Ceiling(logDataRow.Date, auditInterval) - auditInterval;
			if (!AuditIntervals.ContainsKey(key))
			{
				return null;
			}
			return AuditIntervals[key].Values;
		}
		// The first point returns the accumulator as created for data[0].Date, with nothing added.
		if (pointIndex == 0)
		{
			return auditSplitData.GetValues();
		}
		// The window runs from the previous point to this point, capped at ToRange. The loop
		// collects the gaps between excluded markers that overlap the window.
		DateTime date = data[pointIndex - 1].Date;
		DateTime dateTime = ((logDataRow.Date < ToRange) ? logDataRow.Date : ToRange);
		List<DataExplorer.DAL.Range> list = new List<DataExplorer.DAL.Range>();
		for (int j = splitIndex; j < excludedMarkers.Count; j++)
		{
			MarkerRow markerRow = excludedMarkers[j];
			// This marker ends before the window starts, so it is skipped.
			if (date >= markerRow.EndDate)
			{
				if (date == data[pointIndex - 1].Date)
				{
					splitIndex++;
				}
				continue;
			}
			// The first marker that starts at or after the window end stops the scan; later
			// entries are not examined.
			if (markerRow.StartDate >= dateTime)
			{
				break;
			}
			if (date < markerRow.StartDate)
			{
				list.Add(new DataExplorer.DAL.Range(date, markerRow.StartDate));
			}
			// The included part resumes after this marker. If the marker reaches past the window
			// end, nothing further is added.
			date = markerRow.EndDate;
			if (markerRow.EndDate >= dateTime)
			{
				break;
			}
		}
		// No excluded marker touched the window, so the whole row is added with the point's
		// duration. Otherwise each included range is read from the processor and weighted by its
		// seconds. For example, window 10:00-10:10 with an excluded 10:02-10:05 adds 10:00-10:02
		// (120 s) and 10:05-10:10 (300 s).
		if (date == data[pointIndex - 1].Date)
		{
			auditSplitData.Add(logDataRow.Values, audioTime);
		}
		else
		{
			if (date < dateTime)
			{
				list.Add(new DataExplorer.DAL.Range(date, dateTime));
			}
			foreach (DataExplorer.DAL.Range item in list)
			{
				auditSplitData.AddProcessed(_processor.GetValues(item.From, item.To), TimeHelper.TotalSeconds(item.To - item.From));
			}
		}
		return auditSplitData.GetValues();
	}

	/// <summary>
	/// Resolves one chart value for a mid. Math mids are derived from their formula items, stat
	/// mids come from the Stats cache, and plain mids read their own column plus the calibration
	/// offset. Any missing input becomes NaN.
	/// </summary>
	private float ValueForMid(MidRow mid, Dictionary<MidRow, float> midsOffsets, LogDataRow dataRow, bool hasAudit, List<float?> audioValues, TimeSpan auditInterval)
	{
		if (mid.Math)
		{
			if (mid.Type == MidType.RTA)
			{
				float? num;
				// RTA math columns stored in the database are read directly. Processed values are
				// indexed by result-enabled position under an audit interval, because audit rows
				// carry values in that layout, and by child position otherwise.
				if (mid.RtaMathOnDb)
				{
					num = (mid.Dt ? dataRow.Values[_midsList.GetParentIndex(mid)] : audioValues?[hasAudit ? _midsList.GetResultEnabledIndex(mid) : _midsList.GetChildIndex(mid)]);
					if (!num.HasValue)
					{
						return float.NaN;
					}
					return num.GetValueOrDefault();
				}
				// Energy sum of the bands: 10*log10(sum of 10^((L+offset)/10)). Two bands at 60 dB
				// give 10*log10(2,000,000), about 63.0 dB. A missing band becomes NaN, which makes
				// the whole sum NaN.
				double num2 = 0.0;
				foreach (MidRow formulaItem in mid.FormulaItems)
				{
					float? num3 = (mid.Dt ? dataRow.Values[_midsList.GetParentIndex(formulaItem)] : audioValues?[_midsList.GetChildIndex(formulaItem)]);
					num2 += Math.Pow(10.0, ((num3 ?? float.NaN) + midsOffsets[formulaItem]) / 10.0);
				}
				return (float)(10.0 * Math.Log10(num2));
			}
			// Impulse mids show their first formula item unchanged, with no offset added.
			if (mid.Impulse)
			{
				float? num = (mid.Dt ? dataRow.Values[_midsList.GetParentIndex(mid.FormulaItems[0])] : audioValues?[_midsList.GetChildIndex(mid.FormulaItems[0])]);
				if (!num.HasValue)
				{
					return float.NaN;
				}
				return num.GetValueOrDefault();
			}
			// Difference of two formula items without offsets, for example 72 - 65 = 7. If either
			// item is missing, the result is NaN.
			float? num4 = (mid.Dt ? dataRow.Values[_midsList.GetParentIndex(mid.FormulaItems[0])] : audioValues?[_midsList.GetChildIndex(mid.FormulaItems[0])]);
			float? num5 = (mid.Dt ? dataRow.Values[_midsList.GetParentIndex(mid.FormulaItems[1])] : audioValues?[_midsList.GetChildIndex(mid.FormulaItems[1])]);
			float? num6;
			if (num4.HasValue && num5.HasValue)
			{
				num6 = num4.GetValueOrDefault() - num5.GetValueOrDefault();
				float? num2 = num6;
				if (!num2.HasValue)
				{
					return float.NaN;
				}
				return num2.GetValueOrDefault();
			}
			num6 = null;
			return num6 ?? float.NaN;
		}
		// Stat mids are drawn only when stats are valid and an audit interval is active. The
		// percentile comes from StatsMid's audit-group distribution for the interval that holds
		// the point.
		if (mid.Stat)
		{
			if (StatsIsInvalid || !hasAudit)
			{
				return float.NaN;
			}
			DateTime date = TimeHelper.Ceiling(dataRow.Date, auditInterval) - auditInterval;
			if (mid.Father == null)
			{
				return float.NaN;
			}
			if (!Stats[StatsMid.Order][Const.AUDIT_GROUP].ContainsKey(date))
			{
				return float.NaN;
			}
			return Stats[StatsMid.Order][Const.AUDIT_GROUP][date].PercentilesTable[mid.Percentile];
		}
		// Plain mids read their column and add the mid's offset; a missing value stays NaN after
		// the addition.
		float? num7 = (mid.Dt ? dataRow.Values[_midsList.GetParentIndex(mid)] : audioValues?[_midsList.GetChildIndex(mid)]);
		return (num7 ?? float.NaN) + midsOffsets[mid];
	}

	/// <summary>
	/// Reads the mid's slot from a result-enabled value list and adds its offset. The result is
	/// null when the mid is not result-enabled or the slot is empty.
	/// </summary>
	private float? ResultValueForMidWithOffset(List<float?> measurements, MidRow mid)
	{
		if (!mid.ResultEnabled)
		{
			return null;
		}
		float? num = measurements[_midsList.GetResultEnabledIndex(mid)];
		float offset = GetOffset(mid);
		if (num.HasValue)
		{
			return num.GetValueOrDefault() + offset;
		}
		return null;
	}

	public DateTime FromRange
	{
		get
		{
			return _fromRange;
		}
		private set
		{
			_fromRange = value;
		}
	}

	public DateTime ToRange
	{
		get
		{
			return _toRange;
		}
		private set
		{
			_toRange = value;
		}
	}

	public int Count
	{
		get
		{
			return _count;
		}
		private set
		{
			_count = value;
		}
	}

	/// <summary>
	/// First date of the selected table's span: its first row minus one table interval, as
	/// FromRange does for raw data.
	/// </summary>
	public DateTime MinDateSelectedTable => _dbManager.GetTableInfo(SelectedResolution).MinDate - SelectedInterval;

	public DateTime MaxDateSelectedTable => _dbManager.GetTableInfo(SelectedResolution).MaxDate;

	public DateTime StartDate
	{
		get
		{
			return _startDate;
		}
		set
		{
			_startDate = value;
			OnPropertyChanged("StartDate");
		}
	}

	public DateTime EndDate
	{
		get
		{
			return _endDate;
		}
		// Raises Duration as well, but leaves _duration unchanged; Duration is set separately by
		// LoadStaticData and UpdateMarkerSummary.
		set
		{
			_endDate = value;
			OnPropertyChanged("EndDate");
			OnPropertyChanged("Duration");
		}
	}

	public TimeSpan Duration
	{
		get
		{
			return _duration;
		}
		set
		{
			_duration = value;
			OnPropertyChanged("Duration");
		}
	}

	/// <summary>
	/// Swaps the dates when the user picked them in reverse order, so StartDate &lt;= EndDate
	/// afterwards.
	/// </summary>
	public void CheckMinMaxDate()
	{
		if (StartDate > EndDate)
		{
			DateTime startDate = StartDate;
			StartDate = EndDate;
			EndDate = startDate;
		}
	}

	public void ClearData()
	{
		Data = null;
		OnPropertyChanged("Data");
	}

	public bool YAuto
	{
		get
		{
			return _yAuto;
		}
		set
		{
			_yAuto = value;
		}
	}

	public double YManualMin
	{
		get
		{
			return _yManualMin;
		}
		set
		{
			_yManualMin = value;
		}
	}

	public double YManualMax
	{
		get
		{
			return _yManualMax;
		}
		set
		{
			_yManualMax = value;
		}
	}

	public bool RtaAuto
	{
		get
		{
			return _rtaAuto;
		}
		set
		{
			_rtaAuto = value;
		}
	}

	public double RtaManualMin
	{
		get
		{
			return _rtaManualMin;
		}
		set
		{
			_rtaManualMin = value;
		}
	}

	public double RtaManualMax
	{
		get
		{
			return _rtaManualMax;
		}
		set
		{
			_rtaManualMax = value;
		}
	}

	/// <summary>
	/// Persists the current axis settings; the setters above only change memory.
	/// </summary>
	public void UpdateYRange()
	{
		_dbManager.UpdateYRange(YAuto, YManualMin, YManualMax, RtaAuto, RtaManualMin, RtaManualMax);
	}

	public MidsList MidsList
	{
		get
		{
			return _midsList;
		}
		private set
		{
			_midsList = value;
		}
	}

	public List<MidRow> RtaParents
	{
		get
		{
			return _rtaParents;
		}
		private set
		{
			_rtaParents = value;
			OnPropertyChanged("RtaParents");
		}
	}

	public int RtaParentsCount
	{
		get
		{
			return _rtaParentsCount;
		}
		private set
		{
			_rtaParentsCount = value;
		}
	}

	public int RtaParentsFromIndex
	{
		get
		{
			return _rtaParentsFromIndex;
		}
		private set
		{
			_rtaParentsFromIndex = value;
			OnPropertyChanged("RtaParentsFromIndex");
		}
	}

	public int RtaParentsToIndex
	{
		get
		{
			return _rtaParentsToIndex;
		}
		private set
		{
			_rtaParentsToIndex = value;
			OnPropertyChanged("RtaParentsToIndex");
		}
	}

	public int RtaPrefixIndex
	{
		get
		{
			return _rtaPrefixIndex;
		}
		private set
		{
			_rtaPrefixIndex = value;
		}
	}

	public string RtaPrefix
	{
		get
		{
			return _rtaPrefix;
		}
		private set
		{
			_rtaPrefix = value;
			OnPropertyChanged("RtaPrefix");
		}
	}

	public List<string> RtaPrefixList
	{
		get
		{
			return _rtaPrefixList;
		}
		private set
		{
			_rtaPrefixList = value;
		}
	}

	/// <summary>
	/// Selects a prefix block of RtaParents and sets which tone methods can be chosen. With save
	/// true, the tone selection is cleared and, when writable, saved, because it may not fit the
	/// new prefix.
	/// </summary>
	public void SetSelectedRtaPrefix(int newPrefixIndex, bool save)
	{
		if (save)
		{
			ShowTones = null;
			if (IsWritable)
			{
				UpdateShowTones();
			}
		}
		RtaPrefixIndex = newPrefixIndex;
		if (newPrefixIndex == -1)
		{
			RtaPrefix = string.Empty;
			RtaParentsFromIndex = 0;
			RtaParentsToIndex = 0;
		}
		else
		{
			// Example: index 1 with 36 bands per prefix gives a window from 36 to 72 in
			// RtaParents.
			RtaPrefix = RtaPrefixList[RtaPrefixIndex];
			RtaParentsFromIndex = RtaPrefixIndex * RtaParentsCount;
			RtaParentsToIndex = (RtaPrefixIndex + 1) * RtaParentsCount;
		}
		// ISO and DM tone analysis need one-third-octave bands, with an "eq" prefix for ISO and a
		// "min" prefix for DM.
		IsoIsEnabled = OneThirdOctave && RtaPrefix.Contains("eq");
		DmIsEnabled = OneThirdOctave && RtaPrefix.Contains("min");
	}

	internal void SaveSelectedRtaPrefix()
	{
		// Saves the prefix index together with the weighting, since both shape the displayed RTA
		// names.
		_dbManager.UpdateRtaPrefix(RtaPrefixIndex, RtaWeighting);
	}

	internal void UpdateAudiogramMethodSelection()
	{
		// Drops cached stats of RTA math Dt mids so they have to be recalculated, then runs the
		// refresh that follows a mid change.
		DeleteStats(_midsList.All.Where((MidRow x) => x.RtaMath && x.Dt).ToList());
		RefreshAfterMidsChange();
	}

	public bool RtaBasedOnMinMaxIsVisible
	{
		get
		{
			return _rtaBasedOnMinMaxIsVisible;
		}
		private set
		{
			_rtaBasedOnMinMaxIsVisible = value;
		}
	}

	public bool RtaBasedOnInstIsVisible
	{
		get
		{
			return _rtaBasedOnInstIsVisible;
		}
		private set
		{
			_rtaBasedOnInstIsVisible = value;
		}
	}

	public int RecordedRtaWeighting
	{
		get
		{
			return _recordedRtaWeighting;
		}
		private set
		{
			_recordedRtaWeighting = value;
		}
	}

	public int RtaWeighting
	{
		get
		{
			return _rtaWeighting;
		}
		// The weighting is pushed into every mid before the prefix list is rebuilt from the mids'
		// NamePrefix, so the list shows the prefixes under the new weighting. An index of -1 keeps
		// the prefix empty.
		set
		{
			_rtaWeighting = value;
			OnPropertyChanged("RtaWeighting");
			foreach (MidRow item in _midsList.All)
			{
				item.SetWeighting(_rtaWeighting);
			}
			RtaPrefixList = RtaParents.Select((MidRow x) => x.NamePrefix).Distinct().ToList();
			OnPropertyChanged("RtaPrefixList");
			RtaPrefix = ((RtaPrefixIndex != -1) ? RtaPrefixList[RtaPrefixIndex] : string.Empty);
		}
	}

	public RtaResolution RtaResolution
	{
		get
		{
			return _rtaResolution;
		}
		set
		{
			_rtaResolution = value;
			OnPropertyChanged("RtaResolution");
		}
	}

	/// <summary>
	/// Re-derives the band layout after the user switches between one-third and one octave. The
	/// division by RtaPrefixList.Count expects at least one prefix.
	/// </summary>
	public void ChangeRtaResolution()
	{
		ShowOneOctave = RecordedOneThirdOctave && RecordedOneOctave && RtaResolution == RtaResolution.OneOctave;
		OnPropertyChanged("ShowOneOctave");
		RtaParents = _midsList.Parents.Where(RtaMidMatchesShowOneOctave).ToList();
		RtaParentsCount = RtaParents.Count / RtaPrefixList.Count;
		OnPropertyChanged("RtaParentsCount");
		OneThirdOctave = RtaParentsCount == 36;
		OnPropertyChanged("OneThirdOctave");
		SetSelectedRtaPrefix(RtaPrefixIndex, save: true);
		ValidMidsValuesOnDb = AreMidsValuesOnDbValid(_midsList.All);
		// A stats mid that is an RTA band of the other octave mode is replaced by its counterpart,
		// found by name through CorrectParentStat, or else by the first parent. The new choice is
		// saved before the reload.
		if (StatsMid.Type == MidType.RTA && StatsMid.OneOctave != ShowOneOctave)
		{
			StatsMid = _midsList.All.FirstOrDefault(IsStatsMidsVisible) ?? _midsList.Parents.First();
			_dbManager.UpdateStats(new StatsRow(StatsMid.Order, Ln, StatsAuto, StatsXManualMin, StatsXManualMax, StatsYManualMax, StatsSingleMarker, ShowStatsInChart, ShowStatsInResult, ShowRtaStatsInResult, RtaStatsFromFrequency, RtaStatsToFrequency));
			RefreshAfterDbChange(reloadStats: false);
		}
		OnPropertyChanged("RtaStatsIsInvalid");
		OnPropertyChanged("RtaStatsCalculationRequired");
	}

	/// <summary>
	/// Maps a stats mid name between octave modes. In one-octave mode a math name gets "Oct"
	/// inserted after '@'; a band name is rebuilt as its part up to '@', then "Oct", the
	/// one-decimal value from Const.Frequencies and "_dt". The other direction removes every "Oct".
	/// </summary>
	private static string CorrectParentStat(MidRow stat, bool oneOctave)
	{
		if (oneOctave)
		{
			if (stat.Math)
			{
				return stat.Name.Insert(stat.Name.IndexOf('@') + 1, "Oct");
			}
			return stat.Name.Substring(0, stat.Name.IndexOf('@') + 1) + "Oct" + Const.Frequencies[stat.Frequency].ToString("0.0", CultureInfo.InvariantCulture) + "_dt";
		}
		return stat.Name.Replace("Oct", string.Empty);
	}

	public void UpdateRtaResolution()
	{
		_dbManager.UpdateRtaResolution(RtaResolution);
	}

	/// <summary>
	/// Copies edited values from the dialog's mid copies onto the live mids, matched by name, and
	/// saves each one. When save is false, nothing is written but the refresh still runs.
	/// </summary>
	public void SaveMidsTableChanges(bool save, IList<MidRow> mids, float k1, float k2, float k3, Audit auditInterval)
	{
		if (save)
		{
			foreach (MidRow item in mids)
			{
				MidRow midRow = _midsList.AllDictionary[item.Name];
				midRow.K1 = item.K1;
				midRow.K2 = item.K2;
				midRow.K3 = item.K3;
				// A changed frequency range on an RTA math mid invalidates its stats, so they are
				// deleted before the range and formula items are updated.
				if (midRow.RtaMath && (midRow.FromFrequency != item.FromFrequency || midRow.ToFrequency != item.ToFrequency))
				{
					DeleteStats(new List<MidRow> { midRow });
					midRow.FromFrequency = item.FromFrequency;
					midRow.ToFrequency = item.ToFrequency;
					midRow.CheckFromToFrequencies();
					midRow.UpdateFormulaItems(_midsList);
				}
				if (midRow.IsGliding && midRow.GlidingInterval != item.GlidingInterval)
				{
					midRow.GlidingInterval = item.GlidingInterval;
				}
				midRow.Visible = item.Visible;
				midRow.Color = item.Color;
				midRow.Result = item.Result;
				UpdateMid(midRow);
			}
			K1 = k1;
			K2 = k2;
			K3 = k3;
			UpdateK();
			// Goes through the AuditInterval setter, which does nothing when the value is
			// unchanged and otherwise rebuilds totals, audit rows and the chart.
			AuditInterval = auditInterval;
		}
		RefreshAfterMidsChange();
	}

	public void UpdateMid(MidRow mid)
	{
		_dbManager.UpdateMid(mid);
	}

	/// <summary>
	/// Prefers LAeq_dt for the overview and falls back to the first parent; First throws if there
	/// are no parents.
	/// </summary>
	public MidRow GetOverviewMid => _midsList.Parents.FirstOrDefault((MidRow x) => x.Name == "LAeq_dt") ?? _midsList.Parents.First();

	public IList<MidsValuesOnDbRow> MidsValuesOnDb
	{
		get
		{
			return _midsValuesOnDb;
		}
		set
		{
			_midsValuesOnDb = value;
			OnPropertyChanged("MidsValuesOnDb");
		}
	}

	/// <summary>
	/// Rebuilds stored math columns whose saved description no longer matches the mids. It streams
	/// every raw row, computes the new values, writes them straight into the raw table, and
	/// accumulates them into a time-weighted bucket per coarser resolution that is written when the
	/// bucket changes. Progress is reported in tenths of a percent.
	/// </summary>
	public void RecalculateMidsValuesOnDb(IList<MidRow> resultEnabledMids, IProgress<int> progress, CancellationToken token)
	{
		List<MidRow> list = new List<MidRow>();
		string text = string.Empty;
		int num = 0;
		Dictionary<MidRow, GlidingAverage> dictionary = new Dictionary<MidRow, GlidingAverage>();
		foreach (MidsValuesOnDbRow item in MidsValuesOnDb)
		{
			// First throws if no recalculable Dt mid matches the stored row's name prefix.
			MidRow midRow = resultEnabledMids.First((MidRow x) => x.Dt && x.CanBeRecalculated && x.Name.StartsWith(item.Name));
			if (!item.IsSame(midRow, RtaWeighting))
			{
				list.Add(midRow);
				item.MarkAsImported();
				midRow.UpdateFormulaItems(_midsList);
				// Builds the SET list with one parameter per changed mid, for example "[X]=@p0,
				// [Y]=@p1, ". The trailing comma is trimmed when the statements are built.
				text += $"[{midRow.Name}]=@p{num++}, ";
				if (midRow.IsGliding)
				{
					// The second argument is true when the raw interval is exactly one second.
					dictionary[midRow] = new GlidingAverage(midRow.GlidingInterval, TimeHelper.TotalSeconds(Interval) == 1.0);
				}
			}
		}
		// The rows are marked as imported and saved before any data is rewritten.
		_dbManager.UpdateMidsValuesOnDb(MidsValuesOnDb);
		Dictionary<DataExplorer.DAL.Resolution, string> dictionary2 = new Dictionary<DataExplorer.DAL.Resolution, string>();
		List<DataExplorer.DAL.Resolution> resolutions = _resolutions.GetAvailable();
		foreach (DataExplorer.DAL.Resolution item2 in resolutions)
		{
			dictionary2[item2] = "UPDATE [" + TimeHelper.TableName(item2) + "] SET " + text.TrimEnd().TrimEnd(',') + " WHERE DateTime=@dt";
		}
		// Cached processor values are dropped because the stored columns are about to change.
		_processor.ResetCache();
		Dictionary<DataExplorer.DAL.Resolution, DateTime> dictionary3 = new Dictionary<DataExplorer.DAL.Resolution, DateTime>();
		Dictionary<DataExplorer.DAL.Resolution, ProcessedData> dictionary4 = new Dictionary<DataExplorer.DAL.Resolution, ProcessedData>();
		foreach (DataExplorer.DAL.Resolution item3 in resolutions)
		{
			dictionary3[item3] = DateTime.MinValue;
		}
		// Expected row count for progress. For FromRange 10:00:00, ToRange 11:00:00 and a 1 s
		// interval, the span is 3601 s, giving 3601 rows.
		TimeSpan timeSpan = ToRange.AddSeconds(1.0) - FromRange;
		long num2 = (long)(timeSpan.TotalMilliseconds / Interval.TotalMilliseconds);
		int num3 = 0;
		int num4 = 0;
		progress.Report(num4);
		// Included ranges, meaning spans outside excluded markers, are needed only when a gliding
		// mid is rebuilt.
		IList<DataExplorer.DAL.Range> list2 = ((!list.Any((MidRow x) => x.IsGliding)) ? new List<DataExplorer.DAL.Range>() : _processor.GetIncludedRanges(Markers));
		int num5 = 0;
		IDataReader dataReader = _dbManager.GetDataReader(FromRange, ToRange, DataExplorer.DAL.Resolution.Raw);
		while (dataReader.Read() && !token.IsCancellationRequested)
		{
			DateTime dateTime = (DateTime)dataReader["DateTime"];
			List<float?> list3 = new List<float?>();
			// The row is inside the current included range when it is after From and at or before
			// To. The index moves on after the test, once the row is past To.
			bool flag = num5 < list2.Count && dateTime > list2[num5].From && dateTime <= list2[num5].To;
			if (num5 < list2.Count && dateTime > list2[num5].To)
			{
				num5++;
			}
			foreach (MidRow item4 in list)
			{
				if (item4.IsGliding)
				{
					if (flag)
					{
						// Gliding averages are fed from LAeq_dt for mids whose second name character
						// is 'A', and from LCeq_dt otherwise. The +1 skips the DateTime column in
						// the reader.
						int num6 = _midsList.GetParentIndex((item4.Name[1] == 'A') ? "LAeq_dt" : "LCeq_dt") + 1;
						float? num7 = (float?)(dataReader[num6] is DBNull ? null : dataReader[num6]);
						dictionary[item4].Add(num7);
					}
					// An average is appended for every row, but rows outside included ranges do
					// not feed the average.
					double? num8 = dictionary[item4].Average();
					list3.Add((float?)num8);
				}
				else
				{
					// Energy sum over the formula bands with offsets. Missing bands are skipped;
					// if all are missing, the sum is 0 and Math.Log10 gives negative infinity.
					double num9 = 0.0;
					foreach (MidRow formulaItem in item4.FormulaItems)
					{
						int num6 = _midsList.GetParentIndex(formulaItem) + 1;
						float? num7 = (float?)(dataReader[num6] is DBNull ? null : dataReader[num6]);
						if (num7.HasValue)
						{
							num9 += Math.Pow(10.0, (num7.Value + GetOffset(formulaItem)) / 10.0);
						}
					}
					list3.Add((float)(10.0 * Math.Log10(num9)));
				}
			}
			foreach (DataExplorer.DAL.Resolution item5 in resolutions)
			{
				if (item5 == DataExplorer.DAL.Resolution.Raw)
				{
					_dbManager.UpdateValues(dictionary2[item5], dateTime, list3);
					continue;
				}
				// Each raw value gets a weight of at most Interval seconds in its bucket. When a
				// new bucket starts, the old bucket first receives Interval minus that weight, is
				// written under its start date, and is reset for the new bucket.
				DateTime dateTime2 = TimeHelper.Floor(dateTime, item5);
				double num10 = Math.Min(TimeHelper.TotalSeconds(dateTime - dateTime2 + TimeHelper.Duration(item5)), TimeHelper.TotalSeconds(Interval));
				// DateTime.MinValue marks a resolution that has not received a row yet.
				if (dictionary3[item5] == DateTime.MinValue)
				{
					dictionary3[item5] = dateTime2;
					dictionary4[item5] = new ProcessedData(list);
					dictionary4[item5].Add(list3, num10);
				}
				else if (dictionary3[item5] == dateTime2)
				{
					dictionary4[item5].Add(list3, num10);
				}
				else
				{
					dictionary4[item5].Add(list3, TimeHelper.TotalSeconds(Interval) - num10);
					_dbManager.UpdateValues(dictionary2[item5], dictionary3[item5], dictionary4[item5].GetValues());
					dictionary3[item5] = dateTime2;
					dictionary4[item5].Reset();
					dictionary4[item5].Add(list3, num10);
				}
			}
			num3++;
			// Reports only when at least one more tenth of a percent has passed. With 3601 rows,
			// the fourth row gives 4*1000/3601, about 1.11, so 1 is reported.
			if (num3 * 1000.0 / num2 > num4 + 1)
			{
				num4 = (int)(num3 * 1000 / num2);
				progress.Report(num4);
			}
		}
		dataReader.Close();
		// On cancellation, rows already written stay updated, the open buckets are not written,
		// and the description rows remain marked as imported.
		if (token.IsCancellationRequested)
		{
			return;
		}
		// Writes the last open bucket of every coarser resolution.
		foreach (DataExplorer.DAL.Resolution key in dictionary4.Keys)
		{
			_dbManager.UpdateValues(dictionary2[key], dictionary3[key], dictionary4[key].GetValues());
		}
		foreach (MidRow item6 in list)
		{
			// Stores the new description of each rebuilt column so that later validity checks
			// match.
			MidsValuesOnDb.First((MidsValuesOnDbRow x) => item6.Name.StartsWith(x.Name)).Update(item6, RtaWeighting);
		}
		_dbManager.UpdateMidsValuesOnDb(MidsValuesOnDb);
		RefreshMarkerSummaryAndDataChart(redrawMarkers: true, MarkerTypes);
	}

	public bool ValidMidsValuesOnDb
	{
		get
		{
			return _validMidsValuesOnDb;
		}
		set
		{
			_validMidsValuesOnDb = value;
			OnPropertyChanged("ValidMidsValuesOnDb");
		}
	}

	private void RefreshAfterMidsChange()
	{
		ValidMidsValuesOnDb = AreMidsValuesOnDbValid(_midsList.All);
		RefreshAfterDbChange(reloadStats: false);
	}

	/// <summary>
	/// Reports false and flags MustBeRecalculated on every mid whose stored column is out of date
	/// and actually used. A mid counts as used when it is visible, a result, the stats mid, or the
	/// level mid of automatic markers with method 0. RTA mids of the other octave mode are ignored.
	/// </summary>
	internal bool AreMidsValuesOnDbValid(IList<MidRow> mids)
	{
		bool result = true;
		foreach (MidsValuesOnDbRow item2 in MidsValuesOnDb)
		{
			foreach (MidRow item in mids.Where((MidRow x) => x.Name.StartsWith(item2.Name)))
			{
				item.MustBeRecalculated = false;
				if ((item.Visible || item.Result || item.Order == StatsMid.Order || (AutomaticMarkersOptions.SelectedMethod == 0 && item.Order == AutomaticMarkersOptions.LevelMidOrder)) && (item.Type != MidType.RTA || ShowOneOctave == item.OneOctave) && !item2.IsSame(item, RtaWeighting))
				{
					item.MustBeRecalculated = true;
					result = false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Gliding columns are built from included ranges only, so after an excluded marker changes
	/// they are marked as imported and flagged for recalculation.
	/// </summary>
	private void ResetGlidingMidsValuesOnDb()
	{
		foreach (MidsValuesOnDbRow item in MidsValuesOnDb.Where((MidsValuesOnDbRow x) => x.IsGliding()))
		{
			item.MarkAsImported();
		}
		_dbManager.UpdateMidsValuesOnDb(MidsValuesOnDb);
		ValidMidsValuesOnDb = AreMidsValuesOnDbValid(_midsList.All);
	}

	public float K1
	{
		get
		{
			return _k1;
		}
		set
		{
			_k1 = value;
			OnPropertyChanged("K1");
			OnPropertyChanged("ShowOffset");
		}
	}

	public float K2
	{
		get
		{
			return _k2;
		}
		set
		{
			_k2 = value;
			OnPropertyChanged("K2");
			OnPropertyChanged("ShowOffset");
		}
	}

	public float K3
	{
		get
		{
			return _k3;
		}
		set
		{
			_k3 = value;
			OnPropertyChanged("K3");
			OnPropertyChanged("ShowOffset");
		}
	}

	private void UpdateK()
	{
		_dbManager.UpdateK(K1, K2, K3);
	}

	public bool ShowOffset => K1 != 0.0 || K2 != 0.0 || K3 != 0.0;

	/// <summary>
	/// Sums the calibration terms a mid receives. Broadband mids add each selected K. Non-math RTA
	/// bands add the level change between the recorded and the selected weighting at their
	/// frequency. For example, K1 = 0.5 and K3 = -1 on a mid using both gives -0.5.
	/// </summary>
	public float GetOffset(MidRow mid)
	{
		float num = 0f;
		if (mid.Type == MidType.BB)
		{
			if (mid.K1)
			{
				num += K1;
			}
			if (mid.K2)
			{
				num += K2;
			}
			if (mid.K3)
			{
				num += K3;
			}
		}
		if (mid.RtaNotMath && RecordedRtaWeighting != RtaWeighting)
		{
			num += Const.FrequencyDifference(RecordedRtaWeighting, RtaWeighting, mid.Frequency);
		}
		return num;
	}

	/// <summary>
	/// Adds each result-enabled mid's offset to the value in the same position. Positions past
	/// ResultEnabledMids, such as stat values appended later, get 0.
	/// </summary>
	private IEnumerable<float?> SumK(IEnumerable<float?> measurements)
	{
		return measurements.Select((float? measurement, int i) => SumOffsetWithResult(measurement, i)).ToList();
	}

	public void UpdateProperties()
	{
		_dbManager.UpdateProperties(Properties);
	}

	public SpectralLayout SpectralLayout
	{
		get
		{
			return _spectralLayout;
		}
		set
		{
			_spectralLayout = value;
			OnPropertyChanged("SpectralLayout");
			OnPropertyChanged("IsSpectrogramVisible");
			OnPropertyChanged("IsSpectrumVisible");
			OnPropertyChanged("LayoutIsSpectrum");
		}
	}

	public bool IsSpectrogramVisible => SpectralLayout == SpectralLayout.SpectrogramAndSpectrum;

	public bool IsSpectrumVisible => SpectralLayout != SpectralLayout.None;

	public bool LayoutIsSpectrum => SpectralLayout == SpectralLayout.Spectrum;

	internal void SaveSpectralLayout()
	{
		_dbManager.UpdateSpectralLayout(SpectralLayout);
	}

	public IList<AudioRow> Audio
	{
		get
		{
			return _audio;
		}
		private set
		{
			_audio = value;
		}
	}

	private void UpdateAudio()
	{
		Audio = _dbManager.GetAudio();
		OnPropertyChanged("Audio");
	}

	public bool ShowAudio
	{
		get
		{
			return _showAudio;
		}
		set
		{
			_showAudio = value;
			OnPropertyChanged("ShowAudio");
		}
	}

	internal void SaveShowAudio()
	{
		_dbManager.UpdateShowAudio(ShowAudio);
	}

	/// <summary>
	/// Full reload in dependency order. Marker types come first because UpdateMarkers maps TypeId
	/// through MarkerTypesById. Stats are loaded before audit intervals and file markers because
	/// AddCalculatedValues reads them. Markers come before totals, and the summary comes last
	/// because it reads FileMarkers and MarkerTypeTotals.
	/// </summary>
	private void RefreshAfterDbChange(bool reloadStats)
	{
		UpdateMarkerTypes();
		FetchStats(reloadStats);
		LoadAuditIntervals();
		UpdateFileMarkers();
		UpdateMarkers();
		UpdateMarkerTypeTotals();
		UpdateMarkerSummary();
	}

	/// <summary>
	/// Refreshes everything that depends on markers after an edit. With redrawMarkers, every
	/// marker's values are recalculated and every type is treated as modified, since excluded spans
	/// change other markers' values. Stats are always invalidated, and the chart is rebuilt last.
	/// </summary>
	private void RefreshMarkerSummaryAndDataChart(bool redrawMarkers, IList<MarkerTypeRow> modifiedMarkerTypes)
	{
		UpdateMarkers();
		if (redrawMarkers)
		{
			RecalculateMarkerValues();
			UpdateMarkers();
			modifiedMarkerTypes = MarkerTypes;
		}
		InvalidateStats();
		UpdateMarkerTypeTotalValues(modifiedMarkerTypes);
		UpdateMarkerTypeTotals();
		UpdateAuditIntervals();
		UpdateFileMarkerValues();
		UpdateFileMarkers();
		UpdateMarkerSummary();
		ExtendedData = CalculateExtendedDataChartPoints(Data);
	}

	/// <summary>
	/// Merges overlapping markers of the same type, comparing neighbours in list order. The merged
	/// row replaces the later one, so chains fold forward: 10:00-10:10, 10:05-10:20 and 10:15-10:30
	/// end as one marker from 10:00 to 10:30. Afterwards the conversion flag is cleared and writing
	/// is allowed again.
	/// </summary>
	internal void ConvertMarkers()
	{
		foreach (MarkerTypeRow markerType in MarkerTypes)
		{
			List<MarkerRow> markers = Markers.Where((MarkerRow m) => m.TypeId == markerType.ID).ToList();
			for (int i = 0; i < markers.Count - 1; i++)
			{
				MarkerRow current = markers[i];
				MarkerRow next = markers[i + 1];
				if (current.EndDate >= next.StartDate)
				{
					DateTime start = ((current.StartDate < next.StartDate) ? current.StartDate : next.StartDate);
					DateTime end = ((current.EndDate > next.EndDate) ? current.EndDate : next.EndDate);
					string notes = JoinNotes(current.Notes, next.Notes);
					_dbManager.DeleteMarker(current.ID);
					_dbManager.UpdateMarker(next.ID, start, end, end - start, markerType.ID, notes, next.Values);
					markers[i + 1] = new MarkerRow(next.ID, start, end, end - start, markerType.ID, notes, next.Values);
				}
			}
		}
		RefreshMarkerSummaryAndDataChart(redrawMarkers: true, MarkerTypes);
		_dbManager.ClearConversionRequired();
		ConversionRequired = false;
		OnPropertyChanged("ConversionRequired");
		IsWritable = !IsReadOnly && !ConversionRequired;
		OnPropertyChanged("IsWritable");
	}

	public IList<MarkerRow> Markers
	{
		get
		{
			return _markers;
		}
		private set
		{
			_markers = value;
		}
	}

	/// <summary>
	/// Reloads markers, inserts the calculated math and stat values into each marker's value list,
	/// and attaches its type. A TypeId missing from MarkerTypesById throws. Markers feed DEN and
	/// rating, so both are invalidated.
	/// </summary>
	private void UpdateMarkers()
	{
		Markers = _dbManager.GetMarkers();
		foreach (MarkerRow marker in Markers)
		{
			AddCalculatedValues(marker.Values, marker.Duration, marker.TypeId, marker.StartDate);
			marker.Type = MarkerTypesById[marker.TypeId];
		}
		OnPropertyChanged("Markers");
		InvalidateDen();
		InvalidateRating();
	}

	/// <summary>
	/// Adds one marker after normalising it: the dates are ordered, rounded to the chart grid and
	/// clamped to the file span. Overlapping markers of the same type are merged into it before its
	/// values are calculated and stored.
	/// </summary>
	internal void AddMarker(DateTime start, DateTime end, int typeId)
	{
		if (start > end)
		{
			DateTime temp = start;
			start = end;
			end = temp;
		}
		start = RoundDate(start);
		end = RoundDate(end);
		if (start < FromRange)
		{
			start = FromRange;
		}
		if (end > ToRange)
		{
			end = ToRange;
		}
		MarkerTypeRow markerType = MarkerTypesById[typeId];
		string notes = null;
		MergeOverlappingMarkers(-1, ref start, ref end, ref notes, typeId);
		ProcessedData processedData = _processor.Calculate(Markers, start, end, markerType, false);
		TimeSpan duration = processedData.GetDuration();
		List<float?> values = processedData.GetResultValues();
		_dbManager.InsertMarker(start, end, duration, typeId, notes, values);
		// Excluded spans change what other markers and totals contain, so an Exclude type triggers
		// a full recalculation and a reset of gliding columns.
		RefreshMarkerSummaryAndDataChart(markerType.Exclude, new List<MarkerTypeRow> { markerType });
		if (markerType.Exclude)
		{
			ResetGlidingMidsValuesOnDb();
		}
	}

	/// <summary>
	/// Merges generated ranges into existing markers of one type by walking both lists together.
	/// Identical markers are kept, markers ending before a range are passed over, ranges before the
	/// next marker are inserted, and overlaps delete the marker and widen the range. Notes of
	/// deleted markers carry into the next inserted range.
	/// </summary>
	internal void AddMarkers(List<RangeWithTones> ranges, int typeId)
	{
		MarkerTypeRow markerType = MarkerTypesById[typeId];
		int i = 0;
		string notes = null;
		List<MarkerRow> markers = Markers.Where((MarkerRow m) => m.TypeId == typeId).ToList();
		if (markers.Any())
		{
			int p = 0;
			while (p < markers.Count && i < ranges.Count)
			{
				MarkerRow marker = markers[p];
				RangeWithTones range = ranges[i];
				// An existing marker with the same span and tone notes stands for this range, so
				// nothing is inserted.
				if (marker.StartDate == range.From && marker.EndDate == range.To && marker.Notes == FormatTones(range.Tones))
				{
					i++;
				}
				else if (marker.EndDate < range.From)
				{
					p++;
				}
				else if (marker.StartDate > range.To)
				{
					ProcessedData processedData = _processor.Calculate(Markers, range.From, range.To, markerType, false);
					TimeSpan duration = processedData.GetDuration();
					List<float?> values = processedData.GetResultValues();
					string rangeNotes = JoinNotes(notes, FormatTones(range.Tones));
					_dbManager.InsertMarker(range.From, range.To, duration, typeId, rangeNotes, values);
					notes = null;
					i++;
				}
				else
				{
					_dbManager.DeleteMarker(marker.ID);
					if (marker.StartDate < range.From)
					{
						range.From = marker.StartDate;
					}
					if (marker.EndDate > range.To)
					{
						range.To = marker.EndDate;
					}
					notes = JoinNotes(notes, marker.Notes);
					p++;
					// After widening, the following ranges that now overlap take the widened start
					// and, if needed, the end. The index moves to the last of them, so that range
					// is the one later inserted, carrying the collected notes.
					for (; i + 1 < ranges.Count && range.To >= ranges[i + 1].From; i++)
					{
						ranges[i + 1].From = range.From;
						if (range.To > ranges[i + 1].To)
						{
							ranges[i + 1].To = range.To;
						}
						notes = JoinNotes(notes, FormatTones(ranges[i].Tones));
					}
				}
			}
		}
		// Ranges left after the existing markers run out are inserted as they are.
		while (i < ranges.Count)
		{
			RangeWithTones range = ranges[i];
			ProcessedData processedData = _processor.Calculate(Markers, range.From, range.To, markerType, false);
			TimeSpan duration = processedData.GetDuration();
			string rangeNotes = JoinNotes(notes, FormatTones(range.Tones));
			List<float?> values = processedData.GetResultValues();
			_dbManager.InsertMarker(range.From, range.To, duration, typeId, rangeNotes, values);
			notes = null;
			i++;
		}
		RefreshMarkerSummaryAndDataChart(markerType.Exclude, new List<MarkerTypeRow> { markerType });
		if (markerType.Exclude)
		{
			ResetGlidingMidsValuesOnDb();
		}
	}

	/// <summary>
	/// Imports markers with empty values: each one is ordered, dropped if outside the file span,
	/// clamped, and skipped if an identical marker exists. Markers are reloaded after every insert,
	/// so later duplicates and overlaps see it. The final refresh with redraw calculates all
	/// values.
	/// </summary>
	internal void ImportMarkers(IList<MarkerRow> markers)
	{
		List<float?> emptyValues = new List<float?>(new float?[MidsList.Children.Count]);
		foreach (MarkerRow marker in markers)
		{
			DateTime start = marker.StartDate;
			DateTime end = marker.EndDate;
			if (start > end)
			{
				DateTime temp = start;
				start = end;
				end = temp;
			}
			if (start >= ToRange || end <= FromRange)
			{
				continue;
			}
			if (start < FromRange)
			{
				start = FromRange;
			}
			if (end > ToRange)
			{
				end = ToRange;
			}
			string notes = marker.Notes;
			if (!Markers.Any((MarkerRow x) => x.StartDate == start && x.EndDate == end && x.TypeId == marker.TypeId && x.Notes == notes))
			{
				MergeOverlappingMarkers(-1, ref start, ref end, ref notes, marker.TypeId);
				_dbManager.InsertMarker(start, end, TimeSpan.Zero, marker.TypeId, notes, emptyValues);
				UpdateMarkers();
			}
		}
		RefreshMarkerSummaryAndDataChart(redrawMarkers: true, MarkerTypes);
		ResetGlidingMidsValuesOnDb();
	}

	internal void UpdateMarker(int id, DateTime start, DateTime end, int typeId, string notes)
	{
		// The type before the edit is read first, so both the old and the new type's totals are
		// refreshed. First throws if the id is unknown.
		MarkerTypeRow previousType = Markers.First((MarkerRow x) => x.ID == id).Type;
		if (start > end)
		{
			DateTime temp = start;
			start = end;
			end = temp;
		}
		MarkerTypeRow markerType = MarkerTypesById[typeId];
		// The marker's own id is passed as excluded, so it is not merged with or deleted as its
		// own overlap.
		MergeOverlappingMarkers(id, ref start, ref end, ref notes, typeId);
		ProcessedData processedData = _processor.Calculate(Markers, start, end, markerType, false);
		TimeSpan duration = processedData.GetDuration();
		List<float?> values = processedData.GetResultValues();
		_dbManager.UpdateMarker(id, start, end, duration, typeId, notes, values);
		List<MarkerTypeRow> modifiedMarkerTypes = new List<MarkerTypeRow> { previousType };
		if (previousType.ID != markerType.ID)
		{
			modifiedMarkerTypes.Add(markerType);
		}
		RefreshMarkerSummaryAndDataChart(modifiedMarkerTypes.Any((MarkerTypeRow m) => m.Exclude), modifiedMarkerTypes);
		if (modifiedMarkerTypes.Any((MarkerTypeRow m) => m.Exclude))
		{
			ResetGlidingMidsValuesOnDb();
		}
	}

	internal void DeleteMarker(MarkerRow marker)
	{
		_dbManager.DeleteMarker(marker.ID);
		RefreshMarkerSummaryAndDataChart(marker.Type.Exclude, new List<MarkerTypeRow> { marker.Type });
		if (marker.Type.Exclude)
		{
			ResetGlidingMidsValuesOnDb();
		}
	}

	internal void DeleteMarkers(List<MarkerRow> markers)
	{
		_dbManager.DeleteMarkers(markers);
		List<MarkerTypeRow> modifiedMarkerTypes = markers.Select((MarkerRow m) => m.Type).Distinct().ToList();
		RefreshMarkerSummaryAndDataChart(modifiedMarkerTypes.Any((MarkerTypeRow m) => m.Exclude), modifiedMarkerTypes);
		if (modifiedMarkerTypes.Any((MarkerTypeRow m) => m.Exclude))
		{
			ResetGlidingMidsValuesOnDb();
		}
	}

	/// <summary>
	/// Recalculates and saves the values of every marker, grouped by type. Types with no markers
	/// are skipped. Each type's calculations run between SuspendMarkerType and ResumeMarkerType on
	/// the processor.
	/// </summary>
	private void RecalculateMarkerValues()
	{
		foreach (MarkerTypeRow markerType in MarkerTypes)
		{
			if (Markers.All((MarkerRow m) => !ReferenceEquals(m.Type, markerType)))
			{
				continue;
			}
			_processor.SuspendMarkerType(markerType.ID);
			foreach (MarkerRow marker in Markers.Where((MarkerRow m) => ReferenceEquals(m.Type, markerType)))
			{
				ProcessedData processedData = _processor.Calculate(Markers, marker.StartDate, marker.EndDate, marker.Type, true);
				TimeSpan duration = processedData.GetDuration();
				List<float?> values = processedData.GetResultValues();
				_dbManager.UpdateMarker(marker.ID, marker.StartDate, marker.EndDate, duration, marker.Type.ID, marker.Notes, values);
			}
			_processor.ResumeMarkerType(markerType.ID);
		}
	}

	/// <summary>
	/// Deletes every other marker of the type that overlaps or touches the span, and widens the
	/// span and joins notes to cover them. A marker ending exactly at start counts as overlapping.
	/// </summary>
	private void MergeOverlappingMarkers(int excludedId, ref DateTime start, ref DateTime end, ref string notes, int typeId)
	{
		foreach (MarkerRow marker in Markers.Where((MarkerRow m) => m.TypeId == typeId && m.ID != excludedId))
		{
			if (!(marker.EndDate < start) && !(marker.StartDate > end))
			{
				_dbManager.DeleteMarker(marker.ID);
				notes = JoinNotes(notes, marker.Notes);
				if (marker.StartDate < start)
				{
					start = marker.StartDate;
				}
				if (marker.EndDate > end)
				{
					end = marker.EndDate;
				}
			}
		}
	}

	/// <summary>
	/// Turns RTA parent indexes into a sorted frequency list after the localized label. A null or
	/// empty list gives null, so JoinNotes adds nothing.
	/// </summary>
	private string FormatTones(List<int> tones)
	{
		if (tones == null || !tones.Any())
		{
			return null;
		}
		return DataExplorer.Properties.Resources.Text_Tones + " [Hz]: " + string.Join(", ", tones.OrderBy((int x) => x).Select(WriteMid));
	}

	/// <summary>
	/// Joins with one space and drops empty parts; two empty inputs return the second one
	/// unchanged.
	/// </summary>
	private static string JoinNotes(string first, string second)
	{
		if (!string.IsNullOrEmpty(first))
		{
			if (!string.IsNullOrEmpty(second))
			{
				return first + " " + second;
			}
			return first;
		}
		return second;
	}

	public IList<MarkerTypeRow> MarkerTypes
	{
		get
		{
			return _markerTypes;
		}
		private set
		{
			_markerTypes = value;
		}
	}

	internal Dictionary<int, MarkerTypeRow> MarkerTypesById
	{
		get
		{
			return _markerTypesById;
		}
		private set
		{
			_markerTypesById = value;
		}
	}

	/// <summary>
	/// Reloads the types and keeps NewMarkerType across the reload. The synthetic entries are added
	/// after the real ones and overwrite any real type with the same ID.
	/// </summary>
	private void UpdateMarkerTypes()
	{
		int newMarkerType = NewMarkerType;
		MarkerTypes = _dbManager.GetMarkerTypes();
		MarkerTypesById = MarkerTypes.ToDictionary((MarkerTypeRow mt) => mt.ID, (MarkerTypeRow mt) => mt);
		MarkerTypesById[0] = new MarkerTypeRow(0, DataExplorer.Properties.Resources.Text_Recorded, false, 0);
		MarkerTypesById[Const.RESULT_TOTAL] = new MarkerTypeRow(Const.RESULT_TOTAL, DataExplorer.Properties.Resources.Text_ProjectResult, false, 0);
		MarkerTypesById[Const.UNMARKED] = new MarkerTypeRow(Const.UNMARKED, DataExplorer.Properties.Resources.Text_Unmarked, false, 0);
		OnPropertyChanged("MarkerTypes");
		NewMarkerType = newMarkerType;
	}

	/// <summary>
	/// Saves the edited types. If an Exclude flag changed on a type that has markers, the values
	/// are recalculated in full; otherwise a plain reload is enough.
	/// </summary>
	internal void SaveMarkerTypes(IList<MarkerTypeRow> markerTypes)
	{
		bool excludeChanged = false;
		foreach (MarkerTypeRow markerType in markerTypes)
		{
			_dbManager.UpdateMarkerType(markerType.ID, markerType.Description, markerType.Exclude, markerType.Color);
			if (markerType.Exclude != MarkerTypesById[markerType.ID].Exclude && Markers.Any((MarkerRow x) => x.Type.ID == markerType.ID))
			{
				excludeChanged = true;
			}
		}
		if (excludeChanged)
		{
			UpdateMarkerTypes();
			RefreshMarkerSummaryAndDataChart(redrawMarkers: true, MarkerTypes);
			ResetGlidingMidsValuesOnDb();
			return;
		}
		RefreshAfterDbChange(reloadStats: false);
	}

	public IList<MarkerTypeTotalRow> MarkerTypeTotals
	{
		get
		{
			return _markerTypeTotals;
		}
		private set
		{
			_markerTypeTotals = value;
		}
	}

	private void UpdateMarkerTypeTotals()
	{
		// Each total row gets its markers, its display description and its calculated values.
		// Synthetic IDs resolve through the entries added in UpdateMarkerTypes.
		MarkerTypeTotals = _dbManager.GetMarkerTypeTotals();
		foreach (MarkerTypeTotalRow markerTypeTotal in MarkerTypeTotals)
		{
			markerTypeTotal.Markers = new List<MarkerRow>(Markers.Where((MarkerRow x) => x.Type.ID == markerTypeTotal.ID));
			markerTypeTotal.Description = MarkerTypesById[markerTypeTotal.ID].ExtendedDescription;
			AddCalculatedValues(markerTypeTotal.Values, markerTypeTotal.Duration, markerTypeTotal.ID, DateTime.MinValue);
		}
		OnPropertyChanged("MarkerTypeTotals");
	}

	public void UpdateMarkerTypeTotalIsExpanded(MarkerTypeTotalRow markerTypeTotal, bool isExpanded)
	{
		MarkerTypeTotalRow markerTypeTotalRow = MarkerTypeTotals.FirstOrDefault((MarkerTypeTotalRow x) => x.ID == markerTypeTotal.ID);
		if (markerTypeTotalRow != null)
		{
			markerTypeTotalRow.IsExpanded = isExpanded;
			markerTypeTotal.IsExpanded = isExpanded;
			_dbManager.UpdateMarkerTypeTotalIsExpanded(markerTypeTotalRow.ID, isExpanded);
		}
	}

	/// <summary>
	/// The unmarked total counts only when such a row exists and at least one marker is not
	/// excluded.
	/// </summary>
	internal bool ShowUnmarked()
	{
		if (MarkerTypeTotals.Any((MarkerTypeTotalRow x) => x.ID == Const.UNMARKED))
		{
			return Markers.Any((MarkerRow m) => !m.Type.Exclude);
		}
		return false;
	}

	/// <summary>
	/// Rewrites the stored totals. Recorded (0) covers the raw span and Const.RESULT_TOTAL covers
	/// the project; unmarked is written when ShowUnmarked holds. Each modified type is deleted and,
	/// if it still has markers, reinserted with its previous IsExpanded state.
	/// </summary>
	private void UpdateMarkerTypeTotalValues(IEnumerable<MarkerTypeRow> markerTypes)
	{
		_dbManager.SetMarkerTypeTotal(0, ToRange - FromRange, false, ValuesHelper.ToNullableList(_processor.GetRawValues(FromRange, ToRange)));
		_processor.UpdateMarkersSnapshot();
		ProcessedData projectData = _processor.CalculateProject(Markers);
		_processor.ClearMarkersSnapshot();
		TimeSpan duration = projectData.GetDuration();
		List<float?> values = projectData.GetResultValues();
		_dbManager.SetMarkerTypeTotal(Const.RESULT_TOTAL, duration, false, values);
		if (ShowUnmarked())
		{
			_processor.UpdateMarkersSnapshot();
			ProcessedData unmarkedData = _processor.CalculateProject(_processor.GetUnmarkedMarkers(Markers));
			duration = unmarkedData.GetDuration();
			values = unmarkedData.GetResultValues();
			_dbManager.SetMarkerTypeTotal(Const.UNMARKED, duration, false, values);
		}
		foreach (MarkerTypeRow markerType in markerTypes)
		{
			bool isExpanded = false;
			MarkerTypeTotalRow markerTypeTotal = MarkerTypeTotals.FirstOrDefault((MarkerTypeTotalRow x) => x.ID == markerType.ID);
			if (markerTypeTotal != null)
			{
				isExpanded = markerTypeTotal.IsExpanded;
				_dbManager.DeleteMarkerTypeTotal(markerType.ID);
			}
			if (Markers.Any((MarkerRow x) => ReferenceEquals(x.Type, markerType)))
			{
				_processor.SuspendMarkerType(markerType.ID);
				ProcessedData markerTypeData = _processor.CalculateMarkerType(Markers, markerType);
				_processor.ResumeMarkerType(markerType.ID);
				duration = markerTypeData.GetDuration();
				values = markerTypeData.GetResultValues();
				_dbManager.InsertMarkerTypeTotal(markerType.ID, duration, isExpanded, values);
			}
		}
	}

	public IList<DataExplorer.Markers.MarkerSummaryRow> MarkerSummary
	{
		get
		{
			return _markerSummary;
		}
		private set
		{
			_markerSummary = value;
		}
	}

	/// <summary>
	/// Builds the Results and Markers groups shown in the summary, adding offsets through SumK.
	/// Recorded, the project total, file markers and excluded types go under Results; unmarked and
	/// ordinary types go under Markers. Audit intervals form a third group when active. The widest
	/// description sets MarkerTypeWidth.
	/// </summary>
	private void UpdateMarkerSummary()
	{
		List<MarkerTypeTotalRow> results = FileMarkers.Select(FileMarkerToTotalRow).ToList();
		List<MarkerTypeTotalRow> markers = new List<MarkerTypeTotalRow>();
		foreach (MarkerTypeTotalRow markerTypeTotal in MarkerTypeTotals)
		{
			MarkerTypeTotalRow row = new MarkerTypeTotalRow(markerTypeTotal.ID, markerTypeTotal.Description, markerTypeTotal.StartDate, markerTypeTotal.Duration, markerTypeTotal.IsExpanded, SumK(markerTypeTotal.Values));
			switch (markerTypeTotal.ID)
			{
			case 0:
				row.StartDate = FromRange;
				results.Add(row);
				break;
			case Const.RESULT_TOTAL:
				results.Add(row);
				foreach (MidRow mid in _midsList.All)
				{
					// The project total row also supplies each mid's ResultValue and the displayed
					// Duration.
					mid.ResultValue = ResultValueForMidWithOffset(markerTypeTotal.Values, mid);
				}
				Duration = markerTypeTotal.Duration ?? TimeSpan.Zero;
				break;
			case Const.UNMARKED:
				if (ShowUnmarked())
				{
					markers.Add(row);
				}
				break;
			default:
				row.Markers = new List<MarkerRow>(markerTypeTotal.Markers.Select(MarkerWithOffset));
				// The count of markers is appended to the description, for example "Traffic (3)".
				row.Description += $" ({row.Markers.Count})";
				if (MarkerTypesById[markerTypeTotal.ID].Exclude)
				{
					results.Add(row);
				}
				else
				{
					markers.Add(row);
				}
				break;
			}
		}
		MarkerSummary = new List<DataExplorer.Markers.MarkerSummaryRow>
		{
			new DataExplorer.Markers.MarkerSummaryRow(DataExplorer.Properties.Resources.Text_Results, results),
			new DataExplorer.Markers.MarkerSummaryRow(DataExplorer.Properties.Resources.Text_Markers, markers)
		};
		if (AuditInterval != Audit.None && AuditIntervals != null)
		{
			List<MarkerTypeTotalRow> auditRows = AuditIntervals.Values.Select(AuditIntervalToTotalRow).ToList();
			MarkerSummary.Add(new DataExplorer.Markers.MarkerSummaryRow(DataExplorer.Properties.Resources.Text_AuditIntervals, auditRows));
		}
		OnPropertyChanged("MarkerSummary");
		_markerTypeWidth = 0.0;
		WidthLabelConverter widthLabelConverter = new WidthLabelConverter();
		foreach (DataExplorer.Markers.MarkerSummaryRow summaryRow in MarkerSummary)
		{
			foreach (MarkerTypeTotalRow markerTypeTotal in summaryRow.MarkerTypeTotals.Where((MarkerTypeTotalRow mtt) => mtt.Description != null))
			{
				double width = (double)widthLabelConverter.Convert(markerTypeTotal.Description, null, null, CultureInfo.CurrentCulture);
				if (width > _markerTypeWidth)
				{
					_markerTypeWidth = width;
				}
			}
		}
		OnPropertyChanged("MarkerTypeWidth");
	}

	public double MarkerTypeWidth => _markerTypeWidth;

	public double StartWidth => _startWidth;

	/// <summary>
	/// Measures the formatted FromRange so the start column fits the date format in use.
	/// </summary>
	public void CalculateStartWidth()
	{
		string text = (string)_resultsDateTimeValueConverter.Convert(FromRange, null, null, CultureInfo.CurrentCulture);
		_startWidth = (double)_widthLabelConverter.Convert(text, null, null, CultureInfo.CurrentCulture);
		OnPropertyChanged("StartWidth");
	}

	public double DurationWidth => _durationWidth;

	/// <summary>
	/// Measures the formatted duration and adds 5 units of padding.
	/// </summary>
	private void CalculateDurationWidth()
	{
		string text = (string)new TimeSpanValueConverter().Convert(Duration, null, null, CultureInfo.CurrentCulture);
		_durationWidth = (double)_widthLabelConverter.Convert(text, null, null, CultureInfo.CurrentCulture) + 5.0;
		OnPropertyChanged("DurationWidth");
	}

	/// <summary>
	/// Completes a stored value list in place. Math values are inserted at their result-enabled
	/// positions, in order, so later inserts land after earlier ones. Then one value per stat mid
	/// is appended, followed by one value per RTA band and stat pair.
	/// </summary>
	private void AddCalculatedValues(List<float?> values, TimeSpan? duration, int typeId, DateTime startDate)
	{
		foreach (MidRow mid in _midsList.MathMids.Where((MidRow x) => x.ResultEnabled && !x.RtaMathOnDb))
		{
			values.Insert(_midsList.GetResultEnabledIndex(mid), CalculateMathMidValue(values, mid, duration));
		}
		foreach (MidRow statMid in _midsList.StatMids)
		{
			values.Add(GetStatValue(StatsMid, typeId, startDate, statMid));
		}
		List<MidRow> statsSubset = _midsList.StatsSubset();
		foreach (MidRow rtaMid in _midsList.RtaStatsSubset(ShowOneOctave, RtaStatsFromFrequency, RtaStatsToFrequency))
		{
			foreach (MidRow statMid in statsSubset)
			{
				values.Add(GetRtaStatValue(rtaMid, typeId, startDate, statMid));
			}
		}
	}

	/// <summary>
	/// Derives one math result from the stored values. #LAE adds 10*log10(duration in seconds) to
	/// LAeq: 60 dB over 100 s gives 80 dB. A missing duration gives NaN and a missing LAeq gives
	/// null. RTA sums need every band present and give NaN for a zero sum. Differences are null if
	/// either side is missing.
	/// </summary>
	private float? CalculateMathMidValue(List<float?> values, MidRow mid, TimeSpan? duration)
	{
		if (!mid.ResultEnabled)
		{
			return null;
		}
		if (!mid.Math)
		{
			return null;
		}
		if (mid.Name == "#LAE")
		{
			if (duration.HasValue)
			{
				float? laeq = values[_midsList.GetChildIndex("LAeq")];
				double offset = 10.0 * Math.Log10(duration.Value.TotalSeconds);
				if (!laeq.HasValue)
				{
					return null;
				}
				return (float)(laeq.Value + offset);
			}
			return float.NaN;
		}
		if (mid.Type == MidType.RTA)
		{
			double sum = 0.0;
			foreach (MidRow formulaItem in mid.FormulaItems)
			{
				float? value = values[_midsList.GetChildIndex(formulaItem)];
				if (!value.HasValue)
				{
					return null;
				}
				sum += Math.Pow(10.0, (value.Value + GetOffset(formulaItem)) / 10.0);
			}
			if (sum != 0.0)
			{
				return (float)(10.0 * Math.Log10(sum));
			}
			return float.NaN;
		}
		if (mid.Impulse)
		{
			return values[_midsList.GetChildIndex(mid.FormulaItems[0])];
		}
		float? first = values[_midsList.GetChildIndex(mid.FormulaItems[0])];
		float? second = values[_midsList.GetChildIndex(mid.FormulaItems[1])];
		return first - second;
	}

	/// <summary>
	/// Looks up StatsMid's percentile for the marker type and start date; every missing level of
	/// the cache gives null.
	/// </summary>
	private float? GetStatValue(MidRow statsMid, int typeId, DateTime startDate, MidRow statMid)
	{
		if (StatsIsInvalid)
		{
			return null;
		}
		if (statMid.Father == null)
		{
			return null;
		}
		if (!Stats[statsMid.Order].ContainsKey(typeId))
		{
			return null;
		}
		if (!Stats[statsMid.Order][typeId].ContainsKey(startDate))
		{
			return null;
		}
		return Stats[statsMid.Order][typeId][startDate].PercentilesTable[statMid.Percentile];
	}

	private float? GetRtaStatValue(MidRow rtaMid, int typeId, DateTime startDate, MidRow statMid)
	{
		if (RtaStatsIsInvalid)
		{
			return null;
		}
		if (!Stats.ContainsKey(rtaMid.Order))
		{
			return null;
		}
		if (!Stats[rtaMid.Order].ContainsKey(typeId))
		{
			return null;
		}
		if (!Stats[rtaMid.Order][typeId].ContainsKey(startDate))
		{
			return null;
		}
		return Stats[rtaMid.Order][typeId][startDate].PercentilesTable[statMid.Percentile];
	}

	public int NewMarkerType
	{
		get
		{
			return _newMarkerType;
		}
		set
		{
			_newMarkerType = value;
			OnPropertyChanged("NewMarkerType");
		}
	}

	public DataExplorer.Markers.MarkerRowDataContext EditMarker
	{
		get
		{
			return _editMarker;
		}
		set
		{
			_editMarker = value;
			OnPropertyChanged("EditMarker");
		}
	}

	/// <summary>
	/// Shows the values the edited marker would have, without saving them; MarkerTypesById must
	/// hold the selected type.
	/// </summary>
	internal void CalculateEditMarkerValues()
	{
		if (EditMarker == null)
		{
			throw new NullReferenceException("Edit Marker is null");
		}
		CalculateMarkerValues(EditMarker.StartDate, EditMarker.EndDate, MarkerTypesById[EditMarker.Type]);
	}

	public DataExplorer.Markers.MarkerRowDataContext NewMarker
	{
		get
		{
			return _newMarker;
		}
		set
		{
			_newMarker = value;
			OnPropertyChanged("NewMarker");
		}
	}

	internal void CalculateNewMarkerValues()
	{
		if (NewMarker == null)
		{
			throw new NullReferenceException("New Marker is null");
		}
		CalculateMarkerValues(NewMarker.StartDate, NewMarker.EndDate, MarkerTypesById[NewMarker.Type]);
	}

	/// <summary>
	/// Calculates the span's values and puts them on each mid's MarkerValue. Type id -1 makes every
	/// stat lookup miss, so stat slots stay null.
	/// </summary>
	private void CalculateMarkerValues(DateTime start, DateTime end, MarkerTypeRow markerType)
	{
		if (start > end)
		{
			DateTime temp = start;
			start = end;
			end = temp;
		}
		ProcessedData processedData = _processor.Calculate(Markers, start, end, markerType, false);
		TimeSpan duration = processedData.GetDuration();
		List<float?> values = processedData.GetResultValues();
		AddCalculatedValues(values, duration, -1, DateTime.MinValue);
		foreach (MidRow mid in _midsList.All)
		{
			mid.MarkerValue = ResultValueForMidWithOffset(values, mid);
		}
	}

	public MarkerRow SelectedMarker
	{
		get
		{
			return _selectedMarker;
		}
		// Shows the chosen marker's values on the mids; setting null leaves the previous
		// MarkerValue in place.
		set
		{
			_selectedMarker = value;
			if (_selectedMarker != null)
			{
				foreach (MidRow mid in _midsList.All)
				{
					mid.MarkerValue = ResultValueForMidWithOffset(_selectedMarker.Values, mid);
				}
			}
			OnPropertyChanged("SelectedMarker");
		}
	}

	public MarkerTypeRow SelectedMarkerType
	{
		get
		{
			return _selectedMarkerType;
		}
		set
		{
			_selectedMarkerType = value;
			if (_selectedMarkerType != null)
			{
				MarkerTypeTotalRow markerTypeTotal = MarkerTypeTotals.FirstOrDefault(IsSelectedMarkerTypeTotal);
				if (markerTypeTotal != null)
				{
					foreach (MidRow mid in _midsList.All)
					{
						mid.MarkerValue = ResultValueForMidWithOffset(markerTypeTotal.Values, mid);
					}
				}
			}
			OnPropertyChanged("SelectedMarkerType");
		}
	}

	/// <summary>
	/// Thresholds are shifted into stored-value terms by subtracting the mid's offset, for example
	/// 70 dB with a +1.5 offset is searched as 68.5. Excluded markers and audit settings are passed
	/// on to the processor.
	/// </summary>
	public List<RangeWithTones> GenerateLevelMarkers(MidRow mid, double startThreshold, double startDuration, double stopThreshold, double stopDuration, double minDuration, double mergeGap, IProgress<ProgressWithCounter> progress, CancellationToken token)
	{
		float offset = GetOffset(mid);
		return _processor.GenerateLevelMarkers(mid, (float)startThreshold - offset, startDuration, (float)stopThreshold - offset, stopDuration, minDuration, mergeGap, RecordedRtaWeighting, RtaWeighting, progress, token, _midsList, Markers.Where((MarkerRow m) => m.Type.Exclude).ToList(), AuditInterval, AuditIntervals);
	}

	public PureToneMethod? ShowTones
	{
		get
		{
			return _showTones;
		}
		set
		{
			_showTones = value;
			OnPropertyChanged("ShowTones");
		}
	}

	internal void UpdateShowTones()
	{
		_dbManager.UpdateShowTones(ShowTones);
	}

	public bool IsoIsEnabled
	{
		get
		{
			return _isoIsEnabled;
		}
		private set
		{
			_isoIsEnabled = value;
			OnPropertyChanged("IsoIsEnabled");
		}
	}

	public bool DmIsEnabled
	{
		get
		{
			return _dmIsEnabled;
		}
		private set
		{
			_dmIsEnabled = value;
			OnPropertyChanged("DmIsEnabled");
		}
	}

	public bool ShowHearingThreshold
	{
		get
		{
			return _showHearingThreshold;
		}
		set
		{
			_showHearingThreshold = value;
			OnPropertyChanged("ShowHearingThreshold");
		}
	}

	internal void SaveShowHearingThreshold()
	{
		_dbManager.UpdateShowHearingThreshold(ShowHearingThreshold);
	}

	public List<RangeWithTones> GeneratePureToneMarkers(PureToneMethod method, PureToneSubMethod subMethod, double criterion, double minDuration, double hysteresis, MidRow fromMid, MidRow toMid, IProgress<ProgressWithCounter> progress, CancellationToken token)
	{
		List<PureToneDefinition> definitions = new List<PureToneDefinition>();
		int firstIndex;
		switch (method)
		{
		case PureToneMethod.LeqMinusMax:
		case PureToneMethod.LeqMinusMean:
		{
			// For the Leq methods the chosen edge bands at the ends of the spectrum are moved one
			// band inward, so the window never starts or ends on them.
			int fromIndex = _midsList.GetParentIndex(fromMid);
			if ((OneThirdOctave && fromMid.Frequency == 6.3) || (!OneThirdOctave && fromMid.Frequency == 8.0))
			{
				fromIndex++;
			}
			int toIndex = _midsList.GetParentIndex(toMid);
			if ((OneThirdOctave && toMid.Frequency == 20000.0) || (!OneThirdOctave && toMid.Frequency == 16000.0))
			{
				toIndex--;
			}
			definitions.Add(new PureToneDefinition((float)criterion, fromIndex, toIndex));
			break;
		}
		case PureToneMethod.DM16Marzo1998:
			if (!OneThirdOctave)
			{
				return null;
			}
			// Fixed band windows are counted from the first matching RTA parent. These methods
			// need one-third-octave bands and return null otherwise.
			firstIndex = _midsList.Parents.FindIndex((MidRow x) => x.Type == MidType.RTA && x.NamePrefix.Contains("min"));
			definitions.Add(new PureToneDefinition(5f, 5 + firstIndex, 33 + firstIndex));
			break;
		case PureToneMethod.Iso:
		case PureToneMethod.BS4142Colon2014:
			if (!OneThirdOctave)
			{
				return null;
			}
			firstIndex = _midsList.Parents.FindIndex((MidRow x) => x.Type == MidType.RTA);
			definitions.Add(new PureToneDefinition(15f, 6 + firstIndex, 13 + firstIndex));
			definitions.Add(new PureToneDefinition(8f, 14 + firstIndex, 18 + firstIndex));
			definitions.Add(new PureToneDefinition(5f, 19 + firstIndex, 32 + firstIndex));
			break;
		case PureToneMethod.ArrêtéDu23_01_97:
			if (!OneThirdOctave)
			{
				return null;
			}
			firstIndex = _midsList.Parents.FindIndex((MidRow x) => x.Type == MidType.RTA);
			definitions.Add(new PureToneDefinition(10f, 9 + firstIndex, 17 + firstIndex));
			definitions.Add(new PureToneDefinition(5f, 18 + firstIndex, 29 + firstIndex));
			break;
		default:
			return null;
		}
		// Offsets keyed by parent index let the processor compare levels with calibration and
		// weighting applied.
		Dictionary<int, float> offsets = new Dictionary<int, float>();
		for (int i = 0; i < _midsList.Parents.Count; i++)
		{
			offsets[i] = GetOffset(_midsList.Parents[i]);
		}
		return _processor.GeneratePureToneMarkers(method, subMethod, definitions, minDuration, (float)hysteresis, progress, token, offsets);
	}

	/// <summary>
	/// DM uses its own detector, TA Lärm runs a level search on its difference mid (null if the
	/// file lacks it), and any other method gets a temporary mid built from its description.
	/// </summary>
	public List<RangeWithTones> GenerateImpulseMarkers(double threshold, ImpulseMethod method, IProgress<ProgressWithCounter> progress, CancellationToken token)
	{
		MidRow mid;
		switch (method)
		{
		case ImpulseMethod.DM16Marzo1998:
			return _processor.GenerateDmImpulseMarkers(progress, token);
		case ImpulseMethod.TALärm:
			mid = _midsList.MathMids.FirstOrDefault((MidRow x) => x.Name == "#LAFT5eq_dt-LAeq_dt");
			if (mid == null)
			{
				return null;
			}
			return GenerateLevelMarkers(mid, threshold, 0.0, threshold, 0.0, 0.0, 0.0, progress, token);
		default:
			mid = new MidRow("#" + method.GetDescription(), method.GetDescription(), false, 0, false, 0, false, false, false);
			return _processor.GenerateLevelMarkers(mid, (float)threshold, 0.0, (float)threshold, 0.0, 0.0, 0.0, 0, 0, progress, token, null, null, Audit.None, null);
		}
	}

	public List<RangeWithTones> GenerateTimeMarkers(List<RatingPeriod> ratingPeriods, CancellationToken token)
	{
		return _processor.GenerateTimeMarkers(ratingPeriods, token);
	}

	public List<RangeWithTones> GenerateNlMarkers(MidRow mid, int fromX, int toX, int fromY, int toY, double threshold, IProgress<ProgressWithCounter> progress, CancellationToken token)
	{
		return _processor.GenerateNlMarkers(_midsList.GetParentIndex(mid), fromX, toX, fromY, toY, threshold, progress, token);
	}

	/// <summary>
	/// The level mid of the options can make a stored column count as used, so validity is
	/// re-checked before saving.
	/// </summary>
	public void SaveAutomaticMarkersOptions(AutomaticMarkersOptions options)
	{
		AutomaticMarkersOptions = options;
		ValidMidsValuesOnDb = AreMidsValuesOnDbValid(_midsList.All);
		_dbManager.UpdateAutomaticMarkersOptions(AutomaticMarkersOptions);
	}

	public MidRow StatsMid
	{
		get
		{
			return _statsMid;
		}
		// Setting the stats mid also re-points every stat mid at it and raises the stats validity
		// flags.
		set
		{
			_statsMid = value;
			_statsMid.SetStatsMidsCount(_midsList.StatsSubset().Count);
			foreach (MidRow statMid in _midsList.StatMids)
			{
				statMid.SetBasedOn(_statsMid);
			}
			OnPropertyChanged("StatsMid");
			OnPropertyChanged("StatsIsInvalid");
			OnPropertyChanged("StatsCalculationRequired");
		}
	}

	public float[] Ln
	{
		get
		{
			return _ln;
		}
		set
		{
			// Percentiles are kept in ascending order and pushed into every cached distribution.
			_ln = value.OrderBy((float x) => x).ToArray();
			OnPropertyChanged("Ln");
			UpdateStatsLn(false);
		}
	}

	/// <summary>
	/// Applies Ln to every cached distribution. With updateOffset, each distribution's offset is
	/// refreshed from GetOffset, so K or weighting changes reach the percentiles.
	/// </summary>
	private void UpdateStatsLn(bool updateOffset)
	{
		if (Stats == null)
		{
			return;
		}
		foreach (Dictionary<int, Dictionary<DateTime, StatisticalDistribution>> markerTypeStats in Stats.Values)
		{
			foreach (Dictionary<DateTime, StatisticalDistribution> dateStats in markerTypeStats.Values)
			{
				foreach (StatisticalDistribution distribution in dateStats.Values)
				{
					if (updateOffset)
					{
						distribution.Offset = GetOffset(distribution.Mid);
					}
					distribution.Ln = Ln;
				}
			}
		}
		OnPropertyChanged("Stats");
	}

	public bool StatsAuto
	{
		get
		{
			return _statsAuto;
		}
		set
		{
			_statsAuto = value;
		}
	}

	public double StatsXManualMin
	{
		get
		{
			return _statsXManualMin;
		}
		set
		{
			_statsXManualMin = value;
		}
	}

	public double StatsXManualMax
	{
		get
		{
			return _statsXManualMax;
		}
		set
		{
			_statsXManualMax = value;
		}
	}

	public double StatsYManualMax
	{
		get
		{
			return _statsYManualMax;
		}
		set
		{
			_statsYManualMax = value;
		}
	}

	public bool StatsSingleMarker
	{
		get
		{
			return _statsSingleMarker;
		}
		set
		{
			_statsSingleMarker = value;
		}
	}

	public bool ShowStatsInChart
	{
		get
		{
			return _showStatsInChart;
		}
		set
		{
			_showStatsInChart = value;
		}
	}

	public bool ShowStatsInResult
	{
		get
		{
			return _showStatsInResult;
		}
		set
		{
			_showStatsInResult = value;
		}
	}

	public bool ShowRtaStatsInResult
	{
		get
		{
			return _showRtaStatsInResult;
		}
		set
		{
			_showRtaStatsInResult = value;
		}
	}

	public double RtaStatsFromFrequency
	{
		get
		{
			return _rtaStatsFromFrequency;
		}
		set
		{
			_rtaStatsFromFrequency = value;
		}
	}

	public double RtaStatsToFrequency
	{
		get
		{
			return _rtaStatsToFrequency;
		}
		set
		{
			_rtaStatsToFrequency = value;
		}
	}

	public Audit CalculatedStatsAuditInterval
	{
		get
		{
			return _calculatedStatsAuditInterval;
		}
		set
		{
			_calculatedStatsAuditInterval = value;
		}
	}

	public bool CalculatedStatsSingleMarker
	{
		get
		{
			return _calculatedStatsSingleMarker;
		}
		set
		{
			_calculatedStatsSingleMarker = value;
		}
	}

	/// <summary>
	/// Saves the stats settings and maps Ln onto the seven %Stat mids. For Ln {10, 50, 90},
	/// %Stat1-3 get 10, 50 and 90 and keep the visibility and result flags of a previous stat with
	/// the same percentile; %Stat4-7 are zeroed and hidden.
	/// </summary>
	public void ApplyStats()
	{
		_dbManager.UpdateStats(new StatsRow(StatsMid.Order, Ln, StatsAuto, StatsXManualMin, StatsXManualMax, StatsYManualMax, StatsSingleMarker, ShowStatsInChart, ShowStatsInResult, ShowRtaStatsInResult, RtaStatsFromFrequency, RtaStatsToFrequency));
		List<MidRow> previousStatMids = _midsList.StatMids.Where((MidRow x) => x.Father != null).Select((MidRow mid) => mid.GetCopy()).ToList();
		for (int i = 0; i < 7; i++)
		{
			MidRow statMid = _midsList.AllDictionary["%Stat" + (i + 1)];
			if (i < Ln.Length)
			{
				statMid.Percentile = Ln[i];
				MidRow previousStatMid = previousStatMids.FirstOrDefault((MidRow x) => x.Percentile == statMid.Percentile);
				statMid.Visible = previousStatMid == null || previousStatMid.Visible;
				statMid.Result = previousStatMid == null || previousStatMid.Result;
			}
			else
			{
				statMid.Percentile = 0f;
				statMid.Visible = false;
				statMid.Result = false;
			}
			UpdateMid(statMid);
		}
		RefreshAfterMidsChange();
	}

	/// <summary>
	/// Loads the stats settings. With reload, it also rebuilds the Stats cache from stored
	/// histogram rows. File-marker rows find their type through the file marker with the same start
	/// date, and audit rows through a synthetic audit type.
	/// </summary>
	public void FetchStats(bool reload)
	{
		StatsRow statsRow = _dbManager.GetStats();
		StatsMid = _midsList.All.FirstOrDefault((MidRow x) => x.Order == statsRow.MidOrder) ?? _midsList.Parents.First();
		Ln = statsRow.Ln;
		StatsAuto = statsRow.Auto;
		StatsXManualMin = statsRow.XManualMin;
		StatsXManualMax = statsRow.XManualMax;
		StatsYManualMax = statsRow.YManualMax;
		StatsSingleMarker = statsRow.SingleMarker;
		ShowStatsInChart = statsRow.ShowStatsInChart;
		ShowStatsInResult = statsRow.ShowStatsInResult;
		ShowRtaStatsInResult = statsRow.ShowRtaStatsInResult;
		RtaStatsFromFrequency = statsRow.FromFrequency;
		RtaStatsToFrequency = statsRow.ToFrequency;
		CalculatedStatsRow calculatedStatsRow = _dbManager.GetCalculatedStats();
		CalculatedStatsAuditInterval = calculatedStatsRow.AuditInterval;
		CalculatedStatsSingleMarker = calculatedStatsRow.SingleMarker;
		if (reload)
		{
			Stats = null;
			Dictionary<int, MidRow> midsByOrder = _midsList.Parents.ToDictionary((MidRow mid) => mid.Order, (MidRow mid) => mid);
			Dictionary<int, MarkerTypeRow> markerTypes = new Dictionary<int, MarkerTypeRow>(MarkerTypesById);
			if (CalculatedStatsAuditInterval != Audit.None)
			{
				markerTypes[Const.AUDIT_GROUP] = MarkerTypeRow.CreateNoOneAsking(CalculatedStatsAuditInterval);
			}
			Dictionary<DateTime, MarkerTypeRow> fileMarkerTypes = _dbManager.GetFileMarkers().ToDictionary((MarkerRow fm) => fm.StartDate, (MarkerRow fm) => MarkerTypeRow.CreateFreeText(fm.Notes));
			Dictionary<int, Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>> stats = new Dictionary<int, Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>>();
			IDataReader dataReader = _dbManager.GetStatsReader();
			while (dataReader.Read())
			{
				int midOrder = (int)dataReader["MidOrder"];
				int markerTypeId = (int)dataReader["MarkerTypeID"];
				// A null StartDate marks a whole-type distribution and is stored under
				// DateTime.MinValue.
				DateTime startDate = ((dataReader["StartDate"] is DBNull) ? DateTime.MinValue : ((DateTime)dataReader["StartDate"]));
				MidRow mid = midsByOrder[midOrder];
				MarkerTypeRow markerType = ((markerTypeId == Const.FILE_MARKER_GROUP) ? fileMarkerTypes[startDate] : markerTypes[markerTypeId]);
				if (!stats.ContainsKey(midOrder))
				{
					stats[midOrder] = new Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>();
				}
				if (!stats[midOrder].ContainsKey(markerTypeId))
				{
					stats[midOrder][markerTypeId] = new Dictionary<DateTime, StatisticalDistribution>();
				}
				if (!stats[midOrder][markerTypeId].ContainsKey(startDate))
				{
					stats[midOrder][markerTypeId][startDate] = new StatisticalDistribution(mid, Interval, markerType, (startDate != DateTime.MinValue) ? startDate : null);
				}
				if (!(dataReader["Value"] is DBNull) && !(dataReader["Counter"] is DBNull))
				{
					// Each row adds one histogram bin of value and count; rows with a null value
					// or count only create the distribution.
					stats[midOrder][markerTypeId][startDate].Data[(float)dataReader["Value"]] = (int)dataReader["Counter"];
				}
			}
			dataReader.Close();
			if (stats.Any())
			{
				Stats = stats;
			}
		}
		UpdateStatsLn(true);
		OnPropertyChanged("StatsIsInvalid");
		OnPropertyChanged("RtaStatsIsInvalid");
		OnPropertyChanged("ShowStatsInChart");
		OnPropertyChanged("ShowStatsInResult");
		OnPropertyChanged("ShowRtaStatsInResult");
		OnPropertyChanged("StatsCalculationRequired");
		OnPropertyChanged("RtaStatsCalculationRequired");
	}

	public void CalculatePercentiles(MidRow mid, IProgress<int> progress, CancellationToken token)
	{
		// Splits the progress bar between the calculations that apply: 33.3 each when both file
		// markers and an audit interval exist, 50 when one exists, and 100 otherwise.
		double progressRange = ((FileMarkers.Any() && AuditInterval != Audit.None) ? 33.3 : ((FileMarkers.Any() || AuditInterval != Audit.None) ? 50.0 : 100.0));
		List<StatisticalDistribution> markerTypeStats = _processor.CalculateMarkerTypeStats(mid, StatsSingleMarker, Markers, MarkerTypeTotals, MarkerTypesById, 0.0, progressRange, RecordedRtaWeighting, RtaWeighting, progress, token);
		List<StatisticalDistribution> auditStats = _processor.CalculateAuditStats(mid, Markers, AuditInterval, progressRange, progressRange, RecordedRtaWeighting, RtaWeighting, progress, token);
		List<StatisticalDistribution> fileMarkerStats = _processor.CalculateFileMarkerStats(mid, Markers, FileMarkers, (AuditInterval != Audit.None) ? (2.0 * progressRange) : progressRange, progressRange, RecordedRtaWeighting, RtaWeighting, progress, token);
		if (!token.IsCancellationRequested)
		{
			// Stats computed under another audit interval or single-marker mode cannot be mixed,
			// so the cache and stored stats are wiped before the new results are added.
			if (CalculatedStatsAuditInterval != AuditInterval || CalculatedStatsSingleMarker != StatsSingleMarker)
			{
				CalculatedStatsAuditInterval = AuditInterval;
				CalculatedStatsSingleMarker = StatsSingleMarker;
				_dbManager.UpdateCalculatedStats(new CalculatedStatsRow(CalculatedStatsAuditInterval, CalculatedStatsSingleMarker));
				Stats = null;
				_dbManager.DeleteAllStats();
			}
			if (Stats == null)
			{
				Stats = new Dictionary<int, Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>>();
			}
			if (fileMarkerStats != null)
			{
				foreach (StatisticalDistribution distribution in fileMarkerStats)
				{
					AddStat(distribution);
				}
				_dbManager.InsertStats(fileMarkerStats);
			}
			if (markerTypeStats != null)
			{
				foreach (StatisticalDistribution distribution in markerTypeStats)
				{
					AddStat(distribution);
				}
				_dbManager.InsertStats(markerTypeStats);
			}
			if (auditStats != null)
			{
				foreach (StatisticalDistribution distribution in auditStats)
				{
					AddStat(distribution);
				}
				_dbManager.InsertStats(auditStats);
			}
		}
		UpdateStatsLn(true);
	}

	/// <summary>
	/// Puts a distribution into the cache, creating levels as needed; an existing entry with the
	/// same keys is replaced.
	/// </summary>
	private void AddStat(StatisticalDistribution distribution)
	{
		if (!Stats.ContainsKey(distribution.Mid.Order))
		{
			Stats[distribution.Mid.Order] = new Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>();
		}
		if (!Stats[distribution.Mid.Order].ContainsKey(distribution.MarkerType.ID))
		{
			Stats[distribution.Mid.Order][distribution.MarkerType.ID] = new Dictionary<DateTime, StatisticalDistribution>();
		}
		Dictionary<DateTime, StatisticalDistribution> dateStats = Stats[distribution.Mid.Order][distribution.MarkerType.ID];
		dateStats[distribution.StartDate ?? DateTime.MinValue] = distribution;
	}

	/// <summary>
	/// Clears every cached and stored stat, because marker edits change what the distributions
	/// cover.
	/// </summary>
	private void InvalidateStats()
	{
		Stats = null;
		_dbManager.DeleteAllStats();
		OnPropertyChanged("Stats");
		OnPropertyChanged("StatsIsInvalid");
		OnPropertyChanged("RtaStatsIsInvalid");
		OnPropertyChanged("StatsCalculationRequired");
		OnPropertyChanged("RtaStatsCalculationRequired");
	}

	private void DeleteStats(List<MidRow> mids)
	{
		if (Stats == null)
		{
			return;
		}
		foreach (MidRow mid in mids)
		{
			Stats.Remove(mid.Order);
		}
		if (!Stats.Any())
		{
			Stats = null;
		}
		_dbManager.DeleteStats(mids);
		OnPropertyChanged("Stats");
		OnPropertyChanged("StatsIsInvalid");
		OnPropertyChanged("RtaStatsIsInvalid");
		OnPropertyChanged("StatsCalculationRequired");
		OnPropertyChanged("RtaStatsCalculationRequired");
	}

	/// <summary>
	/// True when the stats settings changed since calculation, when nothing is cached, or when
	/// StatsMid has no entry.
	/// </summary>
	public bool StatsIsInvalid
	{
		get
		{
			if (CalculatedStatsAuditInterval != AuditInterval || CalculatedStatsSingleMarker != StatsSingleMarker)
			{
				return true;
			}
			if (Stats == null)
			{
				return true;
			}
			return !Stats.ContainsKey(StatsMid.Order);
		}
	}

	public bool StatsCalculationRequired
	{
		get
		{
			if (MidsList == null)
			{
				return false;
			}
			if (!StatsIsInvalid)
			{
				return false;
			}
			// Stats on the chart need an audit interval and a visible stat mid bound to a father;
			// stats in results need at least one stat mid.
			if (ShowStatsInChart && MidsList.StatMids.Any((MidRow mid) => mid.Father != null && mid.Visible) && AuditInterval != Audit.None)
			{
				return true;
			}
			return ShowStatsInResult && MidsList.StatsSubset().Any();
		}
	}

	/// <summary>
	/// Calculates percentiles band by band for the selected RTA range. Bands already cached under
	/// the current settings are skipped, and cancellation stops at the next band boundary.
	/// </summary>
	public void CalculateRtaPercentiles(double fromFrequency, double toFrequency, IProgress<int> progress, CancellationToken token)
	{
		List<MidRow> rtaMids = _midsList.RtaStatsSubset(ShowOneOctave, fromFrequency, toFrequency);
		double progressStep = 33.3 / rtaMids.Count;
		double progressIndex = 0.0;
		foreach (MidRow mid in rtaMids)
		{
			if (CalculatedStatsAuditInterval == AuditInterval && CalculatedStatsSingleMarker == StatsSingleMarker && Stats != null && Stats.ContainsKey(mid.Order))
			{
				progressIndex += 3.0;
				continue;
			}
			List<StatisticalDistribution> markerTypeStats = _processor.CalculateMarkerTypeStats(mid, StatsSingleMarker, Markers, MarkerTypeTotals, MarkerTypesById, progressIndex++ * progressStep, progressStep, RecordedRtaWeighting, RtaWeighting, progress, token);
			List<StatisticalDistribution> auditStats = _processor.CalculateAuditStats(mid, Markers, AuditInterval, progressIndex++ * progressStep, progressStep, RecordedRtaWeighting, RtaWeighting, progress, token);
			List<StatisticalDistribution> fileMarkerStats = _processor.CalculateFileMarkerStats(mid, Markers, FileMarkers, progressIndex++ * progressStep, progressStep, RecordedRtaWeighting, RtaWeighting, progress, token);
			if (token.IsCancellationRequested)
			{
				break;
			}
			if (CalculatedStatsAuditInterval != AuditInterval || CalculatedStatsSingleMarker != StatsSingleMarker)
			{
				CalculatedStatsAuditInterval = AuditInterval;
				CalculatedStatsSingleMarker = StatsSingleMarker;
				_dbManager.UpdateCalculatedStats(new CalculatedStatsRow(CalculatedStatsAuditInterval, CalculatedStatsSingleMarker));
				Stats = null;
				_dbManager.DeleteAllStats();
			}
			if (Stats == null)
			{
				Stats = new Dictionary<int, Dictionary<int, Dictionary<DateTime, StatisticalDistribution>>>();
			}
			if (fileMarkerStats != null)
			{
				foreach (StatisticalDistribution distribution in fileMarkerStats)
				{
					AddStat(distribution);
				}
				_dbManager.InsertStats(fileMarkerStats);
			}
			if (markerTypeStats != null)
			{
				foreach (StatisticalDistribution distribution in markerTypeStats)
				{
					AddStat(distribution);
				}
				_dbManager.InsertStats(markerTypeStats);
			}
			if (auditStats != null)
			{
				foreach (StatisticalDistribution distribution in auditStats)
				{
					AddStat(distribution);
				}
				_dbManager.InsertStats(auditStats);
			}
		}
		UpdateStatsLn(true);
	}

	/// <summary>
	/// True when the settings changed, nothing is cached, or any band of the selected RTA stats
	/// range is missing.
	/// </summary>
	public bool RtaStatsIsInvalid
	{
		get
		{
			if (CalculatedStatsAuditInterval != AuditInterval || CalculatedStatsSingleMarker != StatsSingleMarker)
			{
				return true;
			}
			if (Stats == null)
			{
				return true;
			}
			foreach (MidRow mid in MidsList.RtaStatsSubset(ShowOneOctave, RtaStatsFromFrequency, RtaStatsToFrequency))
			{
				if (!Stats.ContainsKey(mid.Order))
				{
					return true;
				}
			}
			return false;
		}
	}

	public bool RtaStatsCalculationRequired
	{
		get
		{
			if (MidsList == null)
			{
				return false;
			}
			if (!RtaStatsIsInvalid)
			{
				return false;
			}
			return ShowRtaStatsInResult && MidsList.StatsSubset().Any();
		}
	}

	public bool HasLaeq
	{
		get
		{
			return _hasLaeq;
		}
		private set
		{
			_hasLaeq = value;
		}
	}

	public DenResult Den
	{
		get
		{
			return _den;
		}
		private set
		{
			_den = value;
		}
	}

	public PeriodSettings PeriodSettings
	{
		get
		{
			return _periodSettings;
		}
		private set
		{
			_periodSettings = value;
		}
	}

	public bool SplitNight
	{
		get
		{
			return _splitNight;
		}
		set
		{
			_splitNight = value;
			OnPropertyChanged("SplitNight");
			OnPropertyChanged("DenCalculationRequired");
		}
	}

	public void CalculateDen(CancellationToken token)
	{
		// A clone is handed over, so later edits to PeriodSettings differ from Den.PeriodSettings
		// and make DenCalculationRequired true.
		Den = _processor.CalculateDen(Markers, PeriodSettings.Clone(), SplitNight, token);
		OnPropertyChanged("Den");
		OnPropertyChanged("DenCalculationRequired");
	}

	private void OnPeriodSettingsHasChanged(object sender, EventArgs e)
	{
		// Splitting the night needs the night period, so disabling it also clears SplitNight.
		if (!PeriodSettings[Period.Night].Enabled && SplitNight)
		{
			SplitNight = false;
		}
		OnPropertyChanged("DenCalculationRequired");
	}

	private void InvalidateDen()
	{
		Den = null;
		OnPropertyChanged("Den");
		OnPropertyChanged("DenCalculationRequired");
	}

	public bool DenCalculationRequired => Den == null || !PeriodSettings.Equals(Den.PeriodSettings) || SplitNight != Den.SplitNight;

	/// <summary>
	/// Loads application defaults for periods and night split; the period values are applied only
	/// if defaults exist.
	/// </summary>
	public void SetDefault()
	{
		if (DataExplorer.Properties.Settings.Default.PeriodDefinitions != null)
		{
			PeriodSettings.SetValues(new PeriodSettings(DataExplorer.Properties.Settings.Default.PeriodDefinitions));
		}
		SplitNight = DataExplorer.Properties.Settings.Default.SplitNight;
	}

	public void UpdateDen()
	{
		_dbManager.UpdatePeriodSettings(PeriodSettings);
		_dbManager.UpdateSplitNight(SplitNight);
	}

	public List<RatingPenalty> RatingPenalties
	{
		get
		{
			return _ratingPenalties;
		}
		set
		{
			_ratingPenalties = value;
			OnPropertyChanged("RatingPenalties");
			InvalidateRating();
		}
	}

	public ImpulsePenalty ImpulsePenalty
	{
		get
		{
			return _impulsePenalty;
		}
		set
		{
			_impulsePenalty = value;
			OnPropertyChanged("ImpulsePenalty");
			InvalidateRating();
		}
	}

	public MarkersFeature MarkersFeature
	{
		get
		{
			return _markersFeature;
		}
		set
		{
			_markersFeature = value;
			OnPropertyChanged("MarkersFeature");
			InvalidateRating();
		}
	}

	public List<RatingPeriod> RatingPeriods
	{
		get
		{
			return _ratingPeriods;
		}
		set
		{
			_ratingPeriods = value;
			OnPropertyChanged("RatingPeriods");
			InvalidateRating();
		}
	}

	public List<RatingResult> Rating
	{
		get
		{
			return _rating;
		}
		private set
		{
			_rating = value;
		}
	}

	public void CalculateRatingLevel(CancellationToken token)
	{
		// The result stays valid until a rating input or the markers change, since each of them
		// sets Rating to null.
		Rating = _processor.CalculateRating(RatingPenalties, ImpulsePenalty, MarkersFeature, RatingPeriods, Markers, MarkerTypes, token);
		OnPropertyChanged("Rating");
		OnPropertyChanged("RatingCalculationRequired");
	}

	public bool RatingCalculationRequired => Rating == null;

	private void InvalidateRating()
	{
		Rating = null;
		OnPropertyChanged("Rating");
		OnPropertyChanged("RatingCalculationRequired");
	}

	public void UpdateRating()
	{
		_dbManager.UpdateRating(RatingPenalties, ImpulsePenalty, MarkersFeature, RatingPeriods);
	}

	public Audit AuditInterval
	{
		get
		{
			return _auditInterval;
		}
		set
		{
			// Setting the same value returns early, skipping the recalculations and the database
			// write below.
			if (_auditInterval == value)
			{
				return;
			}
			_auditInterval = value;
			OnPropertyChanged("StatsIsInvalid");
			OnPropertyChanged("RtaStatsIsInvalid");
			OnPropertyChanged("StatsCalculationRequired");
			OnPropertyChanged("RtaStatsCalculationRequired");
			UpdateMarkerTypeTotals();
			UpdateAuditIntervals();
			UpdateMarkerSummary();
			ExtendedData = CalculateExtendedDataChartPoints(Data);
			_dbManager.UpdateAuditInterval(_auditInterval);
			OnPropertyChanged("AuditInterval");
			foreach (MidRow mid in _midsList.All)
			{
				mid.AuditIntervalString = Extensions.AuditExtensions.ToSuffix(_auditInterval);
			}
		}
	}

	public IList<Audit> AvailableAuditInterval
	{
		get
		{
			return _availableAuditInterval;
		}
		private set
		{
			_availableAuditInterval = value;
		}
	}

	public Dictionary<DateTime, MarkerRow> AuditIntervals
	{
		get
		{
			return _auditIntervals;
		}
		private set
		{
			_auditIntervals = value;
		}
	}

	/// <summary>
	/// Offers audit intervals that fit the coarsest usable table. 600,000,000 ticks is one minute
	/// and 3,000,000,000 is five minutes, since a tick is 100 ns. The saved interval is loaded into
	/// the backing field, skipping the setter's recalculations, and the stored audit rows are
	/// completed with calculated values.
	/// </summary>
	private void LoadAuditIntervals()
	{
		List<long> resolutionTicks = _resolutions.GetAvailable().Select(ResolutionTicks).ToList();
		AvailableAuditInterval = new List<Audit> { Audit.None };
		if (resolutionTicks.Contains(600000000L))
		{
			AvailableAuditInterval.Add(Audit.OneMin);
			AvailableAuditInterval.Add(Audit.TwoMins);
			AvailableAuditInterval.Add(Audit.FiveMins);
			AvailableAuditInterval.Add(Audit.TenMins);
			AvailableAuditInterval.Add(Audit.FifteenMins);
			AvailableAuditInterval.Add(Audit.ThirtyMins);
			AvailableAuditInterval.Add(Audit.SixtyMins);
		}
		else if (resolutionTicks.Contains(3000000000L))
		{
			AvailableAuditInterval.Add(Audit.FiveMins);
			AvailableAuditInterval.Add(Audit.TenMins);
			AvailableAuditInterval.Add(Audit.FifteenMins);
			AvailableAuditInterval.Add(Audit.ThirtyMins);
			AvailableAuditInterval.Add(Audit.SixtyMins);
		}
		OnPropertyChanged("AvailableAuditInterval");
		_auditInterval = _dbManager.GetAuditInterval();
		OnPropertyChanged("AuditInterval");
		OnPropertyChanged("StatsIsInvalid");
		OnPropertyChanged("RtaStatsIsInvalid");
		OnPropertyChanged("StatsCalculationRequired");
		OnPropertyChanged("RtaStatsCalculationRequired");
		foreach (MidRow mid in _midsList.All)
		{
			mid.AuditIntervalString = Extensions.AuditExtensions.ToSuffix(_auditInterval);
		}
		MarkerTypeRow auditType = MarkerTypeRow.CreateNoOneAsking(AuditInterval);
		IList<MarkerRow> auditIntervals = _dbManager.GetAuditIntervals();
		if (auditIntervals.Count > 0)
		{
			AuditIntervals = new Dictionary<DateTime, MarkerRow>();
			foreach (MarkerRow auditIntervalRow in auditIntervals)
			{
				auditIntervalRow.Type = auditType;
				AddCalculatedValues(auditIntervalRow.Values, auditIntervalRow.Duration, Const.AUDIT_GROUP, auditIntervalRow.StartDate);
				AuditIntervals[auditIntervalRow.StartDate] = auditIntervalRow;
			}
		}
		else
		{
			AuditIntervals = null;
		}
	}

	private void UpdateAuditIntervals()
	{
		// Recomputes the intervals from the current markers and replaces the stored rows; a null
		// result clears them.
		AuditIntervals = _processor.CalculateAuditIntervals(Markers, _auditInterval);
		_dbManager.UpdateAuditIntervals(AuditIntervals?.Values.ToList());
		if (AuditIntervals == null)
		{
			return;
		}
		foreach (MarkerRow auditIntervalRow in AuditIntervals.Values.ToList())
		{
			AddCalculatedValues(auditIntervalRow.Values, auditIntervalRow.Duration, Const.AUDIT_GROUP, auditIntervalRow.StartDate);
		}
	}

	public MarkerRow SelectedAuditInterval
	{
		get
		{
			return _selectedAuditInterval;
		}
		set
		{
			_selectedAuditInterval = value;
			if (_selectedAuditInterval != null)
			{
				foreach (MidRow mid in _midsList.All)
				{
					mid.MarkerValue = ResultValueForMidWithOffset(_selectedAuditInterval.Values, mid);
				}
			}
			OnPropertyChanged("SelectedAuditInterval");
		}
	}

	public IList<MarkerRow> FileMarkers
	{
		get
		{
			return _fileMarkers;
		}
		private set
		{
			_fileMarkers = value;
		}
	}

	private void UpdateFileMarkers()
	{
		FileMarkers = _dbManager.GetFileMarkers();
		foreach (MarkerRow fileMarker in FileMarkers)
		{
			fileMarker.Type = MarkerTypeRow.CreateFreeText(fileMarker.Notes);
			AddCalculatedValues(fileMarker.Values, fileMarker.Duration, Const.FILE_MARKER_GROUP, fileMarker.StartDate);
		}
		OnPropertyChanged("FileMarkers");
	}

	private void UpdateFileMarkerValues()
	{
		foreach (MarkerRow fileMarker in FileMarkers)
		{
			ProcessedData processedData = _processor.Calculate(Markers, fileMarker.StartDate, fileMarker.EndDate, MarkerTypeRow.CreateFreeText(fileMarker.Notes), false);
			TimeSpan duration = processedData.GetDuration();
			List<float?> values = processedData.GetResultValues();
			_dbManager.UpdateFileMarker(fileMarker.StartDate, duration, values);
		}
	}

	public MarkerRow SelectedFileMarker
	{
		get
		{
			return _selectedFileMarker;
		}
		set
		{
			_selectedFileMarker = value;
			if (_selectedFileMarker != null)
			{
				foreach (MidRow mid in _midsList.All)
				{
					mid.MarkerValue = ResultValueForMidWithOffset(_selectedFileMarker.Values, mid);
				}
			}
			OnPropertyChanged("SelectedFileMarker");
		}
	}

	/// <summary>
	/// Picks a resolution that gives between 3 and 15 points for the span and returns those dates.
	/// </summary>
	public List<DateTime> GetOptimizedNumberOfPoints()
	{
		Resolution resolution = _resolutions.GetOptimizedResolution(StartDate, EndDate, 3.0, 15.0);
		return _resolutions.GetDates(StartDate, EndDate, resolution);
	}

	/// <summary>
	/// Coarser tables use a clock-aligned grid; raw data uses a grid counted from FromRange, since
	/// raw rows start there.
	/// </summary>
	public DateTime MapDate(DateTime date)
	{
		if (SelectedResolution != DataExplorer.DAL.Resolution.Raw)
		{
			return TimeHelper.Ceiling(date, SelectedInterval);
		}
		return TimeHelper.CeilingFrom(date, SelectedInterval, FromRange);
	}

	public DateTime RoundDate(DateTime date)
	{
		if (SelectedResolution != DataExplorer.DAL.Resolution.Raw)
		{
			return TimeHelper.Round(date, SelectedInterval);
		}
		return TimeHelper.RoundFrom(date, SelectedInterval, FromRange);
	}

	public double NumberOfTimePoints(DateTime start, DateTime end)
	{
		// Counts raw samples between the clamped dates, at Interval per sample.
		return TimeHelper.NumberOfPoints(FitStartDateToBound(start, DataExplorer.DAL.Resolution.Raw), FitEndDateToBound(end, DataExplorer.DAL.Resolution.Raw), Interval);
	}

	/// <summary>
	/// Dates at or before the table start snap to one interval before its first row; later dates
	/// are rounded to the chart grid.
	/// </summary>
	private DateTime FitStartDateToBound(DateTime date, Resolution resolution)
	{
		DateTime minDate = _dbManager.GetTableInfo(resolution).MinDate - _resolutions.Interval(resolution);
		if (!(date <= minDate))
		{
			return RoundDate(date);
		}
		return minDate;
	}

	private DateTime FitEndDateToBound(DateTime date, Resolution resolution)
	{
		DateTime maxDate = _dbManager.GetTableInfo(resolution).MaxDate;
		if (!(date >= maxDate))
		{
			return RoundDate(date);
		}
		return maxDate;
	}

	/// <summary>
	/// Closes the database and detaches the period handler; a second call finds _dbManager null and
	/// does not close again.
	/// </summary>
	public void Close()
	{
		if (_dbManager != null)
		{
			_dbManager.Close();
			_dbManager = null;
		}
		if (PeriodSettings != null)
		{
			PeriodSettings.HasChanged -= OnPeriodSettingsHasChanged;
		}
	}

	public bool ShowNotes
	{
		get
		{
			return _showNotes;
		}
		set
		{
			_showNotes = value;
			// Display toggles are saved at once, but only when the file is writable.
			if (IsWritable)
			{
				_dbManager.UpdateShowNotes(_showNotes);
			}
			OnPropertyChanged("ShowNotes");
		}
	}

	public double NotesWidth
	{
		get
		{
			return _notesWidth;
		}
		set
		{
			_notesWidth = value;
			if (IsWritable)
			{
				_dbManager.UpdateNotesWidth(_notesWidth);
			}
			OnPropertyChanged("NotesWidth");
		}
	}

	/// <summary>
	/// Lists selected device details from the header XML. Node names have underscores turned into
	/// spaces, and labels come from resources named "Label_" plus the name without spaces. Mic
	/// sensitivity uses the current decimal separator, and K offsets are added when non-zero.
	/// </summary>
	internal IEnumerable<Tuple<string, string>> GetHeaderInfo()
	{
		List<Tuple<string, string>> info = new List<Tuple<string, string>>();
		List<string> names = new List<string> { "Device Info", "Mic Type", "Mic Sensitivity", "Range" };
		foreach (XmlNode node in XmlHelper.Parse(HeaderProperties).DocumentElement.SelectNodes("*"))
		{
			string name = node.Name.Replace("_", " ");
			if (names.Contains(name))
			{
				string value = node.InnerText;
				if (name == "Mic Sensitivity")
				{
					value = value.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
				}
				info.Add(new Tuple<string, string>(DataExplorer.Properties.Resources.ResourceManager.GetString("Label_" + name.Replace(" ", string.Empty)).TrimEnd(), value));
			}
		}
		if (K1 != 0.0)
		{
			info.Add(new Tuple<string, string>("k1:", string.Format("{0:0.0} dB", K1)));
		}
		if (K2 != 0.0)
		{
			info.Add(new Tuple<string, string>("k2:", string.Format("{0:0.0} dB", K2)));
		}
		if (K3 != 0.0)
		{
			info.Add(new Tuple<string, string>("k3:", string.Format("{0:0.0} dB", K3)));
		}
		return info;
	}

	internal void BuildReport(ReportGenerator reportGenerator, DateTime start, DateTime end, double width)
	{
		reportGenerator.Generate(this, _dbManager, start, end, width);
	}

	internal void Export(DataExporter exporter, DateTime start, DateTime end, TimeResolutionForExport resolution, bool includeMarkers)
	{
		exporter.Export(_dbManager, MidsList, start, end, resolution, Markers, includeMarkers);
	}

	public FftPostWeighting FftPostWeighting
	{
		get
		{
			return _fftPostWeighting;
		}
		set
		{
			_fftPostWeighting = value;
			OnPropertyChanged("FftPostWeighting");
		}
	}

	public ToneAnalysisStandard ToneAnalysisStandard
	{
		get
		{
			return _toneAnalysisStandard;
		}
		set
		{
			_toneAnalysisStandard = value;
			OnPropertyChanged("ToneAnalysisStandard");
		}
	}

	public double ToneSeekCriterion
	{
		get
		{
			return _toneSeekCriterion;
		}
		set
		{
			_toneSeekCriterion = value;
			OnPropertyChanged("ToneSeekCriterion");
		}
	}

	public void UpdateToneAnalysis()
	{
		if (IsWritable)
		{
			_dbManager.UpdateToneAnalysis(FftPostWeighting, ToneAnalysisStandard, ToneSeekCriterion);
		}
	}

	public bool ShowLegend
	{
		get
		{
			return _showLegend;
		}
		set
		{
			_showLegend = value;
			OnPropertyChanged("ShowLegend");
		}
	}

	internal void SaveShowLegend()
	{
		_dbManager.UpdateShowLegend(ShowLegend);
	}

	public bool ShowLegendSpectrum
	{
		get
		{
			return _showLegendSpectrum;
		}
		set
		{
			_showLegendSpectrum = value;
			OnPropertyChanged("ShowLegendSpectrum");
		}
	}

	internal void SaveShowLegendSpectrum()
	{
		_dbManager.UpdateShowLegendSpectrum(ShowLegendSpectrum);
	}

	public bool Agc
	{
		get
		{
			return _agc;
		}
		set
		{
			_agc = value;
			OnPropertyChanged("Agc");
		}
	}

	internal void SaveAgc()
	{
		if (IsWritable)
		{
			_dbManager.UpdateAgc(Agc);
		}
	}

	public double GainLog
	{
		get
		{
			return _gainLog;
		}
		set
		{
			_gainLog = value;
			OnPropertyChanged("GainLog");
		}
	}

	internal void SaveGainLog()
	{
		if (IsWritable)
		{
			_dbManager.UpdateGainLog(GainLog);
		}
	}

	public ResultDateTimeFormat ResultDateTimeFormat
	{
		get
		{
			return _resultDateTimeFormat;
		}
		set
		{
			_resultDateTimeFormat = value;
			OnPropertyChanged("ResultDateTimeFormat");
		}
	}

	internal void SaveResultDateTimeFormat()
	{
		if (IsWritable)
		{
			_dbManager.UpdateResultDateTimeFormat(ResultDateTimeFormat);
		}
	}

	public double ChartsRatio
	{
		get
		{
			return _chartsRatio;
		}
		private set
		{
			_chartsRatio = value;
		}
	}

	internal void SaveChartsRatio(double chartsRatio)
	{
		// Differences of 0.001 or less are ignored, so small layout jitter is not written back.
		if (IsWritable && Math.Abs(chartsRatio - ChartsRatio) > 0.001)
		{
			ChartsRatio = chartsRatio;
			_dbManager.UpdateChartsRatio(ChartsRatio);
		}
	}

	public ConstantLineRow[] ConstantLines
	{
		get
		{
			return _constantLines;
		}
		private set
		{
			_constantLines = value;
		}
	}

	public void UpdateConstantLine(ConstantLineRow constantLine)
	{
		if (IsWritable)
		{
			_dbManager.UpdateConstantLine(constantLine);
		}
	}

	/// <summary>
	/// Keeps non-math RTA bands of the displayed octave mode. It matches RtaMidMatchesShowOneOctave
	/// below.
	/// </summary>
	private bool RtaStatsMatchesShowOneOctave(MidRow mid)
	{
		if (mid.RtaNotMath)
		{
			return ShowOneOctave == mid.OneOctave;
		}
		return false;
	}

	private bool RtaMidMatchesShowOneOctave(MidRow mid)
	{
		if (mid.RtaNotMath)
		{
			return ShowOneOctave == mid.OneOctave;
		}
		return false;
	}

	/// <summary>
	/// True for the mid whose name is the stats mid's name in the current octave mode.
	/// </summary>
	private bool IsStatsMidsVisible(MidRow mid)
	{
		return mid.Name == CorrectParentStat(StatsMid, ShowOneOctave);
	}

	private float? SumOffsetWithResult(float? result, int i)
	{
		float? num = result;
		float offset = ((i < _midsList.ResultEnabledMids.Count) ? GetOffset(_midsList.ResultEnabledMids[i]) : 0f);
		if (num.HasValue)
		{
			return num.GetValueOrDefault() + offset;
		}
		return null;
	}

	/// <summary>
	/// Tone lists hold RTA parent indexes, which are shown as band frequencies.
	/// </summary>
	private string WriteMid(int rtaParentsIndex)
	{
		return MidRow.FormatFrequency(_midsList.Parents[rtaParentsIndex].Frequency);
	}

	private MarkerTypeTotalRow FileMarkerToTotalRow(MarkerRow marker)
	{
		return new MarkerTypeTotalRow(Const.FILE_MARKER_GROUP, marker.Notes, marker.StartDate, marker.Duration, isExpanded: false, SumK(marker.Values));
	}

	private MarkerRow MarkerWithOffset(MarkerRow marker)
	{
		return new MarkerRow(marker.ID, marker.StartDate, marker.EndDate, marker.Duration, marker.TypeId, marker.Notes, SumK(marker.Values))
		{
			Type = marker.Type
		};
	}

	private MarkerTypeTotalRow AuditIntervalToTotalRow(MarkerRow marker)
	{
		return new MarkerTypeTotalRow(Const.AUDIT_GROUP, marker.Type.Description, marker.StartDate, marker.Duration, isExpanded: false, SumK(marker.Values));
	}

	private bool IsSelectedMarkerTypeTotal(MarkerTypeTotalRow markerTypeTotal)
	{
		return markerTypeTotal.ID == _selectedMarkerType.ID;
	}

	/// <summary>
	/// Non-raw Resolution values are tick counts; raw data uses the file's own Interval.
	/// </summary>
	private long ResolutionTicks(Resolution resolution)
	{
		if (resolution != DataExplorer.DAL.Resolution.Raw)
		{
			return (long)resolution;
		}
		return Interval.Ticks;
	}
}
