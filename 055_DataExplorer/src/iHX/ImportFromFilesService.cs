using feq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Ube;
using uOn;
using mIW;
using zQa;
using Ied;
using System.Threading;
using DataExplorer.DAL;
using DataExplorer;
using DataExplorer.Properties;

namespace iHX
{
    internal class ImportFromFilesService
    {
        private readonly feq.DalService dalSvc;
        /// <summary>
        /// Broadband table, read one line per xP8A call, where a null return marks its end. It is
        /// reassigned on every InsertLogToDb call, so ReadLogRow always reads the current file.
        /// </summary>
        private Qh0.ShS broadbandLogTable;
        /// <summary>
        /// Character length of the broadband column-header line. ReadLogRow treats any data line of
        /// a different length as an empty line, which it turns into a gap row that opens the Error
        /// marker.
        /// </summary>
        private int logHeaderLength;
        /// <summary>
        /// RTA table and its header-line length. The table is set to null when its parameter block
        /// cannot be read, and every later step then runs broadband-only.
        /// </summary>
        private Qh0.ShS rtaLogTable;
        private int rtaHeaderLength;
        /// <summary>
        /// Key/value pairs from the tab-indented parameter lines of both tables, with broadband
        /// winning on duplicate keys. Values are normalised here, extended with End, Recorded RTA
        /// and similar keys, then saved through SP8x and returned imploded.
        /// </summary>
        private readonly Dictionary<string, string> logSlmParameterDictionary;
        private string logFile;
        private string preType;
        private Version logFileVersion;
        /// <summary>
        /// Resolutions derived from the log interval. Each gets its own table and, apart from Raw,
        /// its own weighted bucket in AddRowToDb.
        /// </summary>
        private List<Resolution> resolutions;
        private string logInterval;
        private TimeSpan logIntervalTimeSpan;
        /// <summary>
        /// k1 and k2 offsets in dB. They are subtracted from values read from columns whose header
        /// ends in +k1 or +k2 respectively.
        /// </summary>
        private float broadbandOffset;
        private float rtaOffset;
        /// <summary>
        /// Raw k1/k2 texts of the first file. They are written back into the parameter dictionary
        /// before saving, so the saved values are the first file's, not the last file's.
        /// </summary>
        private string logk1;
        private string logk2;
        /// <summary>
        /// Start of the current file. For every file after the first it is the previous call's
        /// logEndDateTime, which is why one instance must see the files in order.
        /// </summary>
        private DateTime logStartDateTime;
        private DateTime logEndDateTime;
        /// <summary>
        /// Start text and parsed start of the first file. The text is saved as Start at the end,
        /// and the parsed value is the lower bound of the date check in AddRowToDb.
        /// </summary>
        private DateTime logStartDateTimeFromSlmFile;
        private string logStartTimeFromSlmFile;
        /// <summary>
        /// Progress counters: totalValues is the expected row count, currentValues the rows written
        /// so far, and currentPercentage a per-mille value from 0 to 1000.
        /// </summary>
        private long totalValues;
        private long currentValues;
        private int currentPercentage;
        private readonly IProgress<ProgressWithMessage> progress;
        private readonly string message;
        private CancellationToken cancellationToken;
        /// <summary>
        /// Set by Abridge. Reading loops stop at their next check, and the running InsertLogToDb
        /// call then finishes the import as if its file were the last.
        /// </summary>
        private bool isAbridged;
        /// <summary>
        /// Name of the RTA log, e.g. LAeq@. Its second character selects the octBand code stored
        /// with the log.
        /// </summary>
        private string logTableLogName;
        /// <summary>
        /// RTA group names, one per group of bands in the RTA table, each ending in @ because _dt
        /// was replaced.
        /// </summary>
        private List<string> logTableRtaHeaders;
        /// <summary>
        /// Holds one entry per data column from the fourth on (index = column − 3). These are
        /// followed by entries for columns the file lacks (added LAFTeq and gliding columns), then
        /// one entry per RTA column from the fifth on. An empty entry means the column is skipped,
        /// and ReadLogRow depends on this exact layout.
        /// </summary>
        private List<string> headerList;
        private MidsList midsList;
        /// <summary>
        /// Whether the log writes '.' as its decimal separator, judged only from the Mic
        /// Sensitivity value. csvCulture is a writable clone of the invariant culture whose decimal
        /// separator is set to match.
        /// </summary>
        private bool areDotDecimalSeparators;
        private readonly CultureInfo csvCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        /// <summary>
        /// Unit of the RTA values, one of dB, V, dBV or dBu, taken from the RTA units line.
        /// ConvertRtaValue converts by it.
        /// </summary>
        private string valueMeasurementUnit;
        /// <summary>
        /// Microphone sensitivity as 20·log10(S·2e-05) with S in V/Pa. It is subtracted from RTA
        /// values recorded in V, dBV or dBu.
        /// </summary>
        private double calibrationPressureInPascal;
        /// <summary>
        /// True when each RTA group has exactly 36 bands. It switches the band ranges, the sum mids
        /// and the one-octave additions.
        /// </summary>
        private bool hasOneThirdOctaveBands;
        private MarkerSummators markerSummators;
        /// <summary>
        /// Current on/off state of each marker in Const.Eso, updated as ReadLogRow meets
        /// transitions. Only changes are written into the rows' started and ended marker lists.
        /// </summary>
        private readonly Dictionary<string, bool> markers;
        /// <summary>
        /// Per resolution, the interval start of the bucket being filled. DateTime.MinValue means
        /// no row has reached that resolution yet.
        /// </summary>
        private readonly Dictionary<Resolution, DateTime> rowEndDateTimes;
        /// <summary>
        /// Per non-Raw resolution, the PO4 summator of the open bucket. It is created on the first
        /// row, written and reset through QOq when the bucket changes, and flushed in
        /// FinishAddingMidsRows.
        /// </summary>
        private readonly Dictionary<Resolution, PO4> statisticsSummators;
        /// <summary>
        /// Start, end and row count per resolution, saved together through dP8X once all rows are
        /// written.
        /// </summary>
        private readonly Dictionary<Resolution, DateTime> statisticsStartDateTimes;
        private readonly Dictionary<Resolution, DateTime> statisticsEndDateTimes;
        private readonly Dictionary<Resolution, int> statisticsValuesCounts;
        private string periodName;
        /// <summary>
        /// Per-period accumulation, filled only when InsertLogToDb was given a period name.
        /// </summary>
        private PeriodResults periodResults;
        /// <summary>
        /// Broadband columns dropped at import; each gets an empty headerList entry.
        /// </summary>
        private static readonly List<string> FloatLabViewHeaders = new List<string> { "LAE_dt", "LCE_dt", "LZE_dt", "LAE_dt+k1", "LCE_dt+k1", "LZE_dt+k1" };
        /// <summary>
        /// True when LAFT3eq or LAFT5eq was added although the file has no such column. ReadLogRow
        /// then extends its column loop by one for each.
        /// </summary>
        private bool isLaft3eqAdded;
        private bool isLaft5eqAdded;
        /// <summary>
        /// Number of gliding columns added from Settings without a file column of their own. This
        /// count also extends the ReadLogRow column loop.
        /// </summary>
        private int addedGlidingMidsCount;
        /// <summary>
        /// Gliding calculators keyed by the index their parent value has in each row's Values list.
        /// </summary>
        private readonly Dictionary<int, bb4.Obi> glidingCalculators = new Dictionary<int, bb4.Obi>();
        /// <summary>
        /// One-line lookahead for ReadLogRow. Null means read from the table; string.Empty means
        /// the next row is a gap.
        /// </summary>
        private string pendingLine;
        /// <summary>
        /// Timestamp of the last row built, and how many consecutive lines carried it. 0.1 s logs
        /// repeat a second on up to ten lines, and gap rows use the count to place themselves.
        /// </summary>
        private DateTime lineDateTime;
        private int sameDateTimeCount;
        /// <summary>
        /// Values of the row being built, indexed like midsList parents. Each row starts from a
        /// copy of the previous row's list, so columns that are not updated keep their last value.
        /// </summary>
        private List<float?> tempsMids;
        private List<string> tempEvtIn;
        private List<string> tempEvtOut;
        /// <summary>
        /// Row state carried between reads and between files. It holds the last read row, the
        /// current and previous one-second groups on the 0.1 s path, and the last written row and
        /// its date on the other path.
        /// </summary>
        private LogRow currentRow;
        private List<LogRow> secondRows;
        private List<LogRow> previousSecondRows;
        private LogRow previousRow;
        private DateTime previousRowDate;
        /// <summary>
        /// LAFT3eq block stage: the value index in Values (−1 when off), the running maximum, the
        /// buffered row count, the buffer size and the buffer. Rows wait here until a block-closing
        /// row arrives.
        /// </summary>
        private int laft3eqIndex = -1;
        private float? laft3eqMax;
        private int laft3eqCount;
        private int laft3eqLength;
        private LogRow[] laft3eqRows;
        /// <summary>
        /// Same state for the LAFT5eq block stage.
        /// </summary>
        private int laft5eqIndex = -1;
        private float? laft5eqMax;
        private int laft5eqCount;
        private int laft5eqLength;
        private LogRow[] laft5eqRows;

        /// <summary>
        /// Only creates empty containers and stores the progress sink and cancellation token. All
        /// log-dependent state is set later by InsertLogToDb.
        /// </summary>
        internal ImportFromFilesService(DalService dalSvc, IProgress<ProgressWithMessage> progress, string message, CancellationToken cancellationToken)
        {
            this.dalSvc = dalSvc;

            #region Broadband log slm parameters
            this.logSlmParameterDictionary = new Dictionary<string, string>();
            #endregion

            #region Markers
            // Every marker starts inactive, so the first filled marker column in the log counts as
            // a start.
            markers = new Dictionary<string, bool>();
            foreach (var marker in Const.Eso.Keys)
            {
                markers[marker] = false;
            }
            #endregion

            rowEndDateTimes = new Dictionary<Resolution, DateTime>();

            #region Statistics summators
            statisticsSummators = new Dictionary<Resolution, PO4>();
            #endregion

            #region StatisticsStartDateTimes
            statisticsStartDateTimes = new Dictionary<Resolution, DateTime>();
            #endregion

            #region StatisticsEndDateTimes
            statisticsEndDateTimes = new Dictionary<Resolution, DateTime>();
            #endregion

            #region StatisticsValuesCounts
            statisticsValuesCounts = new Dictionary<Resolution, int>();
            #endregion

            this.progress = progress;
            this.message = message;
            this.cancellationToken = cancellationToken;
            isAbridged = false;
        }

        /// <summary>
        /// Imports one file of a series, with isFirstFile and isLastFile telling where it sits. A
        /// missing or malformed required parameter throws ArgumentException with a short message.
        /// The result carries preType and the imploded parameters.
        /// </summary>
        internal XldbInfo InsertLogToDb(Qh0.ShS broadbandLogTable, Qh0.ShS rtaLogTable, bool isFirstFile, bool isLastFile, string periodName)
        {
            this.broadbandLogTable = broadbandLogTable;
            this.rtaLogTable = rtaLogTable;
            this.periodName = periodName;
            #region Read Broadband Log Parameters
            string? line;
            // Parameter lines come before the line containing 'log results'. Only lines starting
            // with a tab are used, split into key (trailing colon dropped) and value, and a later
            // key overwrites an earlier one.
            while ((line = this.broadbandLogTable.xP8A()) is not null && !line.ToLowerInvariant().Contains("log results"))
            {
                if (line == string.Empty)
                {
                    continue;
                }

                if (line[0] != '\t')
                {
                    continue;
                }

                var tabs = line.Trim('\t').Split('\t');
                if (tabs.Length >= 2)
                {
                    logSlmParameterDictionary[tabs[0].Trim().TrimEnd(':')] = tabs[1].Trim();
                }
            }
            // Reaching the end of the table means the results section was never found.
            if (line is null)
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
            }
            #endregion

