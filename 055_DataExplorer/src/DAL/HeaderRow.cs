/*
 * Holds a log's header as one object that is built by a single constructor call from inside the
 * assembly. Device identity, firmware, interval, spectral layout and the other read-only values
 * cannot change after construction. The chart, RTA, tone, notes and legend settings have public
 * setters, so callers can edit them on an existing header. Every property except
 * ShowWakeSleepIntervals is filled from a constructor argument.
 */
namespace DataExplorer.DAL
{
    public class HeaderRow
    {
        /// <summary>
        /// The setter is private, so this value and the others down to Properties are fixed for the
        /// object's lifetime once the constructor has run.
        /// </summary>
        public string DeviceType { get; private set; }

        public string DeviceSN { get; private set; }

        public System.Version DeviceFirmware { get; private set; }

        public System.TimeSpan Interval { get; private set; }

        public bool HasSpectral { get; private set; }

        public SpectralLayout SpectralLayout { get; private set; }

        public bool ShowAudio { get; private set; }

        public float K1 { get; private set; }

        public float K2 { get; private set; }

        public float K3 { get; private set; }

        public string Properties { get; private set; }

        /// <summary>
        /// From here the setters are public, so these values can be changed on an existing header
        /// without building a new one.
        /// </summary>
        public bool YAuto { get; set; }

        public double YManualMin { get; set; }

        public double YManualMax { get; set; }

        public bool RtaAuto { get; set; }

        public double RtaManualMin { get; set; }

        public double RtaManualMax { get; set; }

        public bool ConversionRequired { get; set; }

        public bool ShowNotes { get; set; }

        public double NotesWidth { get; set; }

        /// <summary>
        /// Nullable, so null is a legal value, and the constructor stores it as given.
        /// </summary>
        public PureToneMethod? ShowTones { get; set; }

        public bool ShowHearingThreshold { get; set; }

        /// <summary>Whether the meter's wake and sleep intervals are shown with the markers.</summary>
        public bool ShowWakeSleepIntervals { get; set; }

        public int RtaPrefix { get; set; }

        public int RtaWeighting { get; set; }

        public RtaResolution RtaResolution { get; set; }

        public FftPostWeighting FftPostWeighting { get; set; }

        public ToneAnalysisStandard ToneAnalysisStandard { get; set; }

        public double ToneSeekCriterion { get; set; }

        public bool ShowLegend { get; set; }

        public bool ShowLegendSpectrum { get; set; }

        /// <summary>
        /// Agc through ChartsRatio have private setters again, so, like the device fields, they
        /// stay as constructed.
        /// </summary>
        public bool Agc { get; private set; }

        public double GainLog { get; private set; }

        public ResultDateTimeFormat ResultDateTimeFormat { get; private set; }

        public double ChartsRatio { get; private set; }

        /// <summary>
        /// Internal, so only code in the same assembly can create a header. Arguments are stored
        /// with no checks, so a null version, empty strings or a manual minimum above its maximum
        /// pass through unchanged.
        /// </summary>
        internal HeaderRow(
            string deviceType,
            string deviceSN,
            System.Version firmware,
            System.TimeSpan interval,
            bool hasSpectral,
            SpectralLayout spectralLayout,
            bool showAudio,
            float k1,
            float k2,
            float k3,
            string properties,
            bool YAuto,
            double YManualMin,
            double YManualMax,
            bool RtaAuto,
            double RtaManualMin,
            double RtaManualMax,
            bool conversionRequired,
            bool showNotes,
            double notesWidth,
            PureToneMethod? showTones,
            bool showHearingThreshold,
            int rtaPrefix,
            int rtaWeighting,
            RtaResolution rtaResolution,
            FftPostWeighting fftPostWeighting,
            ToneAnalysisStandard toneAnalysisStandard,
            double toneSeekCriterion,
            bool showLegend,
            bool showLegendSpectrum,
            bool agc,
            double gainLog,
            ResultDateTimeFormat resultDateTimeFormat,
            double chartsRatio)
        {
            this.DeviceType = deviceType;
            this.DeviceSN = deviceSN;
            this.DeviceFirmware = firmware;
            this.Interval = interval;
            this.HasSpectral = hasSpectral;
            this.SpectralLayout = spectralLayout;
            this.ShowAudio = showAudio;
            this.K1 = k1;
            this.K2 = k2;
            this.K3 = k3;
            this.Properties = properties;

            // These parameters have the same names as their properties, so the this. prefix is
            // what makes each line write the property. Without it, the parameter would be assigned
            // to itself and the property would keep its default.
            this.YAuto = YAuto;
            this.YManualMin = YManualMin;
            this.YManualMax = YManualMax;
            this.RtaAuto = RtaAuto;
            this.RtaManualMin = RtaManualMin;
            this.RtaManualMax = RtaManualMax;

            this.ConversionRequired = conversionRequired;
            this.ShowNotes = showNotes;
            this.NotesWidth = notesWidth;
            this.ShowTones = showTones;
            this.ShowHearingThreshold = showHearingThreshold;
            this.RtaPrefix = rtaPrefix;
            this.RtaWeighting = rtaWeighting;
            this.RtaResolution = rtaResolution;
            this.FftPostWeighting = fftPostWeighting;
            this.ToneAnalysisStandard = toneAnalysisStandard;
            this.ToneSeekCriterion = toneSeekCriterion;
            this.ShowLegend = showLegend;
            this.ShowLegendSpectrum = showLegendSpectrum;
            this.Agc = agc;
            this.GainLog = gainLog;
            this.ResultDateTimeFormat = resultDateTimeFormat;
            // ShowWakeSleepIntervals has no parameter, so a new header starts with it false until
            // a caller sets it.
            this.ChartsRatio = chartsRatio;
        }
    }
}
