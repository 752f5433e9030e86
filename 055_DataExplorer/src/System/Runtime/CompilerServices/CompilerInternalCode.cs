/*
 * Declares shared types used across the program in several namespaces: an empty attribute placed
 * in System.Runtime.CompilerServices, enums that name time steps, weightings, standards and
 * display formats, and interfaces for writing and reading measurement data. Several time enums are
 * based on long and store tick counts, so a member converts directly to a TimeSpan, while
 * GlidingInterval stores seconds instead. Display text is attached to members through Description
 * attributes holding literal strings, or through ResourceName attributes holding a resource key.
 * The interfaces declare only signatures, so call order and behaviour come from their
 * implementations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using DataExplorer.DAL;

// ReSharper disable All

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared in the System.Runtime.CompilerServices namespace although it is defined in this
    /// assembly; it has no properties or fields, so applying it only marks the target by its
    /// presence.
    /// </summary>
    public sealed class SuppressIldasmAttribute : Attribute
    {
        /// <summary>
        /// This parameterless constructor is the only one, so the attribute is always applied
        /// without arguments.
        /// </summary>
        public SuppressIldasmAttribute()
        {
        }
    }
}
namespace DataExplorer
{
    /// <summary>
    /// The state of the demo data.
    /// </summary>
    public enum DemoDataState
    {
        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order, so Download is also the
        /// value of an uninitialised DemoDataState field.
        /// </summary>
        Download,
        Unzip,
        Success,
        Error
    }

    /// <summary>
    /// The time resolution to read the data in.
    /// </summary>
    public enum TimeResolutionForExport : long
    {
        /// <summary>
        /// In entries of 100 milliseconds.
        /// </summary>
        [Description("0.1\"")]
        HundredMilliseconds = TimeSpan.TicksPerMillisecond * 100,

        /// <summary>
        /// In entries of 1 second.
        /// </summary>
        [Description("1\"")]
        OneSecond = TimeSpan.TicksPerSecond,

        /// <summary>
        /// In entries of 5 seconds.
        /// </summary>
        [Description("5\"")]
        FiveSeconds = 5L * TimeSpan.TicksPerSecond,

        /// <summary>
        /// In entries of 10 seconds.
        /// </summary>
        [Description("10\"")]
        TenSeconds = 10L * TimeSpan.TicksPerSecond,

        /// <summary>
        /// In entries of 15 seconds.
        /// </summary>
        [Description("15\"")]
        FifteenSeconds = 15L * TimeSpan.TicksPerSecond,

        /// <summary>
        /// In entries of 30 seconds.
        /// </summary>
        [Description("30\"")]
        ThirtySeconds = 30L * TimeSpan.TicksPerSecond,

        /// <summary>
        /// In entries of 1 minute.
        /// </summary>
        [Description("1'")]
        OneMinute = TimeSpan.TicksPerMinute,

        /// <summary>
        /// In entries of 10 minutes.
        /// </summary>
        [Description("10'")]
        TenMinutes = 10L * TimeSpan.TicksPerMinute,

        /// <summary>
        /// In entries of 15 minutes.
        /// </summary>
        [Description("15'")]
        FifteenMinutes = 15L * TimeSpan.TicksPerMinute,

        /// <summary>
        /// In entries of 30 minutes.
        /// </summary>
        [Description("30'")]
        ThirtyMinutes = 30L * TimeSpan.TicksPerMinute,

        /// <summary>
        /// In entries of 60 minutes.
        /// </summary>
        [Description("60'")]
        SixtyMinutes = 60L * TimeSpan.TicksPerMinute,
    }

    /// <summary>
    /// A is 0 and Z is 1 by declaration order, so A is the default for an unset field.
    /// </summary>
    public enum FftPostWeighting
    {
        A,
        Z,
    }

    /// <summary>
    /// Mutual exclusive selection of spectral layout
    /// </summary>
    public enum SpectralLayout
    {
        /// <summary>
        /// ResourceName holds a resource key rather than display text, unlike the Description
        /// attributes used elsewhere; None is 0 and is therefore the default layout.
        /// </summary>
        [ResourceName("Text_RtaNone")]
        None,

        [ResourceName("Text_SpectrogramAndSpectrum")]
        SpectrogramAndSpectrum,

        [ResourceName("Text_Spectrum")]
        Spectrum
    }

    /// <summary>
    /// LookForStart is 0 and LookForEnd is 1, so a freshly created state starts at LookForStart.
    /// </summary>
    public enum NoisePauseState
    {
        LookForStart,

        LookForEnd,
    }

    /// <summary>
    /// None is 0, so an unset CustomDialogIcons value reads as None; the remaining members follow
    /// as 1 to 5.
    /// </summary>
    public enum CustomDialogIcons
    {
        None,
        Information,
        Question,
        Shield,
        Stop,
        Warning
    }
    #region ToneAnalysisStandard

    /// <summary>Used for calculation of the impulse tonality correction performed in the Tone analysis</summary>
    public enum ToneAnalysisStandard
    {
        /// <summary>
        /// Values are pinned to 0, 1 and 2, so stored or serialised numbers keep their meaning if
        /// members are reordered; each Description holds the display text.
        /// </summary>
        [Description("ISO 1996-2:2017")]
        Iso20065 = 0,

        [Description("DIN 45681 Ber 2:2006-08")]
        Din45681 = 1,

        [Description("BS 4142:2014")]
        Bs4142 = 2
    }
    #endregion
}

namespace DataExplorer.Import
{
    /// <summary>
    /// Internal to the assembly and declares signatures only; values are passed as lists of
    /// nullable floats, so any entry may be null.
    /// </summary>
    internal interface IMeasurementWriter
    {
        void WriteHeader(string name, System.Collections.Generic.List<string> columns);
        void WriteValues(string name, System.DateTime time, System.Collections.Generic.List<System.Nullable<float>> values);
        void WriteProperties(DataExplorer.DAL.PropertiesRow properties);
        void Begin();
        /// <summary>
        /// Takes 35 positional parameters, many of them generically named bools and doubles, so
        /// arguments are matched only by position and swapping two of the same type still compiles;
        /// pureToneMethod is nullable and may be passed as null.
        /// </summary>
        void WriteMeasurementProperties(string name, string serialNumber, System.Version version, System.TimeSpan interval, bool option1, DataExplorer.SpectralLayout spectralLayout, bool option2, float value1, float value2, float value3, string text, byte[] data, bool option3, double value4, double value5, bool option4, double value6, double value7, bool option5, bool option6, double value8, System.Nullable<DataExplorer.DAL.PureToneMethod> pureToneMethod, bool option7, int count1, int count2, DataExplorer.DAL.RtaResolution rtaResolution, DataExplorer.FftPostWeighting fftPostWeighting, DataExplorer.ToneAnalysisStandard toneAnalysisStandard, double value9, bool option8, bool option9, bool option10, double value10, DataExplorer.DAL.ResultDateTimeFormat resultDateTimeFormat, double value11);
        void WriteSettings(System.Collections.Generic.Dictionary<string, string> settings);
        void Commit();
        /// <summary>
        /// All three dictionaries are keyed by Resolution, giving each resolution its own start
        /// time, end time and count; a resolution absent from one dictionary simply has no entry
        /// there.
        /// </summary>
        void WriteResolutionInfo(System.Collections.Generic.Dictionary<DataExplorer.DAL.Resolution, System.DateTime> startTimes, System.Collections.Generic.Dictionary<DataExplorer.DAL.Resolution, System.DateTime> endTimes, System.Collections.Generic.Dictionary<DataExplorer.DAL.Resolution, int> counts);
        void WriteBroadbandColumns(System.Collections.Generic.List<string> columns);
        void WriteEvent(System.DateTime start, System.DateTime end, System.TimeSpan duration, int index, string name, System.Collections.Generic.List<System.Nullable<float>> values);
        void WriteSpectrumColumns(System.Collections.Generic.List<string> columns);
        void WriteRow(int index, System.TimeSpan offset, bool isValid, System.Collections.Generic.List<System.Nullable<float>> values);
        void Flush();
        /// <summary>
        /// length is a long while the other numeric parameters are int, so only this argument can
        /// hold values above about 2.1 billion.
        /// </summary>
        void WriteAudio(System.DateTime start, System.DateTime end, int value1, int value2, int value3, int value4, int value5, TordeZo.Media.WaveFormat waveFormat, string fileName, string text1, int value6, string text2, long length);
        void WriteMarkerTypes(System.Collections.Generic.IEnumerable<DataExplorer.DAL.MarkerTypeRow> markerTypes);
        void WriteMarkerType(int id, string name, bool isVisible, int color);
        void WriteStatisticsColumns(System.Collections.Generic.List<string> columns);
        void ClearMarkers();
        void WriteMid(DataExplorer.DAL.MidRow mid);
        void WriteStats(DataExplorer.DAL.StatsRow stats);
        void WritePeriodDefinitions(System.Collections.Generic.IEnumerable<DataExplorer.DAL.PeriodDefinition> periodDefinitions);
        void SetModified(bool value);
        void WriteRatingPenalties(System.Collections.Generic.IEnumerable<DataExplorer.DAL.RatingPenalty> ratingPenalties);
        void WriteImpulsePenalty(DataExplorer.DAL.ImpulsePenalty impulsePenalty, DataExplorer.DAL.MarkersFeature markersFeature);
        void WriteRatingPeriods(System.Collections.Generic.IEnumerable<DataExplorer.DAL.RatingPeriod> ratingPeriods);
        void WriteGlidingColumns(System.Collections.Generic.List<string> columns);
        void WriteGlidingValues(System.DateTime time, System.TimeSpan interval, System.TimeSpan duration, System.Collections.Generic.List<System.Nullable<float>> values);
        void WriteAudit(DataExplorer.DAL.Audit audit);
        void ClearStatistics();
        void WriteCalculatedStats(DataExplorer.DAL.CalculatedStatsRow calculatedStats);
        void WriteAutomaticMarkersOptions(DataExplorer.DAL.AutomaticMarkersOptions options);
        void WriteCalculatedColumns(System.Collections.Generic.List<string> columns);
        void WriteMarker(string name, System.DateTime start, System.DateTime end, System.TimeSpan duration, System.Collections.Generic.List<System.Nullable<float>> values);
        void Complete();
        void WriteMidsValuesOnDb(DataExplorer.DAL.MidsValuesOnDbRow midsValuesOnDb);
        void WriteConstantLines(DataExplorer.DAL.ConstantLineRow[] constantLines);
    }
}
namespace DataExplorer.DAL
{
    /// <summary>
    /// Values are tick counts: OneMin is 60 × 10,000,000 = 600,000,000 ticks and FiveMins is
    /// 3,000,000,000, which already exceeds the int range and relies on the long base type; None is
    /// 0.
    /// </summary>
    public enum Audit : long
    {
        [ResourceName("Text_None")]
        None = 0,

        [Description("1'")]
        OneMin = 60 * TimeSpan.TicksPerSecond,

        [Description("5'")]
        FiveMins = 5 * OneMin,

        [Description("10'")]
        TenMins = 10 * OneMin,

        [Description("15'")]
        FifteenMins = 15 * OneMin,

        [Description("30'")]
        ThirtyMins = 30 * OneMin,

        [Description("60'")]
        SixtyMins = 60 * OneMin,

        /// <summary>
        /// TwoMins is declared last, but its value of 1,200,000,000 ticks lies between OneMin and
        /// FiveMins, so ordering by value differs from declaration order.
        /// </summary>
        [Description("2'")]
        TwoMins = 2 * OneMin
    }

    /// <summary>
    /// Unlike Audit and Resolution, these values are plain seconds, not ticks: OneMin is 60 and
    /// SixtyMins is 60 × 60 = 3600, so a conversion needs TimeSpan.FromSeconds rather than the tick
    /// constructor.
    /// </summary>
    public enum GlidingInterval : long
    {
        /// <summary>
        /// None is 0 and is labelled by a resource key rather than a Description.
        /// </summary>
        [ResourceName("Text_FromLogFile")]
        None = 0,

        [Description("1\"")]
        OneSec = 1,

        [Description("5\"")]
        FiveSecs = 5,

        [Description("10\"")]
        TenSecs = 10,

        [Description("15\"")]
        FifteenSecs = 15,

        [Description("30\"")]
        ThirtySecs = 30,

        [Description("1'")]
        OneMin = 60,

        [Description("5'")]
        FiveMins = 5 * OneMin,

        [Description("10'")]
        TenMins = 10 * OneMin,

        [Description("15'")]
        FifteenMins = 15 * OneMin,

        [Description("30'")]
        ThirtyMins = 30 * OneMin,

        [Description("60'")]
        SixtyMins = 60 * OneMin,
    }

    /// <summary>
    /// Resolution of a time period.
    /// </summary>
    public enum Resolution : long
    {
        /// <summary>
        /// Raw is 0, meaning no time step; the other members are tick counts, for example FiveSecs
        /// = 5 × 10,000,000 = 50,000,000 and Day = 864,000,000,000.
        /// </summary>
        Raw = 0,
        HundredMs = TimeSpan.TicksPerMillisecond * 100,
        Sec = TimeSpan.TicksPerSecond,
        FiveSecs = 5 * Sec,
        TwentySecs = 20 * Sec,
        Min = TimeSpan.TicksPerMinute,
        FiveMins = 5 * Min,
        TwentyMins = 20 * Min,
        Hour = TimeSpan.TicksPerHour,
        FourHours = 4 * Hour,
        TwelveHours = 12 * Hour,
        Day = TimeSpan.TicksPerDay
    }

    /// <summary>
    /// Values are set explicitly to 0, 12 and 36 rather than to consecutive positions, so casting a
    /// member to int yields those numbers.
    /// </summary>
    public enum RtaResolution
    {
        [Description("None")]
        None = 0,

        [Description("1/1 Octave")]
        OneOctave = 12,

        [Description("1/3 Octave")]
        OneThirdOctave = 36
    }

    /// <summary>
    /// Only Day, Evening and Night carry a ResourceName; the remaining six members have no
    /// attribute, so an attribute lookup on them finds nothing. Values run from 0 to 8 in
    /// declaration order.
    /// </summary>
    public enum Period
    {
        [ResourceName("Text_Day")]
        Day,

        [ResourceName("Text_Evening")]
        Evening,

        [ResourceName("Text_Night")]
        Night,
        Lden,
        Ldn,
        Ld,
        FullDay,
        FullSplittedEveningDay,
        FullSplittedNightDay
    }

    /// <summary>
    /// None carries both a Description and a ResourceName, while the other members carry only a
    /// Description, so the text shown for None depends on which attribute the caller reads.
    /// </summary>
    public enum ImpulsePenalty
    {
        [Description("None")]
        [ResourceName("Text_None")]
        None,

        [Description("BS 4142:2014")]
        BS4142Colon2014,

        [Description("LAFT5eq-LAeq")]
        LAFT5eqMinusLAeq,

        [Description("LAIeq-LAeq")]
        LAIeqMinusLAeq,
    }

    /// <summary>
    /// The first two members carry both a Description and a ResourceName and the others carry only
    /// a Description; the order of the two attributes within a bracket has no effect.
    /// </summary>
    public enum PureToneMethod
    {
        [Description("Leq - Max(neighbors)"), ResourceName("Text_LeqMinusMax")]
        LeqMinusMax,

        [ResourceName("Text_LeqMinusMean"), Description("Leq - Mean(neighbors)")]
        LeqMinusMean,

        [Description("ISO 1996-2:2017")]
        Iso,

        [Description("BS 4142:2014")]
        BS4142Colon2014,

        [Description("DM 16 marzo 1998")]
        DM16Marzo1998,

        [Description("Arrêté du 23_01_97")]
        ArrêtéDu23_01_97
    }


    /// <summary>
    /// Each Description is written in .NET custom date-time format syntax: the quoted slash and
    /// point are literal characters rather than the culture's date separator, and FFF drops
    /// trailing zeros, so 12:00:00.500 prints as 12:00:00.5.
    /// </summary>
    public enum ResultDateTimeFormat
    {
        [Description("yyyy-MM-dd HH:mm:ss.FFF")]
        Iso,

        [Description("yy-MM-dd HH:mm:ss.FFF")]
        ShortIso,

        [Description("MM'/'dd HH:mm:ss.FFF")]
        MonthSlash,

        [Description("dd'/'MM HH:mm:ss.FFF")]
        DaySlash,

        [Description("dd'.'MM HH:mm:ss.FFF")]
        DayPoint,

        [Description("HH:mm:ss.FFF")]
        TimeOnly,
    }

    /// <summary>
    /// None is 0, and each member is labelled only by a resource key.
    /// </summary>
    public enum MarkersFeature
    {
        [ResourceName("Text_None")]
        None,

        [ResourceName("Text_CounterDuration")]
        CounterDuration,

        [ResourceName("Text_LAeqDuration")]
        LAeqDuration,
    }

    /// <summary>
    /// Values run from 0 to 5 in declaration order; the Descriptions hold the display text,
    /// including non-ASCII characters.
    /// </summary>
    public enum ImpulseMethod
    {
        [Description("LAIeq_dt-LAeq_dt")]
        LAIeqMinusLAeq,

        [Description("LAFmax_dt-LAeq_dt")]
        LAFmaxMinusLAeq,

        [Description("LAImax_dt-LAFmax_dt")]
        LAImaxMinusLAFmax,

        [Description("LAImax_dt-LASmax_dt")]
        LAImaxMinusLASmax,

        [Description("DM 16 marzo 1998")]
        DM16Marzo1998,

        [Description("LAFT5eq_dt-LAeq_dt (TA-Lärm)")]
        TALärm,
    }

    /// <summary>
    /// Duration is 0 and LevelRange is 1, and both carry a Description as well as a ResourceName.
    /// </summary>
    public enum PureToneSubMethod
    {
        [Description("Duration"), ResourceName("Text_Duration")]
        Duration,

        [Description("Level Range"), ResourceName("Text_LevelRange")]
        LevelRange,
    }

    /// <summary>
    /// Values are pinned to 0, 1 and 2, so stored numbers keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum MidType
    {
        BB = 0,

        RTA = 1,

        Time = 2,
    }

    /// <summary>
    /// Exposes an error flag and its message as read-only properties; the signatures alone do not
    /// tie ErrorMessage to HasError.
    /// </summary>
    public interface IDexErrorInfo
    {
        bool HasError { get; }
        string ErrorMessage { get; }
    }
}
namespace DataExplorer.Measurement
{
    /// <summary>
    /// Values type in which data acquired.
    /// </summary>
    internal enum AcquisitionValueType
    {
        /// <summary>
        /// Values are fixed explicitly from 0 to 7 in declaration order, so stored numbers survive
        /// a reordering of members.
        /// </summary>
        Max = 0,
        Min = 1,
        Eq = 2,
        Tmp = 3,
        Gliding = 4,
        Inst = 5,
        Avg = 6,
        CircAvg = 7,
    }
}
namespace DataExplorer.DataAccess
{
    /// <summary>
    /// Several methods return an IDataReader, which is IDisposable, so the caller owns each
    /// returned reader and must dispose of it.
    /// </summary>
    internal interface IMeasurementReader
    {
        /// <summary>
        /// This overload selects by Resolution and the next one by a name instead, so calls are
        /// distinguished by their argument types.
        /// </summary>
        System.Data.IDataReader ReadValues(System.DateTime start, System.DateTime end, DataExplorer.DAL.Resolution resolution);
        System.Data.IDataReader ReadValues(string name, System.DateTime start, System.DateTime end);
        System.Data.IDataReader ReadValuesInRange(System.DateTime start, System.DateTime end, double lowerValue, double upperValue, double scale, DataExplorer.DAL.Resolution resolution);
        string BuildQuery(DataExplorer.DAL.MidRow mid, int firstBand, int lastBand);
        System.Collections.Generic.List<System.Tuple<float, int>> GetLevelHistogram(string name, System.DateTime start, System.DateTime end);
        System.Tuple<float, float> GetLevelRange(System.DateTime start, System.DateTime end, float percentile, DataExplorer.DAL.Resolution resolution);
        /// <summary>
        /// GetCacheRows, ClearCache and SaveCacheRows share the CacheRow type, so rows returned by
        /// one call can be passed back to SaveCacheRows.
        /// </summary>
        System.Collections.Generic.IList<DataExplorer.DAL.CacheRow> GetCacheRows();
        void ClearCache();
        void SaveCacheRows(System.Collections.Generic.IList<DataExplorer.DAL.CacheRow> rows);
    }
}
namespace DataExplorer.Identification
{
    /// <summary>
    /// Id of the class to which it is used.
    /// This is the unique identifier of the object
    /// and as a label for revealing objects.
    /// </summary>
    internal interface IIdentifiable
    {
        string GetId();
    }
}
namespace DataExplorer.Updater
{
    /// <summary>
    /// The state of the checking for updates.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Checking is 0, so an unset State reads as Checking.
        /// </summary>
        Checking,
        Checked,
    }
}