            #region Read RTA Log Parameters
            if (this.rtaLogTable != null)
            {
                // Any failure while reading the RTA header drops the RTA table by setting it to
                // null, and the broadband import continues. This includes the missing-marker
                // exception thrown inside this block.
                try
                {
                    while ((line = this.rtaLogTable.xP8A()) is not null && !line.ToLowerInvariant().Contains("log results"))
                    {
                        if (line == string.Empty || line[0] != '\t')
                        {
                            continue;
                        }

                        var tabs = line.Trim().Split('\t');
                        if (tabs.Length >= 2)
                        {
                            var key = tabs[0].Trim().TrimEnd(':');
                            // Broadband values win here; RTA parameters only fill keys the
                            // broadband block lacks.
                            if (!logSlmParameterDictionary.ContainsKey(key))
                            {
                                logSlmParameterDictionary[key] = tabs[1].Trim();
                            }
                        }
                    }
                    if (line is null)
                    {
                        throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
                    }

                    // When the marker line ends with 'log results', the next line lists the RTA
                    // group names. They are trimmed, deduplicated, have _dt replaced by @, and
                    // empty names are removed; the first becomes the log name.
                    if (line.Trim().ToLowerInvariant().EndsWith("log results"))
                    {
                        line = this.rtaLogTable.xP8A();
                        logTableRtaHeaders = line.TrimStart().Split('\t')
                            .Select(x => x.Trim())
                            .Distinct()
                            .Select(x => x.Replace("_dt", "@"))
                            .Where(x => !string.IsNullOrEmpty(x))
                            .ToList();
                        logTableLogName = logTableRtaHeaders[0];
                    }
                    else
                    {
                        // Otherwise the name follows the marker on the same line, e.g. '... log
                        // results LAeq_dt' gives LAeq@ as the only group.
                        logTableLogName = line.Substring(line.ToLowerInvariant().IndexOf("log results", StringComparison.InvariantCulture) + "log results".Length).Trim().Replace("_dt", string.Empty) + "@";
                        logTableRtaHeaders = new List<string> { logTableLogName };
                    }
                }
                catch (Exception)
                {
                    this.rtaLogTable = null;
                }
            }
            #endregion

            // A value stored under an empty key is appended to Mic Sensitivity after a space, and
            // the empty key is removed.
            if (logSlmParameterDictionary.ContainsKey(string.Empty))
            {
                logSlmParameterDictionary["Mic Sensitivity"] += " " + logSlmParameterDictionary[string.Empty];
                logSlmParameterDictionary.Remove(string.Empty);
            }

            #region Find MicSensitivity
            //            to find the decimal seperator
            areDotDecimalSeparators = logSlmParameterDictionary["Mic Sensitivity"].Contains('.');
            // A Mic Sensitivity value without '.' makes ',' the decimal separator for every later
            // number parsed with csvCulture.
            csvCulture.NumberFormat.NumberDecimalSeparator = (areDotDecimalSeparators ? '.' : ',').ToString(CultureInfo.InvariantCulture);
            #endregion

            #region Calibration Unit
            // Mic Sensitivity is expected as a number and a unit separated by a space. uV/Pa
            // scales by 1e-6, mV/Pa by 1e-3, and any other unit by 1.
            var calibrationSettings = logSlmParameterDictionary["Mic Sensitivity"].Split(' ');
            if (calibrationSettings.Length < 2)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Mic Sensitivity"));
            }

            var scale = calibrationSettings[1] == "uV/Pa" ? 0.000001 : (calibrationSettings[1] == "mV/Pa" ? 0.001 : 1);
            // Parsed with csvCulture because commas have not been replaced yet. For example, '50.0
            // mV/Pa' gives 20·log10(50·0.001·2e-05) = 20·log10(1e-6) = −120.
            calibrationPressureInPascal = 20 * Math.Log10(float.Parse(calibrationSettings[0], csvCulture) * scale * 2e-05);
            #endregion

            #region Change to DecimalPoint in Case of Decimal Comma
            if (!areDotDecimalSeparators)
            {
                // Iterates a copy so entries can change inside the loop. These four values are
                // later compared or parsed with InvariantCulture, which needs '.' as the
                // separator.
                foreach (var (key, value) in new Dictionary<string, string>(logSlmParameterDictionary))
                {
                    switch (key)
                    {
                        case "Mic Sensitivity":
                        case "Log-Interval":
                        case "k1":
                        case "k2":
                            logSlmParameterDictionary[key] = value.Replace(',', '.');
                            break;
                    }
                }
            }
            #endregion

