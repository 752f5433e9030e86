/*
 * Contract for a target that receives migrated measurement data one piece at a time. It has
 * BeginMigration and EndMigration methods, and Write methods for measurement lists, settings,
 * captions, time series, sessions, bands, ratings, audit records and spectra. Several groups of
 * writes have matching Commit methods, and ReportProgress reports progress. Measured values travel
 * as lists of nullable floats, so a sample with no value can be passed as null instead of being
 * dropped.
 */
namespace DataExplorer.DAL
{
  internal interface IDataMigrationService
  {
    void WriteMeasurementList(string path, System.Collections.Generic.List<string> selectedMeasurementNames);
    /// <summary>
    /// Each null in measuredData stands for a missing sample, so list positions stay aligned with
    /// startTime plus their offsets.
    /// </summary>
    void WriteMeasuredData(string path, System.DateTime startTime, System.Collections.Generic.List<float?> measuredData);
    void WriteProperties(DataExplorer.DAL.PropertiesRow record);
    void BeginMigration();
    /// <summary>
    /// Sends all settings of one measurement in a single call. The veq-prefixed parameters belong
    /// together, and toneMethod is nullable, so a measurement may carry no pure-tone method.
    /// </summary>
    void WriteMeasurementSettings(string measurementName, string manufacturer, System.Version version, System.TimeSpan duration, bool veqEnabled, DataExplorer.SpectralLayout veqSpectralLayout, bool veqInvertedSignalEnabled, float veqInvertedSignalLowCutOff, float veqInvertedSignalHighCutOff, string veqRoomCurveSource, byte[] veqRoomCurveData, bool veqLockedInsertionGain, double veqPreviousInsertionGainLockPoint, double veqCurrentInsertionGainLockPoint, bool veqLockedGainRivalry, double veqPreviousGainRivalryLockPoint, double veqCurrentGainRivalryLockPoint, bool veqInsertionGainMulti, bool veqPrimaryWearerSelected, double averageInsertionGain, DataExplorer.DAL.PureToneMethod? toneMethod, bool toneStable, int toneReference, int averagingCount, DataExplorer.DAL.RtaResolution rtaResolution, DataExplorer.FftPostWeighting fftPostWeighting, DataExplorer.ToneAnalysisStandard toneStandard, double sharpeningNS, bool allowModification, bool rtaStimulusDetectionEnabled, bool ptaStimulusDetectionEnabled, double stimulusDetectionLevel, DataExplorer.DAL.ResultDateTimeFormat resultDateTimeFormat, double ptaTransducerProcessorPositionDelay);
    void WriteLabelTexts(System.Collections.Generic.Dictionary<string, string> labelTexts);
    void CommitSettings();
    /// <summary>
    /// All three dictionaries are keyed by Resolution, so each resolution can have its own date,
    /// first import time and saved row count.
    /// </summary>
    void WriteResolutionInfo(System.Collections.Generic.Dictionary<DataExplorer.DAL.Resolution, System.DateTime> emdDates, System.Collections.Generic.Dictionary<DataExplorer.DAL.Resolution, System.DateTime> firstImportTimestamps, System.Collections.Generic.Dictionary<DataExplorer.DAL.Resolution, int> savedRowCounts);
    void WriteSessionCaptions(System.Collections.Generic.List<string> captions);
    /// <summary>
    /// sessionIndex and levelType say which session and level a series belongs to. The samples are
    /// spread from startTime to endTime at measurementInterval.
    /// </summary>
    void WriteSessionData(System.DateTime startTime, System.DateTime endTime, System.TimeSpan measurementInterval, int sessionIndex, string levelType, System.Collections.Generic.List<float?> measuredData);
    void WriteMeasurementIndex(System.Collections.Generic.List<string> measurementIndex);
    /// <summary>
    /// bandIndex selects the band, and includeModifiers is a flag passed along with its samples.
    /// </summary>
    void WriteBandData(int bandIndex, System.TimeSpan measurementInterval, bool includeModifiers, System.Collections.Generic.List<float?> measuredData);
    void CommitBandData();
    /// <summary>
    /// The counts for each resolution arrive as separate ints here, not as the dictionaries used by
    /// WriteResolutionInfo.
    /// </summary>
    void WriteMediaInfo(System.DateTime emdDate, System.DateTime firstImportTimestamp, int perSecondCount, int perMinuteCount, int perOneThirdMinuteCount, int perHourCount, int perOneThirdHourCount, DataExplorer.DAL.WaveFormat waveFormat, string eqIndexNumber, string displayName, int mediaStatus, string keyData, long media);
    void WriteMarkerTypes(System.Collections.Generic.IEnumerable<DataExplorer.DAL.MarkerTypeRow> markers);
    void WriteBandRow(int bandIndex, string rowLabel, bool includeModifiers, int sessionIndex);
    void WriteBandCaptions(System.Collections.Generic.List<string> captions);
    void CommitBandRows();
    void WriteMid(DataExplorer.DAL.MidRow record);
    void WriteStats(DataExplorer.DAL.StatsRow record);
    void WritePeriodDefinitions(System.Collections.Generic.IEnumerable<DataExplorer.DAL.PeriodDefinition> periodDefinitions);
    void WriteRatingEnabled(bool ratingEnabled);
    void WriteRatingPenalties(System.Collections.Generic.IEnumerable<DataExplorer.DAL.RatingPenalty> ratingPenalties);
    /// <summary>
    /// The impulse penalty is passed together with the markers feature it is written alongside.
    /// </summary>
    void WriteImpulsePenalty(DataExplorer.DAL.ImpulsePenalty impulsePenalty, DataExplorer.DAL.MarkersFeature markersFeature);
    void WriteRatingPeriods(System.Collections.Generic.IEnumerable<DataExplorer.DAL.RatingPeriod> ratingPeriods);
    void WriteRatingCaptions(System.Collections.Generic.List<string> captions);
    /// <summary>
    /// The series is described by start time, sample interval and total duration, not by an end
    /// time.
    /// </summary>
    void WriteTimeSeries(System.DateTime startTime, System.TimeSpan interval, System.TimeSpan duration, System.Collections.Generic.List<float?> measuredData);
    void WriteAudit(DataExplorer.DAL.Audit record);
    void CommitAudit();
    void CommitTimeSeries();
    void CommitRating();
    void WriteAutomaticMarkersOptions(DataExplorer.DAL.AutomaticMarkersOptions options);
    void WriteSpectrumCaptions(System.Collections.Generic.List<string> captions);
    /// <summary>
    /// Unlike WriteSessionData, spectrum data also carries a path.
    /// </summary>
    void WriteSpectrumData(string path, System.DateTime startTime, System.DateTime endTime, System.TimeSpan measurementInterval, System.Collections.Generic.List<float?> measuredData);
    void CommitSpectrum();
    void EndMigration();
    /// <summary>
    /// duration and totalDuration are doubles, so a ratio such as 30 / 120 gives 0.25 without
    /// integer truncation.
    /// </summary>
    void ReportProgress(string path, int bandIndex, double duration, double totalDuration);
  }
}
