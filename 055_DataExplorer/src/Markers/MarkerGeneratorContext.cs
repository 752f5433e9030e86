/*
 * Holds the settings of an automatic marker generator and runs one of six generators: level
 * thresholds, pure tones, impulses, time periods, weather data or noise locator direction. Init
 * copies saved AutomaticMarkersOptions into the properties and builds the choice lists from the
 * rows of MainViewDataContext.MidsList. It falls back to the first available entry when a saved
 * choice is no longer offered. Property setters round, clamp or couple values and raise change
 * notifications for the bound view. GenerateMarkers passes the current values to the chosen
 * generator, and GetOptions writes them back into a new options object for the next Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataExplorer;
using DataExplorer.DAL;

namespace DataExplorer.Markers
{
    public class MarkerGeneratorContext : ObservableModel
    {

        /// <summary>
        /// Init must run before StartFor or StopFor is set, because those setters divide by
        /// Interval.Ticks. Steps run in a fixed order: Interval comes first, and Start comes before
        /// Stop, because the Start setter overwrites Stop.
        /// </summary>
        public void Init(MainViewDataContext mainViewDataContext, string sourceProjectName, string projectsFolder)
        {
            var o = MainViewDataContext = mainViewDataContext;

            Interval = MainViewDataContext.Interval;

            var op = o.AutomaticMarkersOptions;

            SelectedMethod = op.SelectedMethod;



            // A row is offered as a level when it is not statistical, not hidden, and either not
            // computed or a Dt row.
            Levels = MainViewDataContext.MidsList.All.Where(x => x.Stat == false && (x.Math == false || x.Dt) && x.Hidden == false).ToList();
            OnPropertyChanged(nameof(Levels));


            // A saved row is matched by Order. Levels.First throws if no row passed the filter
            // above, so at least one level row is expected.
            SelectedLevel = Levels.FirstOrDefault(x => x.Order == op.LevelMidOrder) ?? Levels.First();

            // Assigning Start also sets Stop to the same value. The Stop assignment two lines down
            // then replaces it, clamped so it is not above Start.
            Start = op.LevelStart;
            StartFor = op.LevelStartFor;
            Stop = op.LevelStop;
            StopFor = op.LevelStopFor;
            PreTrigger = op.LevelPreTrigger;
            PostTrigger = op.LevelPostTrigger;

            // ShowPureTone starts from HasSpectral and is turned off below when no pure tone
            // method applies to this data.
            ShowPureTone = MainViewDataContext.HasSpectral;

            if (ShowPureTone)
            {
                PureToneMethods = new List<TextProvider<PureToneMethod>>();

                var f = new Func<PureToneMethod, TextProvider<PureToneMethod>>(
                    x => new TextProvider<PureToneMethod>(x, EnumTextProvider.GetDescription(x)));

                // The prefix checks look for "eq" or "min" anywhere in a prefix. Only the two Leq
                // methods need no one-third-octave data.
                if (MainViewDataContext.RtaPrefixList.Any(x => x.Contains("eq")))
                {
                    PureToneMethods.Add(f(PureToneMethod.LeqMinusMax));
                    PureToneMethods.Add(f(PureToneMethod.LeqMinusMean));
                }

                if (MainViewDataContext.OneThirdOctave)
                {
                    if (MainViewDataContext.RtaPrefixList.Any(x => x.Contains("eq")))
                    {
                        PureToneMethods.Add(f(PureToneMethod.Iso));
                        PureToneMethods.Add(f(PureToneMethod.BS4142Colon2014));
                        PureToneMethods.Add(f(PureToneMethod.ArrêtéDu23_01_97));
                    }

                    if (MainViewDataContext.RtaPrefixList.Any(x => x.Contains("min")))
                    {
                        PureToneMethods.Add(f(PureToneMethod.DM16Marzo1998));
                    }

                }

                OnPropertyChanged(nameof(PureToneMethods));

                // If no method qualifies, the pure tone section is hidden and the remaining pure
                // tone settings keep their earlier values.
                if (PureToneMethods.Count == 0)
                {
                    ShowPureTone = false;
                }
                else
                {
                    // The saved method is stored as an int. It is used only if it is still in the
                    // list; otherwise the first listed method is selected.
                    PureToneMethod = PureToneMethods.Any(x => (int)x.Value == op.PureToneMethod) ?
                    PureToneMethods.First(x => (int)x.Value == op.PureToneMethod).Value : PureToneMethods.First().Value;
                    PureToneSubMethod = (PureToneSubMethod)op.PureToneSubMethod;

                    Difference = op.PureToneDifference;
                    DifferenceFor = op.PureToneDifferenceFor;
                    DifferenceTo = op.PureToneDifferenceTo;

                    // Bands are Dt, RTA, non-computed rows whose octave type matches the current
                    // display (one octave or one-third octave).
                    Bands = MainViewDataContext.MidsList.All.Where(x => x.Dt && x.RtaNotMath && MainViewDataContext.ShowOneOctave == x.OneOctave).ToList();
                    Bands = Bands.Where(x => !x.Math).ToList();
                    OnPropertyChanged(nameof(Bands));

                    // The saved first band is looked up in all rows, not only in Bands. If no row
                    // has that Order, the lowest listed band is used.
                    var first = MainViewDataContext.MidsList.All.FirstOrDefault(x => x.Order == op.PureToneFirstBandMidOrder)
                        ?? Bands.First();

                    // If the saved band has the other octave type, its frequency is mapped through
                    // the Const tables and the matching band is searched in Bands. If none
                    // matches, Bands.First is used.
                    if (MainViewDataContext.ShowOneOctave != first.OneOctave)
                    {
                        var frequency = MainViewDataContext.ShowOneOctave ?
                            Const.Frequencies[first.Frequency] : Const.OctaveToFirstThirdOctave[first.Frequency];

                        first = Bands.FirstOrDefault(x => x.Frequency == frequency) ?? Bands.First();
                    }

                    FirstBand = first;


                    // Same lookup as for the first band, but it falls back to the last band and
                    // maps one-octave values with OctaveToLastThirdOctave.
                    var last = MainViewDataContext.MidsList.All.FirstOrDefault(x => x.Order == op.PureToneLastBandMidOrder)
                        ?? Bands.Last();

                    if (MainViewDataContext.ShowOneOctave != last.OneOctave)
                    {
                        var frequency = MainViewDataContext.ShowOneOctave ?
                            Const.Frequencies[last.Frequency] : Const.OctaveToLastThirdOctave[last.Frequency];

                        last = Bands.FirstOrDefault(x => x.Frequency == frequency) ?? Bands.Last();
                    }
                    LastBand = last;
                }
            }

            //ImpulseMethod
            ImpulseMethods = new List<ImpulseMethod>();

            // An impulse method is offered when its description splits on '-' into exactly two
            // names and both names exist as rows. Descriptions with no dash or with more than one
            // dash are never added here.
            foreach (ImpulseMethod method in Enum.GetValues(typeof(ImpulseMethod)))
            {
                var ss = method.GetDescription().Split('-');
                if (ss.Length == 2)
                {
                    if (MainViewDataContext.MidsList.All.Any(x => x.Name == ss[0])
                        && MainViewDataContext.MidsList.All.Any(x => x.Name == ss[1]))
                    {
                        ImpulseMethods.Add(method);
                    }
                }
            }

            // DM16Marzo1998 needs all three rows LAImax, LASmax and LAFmax, and a measurement
            // interval no longer than Const.ImpulseMaxInterval. The unbraced if on LAFmax guards
            // only the interval check.
            if (MainViewDataContext.MidsList.All.Any(x => x.Name == "LAImax"))
            {
                if (MainViewDataContext.MidsList.All.Any(x => x.Name == "LASmax"))
                {
                    if (MainViewDataContext.MidsList.All.Any(x => x.Name == "LAFmax"))

                        if (MainViewDataContext.Interval <= Const.ImpulseMaxInterval)
                        {
                            ImpulseMethods.Add(ImpulseMethod.DM16Marzo1998);
                        }
                }
            }

            // TALärm is offered only when this one difference row is present.
            if (MainViewDataContext.MidsList.All.Any(x => x.Name == "#LAFT5eq_dt-LAeq_dt"))
            {
                ImpulseMethods.Add(ImpulseMethod.TALärm);
            }

            OnPropertyChanged(nameof(ImpulseMethods));

            // The impulse section is visible only when at least one method qualified. Otherwise
            // ImpulseMethod and ImpulseDifference keep their previous values.
            ShowImpulse = ImpulseMethods.Any();

            if (ShowImpulse)
            {
                ImpulseMethod = ImpulseMethods.Any(x => (int)x == op.ImpulseMethod) ?
                    ImpulseMethods.First(x => (int)x == op.ImpulseMethod) : ImpulseMethods.First();
                ImpulseDifference = op.ImpulseDifference;
            }

            //MarkerType

            MarkerTypes = MainViewDataContext.MarkerTypes;
            OnPropertyChanged(nameof(MarkerTypes));
            // If the stored marker type ID is not in MarkerTypes, the first marker type is used
            // instead. The selection is kept as an index into MarkerTypes, not as an ID.
            SelectedMarkerType = Math.Max(0, MarkerTypes.IndexOf(MarkerTypes.FirstOrDefault(x => x.ID == op.SelectedMarkerTypeID)));

            DeleteMarkersBeforeAdding = op.DeleteMarkersBeforeAdding;

            // The time settings become a RatingPeriod with an empty name and Audit.None, built
            // from the saved day range, start time and duration.
            TimeSettings = new RatingPeriod(String.Empty, op.TimeFromDay, op.TimeToDay, op.TimeFromTime, op.TimeDuration, Audit.None);
            OnPropertyChanged(nameof(TimeSettings));

            WeatherSettings = new WeatherSettings();
            WeatherSettings.WorkingDirectory = projectsFolder;
            WeatherSettings.SourceProjectName = sourceProjectName;
            WeatherSettings.MainViewDataContext = MainViewDataContext;
            WeatherSettings.Name = op.WeatherFileName;
            // The saved weather data index is applied only when it is below the count of
            // WeatherSettings.Levels. Otherwise WeatherSettings keeps its own selection.
            if (op.WeatherDataIndex < WeatherSettings.Levels.Count)
            {
                WeatherSettings.SelectedLevel = WeatherSettings.Levels[op.WeatherDataIndex];
            }
            WeatherSettings.FromValue = op.WeatherFrom;
            WeatherSettings.ToValue = op.WeatherTo;

            OnPropertyChanged(nameof(WeatherSettings));

            ShowNoiseLocator = MainViewDataContext.HasNoiseLocator;

            // Noise locator levels are visible Dt rows flagged IsNL whose name starts with
            // "NL_Az". SelectedNlLevel stays null when there are none.
            NlLevels = MainViewDataContext.MidsList.All.Where(x => x.IsNL && x.Name.StartsWith("NL_Az") && x.Dt && x.Hidden == false).ToList();
            OnPropertyChanged(nameof(NlLevels));
            SelectedNlLevel = NlLevels.FirstOrDefault(x => x.Order == op.NlLevelMidOrder) ?? NlLevels.FirstOrDefault();

            // The azimuth, elevation and MaxDpi setters clamp these saved values into range.
            FromAzimuth = op.FromAzimuth;
            ToAzimuth = op.ToAzimuth;

            FromElevation = op.FromElevation;
            ToElevation = op.ToElevation;

            MaxDpi = op.MaxDpi;
        }

        /// <summary>
        /// Defaults apply until Init overwrites them. Start = 80 also sets Stop to 80 through the
        /// Start setter.
        /// </summary>
        public MarkerGeneratorContext()
        {
            Start = 80;
            Stop = 80;

            ShowPureTone = true;

            Difference = 5;
            DifferenceTo = 10;

            ShowImpulse = true;

            ImpulseDifference = 5;

            ShowNoiseLocator = true;

            // 359 is the largest azimuth the setter accepts. The defaults, 0 to 359 azimuth and
            // -90 to 90 elevation, cover the full range.
            ToAzimuth = 360 - 1;
            FromElevation = -90;
            ToElevation = 90;

            MaxDpi = 5;

            DeleteMarkersBeforeAdding = true;
        }

        public MainViewDataContext MainViewDataContext { get; set; }

        /// <summary>
        /// Sample interval of the measurement. The StartFor and StopFor setters round durations up
        /// to a multiple of it.
        /// </summary>
        TimeSpan Interval { get; set; }

        public List<MidRow> Levels { get; private set; }

        MidRow selectedLevel;
        public MidRow SelectedLevel
        {
            get => selectedLevel;
            set
            {
                selectedLevel = value;
                OnPropertyChanged(nameof(SelectedLevel));
            }
        }

        double start;
        /// <summary>
        /// Setting Start always resets Stop to the same value. Because Stop cannot exceed Start, a
        /// raised Start also lifts Stop.
        /// </summary>
        public double Start
        {
            get => start;
            set
            {
                start = value;
                OnPropertyChanged(nameof(Start));
                Stop = value;
            }
        }

        double startFor;
        public double StartFor
        {
            get => startFor;
            set
            {
                // Rounds the duration up to a whole number of intervals. With a 1 s interval
                // (10,000,000 ticks), 2.3 becomes 2,000,000 × ... no: 23,000,000 / 10,000,000 = 2
                // intervals, which is 2.0 s. That differs from 2.3, so one interval is added and
                // the result is 3.0. A value of 3.0 stays 3.0.
                startFor = (long)(value * 1E7) / Interval.Ticks * Interval.Ticks / 1E7;
                if (startFor != value)
                {
                    startFor += Interval.TotalSeconds;
                }
                OnPropertyChanged(nameof(StartFor));
            }
        }

        double stop;
        /// <summary>
        /// Stop is kept at or below Start. With Start 80, setting Stop to 85 stores 80, and setting
        /// it to 75 stores 75.
        /// </summary>
        public double Stop
        {
            get => stop; 
            set
            {
                if(value > Start)
                {
                    value = Start;
                }

                stop = value;
                OnPropertyChanged(nameof(Stop));
            }
        }

        double stopFor;
        public double StopFor
        {
            get => stopFor;
            set
            {
                // Same round-up to whole intervals as StartFor.
                stopFor = (long)(value * 1E7) / Interval.Ticks * Interval.Ticks / 1E7;
                if (stopFor != value)
                {
                    stopFor += Interval.TotalSeconds;
                }
                OnPropertyChanged(nameof(StopFor));
            }
        }

        double preTrigger;
        public double PreTrigger
        {
            get => preTrigger;
            set
            {
                preTrigger = value;
                OnPropertyChanged(nameof(PreTrigger));
            }
        }

        double postTrigger;
        public double PostTrigger
        {
            get => postTrigger;
            set
            {
                postTrigger = value;
                OnPropertyChanged(nameof(PostTrigger));
            }
        }

        bool showPureTone;
        public bool ShowPureTone
        {
            get => showPureTone;
            set
            {
                showPureTone = value;
                OnPropertyChanged(nameof(ShowPureTone));
            }
        }

        public List<TextProvider<PureToneMethod>> PureToneMethods { get; private set; }

        PureToneMethod pureToneMethod;
        public PureToneMethod PureToneMethod
        {
            get => pureToneMethod;
            set
            {
                pureToneMethod = value;
                OnPropertyChanged(nameof(PureToneMethod));
            }
        }

        PureToneSubMethod pureToneSubMethod;
        public PureToneSubMethod PureToneSubMethod
        {
            get => pureToneSubMethod;
            set
            {
                pureToneSubMethod = value;
                OnPropertyChanged(nameof(PureToneSubMethod));
            }
        }

        double difference;
        public double Difference
        {
            get => difference;
            set
            {
                difference = value;
                OnPropertyChanged(nameof(Difference));
            }
        }

        double differenceFor;
        public double DifferenceFor
        {
            get => differenceFor;
            set
            {
                differenceFor = value;
                OnPropertyChanged(nameof(DifferenceFor));
            }
        }
        double differenceTo;
        public double DifferenceTo
        {
            get => differenceTo;
            set
            {
                differenceTo = value;
                OnPropertyChanged(nameof(DifferenceTo));
            }
        }

        /// <summary>
        /// Candidate bands for the pure tone range. Filled only when a pure tone method is
        /// available.
        /// </summary>
        public List<MidRow> Bands { get; private set; }

        MidRow firstBand;
        public MidRow FirstBand
        {
            get => firstBand; 
            set
            {
                firstBand = value;
                OnPropertyChanged(nameof(FirstBand));
            }
        }

        MidRow lastBand;
        public MidRow LastBand
        {
            get => lastBand;
            set
            {
                lastBand = value;
                OnPropertyChanged(nameof(LastBand));
            }
        }

        bool showImpulse;
        public bool ShowImpulse
        {
            get => showImpulse;
            set
            {
                showImpulse = value;
                OnPropertyChanged(nameof(ShowImpulse));
            }
        }

        public List<ImpulseMethod> ImpulseMethods { get; private set; }

        ImpulseMethod impulseMethod;
        public ImpulseMethod ImpulseMethod
        {
            get => impulseMethod;
            set
            {
                impulseMethod = value;
                OnPropertyChanged(nameof(ImpulseMethod));
            }
        }

        double impulseDifference;
        public double ImpulseDifference
        {
            get => impulseDifference;
            set
            {
                impulseDifference = value;
                OnPropertyChanged(nameof(ImpulseDifference));
            }
        }

        //Time
        public RatingPeriod TimeSettings { get; private set; }


        //Weather
        public WeatherSettings WeatherSettings { get; private set; }


        bool showNoiseLocator;
        public bool ShowNoiseLocator
        {
            get => showNoiseLocator; 
            set
            {
                showNoiseLocator = value;
                OnPropertyChanged(nameof(ShowNoiseLocator));
            }
        }

        public List<MidRow> NlLevels { get; private set; }

        MidRow selectedNlLevel;
        public MidRow SelectedNlLevel
        {
            get => selectedNlLevel;
            set
            {
                selectedNlLevel = value;
                OnPropertyChanged(nameof(SelectedNlLevel));
            }
        }


        /// <summary>
        /// Clamped to 0..359 degrees. FromAzimuth may still be greater than ToAzimuth;
        /// GenerateMarkers passes the two unchanged.
        /// </summary>
        int fromAzimuth;
        public int FromAzimuth
        {
            get => fromAzimuth;
            set
            {
                if(value < 0)
                {
                    value = 0;
                }

                if(value > 359)
                {
                    value = 359;
                }

                fromAzimuth = value;
                OnPropertyChanged(nameof(FromAzimuth));
            }
        }

        int toAzimuth;
        public int ToAzimuth
        {
            get => toAzimuth;
            set
            {
                if (value < 0)
                {
                    value = 0;
                }

                if (value > 359)
                {
                    value = 359;
                }

                toAzimuth = value;
                OnPropertyChanged(nameof(ToAzimuth));
            }
        }


        /// <summary>
        /// Clamped to -90..90. GenerateMarkers swaps the elevations if From is above To.
        /// </summary>
        int fromElevation;
        public int FromElevation
        {
            get => fromElevation;
            set
            {
                if (value < -90)
                {
                    value = -90;
                }

                if (value > 90)
                {
                    value = 90;
                }

                fromElevation = value;
                OnPropertyChanged(nameof(FromElevation));
            }
        }

        int toElevation;
        public int ToElevation
        {
            get => toElevation;
            set
            {
                if (value < -90)
                {
                    value = -90;
                }

                if (value > 90)
                {
                    value = 90;
                }

                toElevation = value;
                OnPropertyChanged(nameof(ToElevation));
            }
        }


        double maxDpi;
        /// <summary>
        /// Clamped to 0..8.
        /// </summary>
        public double MaxDpi
        {
            get => maxDpi; 
            set
            {
                if (value < 0)
                {
                    value = 0;
                }

                if (value > 8)
                {
                    value = 8;
                }

                maxDpi = value;
                OnPropertyChanged(nameof(MaxDpi));
            }
        }

        public IList<MarkerTypeRow> MarkerTypes { get; private set; }

        int selectedMarkerType;
        /// <summary>
        /// Index into MarkerTypes, not an ID. GetOptions converts it back to the ID.
        /// </summary>
        public int SelectedMarkerType
        {
            get => selectedMarkerType;
            set
            {
                selectedMarkerType = value;
                OnPropertyChanged(nameof(SelectedMarkerType));
            }
        }

        bool deleteMarkersBeforeAdding;
        public bool DeleteMarkersBeforeAdding { get => deleteMarkersBeforeAdding; set { deleteMarkersBeforeAdding = value; OnPropertyChanged(nameof(DeleteMarkersBeforeAdding)); } }


        /// <summary>Values of SelectedMethod that the window checks: the level method (0), whose level may be a band of the RTA.</summary>
        public static class Method
        {
            public const int MethodRta = 0;
        }

        int selectedMethod;
        public int SelectedMethod
        {
            get => selectedMethod; 
            set
            {
                selectedMethod = value;
                OnPropertyChanged(nameof(SelectedMethod));
            }
        }

        bool calculating;
        public bool Calculating
        {
            get => calculating;
            set
            {
                calculating = value;
                OnPropertyChanged(nameof(Calculating));
            }
        }

        /// <summary>
        /// Sets Calculating while the selected generator runs, stores its output in Result and
        /// returns it. A SelectedMethod outside 0..5 runs no generator and returns the previous
        /// Result.
        /// </summary>
        public List<RangeWithTones> GenerateMarkers(IProgress<ProgressWithCounter> progress, System.Threading.CancellationToken cancellationToken)
        {
            Calculating = true;

            switch (SelectedMethod)
            {
                case 0:
                    Result = MainViewDataContext.GenerateLevelMarkers(SelectedLevel, Start, StartFor, Stop, StopFor, PreTrigger, PostTrigger, progress, cancellationToken);
                    break;
                case 1:
                    // The pure tone generator gets the bands in ascending frequency order. A
                    // reversed selection is swapped through the setters, so the view shows the
                    // corrected order.
                    if (FirstBand.Frequency > LastBand.Frequency)
                    {
                        var t = LastBand;
                        LastBand = FirstBand;
                        FirstBand = t;
                    }

                    Result = MainViewDataContext.GeneratePureToneMarkers(PureToneMethod, PureToneSubMethod, Difference, DifferenceFor, DifferenceTo, FirstBand, LastBand, progress, cancellationToken);
                    break;
                case 2:
                    Result = MainViewDataContext.GenerateImpulseMarkers(ImpulseDifference, ImpulseMethod, progress, cancellationToken);
                    break;
                case 3:
                    Result = MainViewDataContext.GenerateTimeMarkers(new List<RatingPeriod>() { TimeSettings }, cancellationToken);
                    break;
                case 4:
                    // If the weather generator throws, Calculating is cleared before the exception
                    // is rethrown.
                    try
                    {
                        Result = WeatherSettings.GenerateMarkers(progress, cancellationToken);
                    }
                    catch
                    {
                        Calculating = false;
                        throw;
                    }
                    break;
                case 5:
                    // The elevation limits are put in ascending order through their clamping
                    // setters. The azimuth limits are passed as they are.
                    if (FromElevation > ToElevation)
                    {
                        var t = ToElevation;
                        ToElevation = FromElevation;
                        FromElevation = t;
                    }
                    Result = MainViewDataContext.GenerateNlMarkers(SelectedNlLevel, FromAzimuth, ToAzimuth, FromElevation, ToElevation, MaxDpi, progress, cancellationToken);

                    break;
            }

            Calculating = false;

            return Result;
        }

        List<RangeWithTones> result;
        /// <summary>
        /// Output of the last GenerateMarkers call. It stays null until a generator has run.
        /// </summary>
        public List<RangeWithTones> Result { get => result; set => result = value; }

        /// <summary>
        /// Inverse of Init: gathers the current values into a new options object. A missing band or
        /// noise locator level is saved as order 0, and a missing weather selection as index 0.
        /// SelectedLevel must be set, and MarkerTypes must contain the index held by
        /// SelectedMarkerType.
        /// </summary>
        public AutomaticMarkersOptions GetOptions()
        {
            return new AutomaticMarkersOptions() { SelectedMethod = SelectedMethod, LevelMidOrder = SelectedLevel.Order, LevelStart = Start, LevelStartFor = StartFor, LevelStop = Stop, LevelStopFor = StopFor, LevelPreTrigger = PreTrigger, LevelPostTrigger = PostTrigger, PureToneMethod = (int)PureToneMethod, PureToneSubMethod = (int)PureToneSubMethod, PureToneDifference = Difference, PureToneDifferenceFor = DifferenceFor, PureToneDifferenceTo = DifferenceTo, PureToneFirstBandMidOrder = FirstBand?.Order ?? 0, PureToneLastBandMidOrder = LastBand?.Order ?? 0, ImpulseMethod = (int)ImpulseMethod, ImpulseDifference = ImpulseDifference, SelectedMarkerTypeID = MarkerTypes[SelectedMarkerType].ID, DeleteMarkersBeforeAdding = DeleteMarkersBeforeAdding, TimeFromDay = TimeSettings.FromDay, TimeToDay = TimeSettings.ToDay, TimeFromTime = TimeSettings.FromTime, TimeDuration = TimeSettings.Duration, WeatherFileName = this.WeatherSettings.Name ?? string.Empty, WeatherDataIndex = this.WeatherSettings.SelectedLevel == null ? 0 : this.WeatherSettings.Levels.IndexOf(this.WeatherSettings.SelectedLevel), WeatherFrom = this.WeatherSettings.FromValue, WeatherTo = this.WeatherSettings.ToValue, NlLevelMidOrder = SelectedNlLevel?.Order ?? 0, FromAzimuth = FromAzimuth, ToAzimuth = ToAzimuth, FromElevation = FromElevation, ToElevation = ToElevation, MaxDpi = MaxDpi };
        }

    }
}