            #region Detect SLM Type
            if (!logSlmParameterDictionary.ContainsKey("Device Info"))
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "Device Info"));
            }

            // Device Info is comma-separated. Field 0 is kept as logFile, field 1 minus its first
            // five characters becomes preType, and field 2 becomes the version with 'FW', ' Type
            // Approved' and '-TA' stripped. A missing third field fails inside the try and is
            // reported as the same parse error.
            var deviceInfo = logSlmParameterDictionary["Device Info"].Split(',');
            if (deviceInfo.Length < 2)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"));
            }

            try
            {
                logFile = deviceInfo[0].Trim();
                preType = deviceInfo[1].Trim().Substring(5);
                logFileVersion = new Version(deviceInfo[2]
                    .Trim()
                    .Replace("FW", string.Empty)
                    .Replace(" Type Approved", string.Empty)
                    .Replace("-TA", string.Empty));
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"), ex);
            }

            // The parsed preType must equal GlobalVar.tsunamiDataShn.oMV, otherwise the file is
            // rejected.
            if (preType != GlobalVar.tsunamiDataShn.oMV)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"));
            }
            #endregion

            #region Log-Period
            if (!logSlmParameterDictionary.ContainsKey("Log-Interval"))
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "Log-Interval"));
            }

            try
            {
                logInterval = logSlmParameterDictionary["Log-Interval"];
                // '0.1 sec' is the only textual form handled specially; other values must parse as
                // a TimeSpan, e.g. '00:00:01' → 1 s. The list of resolutions follows from the
                // interval.
                logIntervalTimeSpan = logInterval.Equals("0.1 sec") ? TimeSpan.FromMilliseconds(100) : TimeSpan.Parse(logInterval, CultureInfo.InvariantCulture);
                resolutions = ResolutionUtility.GetListWithHigherResolutionsFromInterval(logIntervalTimeSpan);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Log-Interval"), ex);
            }

            if (!logSlmParameterDictionary.ContainsKey("Timer mode"))
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "Timer mode"));
            }
            // In repeat timer mode, a Timer set value shorter than the log interval replaces it,
            // and the resolution list is rebuilt from it.
            if (logSlmParameterDictionary["Timer mode"] == "repeat" && logSlmParameterDictionary.ContainsKey("Timer set"))
            {
                try
                {
                    var logIntervalTimeSpan2 = TimeSpan.Parse(logSlmParameterDictionary["Timer set"], CultureInfo.InvariantCulture);
                    if (logIntervalTimeSpan2 < logIntervalTimeSpan)
                    {
                        logIntervalTimeSpan = logIntervalTimeSpan2;
                        resolutions = ResolutionUtility.GetListWithHigherResolutionsFromInterval(logIntervalTimeSpan);
                    }
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(string.Format("Error parsing {0}.", "Timer set"), ex);
                }
            }
            #endregion

            #region Offset
            try
            {
                // k1 and k2 are read as numbers once 'dB' is removed, e.g. '-3.5dB' → −3.5. A
                // missing key is also reported as an Offset error.
                broadbandOffset = float.Parse(logSlmParameterDictionary["k1"].Replace("dB", string.Empty), CultureInfo.InvariantCulture);
                rtaOffset = float.Parse(logSlmParameterDictionary["k2"].Replace("dB", string.Empty), CultureInfo.InvariantCulture);

                if (isFirstFile)
                {
                    logk1 = logSlmParameterDictionary["k1"];
                    logk2 = logSlmParameterDictionary["k2"];
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Offset"), ex);
            }
            #endregion

            #region Logging Start Time
            if (!logSlmParameterDictionary.ContainsKey("Start"))
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "Start"));
            }
            try
            {
                // Later files start where the previous call ended, not at their own Start value.
                // Only the first file's Start is kept, both for saving and for the date bounds.
                logStartDateTime = isFirstFile ? DateTime.Parse(logSlmParameterDictionary["Start"], csvCulture) : logEndDateTime;
                if (isFirstFile)
                {
                    logStartTimeFromSlmFile = logSlmParameterDictionary["Start"];
                    logStartDateTimeFromSlmFile = DateTime.Parse(logStartTimeFromSlmFile);
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Start"), ex);
            }

            // The file's Start must lie within 5 seconds of GlobalVar.tsunamiDataShn.StartDate.
            if (Math.Abs((DateTime.Parse(logSlmParameterDictionary["Start"]) - DateTime.Parse(GlobalVar.tsunamiDataShn.StartDate)).TotalSeconds) > 5)
            {
                throw new ArgumentException(string.Format("Error parsing {0}.", "Start"));
            }
            #endregion

            #region Logging End Time
            // End always comes from GlobalVar.tsunamiDataShn, not from the log. Expected rows =
            // (End + 1 s − start) / interval, e.g. 10:00:00 to 10:59:59 at 1 s gives 3600. Fewer
            // than two rows is rejected.
            logSlmParameterDictionary["End"] = GlobalVar.tsunamiDataShn.EndDate;
            logEndDateTime = DateTime.Parse(GlobalVar.tsunamiDataShn.EndDate, CultureInfo.InvariantCulture);
            totalValues = (long)((logEndDateTime.AddSeconds(1) - logStartDateTime).TotalMilliseconds / logIntervalTimeSpan.TotalMilliseconds);
            if (totalValues < 2)
            {
                throw new ArgumentException(Resources.Error_MinimumMeasurementDuration);
            }
            #endregion

            currentValues = 0;
            currentPercentage = 0;
            // Progress is reported in per-mille, and 1000 is sent at the end of the call.
            progress.Report(new ProgressWithMessage(currentPercentage, message));

            #region Resolution
            if (this.rtaLogTable != null)
            {
                if (!logSlmParameterDictionary.ContainsKey("Resolution"))
                {
                    throw new ArgumentException(string.Format("{0} not found in Log file.", "Resolution"));
                }
            }
            #endregion

            #region Read Log Headers
            // The line after the 'log results' line holds the column headers. Its length is kept
            // so ReadLogRow can validate data lines.
            var logCsvHeaders = this.broadbandLogTable.xP8A();
            if (string.IsNullOrEmpty(logCsvHeaders))
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "Broadband Headers"));
            }

            logHeaderLength = logCsvHeaders.Length;
            var rtaCsvHeaders = string.Empty;
            if (this.rtaLogTable != null)
            {
                rtaCsvHeaders = this.rtaLogTable.xP8A();
                if (string.IsNullOrEmpty(rtaCsvHeaders))
                {
                    throw new ArgumentException(string.Format("{0} not found in Log file.", "RTA Headers"));
                }
                rtaHeaderLength = rtaCsvHeaders.Length;
            }
            #endregion

            if (isFirstFile)
            {
                #region Create MidsList
                // Column setup runs once per import, in a fixed order. File columns come first,
                // then derived mids (which look up parents by name), then statistics mids, and
                // finally Settings.Default values applied to all of them.
                dalSvc.qP89();
                #region Add Values To Mids
                InitiateValuesImport(logCsvHeaders, rtaCsvHeaders);
                CreateMids(logCsvHeaders);
                #endregion

                #region Add Statistics Mids
                var statisticsRow = new StatsRow();
                CreateStatisticsMids(statisticsRow);
                #endregion
                #region Fill In MidSettings From Shn
                FillInMidsSettingsFromShn();
                // Without at least one imported parent column, the import is refused.
                if (midsList.Parents.Count == 0)
                {
                    throw new ArgumentException("No data column can be imported from Log file.");
                }

                #endregion
                dalSvc.dP8t(statisticsRow);
                #endregion
            }

            #region Read Units
            // The second header line holds units. It is read for every file so that data starts on
            // the following line.
            logCsvHeaders = this.broadbandLogTable.xP8A();
            if (string.IsNullOrEmpty(logCsvHeaders))
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "Broadband Units"));
            }

            if (this.rtaLogTable != null)
            {
                rtaCsvHeaders = this.rtaLogTable.xP8A();
                if (string.IsNullOrEmpty(rtaCsvHeaders))
                {
                    throw new ArgumentException(string.Format("{0} not found in Log file.", "RTA Units"));
                }

                // The RTA unit comes from the bracketed unit in the units line; it is dB when none
                // of [dBV], [V] or [dBu] appears.
                if (rtaCsvHeaders.Contains("[dBV]"))
                {
                    valueMeasurementUnit = "dBV";
                }
                else if (rtaCsvHeaders.Contains("[V]"))
                {
                    valueMeasurementUnit = "V";
                }
                else if (rtaCsvHeaders.Contains("[dBu]"))
                {
                    valueMeasurementUnit = "dBu";
                }
                else
                {
                    valueMeasurementUnit = "dB";
                }

                // Group names without their trailing @, e.g. LAeq@ → LAeq, joined by ', '.
                logSlmParameterDictionary["Recorded RTA"] =
                          string.Join(", ", logTableRtaHeaders.Select(s => s[..^1]));

                logSlmParameterDictionary["Recorded RTA Unit"] = valueMeasurementUnit;
            }
            #endregion

            if (isFirstFile)
            {
                #region Add Logs To Mdb
                // First-file database setup, built from the parsed parameters and
                // Settings.Default. It runs once per import, before any row is written.
                dalSvc.cP8c();
                var hasRta = this.rtaLogTable != null;
                // Without RTA, the spectral layout is fixed to onedByoneoct and the RTA resolution
                // is None.
                var spectralLayout = hasRta ? (SpectralLayout)Settings.Default.SpectralLayout : SpectralLayout.onedByoneoct;
                // octBand is −1 without an RTA log name, 0 when the name's second character is A,
                // 1 for C and 2 otherwise; e.g. LAeq@ → 0.
                var octBand = string.IsNullOrEmpty(logTableLogName) ? -1 : logTableLogName[1] == 'A' ? 0 : logTableLogName[1] == 'C' ? 1 : 2;
                var rtaResolution = hasRta ? (hasOneThirdOctaveBands ? RtaResolution.ThirdOct : RtaResolution.Octave) : RtaResolution.None;
                dalSvc.UP8G(logFile, preType, logFileVersion, logIntervalTimeSpan, hasRta, spectralLayout, true, broadbandOffset, rtaOffset, logSlmParameterDictionary.Implode(),
                    GlobalVar.tsunamiDataShn.Data, Settings.Default.YAuto, Settings.Default.YManualMin, Settings.Default.YManualMax,
                    Settings.Default.RtaAuto, Settings.Default.RtaManualMin, Settings.Default.RtaManualMax, false, false, 200, null, false, 0, octBand,
                    rtaResolution, FftPostWeighting.A, ToneAnalysisStandard.Iso20065, 1, false, false, true, 0, ResultDateTimeFormat.Iso, Settings.Default.ChartsRatio);

                dalSvc.LP8E(new PropertiesRow(Settings.Default.ReportTitleVisible, Settings.Default.ReportTitle, Settings.Default.StartEndDateVisible,
                        Settings.Default.ReportFirstPageCommentVisible, Settings.Default.ReportFirstPageComment, Settings.Default.ConfigurationVisible,
                        Settings.Default.ReportBodyCommentVisible, Settings.Default.ReportBodyComment, Settings.Default.ReportResultsVisible,
                        Settings.Default.ReportLastPageCommentVisible, Settings.Default.ReportLastPageComment, Settings.Default.LogoVisible, Settings.Default.Logo,
                        Settings.Default.SignatureVisible, Settings.Default.Signature, Settings.Default.ReportImageVisible, Settings.Default.ReportImage));

                dalSvc.OP8R(new PeriodSettings(Settings.Default.PeriodDefinitions));

                dalSvc.oP8J(Settings.Default.SplitNight);

                dalSvc.kP8p(Settings.Default.RatingPenalties);

                dalSvc.dP8U(Settings.Default.ImpulsePenalty.aeN(midsList), Settings.Default.MarkersFeature);

                dalSvc.lP8O(Settings.Default.RatingPeriods);

                dalSvc.IP8B();

                dalSvc.pP8F((Settings.Default.MarkerTypes == null) ? null : Settings.Default.MarkerTypes.Select(x => x.ToMarkerTypeRow()).ToList());

                dalSvc.dP8a();

                var midChildren = midsList.Children.Select(mid => mid.Name).ToList();

                dalSvc.DP87(midChildren);
                dalSvc.PP85(midChildren);
                dalSvc.AP82(midChildren);
                dalSvc.IP8v(midChildren);

                dalSvc.IP8s(Audit.None);

                dalSvc.BP8b();

                dalSvc.zP8e(new CalculatedStatsRow());

                dalSvc.lP8H(new AutomaticMarkersOptions(midsList));

                dalSvc.QP8h(midChildren);

                dalSvc.yP8D();

                // Only children that can be recalculated get a MidsValuesOnDbRow.
                foreach (var mid in midsList.Children.Where(x => x.CanBeRecalculated))
                {
                    dalSvc.sP86(new MidsValuesOnDbRow(mid, octBand));
                }

                #region Read Log Lines
                // Marker summators cover child mids. Resolution tables get one column per parent
                // name, and each resolution starts with no bucket and a zero row count.
                markerSummators = new MarkerSummators(midsList.Children);
                periodResults = new PeriodResults();

                var columns = midsList.Parents.Select(m => m.Name).ToList();
                foreach (var resolution in resolutions)
                {
                    dalSvc.pP8W(resolution.ToTableName(), columns);
                    rowEndDateTimes[resolution] = DateTime.MinValue;
                    statisticsValuesCounts[resolution] = 0;
                }

                // Initial values are one null per parent, so columns absent from the first row
                // stay null.
                tempsMids = new List<float?>(new float?[columns.Count]);

                dalSvc.sP8Z(Settings.Default.ConstantLines);
                #endregion
                #endregion
            }

            #region Read EsoSlm File Lines and Read Mids
            // 0.1 s logs take the one-second grouping path; others take the row-by-row path. The
            // first file also seeds previousSecondRows or previousRowDate, which later files need
            // for gap detection across file boundaries.
            if (logIntervalTimeSpan.TotalMilliseconds == 100)
            {
                if (isFirstFile)
                {
                    Add10HzLines();
                }

                ReadAndAdd10HzLogLines();
            }
            else
            {
                if (isFirstFile)
                {
                    AddLogLines();
                }

                ReadAndAddLogLines();
            }
            #endregion

            #region Disconnect
            // On the last file, or after Abridge, the first file's k1, k2 and Start texts are
            // restored before the parameters are saved, and then totals are written.
            if (isLastFile || isAbridged)
            {
                logSlmParameterDictionary["k1"] = logk1;
                logSlmParameterDictionary["k2"] = logk2;
                logSlmParameterDictionary["Start"] = logStartTimeFromSlmFile;
                dalSvc.SP8x(logSlmParameterDictionary);
                FinishAddingMidsRows();
            }

            if (isAbridged)
            {
                // After Abridge, the saved End becomes the last raw row date, formatted
                // yyyy-MM-dd, HH:mm:ss, and the log's End is kept under 'Unabridged End'.
                logSlmParameterDictionary["Unabridged End"] = logSlmParameterDictionary["End"];
                logSlmParameterDictionary["End"] = statisticsEndDateTimes[Resolution.Raw].ToString("yyyy-MM-dd, HH:mm:ss");
                dalSvc.SP8x(logSlmParameterDictionary);
            }
            #endregion

            progress.Report(new ProgressWithMessage(1000, message));

            return new XldbInfo(preType, logSlmParameterDictionary.Implode());
        }

        /// <summary>
        /// Maps each broadband and RTA column to a parent (_dt) mid plus a child mid and fills
        /// headerList to match. It also decides which LAFTeq and gliding columns are computed, and
        /// sets up their buffers and calculators.
        /// </summary>
        private void InitiateValuesImport(string logHeaders, string rtaHeaders)
        {
            headerList = new List<string>();
            midsList = new MidsList();
            // Only factors 1 and 10 allow gliding and LAFTeq columns. With 1, the calculators get
            // true and the LAFT3eq buffer holds 30 rows; with 10, the buffer holds 3.
            var intervalFactor = ResolutionUtility.vIf(logIntervalTimeSpan);
            // order rises by two per parent/child pair, so order/2 is the number of pairs so far.
            // It is used as the new parent's index in row Values for LAFTeq and gliding columns.
            var order = 0;
            var aWeightedNumber = 1;
            var otherNumber = 1;
            var aWeightedIntervals = new List<GlidingInterval>();
            var otherIntervals = new List<GlidingInterval>();
            // Parents take colorIndex and children colorIndex + 6, both modulo the palette size.
            // colorIndex advances once per pair.
            var colorIndex = 0;
            var colorsCount = ColorsSelector.MyColors.Count;
            var headers = logHeaders.Trim().Split('\t').Select(t => t.Trim()).ToList();

            #region Broadband Headers
            // Columns 0 to 2 are not values (0 and 1 hold date and time), so headerList[i − 3]
            // belongs to column i.
            for (var i = 3; i < headers.Count; i++)
            {
                var header = headers[i];
                if (FloatLabViewHeaders.Contains(header))
                {
                    headerList.Add(string.Empty);
                    continue;
                }

                // Marker columns are kept under their own name and read as marker states, not
                // values.
                if (Const.Eso.ContainsKey(header) || header == "Markers")
                {
                    headerList.Add(header);
                    continue;
                }

                var quoteIndex = header.IndexOf('\'');
                if (quoteIndex == -1)
                {
                    quoteIndex = header.IndexOf('"');
                }

                // A quote without % marks a gliding column. It is only imported when its base
                // column exists and the interval factor is 1 or 10.
                if (quoteIndex != -1 && !header.Contains("%"))
                {
                    #region Gliding Mids
                    if (GetBaseColumnIndex(header, headers) == -1 || intervalFactor != 1 && intervalFactor != 10)
                    {
                        headerList.Add(string.Empty);
                        continue;
                    }

                    // Renames to the gliding form, e.g. LAeq30' becomes LAeq30'max_dt and then
                    // LAeq_g30'max_dt. A trailing +k1/+k2 (three characters) is cut after it has
                    // been noted.
                    header = header.Replace("max", string.Empty).Insert(quoteIndex + 1, "max_dt");
                    if (!header.Contains("_g"))
                    {
                        header = header.Insert(4, "_g");
                    }

                    var isK1 = header.EndsWith("k1");
                    var isK2 = header.EndsWith("k2");
                    if (isK1)
                    {
                        header = header.Substring(0, header.Length - 3);
                    }

                    if (isK2)
                    {
                        header = header.Substring(0, header.Length - 3);
                    }

                    var glidingInterval = GlidingIntervalExt.ToGlidingInterval(header);
                    var intervalString = GlidingIntervalExt.ToIntervalString(glidingInterval);

                    // Each gliding interval is imported once per weighting group (A versus the
                    // rest). A repeat only marks the existing pair's K1 (A group) or K2 (other
                    // group) and is then skipped.
                    if (header[1] == 'A')
                    {
                        if (aWeightedIntervals.Contains(glidingInterval))
                        {
                            if (isK1)
                            {
                                foreach (var mid in midsList.All.Where(x => x.IsGliding && x.Father == intervalString && x.Name[1] == header[1]).ToList())
                                {
                                    mid.K1 = true;
                                }
                            }

                            headerList.Add(string.Empty);
                            continue;
                        }

                        aWeightedIntervals.Add(glidingInterval);
                    }
                    else
                    {
                        if (otherIntervals.Contains(glidingInterval))
                        {
                            if (isK2)
                            {
                                foreach (var mid in midsList.All.Where(x => x.IsGliding && x.Father == intervalString && x.Name[1] == header[1]).ToList())
                                {
                                    mid.K2 = true;
                                }
                            }

                            headerList.Add(string.Empty);
                            continue;
                        }

                        otherIntervals.Add(glidingInterval);
                    }

                    // The interval text is replaced by a running number per group, e.g. the first
                    // A-weighted interval becomes 1. A Settings entry with that name may then
                    // supply a different interval.
                    var number = header[1] != 'A' ? otherNumber++ : aWeightedNumber++;
                    header = header.Replace(intervalString, number.ToString());

                    var settingsMid = Settings.Default.BbMids?.FirstOrDefault(x => x.Name == header);
                    if (settingsMid != null && settingsMid.IsGliding && settingsMid.GlidingInterval != default(GlidingInterval))
                    {
                        glidingInterval = settingsMid.GlidingInterval;
                        intervalString = GlidingIntervalExt.ToIntervalString(glidingInterval);
                    }

                    // If a pair with that interval and weighting already exists, only its K flags
                    // are updated. Otherwise a calculator keyed by the new parent's index is
                    // created and the pair is added.
                    var existingMids = midsList.All.Where(x => x.IsGliding && x.Father == intervalString && x.Name[1] == header[1]).ToList();
                    if (existingMids.Any())
                    {
                        if (isK1)
                        {
                            foreach (var mid in existingMids)
                            {
                                mid.K1 = true;
                            }
                        }

                        if (isK2)
                        {
                            foreach (var mid in existingMids)
                            {
                                mid.K2 = true;
                            }
                        }

                        headerList.Add(string.Empty);
                    }
                    else
                    {
                        headerList.Add(header);
                        glidingCalculators[order / 2] = new bb4.Obi(glidingInterval, intervalFactor == 1);
                        midsList.Add(new MidRow(header, intervalString, true, colorIndex % colorsCount, false, order++, isK1, isK2));
                        var childName = header.Replace("_dt", string.Empty);
                        midsList.Add(new MidRow(childName, intervalString, false, (colorIndex++ + 6) % colorsCount, true, order++, isK1, isK2));
                    }
                    #endregion
                    continue;
                }

                // These two names get _dt so they are handled like the other per-interval columns
                // below.
                if (header == "ImpOnset" || header == "ImpLvlDif")
                {
                    header += "_dt";
                }

                // For _dt columns, a repeated header is skipped, and a plain one adds a pair
                // unless that pair already exists.
                if (header.Contains("_dt"))
                {
                    if (headerList.Contains(header))
                    {
                        headerList.Add(string.Empty);
                    }
                    else if (!header.EndsWith("k1") && !header.EndsWith("k2"))
                    {
                        headerList.Add(header);
                        if (!midsList.AllDictionary.ContainsKey(header))
                        {
                            var childName = header.Replace("_dt", string.Empty);
                            midsList.Add(new MidRow(header, null, true, colorIndex % colorsCount, false, order++, false, false));
                            midsList.Add(new MidRow(childName, header, false, (colorIndex++ + 6) % colorsCount, true, order++, false, false));
                        }
                    }
                    else
                    {
                        // Offset variants (+k1/+k2) name their pair without the suffix. The column
                        // itself is read only when the plain column is absent, and ReadLogRow then
                        // subtracts the offset. An existing pair has K1 and K2 overwritten from
                        // this header.
                        var parentName = header.Substring(0, header.Length - 3);
                        var childName = parentName.Replace("_dt", string.Empty);
                        var isK1 = header.EndsWith("k1");
                        var isK2 = header.EndsWith("k2");
                        headerList.Add(headers.Contains(parentName) ? string.Empty : header);
                        if (midsList.AllDictionary.ContainsKey(parentName))
                        {
                            midsList.AllDictionary[parentName].K1 = isK1;
                            midsList.AllDictionary[parentName].K2 = isK2;
                            midsList.AllDictionary[childName].K1 = isK1;
                            midsList.AllDictionary[childName].K2 = isK2;
                        }
                        else
                        {
                            midsList.Add(new MidRow(parentName, null, true, colorIndex % colorsCount, false, order++, isK1, isK2));
                            midsList.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorsCount, true, order++, isK1, isK2));
                        }
                    }

                    continue;
                }

                // Const.Ps3 columns become LAFT3eq_dt or LAFT5eq_dt, chosen by the digit in the
                // header, and are computed from LAFmax_dt. They are skipped without LAFmax_dt, on
                // a second occurrence, or with an unsupported factor.
                if (Const.Ps3.Contains(header))
                {
                    if (!headers.Contains("LAFmax_dt"))
                    {
                        headerList.Add(string.Empty);
                        continue;
                    }

                    if (header.Contains("3"))
                    {
                        if (headerList.Contains("LAFT3eq_dt"))
                        {
                            headerList.Add(string.Empty);
                            continue;
                        }

                        if (intervalFactor == 1 || intervalFactor == 10)
                        {
                            // Buffer size is 30 / factor rows, i.e. 30 at factor 1 and 3 at factor
                            // 10.
                            laft3eqLength = 30 / (int)intervalFactor;
                            laft3eqRows = new LogRow[laft3eqLength];
                        }
                        else
                        {
                            headerList.Add(string.Empty);
                            continue;
                        }

                        laft3eqIndex = order / 2;
                        headerList.Add("LAFT3eq_dt");
                        midsList.Add(new MidRow("LAFT3eq_dt", null, true, colorIndex % colorsCount, false, order++, false, false));
                        midsList.Add(new MidRow("LAFT3eq", "LAFT3eq_dt", false, (colorIndex++ + 6) % colorsCount, true, order++, false, false));
                        continue;
                    }

                    if (header.Contains("5"))
                    {
                        if (headerList.Contains("LAFT5eq_dt"))
                        {
                            headerList.Add(string.Empty);
                            continue;
                        }

                        if (intervalFactor == 1 || intervalFactor == 10)
                        {
                            laft5eqLength = 50 / (int)intervalFactor;
                            laft5eqRows = new LogRow[laft5eqLength];
                        }
                        else
                        {
                            headerList.Add(string.Empty);
                            continue;
                        }

                        laft5eqIndex = order / 2;
                        headerList.Add("LAFT5eq_dt");
                        midsList.Add(new MidRow("LAFT5eq_dt", null, true, colorIndex % colorsCount, false, order++, false, false));
                        midsList.Add(new MidRow("LAFT5eq", "LAFT5eq_dt", false, (colorIndex++ + 6) % colorsCount, true, order++, false, false));
                        continue;
                    }
                }

                headerList.Add(string.Empty);
            }
            #endregion

            #region Added LAFTeq Mids
            // With AddTmpAtImportWhenLAFmax, LAFT3eq/LAFT5eq columns the file lacks are added when
            // LAFmax_dt exists. Their headerList entries come after the file's columns, and the
            // Added flags let ReadLogRow reach them.
            if (Settings.Default.AddTmpAtImportWhenLAFmax && headers.Contains("LAFmax_dt"))
            {
                if (laft3eqIndex == -1 && (intervalFactor == 1 || intervalFactor == 10))
                {
                    laft3eqLength = 30 / (int)intervalFactor;
                    laft3eqRows = new LogRow[laft3eqLength];
                    laft3eqIndex = order / 2;
                    headerList.Add("LAFT3eq_dt");
                    midsList.Add(new MidRow("LAFT3eq_dt", null, true, colorIndex % colorsCount, false, order++, false, false));
                    midsList.Add(new MidRow("LAFT3eq", "LAFT3eq_dt", false, (colorIndex++ + 6) % colorsCount, true, order++, false, false));
                    isLaft3eqAdded = true;
                }

                if (laft5eqIndex == -1 && (intervalFactor == 1 || intervalFactor == 10))
                {
                    laft5eqLength = 50 / (int)intervalFactor;
                    laft5eqRows = new LogRow[laft5eqLength];
                    laft5eqIndex = order / 2;
                    headerList.Add("LAFT5eq_dt");
                    midsList.Add(new MidRow("LAFT5eq_dt", null, true, colorIndex % colorsCount, false, order++, false, false));
                    midsList.Add(new MidRow("LAFT5eq", "LAFT5eq_dt", false, (colorIndex++ + 6) % colorsCount, true, order++, false, false));
                    isLaft5eqAdded = true;
                }
            }
            #endregion

            #region Added Gliding Mids
            // Gliding mids listed in Settings (with Dt, IsGliding and an interval) are added when
            // their base column exists and no mid of that name exists yet. Each adds one
            // headerList entry beyond the file's columns.
            if (Settings.Default.BbMids != null && (intervalFactor == 1 || intervalFactor == 10)
                && Settings.Default.BbMids.Any(x => x.IsGliding && x.GlidingInterval != default(GlidingInterval)))
            {
                foreach (var settingsMid in Settings.Default.BbMids.Where(x => x.Dt && x.IsGliding && x.GlidingInterval != default(GlidingInterval)))
                {
                    if (GetBaseColumnIndex(settingsMid.Name, headers) == -1 || midsList.All.Any(x => x.Name == settingsMid.Name))
                    {
                        continue;
                    }

                    var intervalString = GlidingIntervalExt.ToIntervalString(settingsMid.GlidingInterval);
                    headerList.Add(settingsMid.Name);
                    glidingCalculators[order / 2] = new bb4.Obi(settingsMid.GlidingInterval, intervalFactor == 1);
                    midsList.Add(new MidRow(settingsMid.Name, intervalString, true, colorIndex % colorsCount, false, order++, false, false));
                    var childName = settingsMid.Name.Replace("_dt", string.Empty);
                    midsList.Add(new MidRow(childName, intervalString, false, (colorIndex++ + 6) % colorsCount, true, order++, false, false));
                    addedGlidingMidsCount++;
                }
            }
            #endregion

            // Without RTA, headerList ends with the broadband and added entries.
            if (rtaHeaders == string.Empty)
            {
                return;
            }

            #region RTA Headers
            headers = rtaHeaders.Trim().Split('\t').Select(t => t.Trim()).ToList();
            var rtaHeaderIndex = 0;
            for (var i = 4; i < headers.Count; i++)
            {
                if (headers[i] == string.Empty)
                {
                    rtaHeaderIndex++;
                    headerList.Add(string.Empty);
                }
                else
                {
                    var childName = logTableRtaHeaders[rtaHeaderIndex] + headers[i].Replace(',', '.');
                    var parentName = childName + "_dt";
                    headerList.Add(parentName);
                    midsList.Add(new MidRow(parentName, null, false, colorIndex % colorsCount, false, order++, false, false));
                    midsList.Add(new MidRow(childName, parentName, false, (colorIndex++ + 6) % colorsCount, false, order++, false, false));
                }
            }

            var rtaMids = midsList.Parents.Where(x => x.Type == MidType.RTA).ToList();
            // Third-octave when each group has 36 bands, e.g. 72 RTA parents over 2 groups gives
            // 36. The count uses integer division.
            hasOneThirdOctaveBands = rtaMids.Count != 0 && rtaMids.Count / logTableRtaHeaders.Count == 36;
            if (Settings.Default.AddOneOctaveAtImport && hasOneThirdOctaveBands)
            {
                foreach (var mid in midsList.All.Where(x => x.Type == MidType.RTA).ToList())
                {
                    if (mid.Frequency == Const.Frequencies[mid.Frequency])
                    {
                        midsList.Add(new MidRow(mid.Name.Replace("@", "@Oct"), mid.Father, false, mid.Color, false, order++, false, false));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Finds the column a gliding name is computed from: its first four characters plus _dt,
        /// else that name with +k1 (A-weighted) or +k2 (others); e.g. LAeq_g30'max_dt → LAeq_dt,
        /// else LAeq_dt+k1. Returns −1 when neither is listed. ReadLogRow passes headerList, whose
        /// indices are three less than column indices.
        /// </summary>
        private static int GetBaseColumnIndex(string name, List<string> headers)
        {
            var baseName = name.Substring(0, 4) + "_dt";
            if (headers.Contains(baseName))
            {
                return headers.IndexOf(baseName);
            }

            var baseNameWithOffset = string.Format("{0}+{1}", baseName, baseName[1] == 'A' ? "k1" : "k2");
            if (!headers.Contains(baseNameWithOffset))
            {
                return -1;
            }

            return headers.IndexOf(baseNameWithOffset);
        }

        /// <summary>
        /// Adds computed mids after the file columns, each ordered by the current mid count. They
        /// cover level differences to LAeq_dt and LAImax_dt, impulse and LAE mids, and band sums
        /// per RTA group. Each is added only when the parents it refers to exist, and a header
        /// check sets one flag on some of them.
        /// </summary>
        private void CreateMids(string logHeaders)
        {
            var headers = logHeaders.Trim().Split('\t').Select(t => t.Trim()).ToList();

            #region Differences To LAeq
            if (midsList.Parents.Any(x => x.Name == "LAeq_dt"))
            {
                if (midsList.Parents.Any(x => x.Name == "LAFT5eq_dt"))
                {
                    midsList.Add(new MidRow("#LAFT5eq_dt-LAeq_dt", "LAFT5eq_dt-LAeq_dt", headers.Contains("LAFT5eq-LAeq"), 3, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#LAFT5eq-LAeq", "LAFT5eq-LAeq", false, 9, headers.Contains("LAFT5eq-LAeq"), midsList.All.Count, false, false));
                }

                if (midsList.Parents.Any(x => x.Name == "LAIeq_dt"))
                {
                    midsList.Add(new MidRow("#LAIeq_dt-LAeq_dt", "LAIeq_dt-LAeq_dt", headers.Contains("LAIeq-LAeq"), 4, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#LAIeq-LAeq", "LAIeq-LAeq", false, 10, headers.Contains("LAIeq-LAeq"), midsList.All.Count, false, false));
                }

                if (midsList.Parents.Any(x => x.Name == "LCeq_dt"))
                {
                    midsList.Add(new MidRow("#LCeq_dt-LAeq_dt", "LCeq_dt-LAeq_dt", headers.Contains("LCeq-LAeq"), 5, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#LCeq-LAeq", "LCeq-LAeq", false, 11, headers.Contains("LCeq-LAeq"), midsList.All.Count, false, false));
                }

                if (midsList.Parents.Any(x => x.Name == "LAFmax_dt"))
                {
                    midsList.Add(new MidRow("#LAFmax_dt-LAeq_dt", "LAFmax_dt-LAeq_dt", false, 6, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#LAFmax-LAeq", "LAFmax-LAeq", false, 12, false, midsList.All.Count, false, false));
                }
            }
            #endregion

            #region Differences To LAImax
            if (midsList.Parents.Any(x => x.Name == "LAImax_dt"))
            {
                if (midsList.Parents.Any(x => x.Name == "LAFmax_dt"))
                {
                    midsList.Add(new MidRow("#LAImax_dt-LAFmax_dt", "LAImax_dt-LAFmax_dt", false, 7, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#LAImax-LAFmax", "LAImax-LAFmax", false, 13, false, midsList.All.Count, false, false));
                }

                if (midsList.Parents.Any(x => x.Name == "LASmax_dt"))
                {
                    midsList.Add(new MidRow("#LAImax_dt-LASmax_dt", "LAImax_dt-LASmax_dt", false, 8, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#LAImax-LASmax", "LAImax-LASmax", false, 14, false, midsList.All.Count, false, false));
                }
            }
            #endregion

            #region Impulse
            if (midsList.Parents.Any(x => x.Name == "ImpPen_max_dt"))
            {
                midsList.Add(new MidRow("#ImpPen_max_dt", "ImpPen_max_dt", true, 1, false, midsList.All.Count, false, false));
                midsList.Add(new MidRow("#ImpPen_max", "ImpPen_max", false, 7, true, midsList.All.Count, false, false));
            }

            if (midsList.Parents.Any(x => x.Name == "ImpOnset_dt"))
            {
                if (midsList.Parents.Any(x => x.Name == "ImpLvlDif_dt"))
                {
                    midsList.Add(new MidRow("#ImpOnset", "ImpOnset", false, 41, false, midsList.All.Count, false, false));
                    midsList.Add(new MidRow("#ImpLvlDif", "ImpLvlDif", false, 41, false, midsList.All.Count, false, false));
                }
            }
            #endregion

            if (midsList.Parents.Any(x => x.Name == "LAeq_dt"))
            {
                midsList.Add(new MidRow("#LAE", "LAeq", false, 41, headers.Contains("LAE_dt"), midsList.All.Count, false, false));
            }

            if (rtaLogTable == null)
            {
                return;
            }

            #region RTA Sums
            // Three band ranges per RTA group, in third-octave or octave bands. colorGroup swaps
            // groups 1 and 2, and color = 6·(group + 1) modulo the palette size, e.g. i = 1 →
            // group 2 → 18.
            for (var i = 0; i < logTableRtaHeaders.Count; i++)
            {
                var colorGroup = i == 1 ? 2 : i == 2 ? 1 : i;
                var color = 6 * (colorGroup + 1) % ColorsSelector.MyColors.Count;
                var rtaHeader = logTableRtaHeaders[i];
                AddSumMid(rtaHeader, 1, hasOneThirdOctaveBands ? 12.5 : 16, hasOneThirdOctaveBands ? 80 : 63, color);
                AddSumMid(rtaHeader, 2, hasOneThirdOctaveBands ? 50 : 63, 250, color + 1);
                AddSumMid(rtaHeader, 3, hasOneThirdOctaveBands ? 6.3 : 8, hasOneThirdOctaveBands ? 20000 : 16000, color + 2);
            }

            // The @Oct copies get the same three sums over octave band limits.
            if (Settings.Default.AddOneOctaveAtImport && hasOneThirdOctaveBands)
            {
                for (var i = 0; i < logTableRtaHeaders.Count; i++)
                {
                    var colorGroup = i == 1 ? 2 : i == 2 ? 1 : i;
                    var color = 6 * (colorGroup + 1) % ColorsSelector.MyColors.Count;
                    var rtaHeader = logTableRtaHeaders[i] + "Oct";
                    AddSumMid(rtaHeader, 1, 16, 63, color);
                    AddSumMid(rtaHeader, 2, 63, 250, color + 1);
                    AddSumMid(rtaHeader, 3, 8, 16000, color + 2);
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds a parent/child pair named #&lt;group&gt;Σ&lt;number&gt;, with fathers that encode
        /// the band range. For example, LAeq@, 1, 12.5, 80 give #LAeq@Σ1_dt with father
        /// 12.5_dt..80.0_dt and #LAeq@Σ1 with father 12.5..80.0. The child's color is the parent's
        /// plus 6.
        /// </summary>
        private void AddSumMid(string rtaHeader, int number, double fromFrequency, double toFrequency, int color)
        {
            var name = "#" + rtaHeader + "Σ" + number;
            var parentFather = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", fromFrequency, toFrequency, "..", "_dt");
            midsList.Add(new MidRow(name + "_dt", parentFather, false, color, false, midsList.All.Count, false, false));
            var father = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", fromFrequency, toFrequency, "..");
            midsList.Add(new MidRow(name, father, false, color + 6, false, midsList.All.Count, false, false));
        }

        /// <summary>
        /// Adds seven %Stat mids whose father is the sorted Ln value with one decimal, or null past
        /// the end. For example, Ln {90, 10, 50} gives 10.0, 50.0, 90.0 and then four nulls. Colors
        /// run from 12 to 18.
        /// </summary>
        private void CreateStatisticsMids(StatsRow statisticsRow)
        {
            var ln = statisticsRow.Ln.OrderBy(x => x).ToArray();
            for (var i = 0; i < 7; i++)
            {
                var father = i < ln.Length ? ln[i].ToString("0.0", CultureInfo.InvariantCulture) : null;
                midsList.Add(new MidRow("%Stat" + (i + 1), father, true, 12 + i, true, midsList.All.Count, false, false));
            }
        }

        /// <summary>
        /// Copies Visible, Result and Color from the Settings lists onto matching mids. Broadband
        /// and statistics mids match by exact name, RTA mids through a derived name. ToDictionary
        /// throws if a settings list holds two entries with the same name.
        /// </summary>
        private void FillInMidsSettingsFromShn()
        {
            if (Settings.Default.BbMids != null)
            {
                var settingsMids = Settings.Default.BbMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.BbNotMath))
                {
                    if (settingsMids.ContainsKey(mid.Name))
                    {
                        var settingsMid = settingsMids[mid.Name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }

            if (Settings.Default.RtaMids != null)
            {
                var settingsMids = Settings.Default.RtaMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.RtaNotMath && mid.lDQ() == WOi.DON.Eq))
                {
                    var name = string.Format("L{0}{1}", "eq", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
                    if (settingsMids.ContainsKey(name))
                    {
                        var settingsMid = settingsMids[name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }

            if (Settings.Default.RtaMinMids != null)
            {
                var settingsMids = Settings.Default.RtaMinMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.RtaNotMath && mid.lDQ() == WOi.DON.Min))
                {
                    var name = string.Format("L{0}{1}", "min", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
                    if (settingsMids.ContainsKey(name))
                    {
                        var settingsMid = settingsMids[name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }

            if (Settings.Default.RtaMaxMids != null)
            {
                var settingsMids = Settings.Default.RtaMaxMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.RtaNotMath && mid.lDQ() == WOi.DON.Max))
                {
                    var name = string.Format("L{0}{1}", "max", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
                    if (settingsMids.ContainsKey(name))
                    {
                        var settingsMid = settingsMids[name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }

            if (Settings.Default.RtaInstMids != null)
            {
                var settingsMids = Settings.Default.RtaInstMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.RtaNotMath && mid.lDQ() == WOi.DON.Inst))
                {
                    var name = string.Format("L{0}{1}", "inst", mid.Name.Substring(mid.Name.IndexOf('@')).Replace("Oct", string.Empty));
                    if (settingsMids.ContainsKey(name))
                    {
                        var settingsMid = settingsMids[name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }

            if (Settings.Default.MathBbMids != null)
            {
                var settingsMids = Settings.Default.MathBbMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.BbMath))
                {
                    if (settingsMids.ContainsKey(mid.Name))
                    {
                        var settingsMid = settingsMids[mid.Name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }

            if (Settings.Default.MathRtaMids != null)
            {
                var settingsMids = Settings.Default.MathRtaMids.ToDictionary(settingsMid => settingsMid.Name);
                foreach (var mid in midsList.All.Where(mid => mid.RtaMath))
                {
                    // The math RTA lookup drops the first three characters, e.g. #LAeq@Σ1 and
                    // #LAeq@OctΣ1 → #Leq@Σ1. Stored frequencies are used as they are for
                    // third-octave mids and mapped through Const.Frequencies otherwise, then the
                    // formula items are rebuilt.
                    var name = "#L" + mid.Name.Substring(3).Replace("Oct", string.Empty);
                    if (settingsMids.ContainsKey(name))
                    {
                        var settingsMid = settingsMids[name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                        mid.FromFrequency = hasOneThirdOctaveBands && !mid.OneOctave ? settingsMid.FromFrequency : Const.Frequencies[settingsMid.FromFrequency];
                        mid.ToFrequency = hasOneThirdOctaveBands && !mid.OneOctave ? settingsMid.ToFrequency : Const.Frequencies[settingsMid.ToFrequency];
                        mid.UpdateFormulaItems(midsList);
                    }
                }
            }

            if (Settings.Default.StatMids != null)
            {
                var settingsMids = Settings.Default.StatMids.ToDictionary(settingsMid => settingsMid.Name);
                // Statistics settings are matched against every mid by exact name.
                foreach (var mid in midsList.All)
                {
                    if (settingsMids.ContainsKey(mid.Name))
                    {
                        var settingsMid = settingsMids[mid.Name];
                        mid.Visible = settingsMid.Visible;
                        mid.Result = settingsMid.Result;
                        mid.Color = settingsMid.Color;
                    }
                }
            }
        }

        /// <summary>
        /// Stops reading at the next loop check. The current InsertLogToDb call then saves the
        /// parameters, writes totals and records the last written date as End.
        /// </summary>
        public void Abridge()
        {
            isAbridged = true;
        }

        /// <summary>
        /// Empty values and the log's placeholder (-.- or -,- depending on the separator) become
        /// null. Anything else must parse with csvCulture, or float.Parse throws.
        /// </summary>
        private float? ParseValue(string value)
        {
            value = value.Trim();
            if (string.IsNullOrEmpty(value) || value == (areDotDecimalSeparators ? "-.-" : "-,-"))
            {
                return null;
            }

            return float.Parse(value, csvCulture);
        }

        /// <summary>
        /// Builds the next row from one broadband line plus, when RTA is present, one RTA line read
        /// in step, and returns null at the end of the broadband table. Lines of the wrong length
        /// or with unparsable dates become gap rows that carry the previous values and the next
        /// timestamp, and open Error.
        /// </summary>
        private LogRow ReadLogRow()
        {
            string line;
            if (pendingLine == null)
            {
                line = broadbandLogTable.xP8A();
                // A length mismatch turns the line into a gap rather than failing the import.
                if (line != null && line.Length != logHeaderLength)
                {
                    line = string.Empty;
                }
            }
            else
            {
                line = pendingLine;
                pendingLine = null;
            }

            if (line == null)
            {
                return null;
            }

            #region Broadband Line
            if (line != string.Empty)
            {
                var columns = line.TrimStart().Split('\t');
                // Columns 0 and 1 together give the timestamp. If it does not parse, the line is
                // handled as a gap by putting an empty line in the lookahead and recursing.
                if (!DateTime.TryParse(columns[0].Trim() + " " + columns[1].Trim(), csvCulture, DateTimeStyles.None, out var dateTime))
                {
                    pendingLine = string.Empty;
                    return ReadLogRow();
                }

                // Counts consecutive lines with the same timestamp; a new timestamp restarts the
                // count at 1.
                sameDateTimeCount = dateTime == lineDateTime ? sameDateTimeCount + 1 : 1;
                lineDateTime = dateTime;
                // Each row gets new lists, because buffered rows are changed later by the LAFTeq
                // stages and must not share one list.
                tempsMids = new List<float?>(tempsMids);
                tempEvtIn = new List<string>();
                tempEvtOut = new List<string>();

                // The loop bound grows by the added LAFTeq and gliding entries so their headerList
                // entries are processed.
                var columnsCount = columns.Length;
                if (isLaft3eqAdded)
                {
                    columnsCount++;
                }

                if (isLaft5eqAdded)
                {
                    columnsCount++;
                }

                columnsCount += addedGlidingMidsCount;
                for (var i = 3; i < columnsCount; i++)
                {
                    var header = headerList[i - 3];
                    if (string.IsNullOrEmpty(header))
                    {
                        continue;
                    }

                    // Event, Pause and Overload columns count as active when non-empty, and only
                    // changes are recorded. For example, Overload filled on this line but not
                    // before adds Overload to the started markers.
                    if (header.Contains("Evt_") || header == "Pause" || header == "Overload")
                    {
                        if (columns[i].Trim() != string.Empty && !markers[header])
                        {
                            tempEvtIn.Add(header);
                            markers[header] = true;
                        }
                        else if (columns[i].Trim() == string.Empty && markers[header])
                        {
                            tempEvtOut.Add(header);
                            markers[header] = false;
                        }
                    }
                    else if (header == "Markers")
                    {
                        // Markers holds four flag characters for Evt_Key1 to Evt_Key4. '1' starts
                        // an inactive key, '-' ends an active one, and any other character changes
                        // nothing; e.g. '1-..' starts Key1 and ends Key2 if it was active.
                        var markerFlags = columns[i].Trim();
                        for (var j = 0; j < 4; j++)
                        {
                            var marker = "Evt_Key" + (j + 1);
                            if (markerFlags[j] == '1' && !markers[marker])
                            {
                                tempEvtIn.Add(marker);
                                markers[marker] = true;
                            }
                            else if (markerFlags[j] == '-' && markers[marker])
                            {
                                tempEvtOut.Add(marker);
                                markers[marker] = false;
                            }
                        }
                    }
                    else if (Const.Ps3.Contains(header))
                    {
                        // LAFTeq values start as the LAFmax_dt reading; the block maximum replaces
                        // them later in the LAFT3eq/LAFT5eq stages.
                        tempsMids[midsList.GetParentIndex(header)] = ParseValue(columns[headerList.IndexOf("LAFmax_dt") + 3]);
                    }
                    else if (header.Contains("_g"))
                    {
                        // Gliding values start as the base column reading, and AddRowToDb replaces
                        // them with the calculator output.
                        tempsMids[midsList.GetParentIndex(header)] = ParseValue(columns[GetBaseColumnIndex(header, headerList) + 3]);
                    }
                    else
                    {
                        // Offset columns store the value minus the offset under the plain parent,
                        // e.g. 55.0 in LAeq_dt+k1 with k1 2.0 stores 53.0. A null stays null.
                        var value = ParseValue(columns[i]);
                        if (header.EndsWith("k1"))
                        {
                            tempsMids[midsList.GetParentIndex(header.Substring(0, header.Length - 3))] = value - broadbandOffset;
                        }
                        else if (header.EndsWith("k2"))
                        {
                            tempsMids[midsList.GetParentIndex(header.Substring(0, header.Length - 3))] = value - rtaOffset;
                        }
                        else
                        {
                            tempsMids[midsList.GetParentIndex(header)] = value;
                        }
                    }
                }

                // A good line ends an open Error.
                if (markers["Error"])
                {
                    tempEvtOut.Add("Error");
                    markers["Error"] = false;
                }
            }
            else
            {
                // For a gap line, the following line is read ahead and checked the same way. At
                // the table end the gap is dropped and null is returned.
                pendingLine = broadbandLogTable.xP8A();
                if (pendingLine != null && pendingLine.Length != logHeaderLength)
                {
                    pendingLine = string.Empty;
                }

                if (pendingLine == null)
                {
                    return null;
                }

                // Gap timestamps advance by one interval for longer intervals. At 0.1 s the same
                // second is reused until ten lines share it, then the next second starts at count
                // 1.
                if (logIntervalTimeSpan.TotalMilliseconds > 100)
                {
                    lineDateTime = lineDateTime.Add(logIntervalTimeSpan);
                }
                else if (sameDateTimeCount < 10)
                {
                    sameDateTimeCount++;
                }
                else
                {
                    lineDateTime = lineDateTime.AddSeconds(1);
                    sameDateTimeCount = 1;
                }

                // The gap keeps the previous values and opens Error unless it is already open.
                tempsMids = new List<float?>(tempsMids);
                tempEvtIn = new List<string>();
                tempEvtOut = new List<string>();
                if (!markers["Error"])
                {
                    tempEvtIn.Add("Error");
                    markers["Error"] = true;
                }
            }
            #endregion

            if (rtaLogTable == null)
            {
                return new LogRow(lineDateTime, tempsMids, tempEvtIn, tempEvtOut, periodName);
            }

            #region RTA Line
            // One RTA line is read per broadband row. A missing or wrong-length line leaves RTA
            // values as in the previous row and opens Error; if this row had just ended Error,
            // that end is withdrawn instead, so Error stays open.
            var rtaLine = rtaLogTable.xP8A();
            if (rtaLine != null && rtaLine.Length != rtaHeaderLength)
            {
                rtaLine = string.Empty;
            }

            if (string.IsNullOrEmpty(rtaLine))
            {
                if (!markers["Error"])
                {
                    if (tempEvtOut.Contains("Error"))
                    {
                        tempEvtOut.Remove("Error");
                    }
                    else
                    {
                        tempEvtIn.Add("Error");
                    }

                    markers["Error"] = true;
                }

                return new LogRow(lineDateTime, tempsMids, tempEvtIn, tempEvtOut, periodName);
            }

            var rtaColumns = rtaLine.Trim().Split('\t');
            for (var i = 4; i < rtaColumns.Length; i++)
            {
                // RTA entries are the last part of headerList, so column i maps to
                // headerList[Count − columns + i]. This needs the data line to have as many
                // columns as the RTA header line.
                var header = headerList[headerList.Count - rtaColumns.Length + i];
                if (!string.IsNullOrEmpty(header))
                {
                    tempsMids[midsList.GetParentIndex(header)] = ConvertRtaValue(ParseValue(rtaColumns[i]));
                }
            }

            if (Settings.Default.AddOneOctaveAtImport && hasOneThirdOctaveBands)
            {
                // Each @Oct value is the energy sum of the same-named third-octave band and its
                // two neighbours in parent order: 10·log10(Σ10^(L/10)), skipping nulls, rounded to
                // 0.1 dB. For example, 60, 60, 60 → 64.8. With all three null the sum is 0 and the
                // result is negative infinity.
                foreach (var mid in midsList.Parents.Where(x => x.OneOctave))
                {
                    var sum = 0d;
                    var index = midsList.GetParentIndex(mid.Name.Replace("Oct", string.Empty));
                    for (var i = index - 1; i < index + 2; i++)
                    {
                        var value = tempsMids[i];
                        if (value.HasValue)
                        {
                            sum += Math.Pow(10, value.Value / 10d);
                        }
                    }

                    tempsMids[midsList.GetParentIndex(mid)] = (float)Math.Round(10 * Math.Log10(sum), 1);
                }
            }

            // Math RTA mids computed during import use the same energy sum over their formula
            // items.
            foreach (var mid in midsList.Parents.Where(x => x.RtaMathOnDb))
            {
                var sum = 0d;
                foreach (var formulaItem in mid.FormulaItems)
                {
                    var value = tempsMids[midsList.GetParentIndex(formulaItem)];
                    if (value.HasValue)
                    {
                        sum += Math.Pow(10, value.Value / 10d);
                    }
                }

                tempsMids[midsList.GetParentIndex(mid)] = (float)Math.Round(10 * Math.Log10(sum), 1);
            }
            #endregion

            return new LogRow(lineDateTime, tempsMids, tempEvtIn, tempEvtOut, periodName);
        }

        /// <summary>
        /// Converts an RTA reading to dB using the unit from the units line and
        /// calibrationPressureInPascal, rounded to one decimal. For example, with −120 (50 mV/Pa),
        /// 0.05 V → 20·log10(0.05) + 120 ≈ 94.0. dBu values are first shifted by 20·log10(0.7746) ≈
        /// −2.2 dB, and a null stays null.
        /// </summary>
        private float? ConvertRtaValue(float? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            switch (valueMeasurementUnit)
            {
                case "dB":
                    return value;
                case "V":
                    return (float)Math.Round(20 * Math.Log10(value.Value) - calibrationPressureInPascal, 1);
                case "dBV":
                    return (float)Math.Round(value.Value - calibrationPressureInPascal, 1);
                case "dBu":
                    return (float)Math.Round(value.Value + 20 * Math.Log10(0.7746) - calibrationPressureInPascal, 1);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Writes the first second of a 0.1 s log, whose rows share one timestamp. A partial first
        /// second is aligned to the end, e.g. 4 rows get a 600 ms offset and land at .600 to .900.
        /// The row that starts the next second is kept in secondRows.
        /// </summary>
        private void Add10HzLines()
        {
            secondRows = new List<LogRow>();
            while ((currentRow = ReadLogRow()) != null)
            {
                if (secondRows.Count != 0 && currentRow.Date != secondRows[0].Date)
                {
                    break;
                }

                secondRows.Add(currentRow);
            }

            if (secondRows.Count == 0)
            {
                return;
            }

            AddSecondRows(secondRows, (10 - secondRows.Count) * 100);
            previousSecondRows = secondRows;
            secondRows = new List<LogRow>();
            if (currentRow != null)
            {
                secondRows.Add(currentRow);
            }
        }

        /// <summary>
        /// Collects one second of rows at a time. It compares the group's aligned first timestamp
        /// with the row expected 100 ms after the previous group's last row.
        /// </summary>
        private void ReadAndAdd10HzLogLines()
        {
            while (!cancellationToken.IsCancellationRequested && !isAbridged)
            {
                while ((currentRow = ReadLogRow()) != null)
                {
                    if (secondRows.Count != 0 && currentRow.Date != secondRows[0].Date)
                    {
                        break;
                    }

                    secondRows.Add(currentRow);
                }

                if (secondRows.Count == 0)
                {
                    return;
                }

                var lastRow = previousSecondRows[previousSecondRows.Count - 1];
                var expectedDateTime = lastRow.Date.AddMilliseconds(100);
                var firstDateTime = secondRows[0].Date;
                // An exact continuation is written without any offset.
                if (expectedDateTime == firstDateTime)
                {
                    AddSecondRows(secondRows, 0);
                    previousSecondRows = secondRows;
                }
                else
                {
                    // A partial group is aligned to the end of its second before counting the
                    // missing 100 ms steps between the expected and actual start.
                    firstDateTime = firstDateTime.AddMilliseconds((10 - secondRows.Count) * 100);
                    var missingRows = (int)((firstDateTime - expectedDateTime).TotalMilliseconds / 100);
                    if (missingRows == 0)
                    {
                        AddSecondRows(secondRows, (10 - secondRows.Count) * 100);
                        previousSecondRows = secondRows;
                    }
                    else if (missingRows > 0)
                    {
                        AddRow(new LogRow(expectedDateTime, lastRow.Values, new List<string> { "Pause" }, new List<string>(), null));
                        for (var i = 1; i < missingRows && !cancellationToken.IsCancellationRequested && !isAbridged; i++)
                        {
                            AddRow(new LogRow(expectedDateTime.AddMilliseconds(i * 100), lastRow.Values, new List<string>(), new List<string>(), null));
                        }

                        secondRows[0].EndedMarkers.Add("Pause");
                        AddSecondRows(secondRows, (10 - secondRows.Count) * 100);
                        previousSecondRows = secondRows;
                    }
                    else if (expectedDateTime.AddMilliseconds(-expectedDateTime.Millisecond) == firstDateTime.AddMilliseconds(-firstDateTime.Millisecond))
                    {
                        secondRows.RemoveRange(0, -missingRows);
                        AddSecondRows(secondRows, (10 - secondRows.Count) * 100);
                        previousSecondRows = secondRows;
                    }
                }

                secondRows = new List<LogRow>();
                // At the table end secondRows is left empty, so the next file starts a new group
                // while previousSecondRows still links back to this file.
                if (currentRow == null)
                {
                    return;
                }

                secondRows.Add(currentRow);
            }
        }

        /// <summary>
        /// Writes the first row of the first file and seeds previousRow and previousRowDate for gap
        /// detection.
        /// </summary>
        private void AddLogLines()
        {
            currentRow = ReadLogRow();
            if (currentRow == null)
            {
                return;
            }

            AddRow(currentRow);
            previousRow = currentRow;
            previousRowDate = currentRow.Date;
        }

        /// <summary>
        /// Compares each row's date with the last written one. Exactly one interval is written as
        /// is; from one to under two intervals is snapped to previous + interval; larger gaps get
        /// filler rows with previousRow's values; under one interval, including equal or earlier
        /// dates, drops the row without updating previous.
        /// </summary>
        private void ReadAndAddLogLines()
        {
            while (!cancellationToken.IsCancellationRequested && !isAbridged && (currentRow = ReadLogRow()) != null)
            {
                var difference = currentRow.Date - previousRowDate;
                if (difference == logIntervalTimeSpan)
                {
                    AddRow(currentRow);
                    previousRow = currentRow;
                    previousRowDate = currentRow.Date;
                }
                else if (difference >= logIntervalTimeSpan)
                {
                    var intervals = (int)Math.Floor(difference.TotalSeconds / logIntervalTimeSpan.TotalSeconds);
                    if (intervals == 1)
                    {
                        currentRow.Date = previousRowDate.Add(logIntervalTimeSpan);
                        AddRow(currentRow);
                        previousRow = currentRow;
                        previousRowDate = currentRow.Date;
                    }
                    else
                    {
                        // The first filler starts Pause unless Pause is already active and this
                        // row does not start it itself.
                        var startedMarkers = markers["Pause"] && !currentRow.StartedMarkers.Contains("Pause")
                            ? new List<string>()
                            : new List<string> { "Pause" };
                        AddRow(new LogRow(previousRowDate.AddSeconds(logIntervalTimeSpan.TotalSeconds), previousRow.Values, startedMarkers, new List<string>(), null));
                        // Fillers sit at previous + 2, + 3 … intervals. For example, a 1 s
                        // interval, previous 10:00:00 and a row at 10:00:04 give fillers at :01
                        // (Pause start), :02 and :03, with the row at :04.
                        for (var i = 1; i < intervals - 1 && !cancellationToken.IsCancellationRequested && !isAbridged; i++)
                        {
                            AddRow(new LogRow(previousRowDate.AddSeconds(logIntervalTimeSpan.TotalSeconds * (i + 1)), previousRow.Values, new List<string>(), new List<string>(), null));
                        }

                        // The row's own Pause start is removed, and Pause ends on it unless the
                        // marker is active.
                        if (currentRow.StartedMarkers.Contains("Pause"))
                        {
                            currentRow.StartedMarkers.Remove("Pause");
                        }

                        if (!markers["Pause"])
                        {
                            currentRow.EndedMarkers.Add("Pause");
                        }

                        // The row is written as a new LogRow at the computed slot rather than at
                        // its read date.
                        AddRow(new LogRow(previousRowDate.AddSeconds(logIntervalTimeSpan.TotalSeconds * intervals), currentRow.Values, currentRow.StartedMarkers, currentRow.EndedMarkers, periodName));
                        previousRow = currentRow;
                        previousRowDate = previousRowDate.AddSeconds(logIntervalTimeSpan.TotalSeconds * intervals);
                    }
                }
            }
        }

        /// <summary>
        /// Spreads the rows 100 ms apart starting at the offset, e.g. offset 600 with 4 rows adds
        /// 600, 700, 800 and 900 ms, then writes each.
        /// </summary>
        private void AddSecondRows(IList<LogRow> rows, int offsetMilliseconds = 0)
        {
            for (var i = 0; i < rows.Count; i++)
            {
                rows[i].Date = rows[i].Date.AddMilliseconds(i * 100 + offsetMilliseconds);
                AddRow(rows[i]);
            }
        }

        /// <summary>
        /// Rows pass the LAFT3eq stage, then the LAFT5eq stage, then AddRowToDb; any stage that is
        /// off is skipped.
        /// </summary>
        private void AddRow(LogRow row)
        {
            if (laft3eqIndex == -1 && laft5eqIndex == -1)
            {
                AddRowToDb(row);
                return;
            }

            AddRowWithLaft3eq(row);
        }

        /// <summary>
        /// Buffers rows and tracks the largest LAFT3eq value, where a null never replaces a value.
        /// A row at a whole second divisible by 3 closes the block, and every buffered row gets the
        /// maximum before moving to the LAFT5eq stage. For example, rows at :01, :02, :03 holding
        /// 60, 65, 62 all leave with 65, and a log starting off the boundary gets a shorter first
        /// block.
        /// </summary>
        private void AddRowWithLaft3eq(LogRow row)
        {
            if (laft3eqIndex == -1)
            {
                AddRowWithLaft5eq(row);
                return;
            }

            laft3eqRows[laft3eqCount++] = row;
            var value = row.Values[laft3eqIndex];
            if (!laft3eqMax.HasValue || value > laft3eqMax)
            {
                laft3eqMax = value;
            }

            if (row.Date.Millisecond == 0 && row.Date.Second % 3 == 0)
            {
                for (var i = 0; i < laft3eqCount; i++)
                {
                    laft3eqRows[i].Values[laft3eqIndex] = laft3eqMax;
                    AddRowWithLaft5eq(laft3eqRows[i]);
                }

                laft3eqMax = null;
                laft3eqCount = 0;
                laft3eqRows = new LogRow[laft3eqLength];
            }
        }

        private void AddRowWithLaft5eq(LogRow row)
        {
            if (laft5eqIndex == -1)
            {
                AddRowToDb(row);
                return;
            }

            laft5eqRows[laft5eqCount++] = row;
            var value = row.Values[laft5eqIndex];
            if (!laft5eqMax.HasValue || value > laft5eqMax)
            {
                laft5eqMax = value;
            }

            // Works as for LAFT3eq, with 5 s blocks: the row whose interval reaches
            // a whole second divisible by 5 closes the block (at 10 s every row, whatever second
            // the log starts on). These rows arrive already carrying their LAFT3eq value.
            if (row.Date.Millisecond == 0 && row.Date.Second % 5 < logIntervalTimeSpan.TotalSeconds)
            {
                // Buffered rows reach the database in arrival order, each carrying the block
                // maximum; the state is then reset for the next block.
                for (var i = 0; i < laft5eqCount; i++)
                {
                    laft5eqRows[i].Values[laft5eqIndex] = laft5eqMax;
                    AddRowToDb(laft5eqRows[i]);
                }

                laft5eqMax = null;
                laft5eqCount = 0;
                laft5eqRows = new LogRow[laft5eqLength];
            }
        }

        /// <summary>
        /// Writes one finished row, updating gliding values, marker, period and overall summators,
        /// raw and aggregated resolution rows, and progress.
        /// </summary>
        private void AddRowToDb(LogRow row)
        {
            var date = row.Date;
            var values = row.Values;
            // A marker counts for this row when it starts here, or is open and does not end here.
            // Rows under Pause, Error or Overload are excluded from gliding input, Result, period
            // results and other markers' sums.
            var isPaused = row.StartedMarkers.Contains("Pause") || markerSummators.StartDate.ContainsKey("Pause") && !row.EndedMarkers.Contains("Pause");
            var isError = row.StartedMarkers.Contains("Error") || markerSummators.StartDate.ContainsKey("Error") && !row.EndedMarkers.Contains("Error");
            var isOverload = row.StartedMarkers.Contains("Overload") || markerSummators.StartDate.ContainsKey("Overload") && !row.EndedMarkers.Contains("Overload");
            var isExcluded = isPaused | isError | isOverload;
            var isMarked = false;

            #region Gliding Values
            // Excluded rows do not feed the calculator, but every row's value is replaced in place
            // by the calculator's current output.
            foreach (var (index, calculator) in glidingCalculators)
            {
                if (!isExcluded)
                {
                    calculator.hbn(values[index]);
                }

                values[index] = (float?)calculator.Rbq();
            }
            #endregion

            #region Markers
            foreach (var marker in Const.Eso.Keys)
            {
                // A start opens Current for this occurrence. Total is created on the marker's
                // first occurrence and accumulates all later ones.
                if (row.StartedMarkers.Contains(marker))
                {
                    markerSummators.StartDate[marker] = row.Date;
                    markerSummators.Current[marker] = new PO4(midsList.Children);
                    if (!markerSummators.Total.ContainsKey(marker))
                    {
                        markerSummators.Total[marker] = new PO4(midsList.Children);
                    }
                }

                // The exclusion markers still sum their own excluded rows.
                if (markerSummators.StartDate.ContainsKey(marker) && !row.EndedMarkers.Contains(marker))
                {
                    isMarked = true;
                    if (!isExcluded || marker == "Pause" || marker == "Error" || marker == "Overload")
                    {
                        markerSummators.Current[marker].Wvx(values);
                        markerSummators.Total[marker].Wvx(values);
                    }
                }

                if (row.EndedMarkers.Contains(marker))
                {
                    // The saved start and end are both one interval earlier than the row dates.
                    // For example, a marker opened on the 10:00:05 row and ended on the 10:00:10
                    // row at 1 s is saved from 10:00:04 to 10:00:09.
                    var startDateTime = markerSummators.StartDate[marker].Add(-logIntervalTimeSpan);
                    var endDateTime = row.Date.Add(-logIntervalTimeSpan);
                    var duration = markerSummators.Current[marker].pvc(logIntervalTimeSpan);
                    var results = markerSummators.Current[marker].Tv7();
                    dalSvc.rP88(startDateTime, endDateTime, duration, Const.Eso[marker], null, results);
                    markerSummators.StartDate.Remove(marker);
                    markerSummators.Current.Remove(marker);
                }
            }
            #endregion

            // All gets every row, Result only rows that are not excluded, and Unmarked only rows
            // with no marker open.
            markerSummators.All.Wvx(values);
            if (!isExcluded)
            {
                markerSummators.Result.Wvx(values);
            }

            if (!isMarked)
            {
                markerSummators.Unmarked.Wvx(values);
            }

            #region Periods
            // Period sums run only when the call has a period name and the row carries one; gap
            // filler rows have none. The start is the first row's date minus one interval, and the
            // end is the last row's date.
            if (periodName != null && row.PeriodName != null)
            {
                if (!periodResults.StartDate.ContainsKey(row.PeriodName))
                {
                    periodResults.StartDate[row.PeriodName] = row.Date.Add(-logIntervalTimeSpan);
                    periodResults.Results[row.PeriodName] = new PO4(midsList.Children);
                }

                if (!isExcluded)
                {
                    periodResults.Results[row.PeriodName].Wvx(values);
                }

                periodResults.EndDate[row.PeriodName] = row.Date;
            }
            #endregion

            #region Resolutions
            foreach (var resolution in resolutions)
            {
                // Raw rows are written as they are and update each parent's min and max. A null
                // min or max is replaced by the next value, even if that value is also null.
                if (resolution == Resolution.Raw)
                {
                    if (statisticsValuesCounts[resolution] == 0)
                    {
                        statisticsStartDateTimes[resolution] = date;
                    }

                    dalSvc.kP8P(resolution.ToTableName(), date, values);
                    statisticsValuesCounts[resolution]++;
                    statisticsEndDateTimes[resolution] = date;
                    for (var i = 0; i < values.Count; i++)
                    {
                        var mid = midsList.Parents[i];
                        var value = values[i];
                        if (!mid.MinValue.HasValue)
                        {
                            mid.MinValue = value;
                        }
                        else if (value.HasValue && value.Value < mid.MinValue)
                        {
                            mid.MinValue = value;
                        }

                        if (!mid.MaxValue.HasValue)
                        {
                            mid.MaxValue = value;
                        }
                        else if (value.HasValue && value.Value > mid.MaxValue)
                        {
                            mid.MaxValue = value;
                        }
                    }
                }
                else
                {
                    // The row's weight is the smaller of vIf of its distance into the bucket (plus
                    // pIG) and vIf of the log interval. A row in the open bucket adds its weight.
                    // A row in a new bucket first adds its remaining weight to the open one, which
                    // is then written under its start, reset and restarted; the last bucket waits
                    // for FinishAddingMidsRows.
                    var intervalStart = ResolutionUtility.jIX(date, resolution);
                    var weight = Math.Min(ResolutionUtility.vIf(date - intervalStart + ResolutionUtility.pIG(resolution)), ResolutionUtility.vIf(logIntervalTimeSpan));
                    if (rowEndDateTimes[resolution] == DateTime.MinValue)
                    {
                        statisticsStartDateTimes[resolution] = intervalStart;
                        rowEndDateTimes[resolution] = intervalStart;
                        statisticsSummators[resolution] = new PO4(midsList.Parents);
                        statisticsSummators[resolution].Bva(values, weight);
                    }
                    else if (rowEndDateTimes[resolution] == intervalStart)
                    {
                        statisticsSummators[resolution].Bva(values, weight);
                    }
                    else
                    {
                        statisticsSummators[resolution].Bva(values, ResolutionUtility.vIf(logIntervalTimeSpan) - weight);
                        dalSvc.kP8P(resolution.ToTableName(), rowEndDateTimes[resolution], statisticsSummators[resolution].tvX());
                        statisticsValuesCounts[resolution]++;
                        rowEndDateTimes[resolution] = intervalStart;
                        statisticsSummators[resolution].QOq();
                        statisticsSummators[resolution].Bva(values, weight);
                    }
                }
            }
            #endregion

            #region Progress
            // Reports whenever per-mille has grown by more than one, e.g. at rows 4, 8 and 11 with
            // 3600 expected rows. Only at those points is the date checked against the first
            // file's start − 5 s and End + 2 s.
            currentValues++;
            if (currentValues * 1000d / totalValues > currentPercentage + 1)
            {
                currentPercentage = (int)(currentValues * 1000 / totalValues);
                if (date < logStartDateTimeFromSlmFile.AddSeconds(-5) || date > logEndDateTime.AddSeconds(2))
                {
                    throw new ArgumentException(string.Format("Error parsing {0}.", "Date Time"));
                }

                progress.Report(new ProgressWithMessage(currentPercentage, message));
            }
            #endregion
        }

        /// <summary>
        /// Flushes buffered rows and writes all totals once, after the last row. On cancellation it
        /// only clears GlobalVar.tsunamiDataShn and writes no totals.
        /// </summary>
        private void FinishAddingMidsRows()
        {
            if (cancellationToken.IsCancellationRequested)
            {
                GlobalVar.tsunamiDataShn = null;
                return;
            }

            #region Adding Last PartialDataRows
            // Partial blocks are flushed LAFT3eq first, because its rows feed the LAFT5eq buffer,
            // then LAFT5eq; each gets its block's maximum.
            if (laft3eqCount > 0)
            {
                for (var i = 0; i < laft3eqCount; i++)
                {
                    laft3eqRows[i].Values[laft3eqIndex] = laft3eqMax;
                    AddRowWithLaft5eq(laft3eqRows[i]);
                }
            }

            if (laft5eqCount > 0)
            {
                for (var i = 0; i < laft5eqCount; i++)
                {
                    laft5eqRows[i].Values[laft5eqIndex] = laft5eqMax;
                    AddRowToDb(laft5eqRows[i]);
                }
            }
            #endregion

            GlobalVar.tsunamiDataShn = null;

            #region Adding Statistics To DAL
            // Only non-Raw resolutions have summators. Each open bucket is written, and its start
            // becomes that resolution's end, while Raw keeps the last row date set in AddRowToDb.
            foreach (var resolution in statisticsSummators.Keys)
            {
                statisticsEndDateTimes[resolution] = rowEndDateTimes[resolution];
                dalSvc.kP8P(resolution.ToTableName(), rowEndDateTimes[resolution], statisticsSummators[resolution].tvX());
                statisticsValuesCounts[resolution]++;
            }

            dalSvc.dP8X(statisticsStartDateTimes, statisticsEndDateTimes, statisticsValuesCounts);
            #endregion

            #region Adding Mids To DAL
            // Mids are saved in Order, the order assigned as they were added.
            foreach (var mid in midsList.All.OrderBy(x => x.Order))
            {
                dalSvc.XP8Y(mid);
            }
            #endregion

            #region Adding Markers To DAL
            // Markers still open at the end are saved up to the last raw row date.
            foreach (var marker in markerSummators.StartDate.Keys)
            {
                var startDateTime = markerSummators.StartDate[marker].Add(-logIntervalTimeSpan);
                var endDateTime = statisticsEndDateTimes[Resolution.Raw];
                var markerDuration = markerSummators.Current[marker].pvc(logIntervalTimeSpan);
                var markerResults = markerSummators.Current[marker].Tv7();
                dalSvc.rP88(startDateTime, endDateTime, markerDuration, Const.Eso[marker], null, markerResults);
            }
            #endregion

            #region Adding Return Values To DAL
            // Overall results use code 0 for all rows, each marker's Const.Eso code for its total,
            // 1000 for rows not excluded and 1003 for unmarked rows. Event markers are saved with
            // Evt_ removed and the start/end flag false.
            var duration = markerSummators.All.pvc(logIntervalTimeSpan);
            var results = markerSummators.All.Tv7();
            dalSvc.VP8g(0, duration, false, results);

            foreach (var marker in markerSummators.Total.Keys)
            {
                duration = markerSummators.Total[marker].pvc(logIntervalTimeSpan);
                results = markerSummators.Total[marker].Tv7();
                dalSvc.VP8g(Const.Eso[marker], duration, false, results);
                var insertStartEnd = !marker.Contains("Evt_");
                dalSvc.wP8L(Const.Eso[marker], marker.Replace("Evt_", string.Empty), insertStartEnd, Const.Eso[marker]);
            }

            duration = markerSummators.Result.pvc(logIntervalTimeSpan);
            results = markerSummators.Result.Tv7();
            dalSvc.VP8g(1000, duration, false, results);

            duration = markerSummators.Unmarked.pvc(logIntervalTimeSpan);
            results = markerSummators.Unmarked.Tv7();
            dalSvc.VP8g(1003, duration, false, results);
            #endregion

            #region Adding Periods To DAL
            foreach (var period in periodResults.StartDate.Keys)
            {
                duration = periodResults.Results[period].pvc(logIntervalTimeSpan);
                results = periodResults.Results[period].Tv7();
                dalSvc.SP8w(period, periodResults.StartDate[period], periodResults.EndDate[period], duration, results);
            }
            #endregion
        }

        /// <summary>
        /// Reads only summary facts from a log's header blocks: serial, interval, start and end
        /// from the broadband table, End from the event table when given (it overrides), and
        /// Resolution from the RTA table. Mids is the broadband header line, followed by the RTA
        /// marker line and the next RTA line, appended without separators.
        /// </summary>
        internal static SlmInfo GetSlmInfo(string filename, Qh0.ShS broadbandLogTable, Qh0.ShS evtLogTable, Qh0.ShS rtaLogTable)
        {
            var slmInfo = new SlmInfo { Filename = filename };
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();

            #region read log lines
            string? line;
            while ((line = broadbandLogTable.xP8A()) is not null && !line.ToLowerInvariant().Contains("log results"))
            {
                if (line == string.Empty)
                {
                    continue;
                }

                if (line[0] != '\t')
                {
                    continue;
                }

                var tabs = line.Trim('\t').Split('\t');
                if (tabs.Length < 2)
                {
                    continue;
                }

                var key = tabs[0].Trim().TrimEnd(':');
                switch (key)
                {
                    case "Mic Sensitivity":
                        var microphoneSensitivity = tabs[1].Trim();
                        // The separator chosen here is set on the culture later used to parse
                        // Start and End.
                        culture.NumberFormat.NumberDecimalSeparator = (microphoneSensitivity.Contains('.') ? '.' : ',').ToString(CultureInfo.InvariantCulture);
                        break;
                    case "Device Info":
                        var deviceInfo = tabs[1].Trim().Split(',');
                        if (deviceInfo.Length < 2)
                        {
                            throw new ArgumentException(string.Format("Error parsing {0}.", "Device Info"));
                        }

                        // The serial is the second Device Info field minus its first five
                        // characters, the same slice InsertLogToDb takes as preType.
                        slmInfo.SerialNumber = deviceInfo[1].Trim().Substring(5);
                        break;
                    case "Log-Interval":
                        slmInfo.LogInterval = tabs[1].Trim();
                        break;
                    case "Start":
                        slmInfo.StartDate = DateTime.Parse(tabs[1].Trim(), culture);
                        break;
                    case "End":
                        slmInfo.EndDate = DateTime.Parse(tabs[1].Trim(), culture);
                        break;
                }
            }

            if (line is null)
            {
                throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
            }

            slmInfo.Mids = broadbandLogTable.xP8A();

            if (evtLogTable != null)
            {
                var endMidFound = false;
                // The loop stops once End is found or the marker is reached; if End never appears,
                // the file is rejected.
                while ((line = evtLogTable.xP8A()) is not null && !line.ToLowerInvariant().Contains("log results") && !endMidFound)
                {
                    if (line == string.Empty)
                    {
                        continue;
                    }

                    if (line[0] != '\t')
                    {
                        continue;
                    }

                    var tabs = line.Trim('\t').Split('\t');
                    if (tabs.Length < 2)
                    {
                        continue;
                    }

                    if (tabs[0].Trim().TrimEnd(':') != "End")
                    {
                        continue;
                    }

                    slmInfo.EndDate = DateTime.Parse(tabs[1].Trim(), culture);
                    endMidFound = true;
                }

                if (!endMidFound)
                {
                    throw new ArgumentException(string.Format("{0} not found in Log file.", "End"));
                }
            }

            if (rtaLogTable != null)
            {
                while ((line = rtaLogTable.xP8A()) is not null && !line.ToLowerInvariant().Contains("log results"))
                {
                    if (line == string.Empty)
                    {
                        continue;
                    }

                    if (line[0] != '\t')
                    {
                        continue;
                    }

                    var tabs = line.Trim().Split('\t');
                    if (tabs.Length < 2)
                    {
                        continue;
                    }

                    if (tabs[0].Trim().TrimEnd(':') != "Resolution")
                    {
                        continue;
                    }

                    slmInfo.Resolution = tabs[1].Trim();
                }

                if (line is null)
                {
                    throw new ArgumentException(string.Format("{0} not found in Log file.", "log results"));
                }

                slmInfo.Mids += line;
                slmInfo.Mids += rtaLogTable.xP8A();
            }
            #endregion

            return slmInfo;
        }

        /// <summary>
        /// One row: its date, mutable and moved by alignment and gap handling; its values by parent
        /// index; its marker starts and ends; and its period name, null for filler rows. Values may
        /// be changed in place by the LAFTeq stages and the gliding calculators.
        /// </summary>
        private class LogRow
        {
            internal DateTime Date;
            internal readonly List<float?> Values;
            internal readonly List<string> StartedMarkers;
            internal readonly List<string> EndedMarkers;
            internal readonly string PeriodName;

            internal LogRow(DateTime date, List<float?> values, List<string> startedMarkers, List<string> endedMarkers, string periodName)
            {
                Date = date;
                Values = values;
                StartedMarkers = startedMarkers;
                EndedMarkers = endedMarkers;
                PeriodName = periodName;
            }

            internal LogRow(DateTime date, List<float?> values)
            {
                Date = date;
                Values = values;
                StartedMarkers = new List<string>();
                EndedMarkers = new List<string>();
                PeriodName = null;
            }
        }

        /// <summary>
        /// StartDate holds the open markers (a present key means open) with their start row dates.
        /// Current sums the open occurrence, Total every occurrence, and All, Result and Unmarked
        /// cover the whole log.
        /// </summary>
        private class MarkerSummators
        {
            public readonly Dictionary<string, DateTime> StartDate;
            public readonly Dictionary<string, PO4> Current;
            public readonly Dictionary<string, PO4> Total;
            public readonly PO4 All;
            public readonly PO4 Result;
            public readonly PO4 Unmarked;

            internal MarkerSummators(List<MidRow> mids)
            {
                StartDate = new Dictionary<string, DateTime>();
                Current = new Dictionary<string, PO4>();
                Total = new Dictionary<string, PO4>();
                All = new PO4(mids);
                Result = new PO4(mids);
                Unmarked = new PO4(mids);
            }
        }

        /// <summary>
        /// Per period name, it holds the first row's start, the last row's end and the summed
        /// values.
        /// </summary>
        private class PeriodResults
        {
            public readonly Dictionary<string, DateTime> StartDate;
            public readonly Dictionary<string, DateTime> EndDate;
            public readonly Dictionary<string, PO4> Results;

            internal PeriodResults()
            {
                StartDate = new Dictionary<string, DateTime>();
                EndDate = new Dictionary<string, DateTime>();
                Results = new Dictionary<string, PO4>();
            }
        }
    }
}
