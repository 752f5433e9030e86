/*
 * Imports a sound level meter's text log into the writer `cqQ`. The input is a broadband file,
 * plus optional RTA and NL files that are read row by row in step. `Import` reads each file's
 * tab-separated header up to its "log results" marker and checks it against `Kf0.Bfo`. On the
 * first segment it builds the parent and child `MidRow` list and writes the setup. It then reads
 * records, using 100 ms second groups or one row per interval, and fills gaps with carried values.
 * Records pass through the T3 and T5 block maxima into `StoreRecord`, which feeds the gliding
 * calculators, events, segments and resolution accumulators. `Import` may be called again for
 * later segments; the instance keeps its state between calls, and `Finish` flushes everything on
 * the last call or on abort.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using afm;
using Cfs;
using cqB;
using DataExplorer;
using DataExplorer.DAL;
using hFf;
using Hm1;
using hQ4;
using IFN;
using Iqy;
using static System.Math;
using MidType = DataExplorer.DAL.MidType;
namespace SlmLogImport
{
	internal class SlmLogImporter
	{
		private readonly cqQ _writer;
		private OID.SIm _broadbandReader;
		/// <summary>
		/// Length of the broadband column header row. `ReadRecord` reads any data row of a
		/// different length as an empty row, so malformed rows become gaps.
		/// </summary>
		private int _broadbandLineLength;
		private OID.SIm _rtaReader;
		private int _rtaLineLength;
		/// <summary>
		/// Position in `_columnMids` where the RTA columns begin. RTA cell c of a row maps to
		/// `_columnMids[_rtaColumnOffset + c - 4]`.
		/// </summary>
		private int _rtaColumnOffset;
		private OID.SIm _nlReader;
		private int _nlLineLength;
		/// <summary>
		/// Set when the NL header row has no NL_dPI column. `ReadRecord` then turns that cell into
		/// a difference from the NL_Lp value.
		/// </summary>
		private bool _nlDeltaMissing;
		/// <summary>
		/// Position in `_columnMids` where the NL columns begin, mapped the same way as
		/// `_rtaColumnOffset`.
		/// </summary>
		private int _nlColumnOffset;
		/// <summary>
		/// Header key/value pairs from the log files; keys have surrounding spaces and a trailing
		/// colon removed. It is written to the writer on the last segment and returned in the
		/// `XldbInfo`.
		/// </summary>
		private readonly Dictionary<string, string> _header;
		private string _deviceType;
		private string _serialNumber;
		private Version _firmwareVersion;
		private List<Resolution> _resolutions;
		private string _logIntervalText;
		private TimeSpan _logInterval;
		private float _k1;
		private float _k2;
		private float _k3;
		private string _k1Text;
		private string _k2Text;
		private string _k3Text;
		private DateTime _startDate;
		/// <summary>
		/// Set from `Kf0.Bfo.EndDate` on each `Import` call. A later segment (first = false) takes
		/// its start date from the value left here by the previous call.
		/// </summary>
		private DateTime _endDate;
		/// <summary>
		/// Start date of the first segment, used by `StoreRecord` as the lower bound of its date
		/// check.
		/// </summary>
		private DateTime _headerStartDate;
		private string _startText;
		/// <summary>
		/// Estimated number of records, used only as the denominator of the per-mille progress
		/// value.
		/// </summary>
		private long _expectedRecords;
		private long _processedRecords;
		private int _progress;
		private readonly IProgress<ProgressWithMessage> _progressReporter;
		private readonly string _progressMessage;
		private CancellationToken _cancellationToken;
		private bool _abortRequested;
		private string _firstRtaPrefix;
		/// <summary>
		/// RTA name prefixes such as "LAeq@", one per spectrum recorded in the RTA file. An empty
		/// cell in the RTA header row moves to the next prefix.
		/// </summary>
		private List<string> _rtaPrefixes;
		/// <summary>
		/// One entry per imported data column, in row order, with broadband columns first, then
		/// appended T3/T5/gliding entries, then NL and then RTA columns. An empty string means the
		/// column is not imported. Every branch of `CreateMids` adds exactly one entry per column,
		/// because `ReadRecord` maps cells to entries by position.
		/// </summary>
		private List<string> _columnMids;
		private MidsList _mids;
		/// <summary>
		/// True when the Mic Sensitivity text contains '.', false when the log uses ',' as decimal
		/// separator.
		/// </summary>
		private bool _decimalPoint;
		/// <summary>
		/// Invariant culture with its decimal separator set per log. It parses data values and the
		/// Start date.
		/// </summary>
		private readonly CultureInfo _culture;
		private string _rtaUnit;
		/// <summary>
		/// Microphone sensitivity in dB, used by `ConvertRtaValue` to turn V, dBV and dBu readings
		/// into sound levels.
		/// </summary>
		private double _micSensitivityDb;
		private bool _thirdOctave;
		private EventAccumulators _events;
		private readonly Dictionary<string, bool> _eventActive;
		/// <summary>
		/// Start of the interval being accumulated per resolution. `DateTime.MinValue` means no
		/// interval has been opened yet.
		/// </summary>
		private readonly Dictionary<Resolution, DateTime> _currentIntervalStart;
		private readonly Dictionary<Resolution, wFu> _intervalAccumulators;
		private readonly Dictionary<Resolution, DateTime> _firstDates;
		private readonly Dictionary<Resolution, DateTime> _lastDates;
		private readonly Dictionary<Resolution, int> _recordCounts;
		private string _segmentName;
		private SegmentAccumulators _segments;
		private static readonly List<string> IgnoredColumns;
		private bool _addedT3;
		private bool _addedT5;
		private int _addedGlidingCount;
		/// <summary>
		/// Gliding calculators keyed by the slot of their parent in the values list. `StoreRecord`
		/// feeds them and overwrites that slot with their output.
		/// </summary>
		private readonly Dictionary<int, tfj> _glidingCalculators;
		/// <summary>
		/// Look-ahead line. `ReadRecord` reads one line past an empty row to detect the end of the
		/// file, and keeps it here for the next call. An empty string here marks an unparseable or
		/// malformed row.
		/// </summary>
		private string _pendingLine;
		private DateTime _currentDate;
		/// <summary>
		/// Position of the current row within its second for 100 ms logs. It is counted from 1, and
		/// rows in the same second share one timestamp.
		/// </summary>
		private int _subSecondIndex;
		/// <summary>
		/// Current values, one slot per parent. Each record copies the previous list, so a column
		/// that is not read for a row, such as an empty RTA or NL line, keeps its last value.
		/// </summary>
		private List<float?> _values;
		private List<string> _startedEvents;
		private List<string> _endedEvents;
		private LogRecord _record;
		private List<LogRecord> _secondRecords;
		private List<LogRecord> _previousSecondRecords;
		private LogRecord _previousRecord;
		private DateTime _previousDate;
		/// <summary>
		/// Slot of the LAFT3eq parent in the values list, or -1 when no T3 column is imported.
		/// `_t5Index` works the same way.
		/// </summary>
		private int _t3Index;
		private float? _t3Max;
		private int _t3Count;
		private int _t3BufferSize;
		private LogRecord[] _t3Buffer;
		private int _t5Index;
		private float? _t5Max;
		private int _t5Count;
		private int _t5BufferSize;
		private LogRecord[] _t5Buffer;
		internal SlmLogImporter(cqQ writer, IProgress<ProgressWithMessage> progressReporter, string progressMessage, CancellationToken cancellationToken)
		{
			// The -1 indexes disable T3/T5 until `CreateMids` enables them. The culture is a clone
			// so that its decimal separator can be changed for this log only.
			_glidingCalculators = new Dictionary<int, tfj>();
			_t3Index = -1;
			_t5Index = -1;
			_culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			_writer = writer;
			_header = new Dictionary<string, string>();
			_eventActive = new Dictionary<string, bool>();
			// `ReadRecord` and `StoreRecord` index `_eventActive` by "Error", "Pause", "Overload",
			// the Evt_Key names and event columns, so these must all be keys of `Const.vuT`.
			foreach (string eventName in Const.vuT.Keys) {
				_eventActive[eventName] = false;
			}
			_currentIntervalStart = new Dictionary<Resolution, DateTime>();
			_intervalAccumulators = new Dictionary<Resolution, wFu>();
			_firstDates = new Dictionary<Resolution, DateTime>();
			_lastDates = new Dictionary<Resolution, DateTime>();
			_recordCounts = new Dictionary<Resolution, int>();
			_progressReporter = progressReporter;
			_progressMessage = progressMessage;
			_cancellationToken = cancellationToken;
			_abortRequested = false;
		}
		/// <summary>
		/// Imports one segment. Callers pass first = true on the first call, which builds mids and
		/// writer setup, and last = true on the final call, which writes the header and runs
		/// `Finish`. The three readers must be positioned at the start of their files. Returns the
		/// serial number and the header as converted by `rQp.CQ8`.
		/// </summary>
		internal XldbInfo Import(OID.SIm broadbandReader, OID.SIm rtaReader, OID.SIm nlReader, bool first, bool last, string segmentName)
		{
			_broadbandReader = broadbandReader;
			_rtaReader = rtaReader;
			_nlReader = nlReader;
			_segmentName = segmentName;
			string line;
			// Collects the broadband header. Only lines that begin with a tab are key/value lines,
			// and a repeated key keeps its last value. The loop stops on the first line whose
			// lower-case text contains "log results".
			while ((line = _broadbandReader.jZKb()) != null && !line.ToLowerInvariant().Contains("log results")) {
				if (line != string.Empty && line[0] == '\t') {
					string[] parts = line.Trim('\t').Split('\t');
					if (parts.Length >= 2) {
						_header[parts[0].Trim().TrimEnd(':')] = parts[1].Trim();
					}
				}
			}
			// A null line means the marker was never found.
			if (line == null) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
			}
			// The RTA header only adds keys that the broadband header lacks. Any exception in this
			// block, including the missing-marker exception thrown inside it, switches RTA off
			// instead of failing the import.
			if (_rtaReader != null) {
				try {
					while ((line = _rtaReader.jZKb()) != null && !line.ToLowerInvariant().Contains("log results")) {
						if (line != string.Empty && line[0] == '\t') {
							string[] parts = line.Trim().Split('\t');
							if (parts.Length >= 2) {
								string key = parts[0].Trim().TrimEnd(':');
								if (!_header.ContainsKey(key)) {
									_header[key] = parts[1].Trim();
								}
							}
						}
					}
					if (line == null) {
						throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
					}
					// When the marker ends the line, the next line lists the spectra. For example
					// "LAeq_dt\t\tLZeq_dt" gives ["LAeq@", "LZeq@"]: cells are trimmed and
					// deduplicated, "_dt" becomes '@', and the empty cell is removed.
					if (line.Trim().ToLowerInvariant().EndsWith("log results")) {
						line = _rtaReader.jZKb();
						_rtaPrefixes = line.TrimStart().Split('\t').Select(x => x.Trim()).Distinct().Select(x => x.Replace("_dt", '@'.ToString())).Where(x => !string.IsNullOrEmpty(x)).ToList();
						_firstRtaPrefix = _rtaPrefixes[0];
					}
					else {
						// Otherwise the single spectrum name follows the marker on the same line.
						// "... Log Results LAeq_dt" gives "LAeq@".
						_firstRtaPrefix = line.Substring(line.ToLowerInvariant().IndexOf("log results", StringComparison.InvariantCulture) + "log results".Length).Trim().Replace("_dt", string.Empty) + "@";
						_rtaPrefixes = new List<string> { _firstRtaPrefix };
					}
				}
				catch (Exception) {
					_rtaReader = null;
				}
			}
			// The NL file only needs its marker and the row after it. Any failure here switches NL
			// off.
			if (_nlReader != null) {
				try {
					while ((line = _nlReader.jZKb()) != null && !line.ToLowerInvariant().Contains("log results")) {}
					if (line == null) {
						throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
					}
					line = _nlReader.jZKb();
					_nlDeltaMissing = !line.Contains("NL_dPI");
				}
				catch (Exception) {
					_nlReader = null;
				}
			}
			// A header line whose first cell is blank produces an empty key. Its value continues
			// the Mic Sensitivity value, so it is appended there. Mic Sensitivity must exist at
			// this point, or the indexer throws `KeyNotFoundException`.
			if (_header.ContainsKey(string.Empty)) {
				_header["Mic Sensitivity"] = _header["Mic Sensitivity"] + " " + _header[string.Empty];
				_header.Remove(string.Empty);
			}
			// The log's decimal separator is inferred from the sensitivity text alone. It then
			// governs every data value and the Start date.
			_decimalPoint = _header["Mic Sensitivity"].Contains('.');
			_culture.NumberFormat.NumberDecimalSeparator = (_decimalPoint ? '.' : ',').ToString(CultureInfo.InvariantCulture);
			string[] sensitivityParts = _header["Mic Sensitivity"].Split(' ');
			if (sensitivityParts.Length < 2) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Mic Sensitivity"));
			}
			// Example: "50 mV/Pa" gives 50 × 0.001 × 2e-5 = 1e-6, and 20·log10 of that is -120 dB.
			// Unrecognised units use factor 1. The sensitivity is parsed with `_culture` before
			// the comma replacement below.
			double unitFactor = sensitivityParts[1] == "uV/Pa" ? 1e-6 : sensitivityParts[1] == "mV/Pa" ? 0.001 : 1d;
			_micSensitivityDb = 20d * Log10(float.Parse(sensitivityParts[0], _culture) * unitFactor * 2e-5);
			// In comma logs these values are rewritten with '.' so that the `InvariantCulture`
			// parses of Log-Interval and k1 to k3 below succeed. The original dictionary is copied
			// because the loop changes the header.
			if (!_decimalPoint) {
				foreach (KeyValuePair<string, string> entry in new Dictionary<string, string>(_header)) {
					switch (entry.Key) {
						case "Mic Sensitivity":
						case "Log-Interval":
						case "k1":
						case "k2":
						case "k3":
							_header[entry.Key] = entry.Value.Replace(',', '.');
							break;
					}
				}
			}
			if (!_header.ContainsKey("Device Info")) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Device Info"));
			}
			// Expected form "type, SNo. 12345, FW1.2": the type is the first part, the serial is
			// the second part from its sixth character ("12345"), and the version is the third
			// part with its FW and type-approval tags removed. A missing third part throws inside
			// the try and is reported as a Device Info error.
			string[] deviceInfo = _header["Device Info"].Split(',');
			if (deviceInfo.Length < 2) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"));
			}
			try {
				_deviceType = deviceInfo[0].Trim();
				_serialNumber = deviceInfo[1].Trim().Substring(5);
				_firmwareVersion = new Version(deviceInfo[2].Trim().Replace("FW", string.Empty).Replace(" Type Approved", string.Empty).Replace("-TA", string.Empty));
			}
			catch (Exception ex) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"), ex);
			}
			// The serial number must equal `Kf0.Bfo.mE7`; a mismatch is reported as a Device Info
			// parse error.
			if (_serialNumber != Kf0.Bfo.mE7) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"));
			}
			if (!_header.ContainsKey("Log-Interval")) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Log-Interval"));
			}
			try {
				_logIntervalText = _header["Log-Interval"];
				// "0.1 sec" is the only interval text not in `TimeSpan` form; other values such as
				// "00:00:01" go through `TimeSpan.Parse`. The resolution list is derived from the
				// interval by `Xjz.BmO`.
				_logInterval = _logIntervalText.Equals("0.1 sec") ? TimeSpan.FromMilliseconds(100) : TimeSpan.Parse(_logIntervalText, CultureInfo.InvariantCulture);
				_resolutions = Xjz.BmO(_logInterval);
			}
			catch (Exception ex) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Log-Interval"), ex);
			}
			if (!_header.ContainsKey("Timer mode")) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Timer mode"));
			}
			// In repeat timer mode a shorter Timer set replaces the log interval. For example,
			// Log-Interval 00:01:00 with Timer set 00:00:10 gives 10 s, and the resolutions are
			// derived again.
			if (_header["Timer mode"] == "repeat" && _header.ContainsKey("Timer set")) {
				try {
					TimeSpan timerSet = TimeSpan.Parse(_header["Timer set"], CultureInfo.InvariantCulture);
					if (timerSet < _logInterval) {
						_logInterval = timerSet;
						_resolutions = Xjz.BmO(_logInterval);
					}
				}
				catch (Exception ex) {
					throw new ArgumentException(string.Format("Error parsing {0}.", "Timer set"), ex);
				}
			}
			try {
				// Offsets are parsed after removing "dB", and k3 defaults to 0. The texts are kept
				// only from the first segment and are written back to the header after the last
				// one.
				_k1 = float.Parse(_header["k1"].Replace("dB", string.Empty), CultureInfo.InvariantCulture);
				_k2 = float.Parse(_header["k2"].Replace("dB", string.Empty), CultureInfo.InvariantCulture);
				_k3 = _header.ContainsKey("k3") ? float.Parse(_header["k3"].Replace("dB", string.Empty), CultureInfo.InvariantCulture) : 0f;
				if (first) {
					_k1Text = _header["k1"];
					_k2Text = _header["k2"];
					_k3Text = _header.ContainsKey("k3") ? _header["k3"] : "0.0 dB";
				}
			}
			catch (Exception ex) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Offset"), ex);
			}
			if (!_header.ContainsKey("Start")) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Start"));
			}
			try {
				// Only the first segment takes its start from the header. Later segments continue
				// at the end date left by the previous call, so records keep one continuous
				// timeline.
				_startDate = first ? DateTime.Parse(_header["Start"], _culture) : _endDate;
				if (first) {
					_startText = _header["Start"];
					_headerStartDate = DateTime.Parse(_startText);
				}
			}
			catch (Exception ex) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Start"), ex);
			}
			// The header Start must lie within 5 s of `Kf0.Bfo.StartDate`.
			if (Abs((DateTime.Parse(_header["Start"]) - DateTime.Parse(Kf0.Bfo.StartDate)).TotalSeconds) > 5) {
				throw new ArgumentException(string.Format("Error parsing {0}.", "Start"));
			}
			// The End value from `Kf0.Bfo.EndDate` replaces any End in the header.
			_header["End"] = Kf0.Bfo.EndDate;
			_endDate = DateTime.Parse(Kf0.Bfo.EndDate, CultureInfo.InvariantCulture);
			// Example: start 10:00:00, end 10:59:59 and 1 s interval give (3600 s) / 1 s = 3600
			// expected records. The added second makes the end inclusive. Fewer than 2 records are
			// rejected.
			_expectedRecords = (long)((_endDate.AddSeconds(1) - _startDate).TotalMilliseconds / _logInterval.TotalMilliseconds);
			if (_expectedRecords < 2) {
				throw new ArgumentException(DataExplorer.Properties.Resources.Error_MinimumMeasurementDuration);
			}
			_processedRecords = 0L;
			_progress = 0;
			_progressReporter.Report(new ProgressWithMessage(_progress, _progressMessage));
			// RTA import needs the Resolution key; the check comes after the progress report so
			// the dialog starts at zero.
			if (_rtaReader != null && !_header.ContainsKey("Resolution")) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Resolution"));
			}
			// The column header row follows the marker; its length is the reference length for
			// broadband data rows.
			string broadbandLine = _broadbandReader.jZKb();
			if (string.IsNullOrEmpty(broadbandLine)) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Broadband Headers"));
			}
			_broadbandLineLength = broadbandLine.Length;
			string rtaLine = string.Empty;
			if (_rtaReader != null) {
				rtaLine = _rtaReader.jZKb();
				if (string.IsNullOrEmpty(rtaLine)) {
					throw new ArgumentException(string.Format("{0} not found in Log file.", "RTA Headers"));
				}
				_rtaLineLength = rtaLine.Length;
			}
			string nlLine = string.Empty;
			if (_nlReader != null) {
				nlLine = _nlReader.jZKb();
				if (string.IsNullOrEmpty(nlLine)) {
					throw new ArgumentException(string.Format("{0} not found in Log file.", "NL Headers"));
				}
				_nlLineLength = nlLine.Length;
			}
			// Mids are built only once, on the first segment. `AddMathMids` needs the parents from
			// `CreateMids`, and the settings are applied after all mids exist, so the order of
			// these calls matters. An import with no parent at all is rejected.
			if (first) {
				_writer.jZxz();
				CreateMids(broadbandLine, rtaLine, nlLine);
				AddMathMids(broadbandLine);
				StatsRow stats = new StatsRow();
				AddStatMids(stats);
				ApplyMidSettings();
				if (_mids.Parents.Count == 0) {
					throw new ArgumentException("No data column can be imported from Log file.");
				}
				_writer.CZKZ(stats);
			}
			// The units row follows the header row in every file and is consumed here. For RTA it
			// also selects the conversion used by `ConvertRtaValue`.
			broadbandLine = _broadbandReader.jZKb();
			if (string.IsNullOrEmpty(broadbandLine)) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "Broadband Units"));
			}
			if (_rtaReader != null) {
				rtaLine = _rtaReader.jZKb();
				if (string.IsNullOrEmpty(rtaLine)) {
					throw new ArgumentException(string.Format("{0} not found in Log file.", "RTA Units"));
				}
				// Checks run from the most specific text: "[dBV]" and "[dBu]" are tested before
				// falling back to plain dB.
				if (rtaLine.Contains("[dBV]")) {
					_rtaUnit = "dBV";
				}
				else if (rtaLine.Contains("[V]")) {
					_rtaUnit = "V";
				}
				else if (rtaLine.Contains("[dBu]")) {
					_rtaUnit = "dBu";
				}
				else {
					_rtaUnit = "dB";
				}
				// The prefix names are recorded without their trailing '@', so "LAeq@, LZeq@" is
				// stored as "LAeq, LZeq".
				_header["Recorded RTA"] = string.Join(", ", _rtaPrefixes.Select(x => x.Substring(0, x.Length - 1)));
				_header["Recorded RTA Unit"] = _rtaUnit;
			}
			if (_nlReader != null) {
				nlLine = _nlReader.jZKb();
				if (string.IsNullOrEmpty(nlLine)) {
					throw new ArgumentException(string.Format("{0} not found in Log file.", "NL Units"));
				}
			}
			if (first) {
				_writer.TZx9();
				bool hasRta = _rtaReader != null;
				SpectralLayout spectralLayout = hasRta ? DataExplorer.Properties.Settings.Default.SpectralLayout : SpectralLayout.OverallBelow;
				// The RTA weighting is looked up from the prefix's second character, for example
				// 'A' in "LAeq@", and is -1 without RTA. The band layout is 36 for third-octave
				// spectra, 12 otherwise, and 1 without RTA.
				int rtaWeighting = string.IsNullOrEmpty(_firstRtaPrefix) ? -1 : Const.buK(_firstRtaPrefix[1]);
				RtaResolution rtaResolution = hasRta ? _thirdOctave ? RtaResolution._36_bands : RtaResolution._12_bands : RtaResolution._1_bands;
				_writer.OZx3(_deviceType, _serialNumber, _firmwareVersion, _logInterval, hasRta, spectralLayout, true, _k1, _k2, _k3, rQp.CQ8(_header), Kf0.Bfo.Data, DataExplorer.Properties.Settings.Default.YAuto, DataExplorer.Properties.Settings.Default.YManualMin, DataExplorer.Properties.Settings.Default.YManualMax, DataExplorer.Properties.Settings.Default.RtaAuto, DataExplorer.Properties.Settings.Default.RtaManualMin, DataExplorer.Properties.Settings.Default.RtaManualMax, false, false, 200d, null, false, 0, rtaWeighting, rtaResolution, FftPostWeighting.A, ToneAnalysisStandard.Iso20065, 1d, false, false, true, 0d, ResultDateTimeFormat.Iso, DataExplorer.Properties.Settings.Default.ChartsRatio);
				_writer.tZxV(new PropertiesRow(DataExplorer.Properties.Settings.Default.ReportTitleVisible, DataExplorer.Properties.Settings.Default.ReportTitle, DataExplorer.Properties.Settings.Default.StartEndDateVisible, DataExplorer.Properties.Settings.Default.ReportFirstPageCommentVisible, DataExplorer.Properties.Settings.Default.ReportFirstPageComment, DataExplorer.Properties.Settings.Default.ConfigurationVisible, DataExplorer.Properties.Settings.Default.ReportBodyCommentVisible, DataExplorer.Properties.Settings.Default.ReportBodyComment, DataExplorer.Properties.Settings.Default.ReportResultsVisible, DataExplorer.Properties.Settings.Default.ReportLastPageCommentVisible, DataExplorer.Properties.Settings.Default.ReportLastPageComment, DataExplorer.Properties.Settings.Default.LogoVisible, DataExplorer.Properties.Settings.Default.Logo, DataExplorer.Properties.Settings.Default.SignatureVisible, DataExplorer.Properties.Settings.Default.Signature, DataExplorer.Properties.Settings.Default.ReportImageVisible, DataExplorer.Properties.Settings.Default.ReportImage));
				_writer.YZKO(new PeriodSettings(DataExplorer.Properties.Settings.Default.PeriodDefinitions));
				_writer.vZKi(DataExplorer.Properties.Settings.Default.SplitNight);
				_writer.MZKv(DataExplorer.Properties.Settings.Default.RatingPenalties);
				_writer.uZKp(tqr.eqm(DataExplorer.Properties.Settings.Default.ImpulsePenalty, _mids), DataExplorer.Properties.Settings.Default.MarkersFeature);
				_writer.QZK4(DataExplorer.Properties.Settings.Default.RatingPeriods);
				_writer.TZxt();
				_writer.pZxn(DataExplorer.Properties.Settings.Default.MarkerTypes == null ? null : DataExplorer.Properties.Settings.Default.MarkerTypes.Select(x => x.ToMarkerTypeRow()).ToList());
				_writer.YZxY();
				List<string> childNames = _mids.Children.Select(mid => mid.Name).ToList();
				_writer.GZxl(childNames);
				_writer.bZxH(childNames);
				_writer.OZxh(childNames);
				_writer.rZK0(childNames);
				_writer.HZKS(DataExplorer.DAL.Audit.None);
				_writer.yZKX();
				_writer.sZK8(new CalculatedStatsRow());
				_writer.TZKx(new AutomaticMarkersOptions(_mids));
				_writer.MZKK(childNames);
				_writer.qZKP();
				// Only children flagged `CanBeRecalculated` get a values-on-dB row, built with the
				// RTA weighting above.
				foreach (MidRow mid in _mids.Children.Where(x => x.CanBeRecalculated)) {
					_writer.NZKA(new MidsValuesOnDbRow(mid, rtaWeighting));
				}
				// The event and segment accumulators are built once and shared by all segments.
				_events = new EventAccumulators(_mids.Children);
				_segments = new SegmentAccumulators();
				List<string> parentNames = _mids.Parents.Select(mid => mid.Name).ToList();
				// Each resolution starts with no open interval and zero written rows;
				// `StoreRecord` opens the first interval on the first record.
				foreach (Resolution resolution in _resolutions) {
					_writer.FZx7(Xjz.Mmi(resolution), parentNames);
					_currentIntervalStart[resolution] = DateTime.MinValue;
					_recordCounts[resolution] = 0;
				}
				// The values list starts as one null slot per parent. `ReadRecord` copies and
				// updates it per row, so it must have the same length as the parents list.
				_values = new List<float?>(new float?[parentNames.Count]);
				_writer.QZKG(DataExplorer.Properties.Settings.Default.ConstantLines);
			}
			// 100 ms logs are read in groups of one second; other intervals are read one row at a
			// time. Only the first segment reads a seed record or second, and later segments
			// continue from it.
			if (_logInterval.TotalMilliseconds == 100d) {
				if (first) {
					ReadFirstSecond();
				}
				ReadFastRecords();
			}
			else {
				if (first) {
					ReadFirstRecord();
				}
				ReadRecords();
			}
			// On the last segment, or after an abort, the header gets back the first segment's
			// offsets and start text before it is written and everything is flushed.
			if (last || _abortRequested) {
				_header["k1"] = _k1Text;
				_header["k2"] = _k2Text;
				_header["k3"] = _k3Text;
				_header["Start"] = _startText;
				_writer.MZx5(_header);
				Finish();
			}
			// After an abort, End becomes the date of the last raw record stored, and the planned
			// end is kept as "Unabridged End".
			if (_abortRequested) {
				_header["Unabridged End"] = _header["End"];
				_header["End"] = _lastDates[Resolution.Raw].ToString("yyyy-MM-dd, HH:mm:ss");
				_writer.MZx5(_header);
			}
			_progressReporter.Report(new ProgressWithMessage(1000, _progressMessage));
			return new XldbInfo(_serialNumber, rQp.CQ8(_header));
		}
		/// <summary>
		/// Builds the mids from the three header rows. Each imported column creates a parent "_dt"
		/// `MidRow` and its child, which takes the next order and a color six steps further. Each
		/// column also gets one `_columnMids` entry. T3/T5 buffers, gliding calculators, the NL and
		/// RTA offsets and `_thirdOctave` are set along the way.
		/// </summary>
		private void CreateMids(string broadbandHeader, string rtaHeader, string nlHeader)
		{
			_columnMids = new List<string>();
			_mids = new MidsList();
			// Log interval in seconds. Gliding and T3/T5 columns are only built for 1 s and 10 s
			// logs.
			double intervalSeconds = Xjz.lmK(_logInterval);
			int order = 0;
			int aNumber = 1;
			int cNumber = 1;
			List<GlidingInterval> aIntervals = new List<GlidingInterval>();
			List<GlidingInterval> cIntervals = new List<GlidingInterval>();
			int colorIndex = 0;
			int colorCount = ColorsSelector.MyColors.Count;
			List<string> columns = broadbandHeader.Trim().Split('\t').Select(column => column.Trim()).ToList();
			int prefixIndex;
			List<MidRow> rtaMids;
			// Broadband columns 0 to 2 are not data columns, so `_columnMids[index - 3]` belongs
			// to column index.
			for (int index = 3; index < columns.Count; index++) {
				string name = columns[index];
				// Exposure columns in `IgnoredColumns` are never imported; `AddMathMids` derives
				// #LAE from LAeq instead.
				if (IgnoredColumns.Contains(name)) {
					_columnMids.Add(string.Empty);
					continue;
				}
				// Event and Markers columns keep their name, so `ReadRecord` can recognise them.
				// They create no mid.
				if (Const.vuT.ContainsKey(name) || name == "Markers") {
					_columnMids.Add(name);
					continue;
				}
				int quoteIndex = name.IndexOf('\'');
				if (quoteIndex == -1) {
					quoteIndex = name.IndexOf('"');
				}
				// A name with a quote and no '%' is a gliding value. It is only imported when a
				// matching max column exists and the interval is 1 s or 10 s; otherwise it is
				// skipped.
				if (quoteIndex != -1 && !name.Contains("%")) {
					if (FindMaxColumn(name, columns) != -1 && !(intervalSeconds != 1 && intervalSeconds != 10)) {
						// The name is rewritten into gliding form with "max_dt" after the quote
						// and "_g" at position 4, and its k1/k2 ending is stripped. It is then
						// parsed into a `GlidingInterval`.
						name = name.Replace("max", string.Empty).Insert(quoteIndex + 1, "max_dt");
						if (!name.Contains("_g")) {
							name = name.Insert(4, "_g");
						}
						bool k1 = name.EndsWith("k1");
						bool k2 = name.EndsWith("k2");
						if (k1) {
							name = name.Substring(0, name.Length - 3);
						}
						if (k2) {
							name = name.Substring(0, name.Length - 3);
						}
						GlidingInterval interval = name.ToGlidingInterval();
						string intervalString = interval.ToIntervalString();
						// Names whose second character is 'A' and the others are numbered and
						// deduplicated separately. A repeated interval only sets the K1 (A group)
						// or K2 (other group) flag on the mids already made for it.
						if (name[1] == 'A') {
							if (aIntervals.Contains(interval)) {
								if (k1) {
									foreach (MidRow mid in _mids.All.Where(x => x.IsGliding && x.Father == intervalString && x.Name[1] == name[1]).ToList()) {
										mid.K1 = true;
									}
								}
								_columnMids.Add(string.Empty);
								continue;
							}
							aIntervals.Add(interval);
						}
						else {
							if (cIntervals.Contains(interval)) {
								if (k2) {
									foreach (MidRow mid in _mids.All.Where(x => x.IsGliding && x.Father == intervalString && x.Name[1] == name[1]).ToList()) {
										mid.K2 = true;
									}
								}
								_columnMids.Add(string.Empty);
								continue;
							}
							cIntervals.Add(interval);
						}
						// The interval text in the name is replaced by a running number per group,
						// so the name keeps matching saved settings when the user changes the
						// interval. A saved gliding interval for that name replaces the logged
						// one.
						name = name.Replace(intervalString, (name[1] == 'A' ? aNumber++ : cNumber++).ToString());
						SettingsMid[] bbMids = DataExplorer.Properties.Settings.Default.BbMids;
						SettingsMid settingsMid = bbMids?.FirstOrDefault(x => x.Name == name);
						if (settingsMid != null && settingsMid.IsGliding && settingsMid.GlidingInterval != 0) {
							interval = settingsMid.GlidingInterval;
							intervalString = interval.ToIntervalString();
						}
						// After the settings override, two columns can resolve to the same
						// interval; the second only adds its K1/K2 flags and is skipped.
						List<MidRow> existing = _mids.All.Where(x => x.IsGliding && x.Father == intervalString && x.Name[1] == name[1]).ToList();
						if (existing.Any()) {
							if (k1) {
								foreach (MidRow mid in existing) {
									mid.K1 = true;
								}
							}
							if (k2) {
								foreach (MidRow mid in existing) {
									mid.K2 = true;
								}
							}
							_columnMids.Add(string.Empty);
							continue;
						}
						_columnMids.Add(name);
						// The order advances by two per pair, so order / 2 counts the pairs before
						// this one. That count is the key under which `StoreRecord` finds this
						// parent's slot in the values list. The second argument is true only for 1
						// s logs.
						_glidingCalculators[order / 2] = new tfj(interval, intervalSeconds == 1);
						_mids.Add(new MidRow(name, intervalString, true, colorIndex % colorCount, false, order++, k1, k2, false));
						string childName = name.Replace("_dt", string.Empty);
						_mids.Add(new MidRow(childName, intervalString, false, (colorIndex++ + 6) % colorCount, true, order++, k1, k2, false));
						continue;
					}
					_columnMids.Add(string.Empty);
					continue;
				}
				// These two impulse columns carry no "_dt" in the log, so they get it here to be
				// handled like other "_dt" columns.
				if (name == "ImpOnset" || name == "ImpLvlDif") {
					name += "_dt";
				}
				if (name.Contains("_dt")) {
					// A duplicate "_dt" column is skipped, so the first occurrence feeds the mid.
					if (_columnMids.Contains(name)) {
						_columnMids.Add(string.Empty);
						continue;
					}
					// A plain "_dt" column maps directly to its parent. The mid pair is made only
					// once, because a corrected column may already have created it.
					if (!name.EndsWith("k1") && !name.EndsWith("k2") && !name.EndsWith("k3")) {
						_columnMids.Add(name);
						if (!_mids.AllDictionary.ContainsKey(name)) {
							string childName = name.Replace("_dt", string.Empty);
							_mids.Add(new MidRow(name, null, true, colorIndex % colorCount, false, order++, false, false, false));
							_mids.Add(new MidRow(childName, name, false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
						}
						continue;
					}
					// For corrected columns such as "LAeq_dt+k1", the last three characters are
					// removed to give the parent "LAeq_dt" and the child "LAeq". The column is
					// only read when the uncorrected column is absent; `ReadRecord` then subtracts
					// the offset. If the pair exists already, its K flags are set instead.
					string parentName = name.Substring(0, name.Length - 3);
					string childName2 = parentName.Replace("_dt", string.Empty);
					bool hasK1 = name.EndsWith("k1");
					bool hasK2 = name.EndsWith("k2");
					bool hasK3 = name.EndsWith("k3");
					_columnMids.Add(columns.Contains(parentName) ? string.Empty : name);
					if (_mids.AllDictionary.ContainsKey(parentName)) {
						_mids.AllDictionary[parentName].K1 = hasK1;
						_mids.AllDictionary[parentName].K2 = hasK2;
						_mids.AllDictionary[parentName].K3 = hasK3;
						_mids.AllDictionary[childName2].K1 = hasK1;
						_mids.AllDictionary[childName2].K2 = hasK2;
						_mids.AllDictionary[childName2].K3 = hasK3;
					}
					else {
						_mids.Add(new MidRow(parentName, null, true, colorIndex % colorCount, false, order++, hasK1, hasK2, hasK3));
						_mids.Add(new MidRow(childName2, parentName, false, (colorIndex++ + 6) % colorCount, true, order++, hasK1, hasK2, hasK3));
					}
					continue;
				}
				// `Const.PuL` columns become LAFT3eq or LAFT5eq and need LAFmax_dt, because
				// `ReadRecord` copies that value into them before the block maxima are applied.
				if (Const.PuL.Contains(name)) {
					if (!columns.Contains("LAFmax_dt")) {
						_columnMids.Add(string.Empty);
						continue;
					}
					if (name.Contains("3")) {
						if (_columnMids.Contains("LAFT3eq_dt")) {
							_columnMids.Add(string.Empty);
							continue;
						}
						if (intervalSeconds == 1 || intervalSeconds == 10) {
							// The buffer holds 30 s of records: 30 at 1 s and 3 at 10 s. `ApplyT3`
							// fills it until a block closes.
							_t3BufferSize = 30 / (int)intervalSeconds;
							_t3Buffer = new LogRecord[_t3BufferSize];
						}
						else {
							_columnMids.Add(string.Empty);
							continue;
						}
						// The position of this pair, found the same way as for gliding parents, is
						// the values slot that `ApplyT3` overwrites with the block maximum.
						_t3Index = order / 2;
						_columnMids.Add("LAFT3eq_dt");
						_mids.Add(new MidRow("LAFT3eq_dt", null, true, colorIndex % colorCount, false, order++, false, false, false));
						_mids.Add(new MidRow("LAFT3eq", "LAFT3eq_dt", false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
						continue;
					}
					if (name.Contains("5")) {
						if (_columnMids.Contains("LAFT5eq_dt")) {
							_columnMids.Add(string.Empty);
							continue;
						}
						if (intervalSeconds == 1 || intervalSeconds == 10) {
							_t5BufferSize = 50 / (int)intervalSeconds;
							_t5Buffer = new LogRecord[_t5BufferSize];
						}
						else {
							_columnMids.Add(string.Empty);
							continue;
						}
						_t5Index = order / 2;
						_columnMids.Add("LAFT5eq_dt");
						_mids.Add(new MidRow("LAFT5eq_dt", null, true, colorIndex % colorCount, false, order++, false, false, false));
						_mids.Add(new MidRow("LAFT5eq", "LAFT5eq_dt", false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
						continue;
					}
				}
				_columnMids.Add(string.Empty);
			}
			// If the setting is on and LAFmax_dt exists, T3 and T5 are added even without a column
			// for them. These entries go after the broadband columns, so `ReadRecord` raises its
			// column count by `_addedT3`, `_addedT5` and `_addedGlidingCount` to visit them. They
			// have no cell of their own in the row.
			if (DataExplorer.Properties.Settings.Default.AddTmpAtImportWhenLAFmax && columns.Contains("LAFmax_dt")) {
				if (_t3Index == -1 && (intervalSeconds == 1 || intervalSeconds == 10)) {
					_t3BufferSize = 30 / (int)intervalSeconds;
					_t3Buffer = new LogRecord[_t3BufferSize];
					_t3Index = order / 2;
					_columnMids.Add("LAFT3eq_dt");
					_mids.Add(new MidRow("LAFT3eq_dt", null, true, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow("LAFT3eq", "LAFT3eq_dt", false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
					_addedT3 = true;
				}
				if (_t5Index == -1 && (intervalSeconds == 1 || intervalSeconds == 10)) {
					_t5BufferSize = 50 / (int)intervalSeconds;
					_t5Buffer = new LogRecord[_t5BufferSize];
					_t5Index = order / 2;
					_columnMids.Add("LAFT5eq_dt");
					_mids.Add(new MidRow("LAFT5eq_dt", null, true, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow("LAFT5eq", "LAFT5eq_dt", false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
					_addedT5 = true;
				}
			}
			// Saved "_dt" gliding mids with a non-zero interval are also added when the log has
			// their max column but no gliding column. Each one adds an appended `_columnMids`
			// entry that is counted in `_addedGlidingCount`.
			if (DataExplorer.Properties.Settings.Default.BbMids != null && (intervalSeconds == 1 || intervalSeconds == 10) && DataExplorer.Properties.Settings.Default.BbMids.Any(x => x.IsGliding && x.GlidingInterval != 0)) {
				foreach (SettingsMid settingsMid in DataExplorer.Properties.Settings.Default.BbMids.Where(x => x.Dt && x.IsGliding && x.GlidingInterval != 0)) {
					if (FindMaxColumn(settingsMid.Name, columns) != -1 && !_mids.All.Any(x => x.Name == settingsMid.Name)) {
						string intervalString = settingsMid.GlidingInterval.ToIntervalString();
						_columnMids.Add(settingsMid.Name);
						_glidingCalculators[order / 2] = new tfj(settingsMid.GlidingInterval, intervalSeconds == 1);
						_mids.Add(new MidRow(settingsMid.Name, intervalString, true, colorIndex % colorCount, false, order++, false, false, false));
						string childName = settingsMid.Name.Replace("_dt", string.Empty);
						_mids.Add(new MidRow(childName, intervalString, false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
						_addedGlidingCount++;
					}
				}
			}
			// NL columns come after all broadband and appended entries. Cells 4, 8, …, 32 head
			// eight groups of four (Lp, dPI, Az, El), so the NL header row needs at least 33
			// cells.
			if (nlHeader != string.Empty) {
				_nlColumnOffset = _columnMids.Count;
				columns = nlHeader.Trim().Split('\t').Select(column => column.Trim()).ToList();
				for (int index = 4; index < 36; index += 4) {
					// A BroadBand group gets no suffix; any other group is named by its header
					// cell, for example "NL_Lp@" plus that text.
					string suffix = columns[index].Contains("BroadBand") ? string.Empty : "@" + columns[index];
					string childName = "NL_Lp" + suffix;
					string parentName = childName + "_dt";
					_columnMids.Add(parentName);
					_mids.Add(new MidRow(parentName, null, false, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorCount, false, order++, false, false, false));
					childName = "NL_dPI" + suffix;
					parentName = childName + "_dt";
					_columnMids.Add(parentName);
					_mids.Add(new MidRow(parentName, null, false, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorCount, false, order++, false, false, false));
					childName = "NL_Az" + suffix;
					parentName = childName + "_dt";
					_columnMids.Add(parentName);
					_mids.Add(new MidRow(parentName, null, false, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorCount, false, order++, false, false, false));
					// The sin and cos pairs of the azimuth have no `_columnMids` entry. They are
					// added right after the NL_Az pair, which is the layout `ReadRecord` relies on
					// when it writes parentIndex + 1 and + 2.
					string trigChildName = childName.Replace("NL_Az", "NL_Az_sin");
					string trigParentName = parentName.Replace("NL_Az", "NL_Az_sin");
					_mids.Add(new MidRow(trigParentName, null, false, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow(trigChildName, trigParentName, false, (colorIndex++ + 6) % colorCount, false, order++, false, false, false));
					trigChildName = childName.Replace("NL_Az", "NL_Az_cos");
					trigParentName = parentName.Replace("NL_Az", "NL_Az_cos");
					_mids.Add(new MidRow(trigParentName, null, true, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow(trigChildName, trigParentName, false, (colorIndex++ + 6) % colorCount, true, order++, false, false, false));
					childName = "NL_El" + suffix;
					parentName = childName + "_dt";
					_columnMids.Add(parentName);
					_mids.Add(new MidRow(parentName, null, false, colorIndex % colorCount, false, order++, false, false, false));
					_mids.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorCount, false, order++, false, false, false));
				}
			}
			// Without RTA the mid list is complete here.
			if (rtaHeader == string.Empty) {
				return;
			}
			_rtaColumnOffset = _columnMids.Count;
			columns = rtaHeader.Trim().Split('\t').Select(column => column.Trim()).ToList();
			prefixIndex = 0;
			for (int index = 4; index < columns.Count; index++) {
				if (columns[index] == string.Empty) {
					prefixIndex++;
					_columnMids.Add(string.Empty);
					continue;
				}
				string childName = _rtaPrefixes[prefixIndex] + columns[index].Replace(',', '.');
				string parentName = childName + "_dt";
				_columnMids.Add(parentName);
				_mids.Add(new MidRow(parentName, null, false, colorIndex % colorCount, false, order++, false, false, false));
				_mids.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorCount, false, order++, false, false, false));
			}
			rtaMids = _mids.Parents.Where(x => x.Type == MidType.RTA).ToList();
			// Example: two spectra with 72 RTA parents give 72 / 2 = 36, so the spectra are
			// treated as third-octave. Any other count per spectrum is treated as octave.
			_thirdOctave = rtaMids.Count != 0 && rtaMids.Count / _rtaPrefixes.Count == 36;
			// Octave mids are added for the RTA mids whose frequency `Const.Frequencies` maps to
			// itself. They are named by inserting "Oct" after '@' and keep the source mid's
			// father. `ReadRecord` fills each one from three neighbouring third-octave bands.
			if (DataExplorer.Properties.Settings.Default.AddOneOctaveAtImport && _thirdOctave) {
				foreach (MidRow mid in _mids.All.Where(x => x.Type == MidType.RTA).ToList()) {
					if (mid.Frequency == Const.Frequencies[mid.Frequency]) {
						_mids.Add(new MidRow(mid.Name.Replace("@", "@Oct"), mid.Father, false, mid.Color, false, order++, false, false, false));
					}
				}
			}
		}
		/// <summary>
		/// Builds the max column name from the first four characters of name plus "_dt". For a name
		/// beginning "LAxy" it looks for "LAxy_dt", then for the corrected form "LAxy_dt+k1", where
		/// k1 is used when the second character is 'A' and k2 otherwise. Returns the list index of
		/// the column, or -1. The name must have at least four characters.
		/// </summary>
		private static int FindMaxColumn(string name, List<string> columns)
		{
			string maxColumn = name.Substring(0, 4) + "_dt";
			if (columns.Contains(maxColumn)) {
				return columns.IndexOf(maxColumn);
			}
			string correctedColumn = string.Format("{0}+{1}", maxColumn, maxColumn[1] == 'A' ? "k1" : "k2");
			if (!columns.Contains(correctedColumn)) {
				return -1;
			}
			return columns.IndexOf(correctedColumn);
		}
		/// <summary>
		/// Adds derived "#" mids after all imported ones, with their order taken from the current
		/// count. Difference pairs are added only when both operands were imported; their Father
		/// holds the formula. Where the log itself had the difference column, its Result flag is
		/// set.
		/// </summary>
		private void AddMathMids(string header)
		{
			List<string> columns = header.Trim().Split('\t').Select(column => column.Trim()).ToList();
			if (_mids.Parents.Any(x => x.Name == "LAeq_dt")) {
				if (_mids.Parents.Any(x => x.Name == "LAFT5eq_dt")) {
					_mids.Add(new MidRow("#LAFT5eq_dt-LAeq_dt", "LAFT5eq_dt-LAeq_dt", columns.Contains("LAFT5eq-LAeq"), 3, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#LAFT5eq-LAeq", "LAFT5eq-LAeq", false, 9, columns.Contains("LAFT5eq-LAeq"), _mids.All.Count, false, false, false));
				}
				if (_mids.Parents.Any(x => x.Name == "LAIeq_dt")) {
					_mids.Add(new MidRow("#LAIeq_dt-LAeq_dt", "LAIeq_dt-LAeq_dt", columns.Contains("LAIeq-LAeq"), 4, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#LAIeq-LAeq", "LAIeq-LAeq", false, 10, columns.Contains("LAIeq-LAeq"), _mids.All.Count, false, false, false));
				}
				if (_mids.Parents.Any(x => x.Name == "LCeq_dt")) {
					_mids.Add(new MidRow("#LCeq_dt-LAeq_dt", "LCeq_dt-LAeq_dt", columns.Contains("LCeq-LAeq"), 5, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#LCeq-LAeq", "LCeq-LAeq", false, 11, columns.Contains("LCeq-LAeq"), _mids.All.Count, false, false, false));
				}
				if (_mids.Parents.Any(x => x.Name == "LAFmax_dt")) {
					_mids.Add(new MidRow("#LAFmax_dt-LAeq_dt", "LAFmax_dt-LAeq_dt", false, 6, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#LAFmax-LAeq", "LAFmax-LAeq", false, 12, false, _mids.All.Count, false, false, false));
				}
			}
			if (_mids.Parents.Any(x => x.Name == "LAImax_dt")) {
				if (_mids.Parents.Any(x => x.Name == "LAFmax_dt")) {
					_mids.Add(new MidRow("#LAImax_dt-LAFmax_dt", "LAImax_dt-LAFmax_dt", false, 7, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#LAImax-LAFmax", "LAImax-LAFmax", false, 13, false, _mids.All.Count, false, false, false));
				}
				if (_mids.Parents.Any(x => x.Name == "LASmax_dt")) {
					_mids.Add(new MidRow("#LAImax_dt-LASmax_dt", "LAImax_dt-LASmax_dt", false, 8, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#LAImax-LASmax", "LAImax-LASmax", false, 14, false, _mids.All.Count, false, false, false));
				}
			}
			if (_mids.Parents.Any(x => x.Name == "ImpPen_max_dt")) {
				_mids.Add(new MidRow("#ImpPen_max_dt", "ImpPen_max_dt", true, 1, false, _mids.All.Count, false, false, false));
				_mids.Add(new MidRow("#ImpPen_max", "ImpPen_max", false, 7, true, _mids.All.Count, false, false, false));
			}
			if (_mids.Parents.Any(x => x.Name == "ImpOnset_dt")) {
				if (_mids.Parents.Any(x => x.Name == "ImpLvlDif_dt")) {
					_mids.Add(new MidRow("#ImpOnset", "ImpOnset", false, 41, false, _mids.All.Count, false, false, false));
					_mids.Add(new MidRow("#ImpLvlDif", "ImpLvlDif", false, 41, false, _mids.All.Count, false, false, false));
				}
			}
			if (_mids.Parents.Any(x => x.Name == "LAeq_dt")) {
				_mids.Add(new MidRow("#LAE", "LAeq", false, 41, columns.Contains("LAE_dt"), _mids.All.Count, false, false, false));
			}
			// Band sums need the RTA prefixes, so they are skipped without RTA.
			if (_rtaReader == null) {
				return;
			}
			for (int index = 0; index < _rtaPrefixes.Count; index++) {
				// Color positions swap spectra 1 and 2. For example, index 1 uses position 2 and
				// base color 6 × 3 modulo the palette size, and the three sums take that color and
				// the next two.
				int position = index == 2 ? 1 : index == 1 ? 2 : index;
				int color = 6 * (position + 1) % ColorsSelector.MyColors.Count;
				string prefix = _rtaPrefixes[index];
				// Sum 1 covers low bands, sum 2 mid bands and sum 3 the whole range. The limits
				// follow the band layout: 12.5 to 80 Hz for third-octave spectra and 16 to 63 Hz
				// for octave spectra in sum 1.
				AddBandSumMid(prefix, 1, _thirdOctave ? 12.5 : 16, _thirdOctave ? 80 : 63, color);
				AddBandSumMid(prefix, 2, _thirdOctave ? 50 : 63, 250, color + 1);
				AddBandSumMid(prefix, 3, _thirdOctave ? 6.3 : 8, _thirdOctave ? 20000 : 16000, color + 2);
			}
			if (DataExplorer.Properties.Settings.Default.AddOneOctaveAtImport && _thirdOctave) {
				for (int index = 0; index < _rtaPrefixes.Count; index++) {
					int position = index == 2 ? 1 : index == 1 ? 2 : index;
					int color = 6 * (position + 1) % ColorsSelector.MyColors.Count;
					string prefix = _rtaPrefixes[index] + "Oct";
					AddBandSumMid(prefix, 1, 16, 63, color);
					AddBandSumMid(prefix, 2, 63, 250, color + 1);
					AddBandSumMid(prefix, 3, 8, 16000, color + 2);
				}
			}
		}
		/// <summary>
		/// Adds a parent/child pair such as "#LAeq@Σ1_dt" with formula "12.5_dt..80.0_dt" and
		/// "#LAeq@Σ1" with "12.5..80.0". Frequencies are formatted with one decimal in the
		/// invariant culture. The child color is six above the parent color.
		/// </summary>
		private void AddBandSumMid(string prefix, int number, double fromFrequency, double toFrequency, int color)
		{
			string name = "#" + prefix + "Σ" + number.ToString();
			string parentFormula = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", fromFrequency, toFrequency, "..", "_dt");
			_mids.Add(new MidRow(name + "_dt", parentFormula, false, color, false, _mids.All.Count, false, false, false));
			string formula = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", fromFrequency, toFrequency, "..");
			_mids.Add(new MidRow(name, formula, false, color + 6, false, _mids.All.Count, false, false, false));
		}
		/// <summary>
		/// Adds seven "%Stat" mids. Each one's Father is the matching statistic level in ascending
		/// order, formatted "0.0", or null when `stats.Ln` has fewer levels.
		/// </summary>
		private void AddStatMids(StatsRow stats)
		{
			float[] levels = stats.Ln.OrderBy(x => x).ToArray();
			for (int index = 0; index < 7; index++) {
				string level = index < levels.Length ? levels[index].ToString("0.0", CultureInfo.InvariantCulture) : null;
				_mids.Add(new MidRow("%Stat" + (index + 1).ToString(), level, true, 12 + index, true, _mids.All.Count, false, false, false));
			}
		}
		/// <summary>
		/// Copies Visible, Result and Color from each saved settings list onto the mids it matches
		/// by name. Names must be unique within a list, because `ToDictionary` throws on duplicate
		/// keys.
		/// </summary>
		private void ApplyMidSettings()
		{
			if (DataExplorer.Properties.Settings.Default.BbMids != null) {
				Dictionary<string, SettingsMid> bbSettings = DataExplorer.Properties.Settings.Default.BbMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.BbNotMath)) {
					if (bbSettings.ContainsKey(mid.Name)) {
						SettingsMid setting = bbSettings[mid.Name];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.RtaMids != null) {
				Dictionary<string, SettingsMid> rtaSettings = DataExplorer.Properties.Settings.Default.RtaMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.RtaNotMath && x.Roc() == pFU.Eq)) {
					// RTA settings are keyed by statistic and band, with the spectrum letter and
					// "Oct" dropped. For example, "LAeq@Oct63" matches the key "Leq@63", so octave
					// mids share the third-octave settings.
					string key = string.Format("L{0}{1}", "eq", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
					if (rtaSettings.ContainsKey(key)) {
						SettingsMid setting = rtaSettings[key];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.RtaMinMids != null) {
				Dictionary<string, SettingsMid> rtaMinSettings = DataExplorer.Properties.Settings.Default.RtaMinMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.RtaNotMath && x.Roc() == pFU.Min)) {
					string key = string.Format("L{0}{1}", "min", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
					if (rtaMinSettings.ContainsKey(key)) {
						SettingsMid setting = rtaMinSettings[key];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.RtaMaxMids != null) {
				Dictionary<string, SettingsMid> rtaMaxSettings = DataExplorer.Properties.Settings.Default.RtaMaxMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.RtaNotMath && x.Roc() == pFU.Max)) {
					string key = string.Format("L{0}{1}", "max", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
					if (rtaMaxSettings.ContainsKey(key)) {
						SettingsMid setting = rtaMaxSettings[key];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.RtaInstMids != null) {
				Dictionary<string, SettingsMid> rtaInstSettings = DataExplorer.Properties.Settings.Default.RtaInstMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.RtaNotMath && x.Roc() == pFU.Inst)) {
					string key = string.Format("L{0}{1}", "inst", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
					if (rtaInstSettings.ContainsKey(key)) {
						SettingsMid setting = rtaInstSettings[key];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.MathBbMids != null) {
				Dictionary<string, SettingsMid> mathBbSettings = DataExplorer.Properties.Settings.Default.MathBbMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.BbMath)) {
					if (mathBbSettings.ContainsKey(mid.Name)) {
						SettingsMid setting = mathBbSettings[mid.Name];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.MathRtaMids != null) {
				Dictionary<string, SettingsMid> mathRtaSettings = DataExplorer.Properties.Settings.Default.MathRtaMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All.Where(x => x.RtaMath)) {
					// Math RTA names lose their first three characters: "#LAeq@OctΣ1" becomes
					// "eq@OctΣ1" and then the key "#Leq@Σ1".
					string key = "#L" + mid.Name.Substring(3).Replace("Oct", string.Empty);
					if (mathRtaSettings.ContainsKey(key)) {
						SettingsMid setting = mathRtaSettings[key];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
						// Saved band limits apply as they stand for third-octave band sums; other
						// band sums map them through `Const.Frequencies`. The formula items are
						// then rebuilt from the new limits.
						mid.FromFrequency = _thirdOctave && !mid.OneOctave ? setting.FromFrequency : Const.Frequencies[setting.FromFrequency];
						mid.ToFrequency = _thirdOctave && !mid.OneOctave ? setting.ToFrequency : Const.Frequencies[setting.ToFrequency];
						mid.UpdateFormulaItems(_mids);
					}
				}
			}
			// Stat and NL settings are matched against every mid by exact name.
			if (DataExplorer.Properties.Settings.Default.StatMids != null) {
				Dictionary<string, SettingsMid> statSettings = DataExplorer.Properties.Settings.Default.StatMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All) {
					if (statSettings.ContainsKey(mid.Name)) {
						SettingsMid setting = statSettings[mid.Name];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
			if (DataExplorer.Properties.Settings.Default.NlMids != null) {
				Dictionary<string, SettingsMid> nlSettings = DataExplorer.Properties.Settings.Default.NlMids.ToDictionary(settingsMid => settingsMid.Name);
				foreach (MidRow mid in _mids.All) {
					if (nlSettings.ContainsKey(mid.Name)) {
						SettingsMid setting = nlSettings[mid.Name];
						mid.Visible = setting.Visible;
						mid.Result = setting.Result;
						mid.Color = setting.Color;
					}
				}
			}
		}
		/// <summary>
		/// Can be called while `Import` runs. The read loops stop before their next record, and
		/// `Import` then finishes with the data read so far.
		/// </summary>
		public void Abort()
		{
			_abortRequested = true;
		}
		/// <summary>
		/// Blank cells and the log's placeholder ("-.-" or "-,-" depending on the separator) give
		/// null. Other text must parse in the log culture, or a `FormatException` escapes.
		/// </summary>
		private float? ParseValue(string text)
		{
			text = text.Trim();
			if (string.IsNullOrEmpty(text) || text == (_decimalPoint ? "-.-" : "-,-")) {
				return null;
			}
			return float.Parse(text, _culture);
		}
		/// <summary>
		/// Returns the next combined record from the broadband, NL and RTA files, or null at the
		/// end of the broadband file. An empty or malformed broadband row becomes a record that
		/// carries the previous values forward and marks an Error event.
		/// </summary>
		private LogRecord ReadRecord()
		{
			string line;
			// A look-ahead line is used before the reader is asked again.
			if (_pendingLine == null) {
				line = _broadbandReader.jZKb();
				if (line != null && line.Length != _broadbandLineLength) {
					line = string.Empty;
				}
			}
			else {
				line = _pendingLine;
				_pendingLine = null;
			}
			if (line == null) {
				return null;
			}
			if (line != string.Empty) {
				string[] columns = line.TrimStart().Split('\t');
				// Columns 0 and 1 hold date and time. A row whose date does not parse is handled
				// as an empty row by placing an empty look-ahead and reading again.
				if (!DateTime.TryParse(columns[0].Trim() + " " + columns[1].Trim(), _culture, DateTimeStyles.None, out DateTime date)) {
					_pendingLine = string.Empty;
					return ReadRecord();
				}
				// Rows with the same timestamp are counted 1, 2, 3, … within their second.
				_subSecondIndex = date == _currentDate ? _subSecondIndex + 1 : 1;
				_currentDate = date;
				// The copy keeps the previous record's values intact, because records keep
				// references to their lists.
				_values = new List<float?>(_values);
				_startedEvents = new List<string>();
				_endedEvents = new List<string>();
				int columnCount = columns.Length + (_addedT3 ? 1 : 0) + (_addedT5 ? 1 : 0) + _addedGlidingCount;
				for (int column = 3; column < columnCount; column++) {
					string midName = _columnMids[column - 3];
					if (string.IsNullOrEmpty(midName)) {
						continue;
					}
					if (midName.Contains("Evt_") || midName == "Pause" || midName == "Overload") {
						// Event columns only record transitions: a non-empty cell starts an event
						// that is not active, and an empty cell ends an active one.
						if (columns[column].Trim() != string.Empty && !_eventActive[midName]) {
							_startedEvents.Add(midName);
							_eventActive[midName] = true;
						}
						else if (columns[column].Trim() == string.Empty && _eventActive[midName]) {
							_endedEvents.Add(midName);
							_eventActive[midName] = false;
						}
						continue;
					}
					// The Markers cell holds one character per key 1 to 4: '1' starts Evt_KeyN,
					// '-' ends it, and any other character keeps its state. The cell must have at
					// least four characters.
					if (midName == "Markers") {
						string markers = columns[column].Trim();
						for (int key = 0; key < 4; key++) {
							string eventName = "Evt_Key" + (key + 1).ToString();
							if (markers[key] == '1' && !_eventActive[eventName]) {
								_startedEvents.Add(eventName);
								_eventActive[eventName] = true;
							}
							else if (markers[key] == '-' && _eventActive[eventName]) {
								_endedEvents.Add(eventName);
								_eventActive[eventName] = false;
							}
						}
						continue;
					}
					if (Const.PuL.Contains(midName)) {
						// T3/T5 parents start from the LAFmax_dt cell; `_columnMids` positions are
						// three less than cell positions, hence + 3. `ApplyT3` and `ApplyT5` later
						// overwrite the value with the block maximum.
						_values[_mids.GetParentIndex(midName)] = ParseValue(columns[_columnMids.IndexOf("LAFmax_dt") + 3]);
						continue;
					}
					if (midName.Contains("_g")) {
						// Gliding parents read their max column, found in `_columnMids`. That
						// value is only the input of the gliding calculator in `StoreRecord`.
						_values[_mids.GetParentIndex(midName)] = ParseValue(columns[FindMaxColumn(midName, _columnMids) + 3]);
						continue;
					}
					float? value = ParseValue(columns[column]);
					if (midName.EndsWith("k1")) {
						// Corrected columns are stored without their offset. For example,
						// "LAeq_dt+k1" reading 65.0 with k1 = 2.0 stores 63.0 in the LAeq_dt slot.
						_values[_mids.GetParentIndex(midName.Substring(0, midName.Length - 3))] = value - _k1;
						continue;
					}
					if (midName.EndsWith("k2")) {
						_values[_mids.GetParentIndex(midName.Substring(0, midName.Length - 3))] = value - _k2;
						continue;
					}
					if (midName.EndsWith("k3")) {
						_values[_mids.GetParentIndex(midName.Substring(0, midName.Length - 3))] = value - _k3;
						continue;
					}
					_values[_mids.GetParentIndex(midName)] = value;
				}
				// Any good broadband row ends a running Error.
				if (_eventActive["Error"]) {
					_endedEvents.Add("Error");
					_eventActive["Error"] = false;
				}
			}
			else {
				// After an empty row the next line is read ahead. If the file ends there, the
				// empty row at the end is dropped instead of being stored as an Error record.
				_pendingLine = _broadbandReader.jZKb();
				if (_pendingLine != null && _pendingLine.Length != _broadbandLineLength) {
					_pendingLine = string.Empty;
				}
				if (_pendingLine == null) {
					return null;
				}
				// An empty row still advances time: by one interval for slow logs, or in 100 ms
				// logs by one sub-second step, moving to the next second after ten rows.
				if (_logInterval.TotalMilliseconds > 100) {
					_currentDate = _currentDate.Add(_logInterval);
				}
				else if (_subSecondIndex < 10) {
					_subSecondIndex++;
				}
				else {
					_currentDate = _currentDate.AddSeconds(1);
					_subSecondIndex = 1;
				}
				_values = new List<float?>(_values);
				_startedEvents = new List<string>();
				_endedEvents = new List<string>();
				if (!_eventActive["Error"]) {
					_startedEvents.Add("Error");
					_eventActive["Error"] = true;
				}
			}
			// One NL row is consumed per broadband row, which keeps the files aligned.
			if (_nlReader != null) {
				string nlLine = _nlReader.jZKb();
				if (nlLine != null && nlLine.Length != _nlLineLength) {
					nlLine = string.Empty;
				}
				// A missing NL row makes sure Error is active. If this record had just ended
				// Error, the end is withdrawn, so Error continues without a stop and start in the
				// same record.
				if (string.IsNullOrEmpty(nlLine)) {
					if (!_eventActive["Error"]) {
						if (_endedEvents.Contains("Error")) {
							_endedEvents.Remove("Error");
						}
						else {
							_startedEvents.Add("Error");
						}
						_eventActive["Error"] = true;
					}
				}
				else {
					string[] nlColumns = nlLine.Trim().Split('\t');
					for (int column = 4; column < nlColumns.Length; column++) {
						string midName = _columnMids[_nlColumnOffset + column - 4];
						if (!string.IsNullOrEmpty(midName)) {
							int parentIndex = _mids.GetParentIndex(midName);
							// Azimuth and elevation are angles in degrees and keep their value; only levels are
							// converted from the RTA unit.
							_values[parentIndex] = midName.StartsWith("NL_Az") || midName.StartsWith("NL_El") ? ParseValue(nlColumns[column]) : ConvertRtaValue(ParseValue(nlColumns[column]));
							// Example: NL_Lp 60.0 and a cell of 52.5 give NL_dPI 7.5. The NL_Lp
							// parent sits directly before NL_dPI, hence parentIndex - 1.
							if (_nlDeltaMissing && midName.Contains("NL_dPI")) {
								_values[parentIndex] = _values[parentIndex - 1] - _values[parentIndex];
							}
							if (midName.StartsWith("NL_Az")) {
								float? azimuth = _values[parentIndex];
								double radians = azimuth.GetValueOrDefault() * (PI / 180d);
								// The sin and cos parents are added directly after each NL_Az
								// parent, so they sit at parentIndex + 1 and + 2. An empty azimuth
								// cell has no value, so its sin and cos are left empty too.
								_values[parentIndex + 1] = azimuth.HasValue ? (float)Sin(radians) : (float?)null;
								_values[parentIndex + 2] = azimuth.HasValue ? (float)Cos(radians) : (float?)null;
							}
						}
					}
				}
			}
			// Without RTA, the record carries only broadband and NL values.
			if (_rtaReader == null) {
				return new LogRecord(_currentDate, _values, _startedEvents, _endedEvents, _segmentName);
			}
			string rtaLine = _rtaReader.jZKb();
			if (rtaLine != null && rtaLine.Length != _rtaLineLength) {
				rtaLine = string.Empty;
			}
			// A missing or malformed RTA row keeps the previous spectrum and marks Error, as for
			// NL.
			if (string.IsNullOrEmpty(rtaLine)) {
				if (!_eventActive["Error"]) {
					if (_endedEvents.Contains("Error")) {
						_endedEvents.Remove("Error");
					}
					else {
						_startedEvents.Add("Error");
					}
					_eventActive["Error"] = true;
				}
				return new LogRecord(_currentDate, _values, _startedEvents, _endedEvents, _segmentName);
			}
			string[] rtaColumns = rtaLine.Trim().Split('\t');
			for (int column = 4; column < rtaColumns.Length; column++) {
				string midName = _columnMids[_rtaColumnOffset + column - 4];
				if (!string.IsNullOrEmpty(midName)) {
					_values[_mids.GetParentIndex(midName)] = ConvertRtaValue(ParseValue(rtaColumns[column]));
				}
			}
			if (DataExplorer.Properties.Settings.Default.AddOneOctaveAtImport && _thirdOctave) {
				foreach (MidRow mid in _mids.Parents.Where(x => x.OneOctave)) {
					double sum = 0;
					int bandIndex = _mids.GetParentIndex(mid.Name.Replace("Oct", string.Empty));
					// Each octave value is the energy sum of the third-octave band at its centre
					// and the bands on either side. For example, 60, 63 and 60 dB give
					// 10·log10(1e6 + 2.0e6 + 1e6) ≈ 66.0 dB.
					for (int index = bandIndex - 1; index < bandIndex + 2; index++) {
						float? bandValue = _values[index];
						if (bandValue.HasValue) {
							sum += Pow(10, bandValue.Value / 10d);
						}
					}
					_values[_mids.GetParentIndex(mid)] = (float)Round(10d * Log10(sum), 1);
				}
			}
			// Band sum parents add the energies of their formula items, and missing items are left
			// out. Two items at 50 dB give 53.0 dB.
			foreach (MidRow mathMid in _mids.Parents.Where(x => x.RtaMathOnDb)) {
				double sum = 0;
				foreach (MidRow item in mathMid.FormulaItems) {
					float? itemValue = _values[_mids.GetParentIndex(item)];
					if (itemValue.HasValue) {
						sum += Pow(10, itemValue.Value / 10d);
					}
				}
				_values[_mids.GetParentIndex(mathMid)] = (float)Round(10 * Log10(sum), 1);
			}
			return new LogRecord(_currentDate, _values, _startedEvents, _endedEvents, _segmentName);
		}
		/// <summary>
		/// Converts an RTA reading to a level using `_micSensitivityDb`. With a sensitivity of -120
		/// dB, 1 mV gives -60 + 120 = 60.0 dB, and -60 dBV gives 60.0 dB. For dBu, the 0.7746 V
		/// reference adds about -2.2 dB first, so -57.8 dBu gives 60.0 dB. dB readings and unknown
		/// units pass unchanged.
		/// </summary>
		private float? ConvertRtaValue(float? value)
		{
			if (!value.HasValue) {
				return null;
			}
			switch (_rtaUnit) {
				case "dB":
					return value;
				case "V":
					return (float)Round(20 * Log10(value.Value) - _micSensitivityDb, 1);
				case "dBV":
					return (float)Round(value.Value - _micSensitivityDb, 1);
				case "dBu":
					return (float)Round(value.Value + 20 * Log10(0.7746) - _micSensitivityDb, 1);
				default:
					return value;
			}
		}
		/// <summary>
		/// Reads rows until the timestamp changes. That first second seeds `_previousSecondRecords`
		/// for `ReadFastRecords`.
		/// </summary>
		private void ReadFirstSecond()
		{
			_secondRecords = new List<LogRecord>();
			while ((_record = ReadRecord()) != null) {
				if (_secondRecords.Count != 0 && _record.Date != _secondRecords[0].Date) {
					break;
				}
				_secondRecords.Add(_record);
			}
			if (_secondRecords.Count == 0) {
				return;
			}
			// A partial first second is aligned to end on .900: four rows get the offset 600 and
			// become .600, .700, .800 and .900.
			ProcessSecond(_secondRecords, (10 - _secondRecords.Count) * 100);
			_previousSecondRecords = _secondRecords;
			_secondRecords = new List<LogRecord>();
			// The row that broke the loop belongs to the next second and opens the next group.
			if (_record != null) {
				_secondRecords.Add(_record);
			}
		}
		/// <summary>
		/// Reads one second at a time and checks that it follows the previous second, 100 ms after
		/// the previous second's last record. Gaps are filled with copies of the last values marked
		/// as Pause. Overlapping rows in the same second are dropped.
		/// </summary>
		private void ReadFastRecords()
		{
			while (!_cancellationToken.IsCancellationRequested && !_abortRequested) {
				while ((_record = ReadRecord()) != null) {
					if (_secondRecords.Count != 0 && _record.Date != _secondRecords[0].Date) {
						break;
					}
					_secondRecords.Add(_record);
				}
				if (_secondRecords.Count == 0) {
					return;
				}
				// The previous second's last record sets the expected date of the next record.
				LogRecord lastPrevious = _previousSecondRecords[_previousSecondRecords.Count - 1];
				DateTime expectedDate = lastPrevious.Date.AddMilliseconds(100);
				DateTime firstDate = _secondRecords[0].Date;
				// A second that starts exactly where expected is spread over .000 to .900 without
				// an offset.
				if (expectedDate == firstDate) {
					ProcessSecond(_secondRecords);
					_previousSecondRecords = _secondRecords;
				}
				else {
					// A partial group is first shifted to end on .900. `missing` then counts the
					// 100 ms steps between the expected date and its first record.
					firstDate = firstDate.AddMilliseconds((10 - _secondRecords.Count) * 100);
					int missing = (int)((firstDate - expectedDate).TotalMilliseconds / 100);
					if (missing == 0) {
						ProcessSecond(_secondRecords, (10 - _secondRecords.Count) * 100);
						_previousSecondRecords = _secondRecords;
					}
					else if (missing > 0) {
						// Example: the previous second ends at 10:00:00.900 and a full group
						// arrives at 10:00:03. Then missing = 20, so 20 fill records from
						// 10:00:01.000 to 10:00:02.900 carry the last values. Pause starts on the
						// first fill record and ends on the group's first row.
						ProcessRecord(new LogRecord(expectedDate, lastPrevious.Values, new List<string> { "Pause" }, new List<string>(), null));
						for (int index = 1; index < missing && !_cancellationToken.IsCancellationRequested && !_abortRequested; index++) {
							ProcessRecord(new LogRecord(expectedDate.AddMilliseconds(index * 100), lastPrevious.Values, new List<string>(), new List<string>(), null));
						}
						_secondRecords[0].EndedEvents.Add("Pause");
						ProcessSecond(_secondRecords, (10 - _secondRecords.Count) * 100);
						_previousSecondRecords = _secondRecords;
					}
					else if (expectedDate.AddMilliseconds(-expectedDate.Millisecond) == firstDate.AddMilliseconds(-firstDate.Millisecond)) {
						_secondRecords.RemoveRange(0, -missing);
						ProcessSecond(_secondRecords, (10 - _secondRecords.Count) * 100);
						_previousSecondRecords = _secondRecords;
					}
				}
				_secondRecords = new List<LogRecord>();
				if (_record == null) {
					return;
				}
				_secondRecords.Add(_record);
			}
		}
		/// <summary>
		/// Stores the first row of a slow log and makes it the reference for the gap checks in
		/// `ReadRecords`.
		/// </summary>
		private void ReadFirstRecord()
		{
			_record = ReadRecord();
			if (_record == null) {
				return;
			}
			ProcessRecord(_record);
			_previousRecord = _record;
			_previousDate = _record.Date;
		}
		/// <summary>
		/// Places each row on the interval grid that starts at the previous record's date.
		/// </summary>
		private void ReadRecords()
		{
			while (!_cancellationToken.IsCancellationRequested && !_abortRequested && (_record = ReadRecord()) != null) {
				TimeSpan elapsed = _record.Date - _previousDate;
				if (elapsed == _logInterval) {
					ProcessRecord(_record);
					_previousRecord = _record;
					_previousDate = _record.Date;
				}
				else if (!(elapsed < _logInterval)) {
					int steps = (int)Floor(elapsed.TotalSeconds / _logInterval.TotalSeconds);
					if (steps == 1) {
						_record.Date = _previousDate.Add(_logInterval);
						ProcessRecord(_record);
						_previousRecord = _record;
						_previousDate = _record.Date;
					}
					else {
						// For a gap of several intervals, Pause starts on the first fill record
						// unless it is already active; a Pause that starts on the row itself also
						// counts. Example: previous 10:00:00, interval 1 s and a row at 10:00:04
						// give steps = 4, fill records at :01, :02 and :03, and the row stored at
						// :04.
						List<string> started = !_eventActive["Pause"] || _record.StartedEvents.Contains("Pause") ? new List<string> { "Pause" } : new List<string>();
						ProcessRecord(new LogRecord(_previousDate.AddSeconds(_logInterval.TotalSeconds), _previousRecord.Values, started, new List<string>(), null));
						for (int step = 1; step < steps - 1 && !_cancellationToken.IsCancellationRequested && !_abortRequested; step++) {
							ProcessRecord(new LogRecord(_previousDate.AddSeconds(_logInterval.TotalSeconds * (step + 1)), _previousRecord.Values, new List<string>(), new List<string>(), null));
						}
						// The Pause that covers the gap is closed on the row itself. A Pause
						// started by that row is moved onto the first fill record instead.
						if (_record.StartedEvents.Contains("Pause")) {
							_record.StartedEvents.Remove("Pause");
						}
						if (!_eventActive["Pause"]) {
							_record.EndedEvents.Add("Pause");
						}
						// The row is stored as a new record at the grid date. `_previousRecord`
						// keeps the original object, so its values feed the next fill, and
						// `_previousDate` keeps the grid date.
						ProcessRecord(new LogRecord(_previousDate.AddSeconds(_logInterval.TotalSeconds * steps), _record.Values, _record.StartedEvents, _record.EndedEvents, _segmentName));
						_previousRecord = _record;
						_previousDate = _previousDate.AddSeconds(_logInterval.TotalSeconds * steps);
					}
				}
			}
		}
		/// <summary>
		/// Changes the date of each record in place to its 100 ms slot, shifted by the offset of a
		/// partial second, and stores it.
		/// </summary>
		private void ProcessSecond(IList<LogRecord> records, int offsetMilliseconds = 0)
		{
			for (int index = 0; index < records.Count; index++) {
				records[index].Date = records[index].Date.AddMilliseconds(index * 100 + offsetMilliseconds);
				ProcessRecord(records[index]);
			}
		}
		/// <summary>
		/// Each record goes through the T3 stage, then the T5 stage, then storage. When neither
		/// stage is in use, records go straight to `StoreRecord`.
		/// </summary>
		private void ProcessRecord(LogRecord record)
		{
			if (_t3Index == -1 && _t5Index == -1) {
				StoreRecord(record);
				return;
			}
			ApplyT3(record);
		}
		/// <summary>
		/// Buffers records until a 3 s block closes, then writes the highest T3 value of the block
		/// into every buffered record and passes them on to the T5 stage. Null values never replace
		/// a maximum.
		/// </summary>
		private void ApplyT3(LogRecord record)
		{
			if (_t3Index == -1) {
				ApplyT5(record);
				return;
			}
			_t3Buffer[_t3Count++] = record;
			float? value = record.Values[_t3Index];
			if (_t3Max == null || value > _t3Max) {
				_t3Max = value;
			}
			// A block closes on a record at a whole second divisible by 3. At 1 s, records :01
			// (65), :02 (70) and :03 (68) all receive 70. At 10 s, blocks close at :00 and :30 and
			// hold three records.
			if (record.Date.Millisecond == 0 && record.Date.Second % 3 == 0) {
				for (int index = 0; index < _t3Count; index++) {
					_t3Buffer[index].Values[_t3Index] = _t3Max;
					ApplyT5(_t3Buffer[index]);
				}
				_t3Max = null;
				_t3Count = 0;
				_t3Buffer = new LogRecord[_t3BufferSize];
			}
		}
		private void ApplyT5(LogRecord record)
		{
			if (_t5Index == -1) {
				StoreRecord(record);
				return;
			}
			// The buffer has room for 50 s of records, and `Finish` flushes an open block at the
			// end.
			_t5Buffer[_t5Count++] = record;
			float? value = record.Values[_t5Index];
			if (_t5Max == null || value > _t5Max) {
				_t5Max = value;
			}
			// The T5 block closes on the record whose interval reaches a whole second divisible by
			// 5 (at 10 s every record, whatever second the log starts on) and works the same way
			// as T3. Records reach storage only from here, so storage lags by up to one block.
			if (record.Date.Millisecond == 0 && record.Date.Second % 5 < _logInterval.TotalSeconds) {
				for (int index = 0; index < _t5Count; index++) {
					_t5Buffer[index].Values[_t5Index] = _t5Max;
					StoreRecord(_t5Buffer[index]);
				}
				_t5Max = null;
				_t5Count = 0;
				_t5Buffer = new LogRecord[_t5BufferSize];
			}
		}
		/// <summary>
		/// Stores one record after the T3/T5 stages. It updates the gliding values, the event,
		/// overall, result, unmarked and segment accumulators and every resolution, then reports
		/// progress. Records must arrive in date order, because intervals and events are closed
		/// when the date or the event state moves on.
		/// </summary>
		private void StoreRecord(LogRecord record)
		{
			DateTime date = record.Date;
			List<float?> values = record.Values;
			// A system event counts as running when this record starts it, or when it is already
			// open and this record does not end it. While Pause, Error or Overload runs, the
			// record is excluded from the gliding inputs, the result and the segments.
			bool paused = record.StartedEvents.Contains("Pause") || (_events.StartDate.ContainsKey("Pause") && !record.EndedEvents.Contains("Pause"));
			bool error = record.StartedEvents.Contains("Error") || (_events.StartDate.ContainsKey("Error") && !record.EndedEvents.Contains("Error"));
			bool overload = record.StartedEvents.Contains("Overload") || (_events.StartDate.ContainsKey("Overload") && !record.EndedEvents.Contains("Overload"));
			bool excluded = paused || error || overload;
			bool inEvent = false;
			// Gliding slots are overwritten with the calculator output even for excluded records,
			// but excluded values are not fed to the calculator.
			foreach (KeyValuePair<int, tfj> entry in _glidingCalculators) {
				int index = entry.Key;
				tfj calculator = entry.Value;
				if (!excluded) {
					calculator.BfD(values[index]);
				}
				values[index] = (float?)calculator.dfE();
			}
			foreach (string eventName in Const.vuT.Keys) {
				if (record.StartedEvents.Contains(eventName)) {
					_events.StartDate[eventName] = record.Date;
					_events.Current[eventName] = new wFu(_mids.Children);
					if (!_events.Totals.ContainsKey(eventName)) {
						_events.Totals[eventName] = new wFu(_mids.Children);
					}
				}
				// While an event is open, its values are added to both the current and the total
				// accumulator. System events also add the excluded records that define them.
				if (_events.StartDate.ContainsKey(eventName) && !record.EndedEvents.Contains(eventName)) {
					inEvent = true;
					if (!excluded || eventName == "Pause" || eventName == "Error" || eventName == "Overload") {
						_events.Current[eventName].yFj(values);
						_events.Totals[eventName].yFj(values);
					}
				}
				// A closed event is written with its start and end moved back by one log interval.
				// Its duration comes from the current accumulator.
				if (record.EndedEvents.Contains(eventName)) {
					DateTime start = _events.StartDate[eventName].Add(-_logInterval);
					DateTime end = record.Date.Add(-_logInterval);
					TimeSpan duration = _events.Current[eventName].OFr(_logInterval);
					List<float?> eventValues = _events.Current[eventName].iFE();
					_writer.vZxJ(start, end, duration, Const.vuT[eventName], null, eventValues);
					_events.StartDate.Remove(eventName);
					_events.Current.Remove(eventName);
				}
			}
			// Overall takes every record, Result only records that are not excluded, and Unmarked
			// only records outside every event.
			_events.Overall.yFj(values);
			if (!excluded) {
				_events.Result.yFj(values);
			}
			if (!inEvent) {
				_events.Unmarked.yFj(values);
			}
			// Fill records have no segment and never open or extend one. A segment starts one
			// interval before its first record.
			if (_segmentName != null && record.Segment != null) {
				if (!_segments.StartDate.ContainsKey(record.Segment)) {
					_segments.StartDate[record.Segment] = record.Date.Add(-_logInterval);
					_segments.Accumulators[record.Segment] = new wFu(_mids.Children);
				}
				if (!excluded) {
					_segments.Accumulators[record.Segment].yFj(values);
				}
				_segments.EndDate[record.Segment] = record.Date;
			}
			foreach (Resolution resolution in _resolutions) {
				// Raw resolution writes every record and tracks the first date, last date and
				// minimum and maximum per parent. A null first value leaves the minimum or maximum
				// empty until a value arrives.
				if (resolution == Resolution.Raw) {
					if (_recordCounts[resolution] == 0) {
						_firstDates[resolution] = date;
					}
					_writer.UZxR(Xjz.Mmi(resolution), date, values);
					_recordCounts[resolution]++;
					_lastDates[resolution] = date;
					for (int index = 0; index < values.Count; index++) {
						MidRow mid = _mids.Parents[index];
						float? value = values[index];
						if (!mid.MinValue.HasValue) {
							mid.MinValue = value;
						}
						else if (value.HasValue && value < mid.MinValue) {
							mid.MinValue = value;
						}
						if (!mid.MaxValue.HasValue) {
							mid.MaxValue = value;
						}
						else if (value.HasValue && value > mid.MaxValue) {
							mid.MaxValue = value;
						}
					}
				}
				else {
					// Coarser resolutions add records to the interval that `Xjz.Im0` returns for
					// the record's date, with a weight in seconds capped at one log interval.
					DateTime intervalStart = Xjz.Im0(date, resolution);
					double weight = Min(Xjz.lmK(date - intervalStart + Xjz.Imv(resolution)), Xjz.lmK(_logInterval));
					if (_currentIntervalStart[resolution] == DateTime.MinValue) {
						_firstDates[resolution] = intervalStart;
						_currentIntervalStart[resolution] = intervalStart;
						_intervalAccumulators[resolution] = new wFu(_mids.Parents);
						_intervalAccumulators[resolution].bFm(values, weight);
					}
					else if (_currentIntervalStart[resolution] == intervalStart) {
						_intervalAccumulators[resolution].bFm(values, weight);
					}
					else {
						// When the interval changes, the rest of the record's weight (log interval
						// minus weight) goes into the finished interval before it is written. The
						// two parts always add up to one log interval, so a record that spans a
						// boundary is split between both intervals.
						_intervalAccumulators[resolution].bFm(values, Xjz.lmK(_logInterval) - weight);
						_writer.UZxR(Xjz.Mmi(resolution), _currentIntervalStart[resolution], _intervalAccumulators[resolution].nFD());
						_recordCounts[resolution]++;
						_currentIntervalStart[resolution] = intervalStart;
						_intervalAccumulators[resolution].wFq();
						_intervalAccumulators[resolution].bFm(values, weight);
					}
				}
			}
			_processedRecords++;
			// Progress is in per mille and is only reported once it has moved more than one step.
			// For example, with 3600 expected records, record 8 gives 2.2, which is above 1, so
			// progress becomes 2.
			if (_processedRecords * 1000d / _expectedRecords > _progress + 1) {
				_progress = (int)((_processedRecords * 1000) / _expectedRecords);
				// The date check runs only on these progress steps. A date more than 5 s before
				// the header start or more than 2 s after the end aborts the import.
				if (date < _headerStartDate.AddSeconds(-5) || date > _endDate.AddSeconds(2)) {
					throw new ArgumentException(string.Format("Error parsing {0}.", "Date Time"));
				}
				_progressReporter.Report(new ProgressWithMessage(_progress, _progressMessage));
			}
		}
		/// <summary>
		/// Flushes all pending state and writes the summaries. When cancelled, it only clears
		/// `Kf0.Bfo` and writes nothing.
		/// </summary>
		private void Finish()
		{
			if (_cancellationToken.IsCancellationRequested) {
				Kf0.Bfo = null;
				return;
			}
			// The open T3 block goes through `ApplyT5` first, so its records reach the T5 buffer
			// before that buffer is flushed.
			if (_t3Count > 0) {
				for (int index = 0; index < _t3Count; index++) {
					_t3Buffer[index].Values[_t3Index] = _t3Max;
					ApplyT5(_t3Buffer[index]);
				}
			}
			if (_t5Count > 0) {
				for (int index = 0; index < _t5Count; index++) {
					_t5Buffer[index].Values[_t5Index] = _t5Max;
					StoreRecord(_t5Buffer[index]);
				}
			}
			Kf0.Bfo = null;
			// The open interval of each coarse resolution is written as the last row, dated at its
			// start.
			foreach (Resolution resolution in _intervalAccumulators.Keys) {
				_lastDates[resolution] = _currentIntervalStart[resolution];
				_writer.UZxR(Xjz.Mmi(resolution), _currentIntervalStart[resolution], _intervalAccumulators[resolution].nFD());
				_recordCounts[resolution]++;
			}
			_writer.tZxC(_firstDates, _lastDates, _recordCounts);
			// Mids are written in their order, which puts each parent before its child.
			foreach (MidRow mid in _mids.All.OrderBy(x => x.Order)) {
				_writer.vZK1(mid);
			}
			// Events still open at the end are closed at the last raw date.
			foreach (string eventName in _events.StartDate.Keys) {
				DateTime start = _events.StartDate[eventName].Add(-_logInterval);
				DateTime end = _lastDates[Resolution.Raw];
				TimeSpan eventDuration = _events.Current[eventName].OFr(_logInterval);
				List<float?> eventValues = _events.Current[eventName].iFE();
				_writer.vZxJ(start, end, eventDuration, Const.vuT[eventName], null, eventValues);
			}
			// The summaries are written with id 0 for Overall, the event's `Const.vuT` id for each
			// event total, 1000 for Result and 1003 for Unmarked. Names without "Evt_" are written
			// as system events.
			TimeSpan duration = _events.Overall.OFr(_logInterval);
			List<float?> values = _events.Overall.iFE();
			_writer.hZxd(0, duration, false, values);
			foreach (string eventName in _events.Totals.Keys) {
				duration = _events.Totals[eventName].OFr(_logInterval);
				values = _events.Totals[eventName].iFE();
				_writer.hZxd(Const.vuT[eventName], duration, false, values);
				bool isSystemEvent = !eventName.Contains("Evt_");
				_writer.OZx6(Const.vuT[eventName], eventName.Replace("Evt_", string.Empty), isSystemEvent, Const.vuT[eventName]);
			}
			duration = _events.Result.OFr(_logInterval);
			values = _events.Result.iFE();
			_writer.hZxd(1000, duration, false, values);
			duration = _events.Unmarked.OFr(_logInterval);
			values = _events.Unmarked.iFE();
			_writer.hZxd(1003, duration, false, values);
			// Each segment is written with the first date minus one interval, the last record date
			// and its accumulated values.
			foreach (string segment in _segments.StartDate.Keys) {
				duration = _segments.Accumulators[segment].OFr(_logInterval);
				values = _segments.Accumulators[segment].iFE();
				_writer.WZKg(segment, _segments.StartDate[segment], _segments.EndDate[segment], duration, values);
			}
		}
		/// <summary>
		/// Scans the headers without importing anything, to describe a log. Serial, interval, start
		/// and end come from the broadband file, and `Mids` holds its column header row. An
		/// optional last file supplies the End, and an optional RTA file supplies the Resolution
		/// plus its marker line and the line after it.
		/// </summary>
		internal static SlmInfo ReadInfo(string filename, OID.SIm broadbandReader, OID.SIm lastReader, OID.SIm rtaReader)
		{
			SlmInfo info = new SlmInfo { Filename = filename };
			CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			string line;
			while ((line = broadbandReader.jZKb()) != null && !line.ToLowerInvariant().Contains("log results")) {
				if (line != string.Empty && line[0] == '\t') {
					string[] parts = line.Trim('\t').Split('\t');
					if (parts.Length >= 2) {
						string key = parts[0].Trim().TrimEnd(':');
						switch (key) {
							case "Mic Sensitivity":
								string sensitivity = parts[1].Trim();
								// The decimal separator is taken from Mic Sensitivity, so a Start
								// or End that comes before it in the header is parsed with '.'.
								culture.NumberFormat.NumberDecimalSeparator = (sensitivity.Contains('.') ? '.' : ',').ToString(CultureInfo.InvariantCulture);
								break;
							case "Device Info":
								string[] deviceInfo = parts[1].Trim().Split(',');
								if (deviceInfo.Length < 2) {
									throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"));
								}
								info.SerialNumber = deviceInfo[1].Trim().Substring(5);
								break;
							case "Log-Interval":
								info.LogInterval = parts[1].Trim();
								break;
							case "Start":
								info.StartDate = DateTime.Parse(parts[1].Trim(), culture);
								break;
							case "End":
								info.EndDate = DateTime.Parse(parts[1].Trim(), culture);
								break;
						}
					}
				}
			}
			if (line == null) {
				throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
			}
			info.Mids = broadbandReader.jZKb();
			if (lastReader != null) {
				bool endFound = false;
				// The loop condition reads another line before it tests `endFound`, so one line
				// after End is consumed. A missing End is an error.
				while ((line = lastReader.jZKb()) != null && !line.ToLowerInvariant().Contains("log results") && !endFound) {
					if (line != string.Empty && line[0] == '\t') {
						string[] parts = line.Trim('\t').Split('\t');
						if (parts.Length >= 2 && parts[0].Trim().TrimEnd(':') == "End") {
							info.EndDate = DateTime.Parse(parts[1].Trim(), culture);
							endFound = true;
						}
					}
				}
				if (!endFound) {
					throw new ArgumentException(string.Format("{0} not found in Log file.", "End"));
				}
			}
			if (rtaReader != null) {
				while ((line = rtaReader.jZKb()) != null && !line.ToLowerInvariant().Contains("log results")) {
					if (line != string.Empty && line[0] == '\t') {
						string[] parts = line.Trim().Split('\t');
						if (parts.Length >= 2 && parts[0].Trim().TrimEnd(':') == "Resolution") {
							info.Resolution = parts[1].Trim();
						}
					}
				}
				if (line == null) {
					throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
				}
				// The RTA marker line and the next line are appended to `Mids` without a
				// separator.
				info.Mids += line;
				info.Mids += rtaReader.jZKb();
			}
			return info;
		}
		static SlmLogImporter()
		{
			// Exposure columns, both plain and with +k1, are never imported as data.
			IgnoredColumns = new List<string> { "LAE_dt", "LCE_dt", "LZE_dt", "LAE_dt+k1", "LCE_dt+k1", "LZE_dt+k1" };
		}
		/// <summary>
		/// One record on its way to storage. Date stays writable because `ProcessSecond` and the
		/// gap handling move it. The stages change Values in place.
		/// </summary>
		private class LogRecord
		{
			internal DateTime Date;
			internal readonly List<float?> Values;
			internal readonly List<string> StartedEvents;
			internal readonly List<string> EndedEvents;
			internal readonly string Segment;
			internal LogRecord(DateTime date, List<float?> values, List<string> startedEvents, List<string> endedEvents, string segment)
			{
				Date = date;
				Values = values;
				StartedEvents = startedEvents;
				EndedEvents = endedEvents;
				Segment = segment;
			}
			internal LogRecord(DateTime date, List<float?> values)
			{
				Date = date;
				Values = values;
				StartedEvents = new List<string>();
				EndedEvents = new List<string>();
				Segment = null;
			}
		}
		/// <summary>
		/// Accumulators built on the child mids. Per event name they keep the start date of the
		/// open occurrence, its accumulator and a total over all occurrences. They also hold the
		/// Overall, Result and Unmarked accumulators that `Finish` writes.
		/// </summary>
		private class EventAccumulators
		{
			public readonly Dictionary<string, DateTime> StartDate;
			public readonly Dictionary<string, wFu> Current;
			public readonly Dictionary<string, wFu> Totals;
			public readonly wFu Overall;
			public readonly wFu Result;
			public readonly wFu Unmarked;
			internal EventAccumulators(List<MidRow> mids)
			{
				StartDate = new Dictionary<string, DateTime>();
				Current = new Dictionary<string, wFu>();
				Totals = new Dictionary<string, wFu>();
				Overall = new wFu(mids);
				Result = new wFu(mids);
				Unmarked = new wFu(mids);
			}
		}
		/// <summary>
		/// Per segment name, the date one interval before its first record, the date of its last
		/// record, and an accumulator of its non-excluded records.
		/// </summary>
		private class SegmentAccumulators
		{
			public readonly Dictionary<string, DateTime> StartDate;
			public readonly Dictionary<string, DateTime> EndDate;
			public readonly Dictionary<string, wFu> Accumulators;
			internal SegmentAccumulators()
			{
				StartDate = new Dictionary<string, DateTime>();
				EndDate = new Dictionary<string, DateTime>();
				Accumulators = new Dictionary<string, wFu>();
			}
		}
	}
}
