/*
 * Holds the state behind a tone-analysis window: a time range within an audio file, the Z and A
 * spectra computed for that range, and the tones found in the A spectrum by one of three
 * selectable procedures. CalculateFourierTransform fills SamplingFrequency, ZSpectrum and
 * ASpectrum. CalculateTones then reads ASpectrum, builds a line-frequency axis up to
 * MaximumXIndex, dispatches on ToneAnalysisStandard and publishes Tones together with the analysed
 * frequency range. SetMinMax has to run before StartDate, EndDate or Duration are set, because
 * their setters clamp against the bounds it stores. Most setters raise change notifications
 * through ObservableModel, and any change of the time range marks the result invalid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TordeZo.Media;

namespace DataExplorer
{
    /// <summary>
    /// Change notification comes from ObservableModel. The three analysis procedures all take the A
    /// spectrum as input and report through a TonesData holding the tones, the line spacing and the
    /// first and last analysed line index.
    /// </summary>
    public class ToneAnalysisWindowDataContext : ObservableModel
    {
        /// <summary>
        /// The fields are assigned directly, so the clamping in the RegressionRange (0.5 to 2.0)
        /// and ToneSeekCriterion (0.1 to 4.0) setters is skipped, and no notifications fire; both
        /// defaults already lie inside those ranges.
        /// </summary>
        public ToneAnalysisWindowDataContext()
        {
            _regressionRange = 0.75;
            _showNoisePause = true;
            _toneSeekCriterion = 1;
        }

        /// <summary>
        /// Its setter raises no change notification, which is why Init raises one itself after
        /// assigning it.
        /// </summary>
        private MainViewDataContext _mainViewDataContext;
        public MainViewDataContext MainViewDataContext
        {
            get
            {
                return _mainViewDataContext;
            }
            set
            {
                _mainViewDataContext = value;
            }
        }

        /// <summary>
        /// Only carries the flag and its notification; no method in this class reads or writes it.
        /// </summary>
        private bool _calculating;
        public bool Calculating
        {
            get { return _calculating; }
            set
            {
                _calculating = value;
                OnPropertyChanged("Calculating");
            }
        }

        /// <summary>
        /// Init and every change of StartDate, EndDate or Duration set this to true; nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool _resultIsInvalid;
        public bool ResultIsInvalid
        {
            get { return _resultIsInvalid; }
            set
            {
                _resultIsInvalid = value;
                OnPropertyChanged("ResultIsInvalid");
            }
        }

        /// <summary>
        /// Stores the main view context and notifies for it explicitly, since the property setter
        /// does not. It then flags the result as invalid, because no spectrum has been computed for
        /// this context yet.
        /// </summary>
        public void Init(MainViewDataContext context)
        {
            MainViewDataContext = context;
            OnPropertyChanged("MainViewDataContext");
            ResultIsInvalid = true;
        }

        /// <summary>
        /// Computes the Z spectrum for FileName between StartDate and EndDate and derives the A
        /// spectrum from it. Progress and cancellation are passed straight to
        /// FourierTransformCalculator.Calculate.
        /// </summary>
        public void CalculateFourierTransform(IProgress<int> progress, CancellationToken ct)
        {
            // Receives the sampling frequency from the calculator; it is only used when a spectrum
            // comes back.
            double fs;
            float[] spectrum = FourierTransformCalculator.Calculate(FileName, StartDate, EndDate, out fs, progress, ct);
            // A null spectrum clears both spectra but leaves SamplingFrequency at its previous
            // value.
            if (spectrum == null)
            {
                ZSpectrum = null;
                ASpectrum = null;
            }
            else
            {
                // SamplingFrequency is assigned before the spectra so that dXStep and
                // MaximumXIndex, which read it, already match the new spectrum when ZSpectrum and
                // ASpectrum raise their change notifications.
                SamplingFrequency = fs;
                ZSpectrum = spectrum;
                // The weighting is added bin by bin, so spectrum and weighting are both treated as
                // dB values. The weighting array is requested with the same length as the
                // spectrum, so each bin i gets weighting i.
                float[] aSpectrum = new float[spectrum.Length];
                double[] aWeighting = FourierTransformCalculator.GetAWeighting(aSpectrum.Length, fs);
                for (int i = 0; i < spectrum.Length; i++)
                {
                    aSpectrum[i] = (float)aWeighting[i] + spectrum[i];
                }
                ASpectrum = aSpectrum;
            }
        }

        public void CalculateTones(CancellationToken ct)
        {
            // Without an A spectrum nothing is calculated and the earlier Tones stay in place.
            if (ASpectrum == null) return;
            // MaximumXIndex works out to about 0.9167 times ASpectrum.Length whatever the sampling
            // frequency, so indices up to it always fall inside ASpectrum. For example, 4096 lines
            // give index 3754 and arrays of 3755 entries.
            double[] frequencies = new double[MaximumXIndex + 1];
            double[] levels = new double[MaximumXIndex + 1];
            for (int i = 0; i <= MaximumXIndex; i++)
            {
                levels[i] = ASpectrum[i];
                frequencies[i] = i * dXStep;
            }

            TonesData tonesData;
            // Any value outside the three handled cases throws ArgumentOutOfRangeException.
            switch (ToneAnalysisStandard)
            {
                case ToneAnalysisStandard.Iso20065:
                    tonesData = Auswerten_2015_04_engl(frequencies, levels);
                    // The Auswerten procedures take no token and always run to the end;
                    // cancellation only discards their finished result afterwards.
                    if (ct.IsCancellationRequested) tonesData = null;
                    break;
                case ToneAnalysisStandard.Din45681:
                    tonesData = Auswerten_din45681_Berichtigung2(frequencies, levels);
                    if (ct.IsCancellationRequested) tonesData = null;
                    break;
                case ToneAnalysisStandard.Bs4142:
                    // This procedure checks the token itself and returns null when cancelled,
                    // which the null branch below handles.
                    tonesData = CalculateTonesIso1996_2_2007(ct);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // Tones has a plain setter, so its notification is raised by hand on both branches.
            if (tonesData != null)
            {
                Tones = tonesData.Tones;
                OnPropertyChanged("Tones");
                TonesDxStep = tonesData.dXStep;
                // FrequencyStart and FrequencyEnd are line indices into the frequency axis. The
                // Auswerten procedures rewrite that axis in place with the same evenly spaced
                // values before returning these indices.
                TonesStartFrequency = frequencies[tonesData.FrequencyStart];
                TonesEndFrequency = frequencies[tonesData.FrequencyEnd];
            }
            else
            {
                Tones = null;
                OnPropertyChanged("Tones");
            }
        }

        /// <summary>
        /// Bounds for the time-range setters, stored by SetMinMax. Until SetMinMax runs they hold
        /// default(DateTime) and TimeSpan.Zero.
        /// </summary>
        private DateTime _minDate;
        private DateTime _maxDate;
        private TimeSpan _minDuration;

        /// <summary>
        /// Stores the bounds that StartDate, EndDate and Duration clamp against, and sets a
        /// status-bar warning when the sampling rate is below 48000.
        /// </summary>
        public void SetMinMax(DateTime min, DateTime max, TimeSpan minDuration, int samplingRate)
        {
            _minDate = min;
            _maxDate = max;
            _minDuration = minDuration;
            if (samplingRate < 48000)
            {
                // The value passed into the resource format string is half the sampling rate times
                // the same factor that MaximumXIndex uses. For example, 44100 gives 22050 times
                // 0.91666…, about 20212.5.
                StatusBarWarning = string.Format(Properties.Resources.Text_WarningAudioFileIsCompressed, samplingRate / 2d * 0.9166666666666666);
            }
        }

        /// <summary>
        /// The setter raises no change notification, so a view bound to it only sees values that
        /// are present when it reads the property.
        /// </summary>
        private string _statusBarWarning;
        public string StatusBarWarning
        {
            get { return _statusBarWarning; }
            set { _statusBarWarning = value;  }
        }

        /// <summary>
        /// Clamps the new start to the lower bound and then keeps the window at least _minDuration
        /// long. The end is pushed forward first; if that overshoots the upper bound, both ends are
        /// pulled back.
        /// </summary>
        private DateTime _startDate;
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value < _minDate ? _minDate : value;
                // Example with bounds 0 s to 100 s and a 10 s minimum: with the end at 50 s,
                // setting the start to 45 s moves the end to 55 s. Setting the start to 95 s first
                // moves the end to 105 s, which is clamped to 100 s, so the start becomes 90 s.
                if (_endDate - _startDate < _minDuration)
                {
                    _endDate = _startDate + _minDuration;
                    if (_endDate > _maxDate)
                    {
                        _endDate = _maxDate;
                        _startDate = _endDate - _minDuration;
                    }
                }
                // Any one change can move both ends, so all three range properties are announced
                // every time.
                OnPropertyChanged("StartDate");
                OnPropertyChanged("EndDate");
                OnPropertyChanged("Duration");
                ResultIsInvalid = true;
            }
        }

        private DateTime _endDate;
        /// <summary>
        /// Mirror of the StartDate setter. The end is clamped to the upper bound, the start is
        /// pulled back to keep the minimum duration, and if that drops below the lower bound, the
        /// window is anchored at the lower bound instead.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value > _maxDate ? _maxDate : value;
                if (_endDate - _startDate < _minDuration)
                {
                    _startDate = _endDate - _minDuration;
                    if (_startDate < _minDate)
                    {
                        _startDate = _minDate;
                        _endDate = _startDate + _minDuration;
                    }
                }
                OnPropertyChanged("StartDate");
                OnPropertyChanged("EndDate");
                OnPropertyChanged("Duration");
                ResultIsInvalid = true;
            }
        }

        /// <summary>
        /// Derived from the two dates rather than stored. Setting it goes through the EndDate
        /// setter, so the upper-bound clamp and the start adjustment still apply.
        /// </summary>
        public TimeSpan Duration
        {
            get { return EndDate.Subtract(StartDate); }
            // Durations shorter than _minDuration are raised to it before the end is computed. For
            // example, a minimum of 10 s and a request of 3 s put EndDate at StartDate plus 10 s.
            set { EndDate = StartDate.Add(value < _minDuration ? _minDuration : value); }
        }

        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        private double _yMin;
        public double YMin
        {
            get { return _yMin; }
            set
            {
                _yMin = value;
                OnPropertyChanged("YMin");
            }
        }

        private double _yMax;
        public double YMax
        {
            get { return _yMax; }
            set
            {
                _yMax = value;
                OnPropertyChanged("YMax");
            }
        }

        /// <summary>
        /// Frequency spacing of the spectrum lines: half the sampling frequency spread over
        /// ASpectrum.Length lines. For example, 48000 Hz and 4096 lines give 5.859375 Hz. It reads
        /// ASpectrum, so it needs a spectrum to be present.
        /// </summary>
        public double dXStep
        {
            get { return SamplingFrequency / 2 / ASpectrum.Length; }
        }

        /// <summary>
        /// The setter raises no notification; CalculateTones raises the Tones notification itself
        /// after each assignment.
        /// </summary>
        private List<Tone> _tones;
        public List<Tone> Tones
        {
            get { return _tones; }
            set
            {
                _tones = value;
            }
        }

        /// <summary>
        /// Line spacing reported by the last tone procedure. For the Auswerten procedures it is
        /// their recomputed line distance; for CalculateTonesIso1996_2_2007 it is dXStep.
        /// </summary>
        private double _tonesDxStep;
        public double TonesDxStep
        {
            get
            {
                return _tonesDxStep;
            }
            set
            {
                _tonesDxStep = value;
                OnPropertyChanged("TonesDxStep");
            }
        }

        /// <summary>
        /// Frequency of the first line the last tone procedure analysed, looked up from its
        /// FrequencyStart index.
        /// </summary>
        private double _tonesStartFrequency;
        public double TonesStartFrequency
        {
            get
            {
                return _tonesStartFrequency;
            }
            set
            {
                _tonesStartFrequency = value;
                OnPropertyChanged("TonesStartFrequency");
            }
        }

        /// <summary>
        /// Frequency of the last analysed line, looked up from the procedure's FrequencyEnd index,
        /// which the Auswerten procedures may shrink so that no critical band runs past the
        /// spectrum.
        /// </summary>
        private double _tonesEndFrequency;
        public double TonesEndFrequency
        {
            get
            {
                return _tonesEndFrequency;
            }
            set
            {
                _tonesEndFrequency = value;
                OnPropertyChanged("TonesEndFrequency");
            }
        }

        /// <summary>
        /// Unweighted spectrum returned by FourierTransformCalculator.Calculate, or null when the
        /// calculation produced none.
        /// </summary>
        private float[] _zSpectrum;
        public float[] ZSpectrum
        {
            get { return _zSpectrum; }
            set
            {
                _zSpectrum = value;
                OnPropertyChanged("ZSpectrum");
            }
        }

        /// <summary>
        /// Z spectrum plus A weighting, per line. Every tone procedure and dXStep read this array.
        /// </summary>
        private float[] _aSpectrum;
        public float[] ASpectrum
        {
            get { return _aSpectrum; }
            set
            {
                _aSpectrum = value;
                OnPropertyChanged("ASpectrum");
            }
        }

        /// <summary>
        /// Lowest line the CalculateTonesIso1996_2_2007 procedure uses when it clips critical bands
        /// and regression ranges.
        /// </summary>
        public int MinimumXIndex { get { return 2; } }
        /// <summary>
        /// Highest usable line. The two sampling-frequency terms cancel, leaving the factor times
        /// ASpectrum.Length truncated to an integer.
        /// </summary>
        public int MaximumXIndex { get { return (int)(SamplingFrequency / 2 * 0.9166666666666666 / dXStep); } }

        /// <summary>
        /// Tone chosen in the view; it is stored and announced only, and no calculation here reads
        /// it.
        /// </summary>
        private Tone _selectedItem;
        public Tone SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        private double _samplingFrequency;
        public double SamplingFrequency
        {
            get { return _samplingFrequency; }
            set
            {
                _samplingFrequency = value;
                OnPropertyChanged("SamplingFrequency");
            }
        }

        private double? _rtaFrequency;
        public double? RtaFrequency
        {
            get
            {
                return _rtaFrequency;
            }
            set
            {
                _rtaFrequency = value;
                OnPropertyChanged("RtaFrequency");
            }
        }

        private double? _rtaValue;
        public double? RtaValue
        {
            get
            {
                return _rtaValue;
            }
            set
            {
                _rtaValue = value;
                OnPropertyChanged("RtaValue");
            }
        }

        private FftPostWeighting _fftPostWeighting;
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

        private ToneAnalysisStandard _toneAnalysisStandard;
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

        /// <summary>
        /// Half-width of the regression window in CalculateTonesIso1996_2_2007, as a multiple of a
        /// tone's critical bandwidth. Values outside 0.5 to 2.0 are clamped. For example, 0.75 at
        /// 1000 Hz gives 150 Hz on each side.
        /// </summary>
        private double _regressionRange;
        public double RegressionRange
        {
            get
            {
                return _regressionRange;
            }
            set
            {
                if (value < 0.5) value = 0.5;
                if (value > 2.0) value = 2.0;
                _regressionRange = value;
                OnPropertyChanged("RegressionRange");
            }
        }

        private bool _showNoisePause;
        public bool ShowNoisePause
        {
            get
            {
                return _showNoisePause;
            }
            set
            {
                _showNoisePause = value;
                OnPropertyChanged("ShowNoisePause");
            }
        }

        /// <summary>
        /// Finds tones line by line on an even frequency grid from a dB spectrum. It estimates a
        /// local masking level inside each line's critical band, checks whether a peak stands out
        /// from it, and then folds neighbouring tones that share a critical band into group results
        /// tagged FG. The frequencies array is overwritten in place with an evenly spaced axis from
        /// its first value.
        /// </summary>
        public static TonesData Auswerten_2015_04_engl(double[] frequencies, double[] levels)
        {
            int i;
            // Number of horizontal lines
            int lineCount = frequencies.Length;

            // Distance between two horizontal lines
            double lineDistance = (frequencies[frequencies.Length - 1] - frequencies[0]) / (lineCount - 1);
            // The line distance is the overall span divided by the number of gaps. For example, 0
            // to 22000 Hz across 3755 lines gives about 5.86 Hz.
            double[] thresholdInQuiet = new double[frequencies.Length];

            // first critical band frequency
            double firstFrequency = frequencies[0];

            // Example of the threshold formula at 1000 Hz: (1000/502) raised to 2.5 is about 5.60,
            // log10 of 6.60 is about 0.82, so the value is about −2.82. It is subtracted from
            // every tone margin below.
            for (i = 0; i < frequencies.Length; i++)
            {
                // Critical Band Frequencys
                frequencies[i] = firstFrequency + lineDistance * i;
                // Threshold in quiet
                thresholdInQuiet[i] = -2 - Math.Log(1 + Math.Pow(frequencies[i] / 502, 2.5)) / Math.Log(10);
            }

            // Search for frequency starting point
            int searchIndex = 0;

            // frequency greater than zero
            if (frequencies[searchIndex] == 0)
            {
                searchIndex = 1;
            }

            // set starting point to 50 Hz
            int frequencyStart = searchIndex;
            for (; searchIndex < frequencies.Length; searchIndex++)
            {
                if (frequencies[searchIndex] < 50)
                {
                    frequencyStart++;
                }
            }

            // frequency end index
            int frequencyEnd = searchIndex - 1;
            // lastIndex keeps the original end for the band loop, while frequencyEnd can shrink
            // inside that loop.
            int lastIndex = frequencyEnd;

            // Per-line critical band: its width and the first and last line index it covers,
            // filled for every line from frequencyStart to lastIndex.
            double[] criticalBandwidth = new double[frequencies.Length];
            int[] bandEnd = new int[frequencies.Length];
            int[] bandStart = new int[frequencies.Length];

            // shrink right frequency bound if a critical band reaches the end of the spectrum
            for (i = frequencyStart; i <= lastIndex; i++)
            {
                // calcultate critical bandwidth
                criticalBandwidth[i] = 25 + 75 * Math.Pow(1 + 1.4 * Math.Pow(frequencies[i] / 1000, 2), 0.69);

                // The lower edge solves lower·(lower+width) = f², so the band is geometrically
                // centred on f. For example, at 1000 Hz the width is about 162.2 Hz, the lower
                // edge about 922.2 Hz and the upper edge about 1084.4 Hz.
                double lowerFrequency = (Math.Sqrt(Math.Pow(criticalBandwidth[i], 2) + 4 * Math.Pow(frequencies[i], 2)) - criticalBandwidth[i]) / 2;
                double upperFrequency = lowerFrequency + criticalBandwidth[i];

                // search critical band borders
                int bandIndex;
                // The search stops at the first line at or above the lower edge, or at
                // frequencyEnd, whichever comes first.
                for (bandIndex = 1; frequencies[bandIndex] < lowerFrequency && bandIndex < frequencyEnd; bandIndex++) { }
                // Subtracting one puts one line below the lower edge into the band in this
                // variant.
                bandStart[i] = bandIndex - 1;

                // search critical band borders
                for (; bandIndex < frequencies.Length && (frequencies[bandIndex] < upperFrequency && bandIndex <= frequencyEnd); bandIndex++) { }
                // bandEnd is the last line below the upper edge, capped at frequencyEnd.
                bandEnd[i] = bandIndex - 1;

                // end index reaches the end of the spectrum?
                if (bandEnd[i] >= frequencyEnd - 1)
                {
                    // There is no break here, unlike the DIN variant, so the loop runs on to
                    // lastIndex and the shrunken frequencyEnd bounds the searches for the
                    // following lines.
                    frequencyEnd = i;
                }
            }

            // Reports the line distance and the analysed range through System.Diagnostics.Trace,
            // so the output only appears where a trace listener is attached.
            string lineDistanceText = "Line distance: ";
            double roundedLineDistance = Math.Round(lineDistance, 2);
            Trace.WriteLine(lineDistanceText + roundedLineDistance.ToString() + " Hz");
            Trace.WriteLine("Frequency range: " + Math.Round(frequencies[frequencyStart], 1).ToString() + " to " + Math.Round(frequencies[frequencyEnd], 1).ToString() + " Hz");

            // Working arrays indexed by line. Entries for lines that are never tonal stay at zero,
            // which the later tests deltaL > 0 and groupDeltaL > 0 rely on.
            bool[] isTonal = new bool[levels.Length];
            int[] sourceIndex = new int[levels.Length];
            double[] power = new double[levels.Length];
            double[] toneLevel = new double[levels.Length];
            double[] groupLevel = new double[levels.Length + 1];
            double[] maskingLevel = new double[levels.Length];
            double[] deltaL = new double[levels.Length + 1];
            double[] groupDeltaL = new double[levels.Length];
            double[] noisePower = new double[levels.Length];
            double[] noisePowerSquared = new double[levels.Length];
            double[] tonePower = new double[levels.Length];
            double[] tonePowerSquared = new double[levels.Length];
            double[] groupPower = new double[levels.Length];
            double[] groupPowerSquared = new double[levels.Length];
            double[] uncertainty = new double[levels.Length];
            double[] groupUncertainty = new double[levels.Length];
            int toneCount = 0;
            double maxDeltaL = 0;
            int maxIndex = 0;
            string maxIdentifier = string.Empty;

            // compute power spectrum (pow)
            for (i = 0; i < levels.Length; i++)
            {
                // Power per line, 10^(L/10), used when summing group levels.
                power[i] = Math.Pow(10, 0.1 * levels[i]);
            }

            // Search local mask thresholds
            double[] maskingThreshold = new double[levels.Length];
            // Estimates, for each line, the background level in its critical band by repeatedly
            // averaging the power of the other band lines that lie no more than 6 dB above the
            // previous estimate. The loop stops before frequencyEnd, so that line keeps a
            // threshold of 0.
            for (i = frequencyStart; i < frequencyEnd; i++)
            {
                // Starting at 1000 dB lets every band line pass the first filter, so the first
                // pass averages the whole band except line i.
                maskingThreshold[i] = 1000;

                int upperCount, lowerCount;
                double previousThreshold;
                // calcultate local masking threshold
                do
                {
                    // Each pass counts the accepted lines below and above line i separately,
                    // because the iteration only continues while both sides still have at least
                    // five.
                    upperCount = 0;
                    lowerCount = 0;
                    previousThreshold = maskingThreshold[i];
                    maskingThreshold[i] = 0.0;
                    for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                    {
                        // The power is averaged and then turned back into dB before the 1.76 dB is
                        // subtracted. For example, five lines at 40 dB average to 40 dB, which
                        // gives 38.24.
                        if (k != i && k < levels.Length && levels[k] <= previousThreshold + 6)
                        {
                            maskingThreshold[i] = maskingThreshold[i] + Math.Pow(10, levels[k] / 10);
                            if (k < i)
                                lowerCount++;
                            if (k > i)
                                upperCount++;
                        }
                    }
                    if (upperCount + lowerCount > 0)
                        maskingThreshold[i] = 10 * Math.Log(maskingThreshold[i] / (upperCount + lowerCount)) / Math.Log(10) - 1.76;
                }
                // more than 4 lines on both sides and there is still a change
                while (upperCount > 4 && lowerCount > 4 && previousThreshold != maskingThreshold[i]);
                // When a side falls below five lines, the last estimate is discarded and the
                // previous one is kept. If no line passed at all, the sum stays 0 and is also
                // replaced by the previous value.
                if (upperCount < 5 || lowerCount < 5)
                    maskingThreshold[i] = previousThreshold;
                // The noise sums behind the uncertainty use the same filter as the last pass,
                // measured against previousThreshold.
                for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                {
                    if (k != i && k < levels.Length && levels[k] <= previousThreshold + 6)
                    {
                        noisePower[i] = noisePower[i] + Math.Pow(10, levels[k] / 10);
                        noisePowerSquared[i] = noisePowerSquared[i] + Math.Pow(10, levels[k] / 5);
                    }
                }
            }

            // Search tonal maskers
            for (i = frequencyStart; i <= frequencyEnd; i++)
            {
                // Moves i forward until it is no lower than either neighbour, i.e. onto a local
                // maximum, or until it reaches frequencyEnd − 1.
                while (i > 0 && i + 1 < frequencyEnd && (levels[i + 1] > levels[i] || levels[i - 1] > levels[i]))
                    i++;
                // From the peak, the walk goes left across lines more than 6 dB above the peak's
                // masking threshold. If any line reached on that walk is higher than the peak,
                // higherOnLeft is set and the region is not evaluated from here.
                int peakIndex = i;
                bool higherOnLeft = false;
                while (i > 0 && peakIndex < levels.Length && levels[i] > maskingThreshold[peakIndex] + 6 && i >= frequencyStart)
                {
                    i--;
                    if (i > 0 && levels[i] > levels[peakIndex])
                        higherOnLeft = true;
                }
                i = peakIndex;
                // The rightward walk covers the same above-threshold region, moves peakIndex to
                // the highest line found, and stops at the first line that falls back below the
                // current peak's threshold plus 6 dB.
                if (!higherOnLeft)
                {
                    for (; peakIndex < maskingThreshold.Length && i < levels.Length && levels[i] > maskingThreshold[peakIndex] + 6 && i <= frequencyEnd; i++)
                    {
                        if (levels[i] > levels[peakIndex])
                            peakIndex = i;
                    }
                    // rangeEnd is the last line of the region. Jumping there after an evaluation
                    // means each region produces at most one tone candidate.
                    int rangeEnd = i - 1;
                    i = peakIndex;
                    // Possible tonal maskers, regardless of distances; i = frequency index number
                    if (i < levels.Length && levels[i] > maskingThreshold[i] + 6)
                    {
                        // The tone power starts with the peak line; neighbours are added while
                        // they stay above threshold plus 6 dB, within 10 dB of the peak and inside
                        // the peak's critical band.
                        int toneLines = 1;
                        toneLevel[i] = Math.Pow(10, levels[i] / 10);
                        tonePower[i] = Math.Pow(10, levels[i] / 10);
                        tonePowerSquared[i] = Math.Pow(10, levels[i] / 5);
                        // A slope of 100 stands in when no neighbour was added on a side, so a
                        // single-line tone always passes the slope test of 24.
                        double leftSlope = 100;
                        int k;
                        for (k = i - 1; levels[k] > maskingThreshold[i] + 6 && levels[k] > levels[i] - 10 && k >= bandStart[i]; k--)
                        {
                            toneLevel[i] = toneLevel[i] + Math.Pow(10, levels[k] / 10);
                            tonePower[i] = tonePower[i] + Math.Pow(10, levels[k] / 10);
                            tonePowerSquared[i] = tonePowerSquared[i] + Math.Pow(10, levels[k] / 5);
                            // After each added neighbour, the slope is recomputed against the next
                            // line outward, so the test uses the slope just outside the last
                            // included line. In this variant only the left slope is divided by 2.
                            leftSlope = (levels[i] - levels[k - 1]) * frequencies[i] / 2 / (frequencies[i] - frequencies[k - 1]);
                            toneLines++;
                        }
                        double rightSlope = 100;
                        for (k = i + 1; k < levels.Length && levels[k] > maskingThreshold[i] + 6 && levels[k] > levels[i] - 10 && k <= bandEnd[i]; k++)
                        {
                            toneLevel[i] = toneLevel[i] + Math.Pow(10, levels[k] / 10);
                            tonePower[i] = tonePower[i] + Math.Pow(10, levels[k] / 10);
                            tonePowerSquared[i] = tonePowerSquared[i] + Math.Pow(10, levels[k] / 5);
                            rightSlope = (levels[i] - levels[k + 1]) * frequencies[i] / (frequencies[k + 1] - frequencies[i]);
                            toneLines++;
                        }
                        // The tone width in Hz must stay within 26·(1 + f/1000). At 1000 Hz that
                        // allows 52 Hz, so with 5.86 Hz spacing up to 8 lines (46.9 Hz) pass and 9
                        // lines (52.7 Hz) do not.
                        if (toneLines * lineDistance <= 26 * (1 + 0.001 * frequencies[i]) && leftSlope >= 24 && rightSlope >= 24)
                        {
                            // The summed power goes back to dB. When more than one line was
                            // summed, 1.76 dB is taken off.
                            if (toneLines == 1)
                                toneLevel[i] = 10 * Math.Log(toneLevel[i]) / Math.Log(10);
                            else
                                toneLevel[i] = 10 * Math.Log(toneLevel[i]) / Math.Log(10) - 1.76;
                            // The per-line threshold is raised to a band level by the ratio of
                            // bandwidth to line distance. For example, a 30 dB threshold, 162.2 Hz
                            // and 5.86 Hz give 30 + 14.4 = 44.4 dB.
                            maskingLevel[i] = maskingThreshold[i] + 10 * Math.Log(criticalBandwidth[i] / lineDistance) / Math.Log(10);
                            // The tone margin is the tone level minus that band level minus the
                            // quiet threshold. For example, 60 − 44.4 − (−2.82) gives 18.4 dB.
                            // Only positive margins count as tones.
                            deltaL[i] = toneLevel[i] - maskingLevel[i] - thresholdInQuiet[i];
                            if (deltaL[i] > 0)
                                toneCount++;
                            // maximum of maximums used for later recognition
                            if (deltaL[i] > maxDeltaL)
                            {
                                maxDeltaL = deltaL[i];
                                maxIndex = i;
                                maxIdentifier = string.Empty;
                            }
                            // The uncertainty combines the spread of the tone and noise line
                            // powers with a line-distance term. It is stored unscaled and
                            // multiplied by 1.645 when the Tone is built.
                            uncertainty[i] = Math.Sqrt((tonePowerSquared[i] / Math.Pow(tonePower[i], 2) + noisePowerSquared[i] / Math.Pow(noisePower[i], 2)) * Math.Pow(3, 2) + Math.Pow(4.34 * lineDistance / criticalBandwidth[i], 2));
                        }

                        // Jumping to rangeEnd lets the for-increment continue after the region
                        // just handled.
                        i = rangeEnd;
                    }
                }
            }

            // Determination of sound pressure level using the method Severity of the
            // tone (deltaLt).
            for (i = frequencyEnd; i >= frequencyStart; i--)
            {
                // Runs from high to low frequency. Every positive single tone becomes the centre
                // of a candidate group made of the other positive tones in its critical band.
                groupLevel[i] = 0;
                if (deltaL[i] > 0)
                {
                    // isTonal is shared across centres, so it is cleared over this band before
                    // being rebuilt for the current one.
                    for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                    {
                        isTonal[k] = false;
                    }
                    // strongest follows the member with the largest single-tone margin; the group
                    // result is stored at that index, not at i.
                    int strongest = i;
                    // Check the range of tonality
                    int[] members = new int[levels.Length];
                    // members[0] is the centre itself. memberCount counts only the other tones, so
                    // 0 means a lone tone and no group.
                    members[0] = i;
                    isTonal[i] = true;
                    int memberCount = 0;
                    // Max span from right to left, above the tone
                    for (int k = bandEnd[i]; k >= i + 1; k--)
                    {
                        // Positive-margin lines above the centre are collected first, scanning
                        // downward from the band end.
                        if (deltaL[k] > 0)
                        {
                            if (deltaL[k] > deltaL[strongest])
                                strongest = k;
                            memberCount++;
                            members[memberCount] = k;
                            isTonal[k] = true;
                        }
                    }
                    // Max span from right to left, below the tone
                    for (int k = i - 1; k >= bandStart[i]; k--)
                    {
                        // The same collection for lines below the centre.
                        if (deltaL[k] > 0)
                        {
                            if (deltaL[k] > deltaL[strongest])
                                strongest = k;
                            memberCount++;
                            members[memberCount] = k;
                            isTonal[k] = true;
                        }
                    }
                    // Cancel tone if tonal frequency values are so close. For lower
                    // frequencies not 10 dB and not 10% but lower.
                    // As an idea use: cancel if tones of adjacent lines in lower
                    // frequencies area with distance deltaF=f*10^(1.2(|log(f/212)|)^1.8)

                    for (int m = 0; m <= memberCount; m++)
                    {
                        // Tone in the next lines on right side?
                        int k = members[m] + 1;
                        // Lines next to each member that are at least 6 dB above that member's
                        // threshold and within 10 dB of its level are marked tonal, up to the band
                        // edges, so a member's side lines join the group sum.
                        for (; levels[k] >= maskingThreshold[members[m]] + 6 && levels[k] >= levels[members[m]] - 10 && k <= bandEnd[i]; k++)
                        {
                            isTonal[k] = true;
                        }
                        // Tone in the next lines on left side?
                        k = members[m] - 1;
                        for (; levels[k] >= maskingThreshold[members[m]] + 6 && levels[k] >= levels[members[m]] - 10 && k >= bandStart[i]; k--)
                        {
                            isTonal[k] = true;
                        }
                    }
                    // Determine frequency difference in Hz on both sides
                    bool distinctTones = false;
                    // Exactly two tones, both below 1000 Hz, count as separate when their spacing
                    // exceeds 21·10^(1.2·|log10(f/212)|^1.8), with f taken from the tone with the
                    // larger margin. At 212 Hz this is 21 Hz; at 100 Hz it is about 30 Hz.
                    if (memberCount == 1 && frequencies[i] < 1000 && frequencies[members[1]] < 1000)
                    {
                        double minimumDistance;
                        if (deltaL[i] > deltaL[members[1]])
                            minimumDistance = 21 * Math.Pow(10, 1.2 * Math.Pow(Math.Abs(Math.Log(frequencies[i] / 212) / Math.Log(10)), 1.8));
                        else
                            minimumDistance = 21 * Math.Pow(10, 1.2 * Math.Pow(Math.Abs(Math.Log(frequencies[members[1]] / 212) / Math.Log(10)), 1.8));
                        if (Math.Abs(frequencies[i] - frequencies[members[1]]) > minimumDistance)
                            distinctTones = true;
                    } // if tone count
                    // Tonal signs?
                    if (memberCount > 0 && distinctTones == false)
                    {
                        // The group level is the total power of all lines marked tonal in the
                        // band.
                        int tonalLines = 0;
                        for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                        {
                            if (isTonal[k] == true)
                            {
                                tonalLines++;
                                groupLevel[i] = groupLevel[i] + power[k];
                                groupPower[i] = groupPower[i] + power[k];
                                groupPowerSquared[i] = groupPowerSquared[i] + Math.Pow(power[k], 2);
                            }
                        }
                        // SL
                        groupLevel[i] = 10 * Math.Log(groupLevel[i]) / Math.Log(10);
                        // The 1.76 dB is taken off when there are at least two tonal lines per
                        // member. With two tones this always holds, because both tones are marked;
                        // with four tones it needs six marked lines.
                        if (tonalLines >= 2 * memberCount)
                            groupLevel[i] = groupLevel[i] - 1.76;
                        // Several centres can name the same strongest line. The previous group
                        // result there is kept whenever its margin is at least as large, so each
                        // line keeps its best group.
                        double previousDeltaL = groupDeltaL[strongest];
                        double previousLevel = groupLevel[strongest];
                        groupDeltaL[strongest] = groupLevel[i] - maskingLevel[strongest] - thresholdInQuiet[strongest];
                        double previousUncertainty = groupUncertainty[strongest];
                        groupUncertainty[strongest] = Math.Sqrt((groupPowerSquared[i] / Math.Pow(groupPower[i], 2) + noisePowerSquared[strongest] / Math.Pow(noisePower[strongest], 2)) * Math.Pow(3, 2) + Math.Pow(4.34 * lineDistance / criticalBandwidth[strongest], 2));
                        // On a tie or a loss, the margin, level and uncertainty are put back
                        // together. sourceIndex records which centre produced the surviving group,
                        // and the Tone fields use it later.
                        if (previousDeltaL >= groupDeltaL[strongest])
                        {
                            groupDeltaL[strongest] = previousDeltaL;
                            groupLevel[strongest] = previousLevel;
                            groupUncertainty[strongest] = previousUncertainty;
                        }
                        else sourceIndex[strongest] = i;
                        // When a group result beats the running maximum, maxIdentifier switches to
                        // FG, so IsMax later goes to a group tone instead of a single tone.
                        if (groupDeltaL[strongest] > maxDeltaL)
                        {
                            maxDeltaL = groupDeltaL[strongest];
                            maxIndex = strongest;
                            maxIdentifier = "FG";
                        }
                    }
                }
            }

            // Collect the tones
            List<Tone> tones = new List<Tone>();
            // Tones are only emitted when at least one positive single tone exists. The list holds
            // single tones in ascending order first, followed by group tones in ascending order.
            if (toneCount > 0)
            {
                for (i = frequencyStart; i <= frequencyEnd; i++)
                {
                    if (deltaL[i] > 0)
                    {
                        // Single tones carry an empty Identifier, and IsMax is matched against
                        // both maxIdentifier and maxIndex, so only the kind of result that set the
                        // maximum last can be flagged.
                        tones.Add(new Tone()
                        {
                            Index = i,
                            Frequency = frequencies[i],
                            DeltaL = deltaL[i],
                            Identifier = string.Empty,
                            CbStartIndex = bandStart[i],
                            CbEndIndex = bandEnd[i],
                            CbStart = frequencies[bandStart[i]],
                            CbEnd = frequencies[bandEnd[i]],
                            Ls = maskingThreshold[i],
                            LT = toneLevel[i],
                            LG = maskingLevel[i],
                            av = thresholdInQuiet[i],
                            Uncertainty = uncertainty[i] * 1.645,
                            IsMax = maxIdentifier == string.Empty && i == maxIndex
                        });
                    }
                }

                // Group tones take Index, bandStart/bandEnd indices, threshold and margins from
                // the strongest line. CbStart, CbEnd and LT come from the centre recorded in
                // sourceIndex.
                for (i = frequencyStart; i <= frequencyEnd; i++)
                {
                    if (groupDeltaL[i] > 0)
                    {
                        int source = sourceIndex[i];
                        tones.Add(new Tone()
                        {
                            Index = i,
                            Frequency = frequencies[i],
                            DeltaL = groupDeltaL[i],
                            Identifier = "FG",
                            CbStartIndex = bandStart[i],
                            CbEndIndex = bandEnd[i],
                            CbStart = frequencies[bandStart[source]],
                            CbEnd = frequencies[bandEnd[source]],
                            Ls = maskingThreshold[i],
                            LT = groupLevel[source],
                            LG = maskingLevel[i],
                            av = thresholdInQuiet[i],
                            Uncertainty = groupUncertainty[i] * 1.645,
                            IsMax = maxIdentifier == "FG" && i == maxIndex
                        });
                    }
                }
            }

            // FrequencyStart and FrequencyEnd are line indices and dXStep is the recomputed line
            // distance; CalculateTones turns the indices back into frequencies.
            TonesData tonesData = new TonesData()
            {
                Tones = tones,
                dXStep = lineDistance,
                FrequencyStart = frequencyStart,
                FrequencyEnd = frequencyEnd
            };
            return tonesData;
        }

        /// <summary>
        /// Same procedure as Auswerten_2015_04_engl with these differences: the range starts at the
        /// first line at or above 90 Hz, a band starts at the first line reaching its lower edge,
        /// the band-end search stops one line earlier, the band loop breaks at the first band
        /// reaching the end, and both slopes are divided by √2. Every other step matches line for
        /// line, so a change to one usually needs the same change in the other.
        /// </summary>
        public static TonesData Auswerten_din45681_Berichtigung2(double[] frequencies, double[] levels)
        {
            int i;
            // Anzahl der Horizontalen
            int lineCount = frequencies.Length;
            // Abstand der Horizontalen
            double lineDistance = (frequencies[frequencies.Length - 1] - frequencies[0]) / (lineCount - 1);
            double[] thresholdInQuiet = new double[frequencies.Length];
            // first critical band frequency
            double firstFrequency = frequencies[0];
            for (i = 0; i < frequencies.Length; i++)
            {
                // Critical Band Frequencys
                frequencies[i] = firstFrequency + lineDistance * i;
                // Threshold in quiet
                thresholdInQuiet[i] = -2 - Math.Log(1 + Math.Pow(frequencies[i] / 502, 2.5)) / Math.Log(10);
            }
            // Search for frequency starting point
            int searchIndex = 0;
            // frequency greater than zero
            if (frequencies[searchIndex] == 0)
            {
                // As in the other variant, a 0 Hz first line is skipped before counting lines
                // below the start frequency.
                searchIndex = 1;
            }
            // set starting point to 90 Hz
            int frequencyStart = searchIndex;
            for (; searchIndex < frequencies.Length; searchIndex++)
            {
                if (frequencies[searchIndex] < 90)
                {
                    frequencyStart++;
                }
            }
            // frequency end index
            int frequencyEnd = searchIndex - 1;
            int lastIndex = frequencyEnd;
            double[] criticalBandwidth = new double[frequencies.Length];
            int[] bandEnd = new int[frequencies.Length];
            int[] bandStart = new int[frequencies.Length];
            // shrink right frequency bound if a critical band reaches the end of the spectrum
            for (i = frequencyStart; i <= lastIndex; i++)
            {
                // calcultate critical bandwidth
                criticalBandwidth[i] = 25 + 75 * Math.Pow(1 + 1.4 * Math.Pow(frequencies[i] / 1000, 2), 0.69);
                double lowerFrequency = (Math.Sqrt(Math.Pow(criticalBandwidth[i], 2) + 4 * Math.Pow(frequencies[i], 2)) - criticalBandwidth[i]) / 2;
                double upperFrequency = lowerFrequency + criticalBandwidth[i];
                // search critical band borders
                int bandIndex;
                for (bandIndex = 1; frequencies[bandIndex] < lowerFrequency && bandIndex < frequencyEnd; bandIndex++) { }
                // No line below the lower edge is added here, so each band is usually one line
                // narrower at its low end than in the other variant.
                bandStart[i] = bandIndex;
                // search critical band borders
                for (; bandIndex < frequencies.Length && (frequencies[bandIndex] < upperFrequency && bandIndex < frequencyEnd); bandIndex++) { }
                // The preceding search uses bandIndex < frequencyEnd, so bandEnd can reach at most
                // frequencyEnd − 1.
                bandEnd[i] = bandIndex - 1;
                // end index reaches the end of the spectrum?
                if (bandEnd[i] >= frequencyEnd - 1)
                {
                    // end search
                    frequencyEnd = i;
                    // The first band that reaches the end fixes frequencyEnd at that line and ends
                    // the loop, so lines above it keep zeroed band data.
                    break;
                }
            }

            string lineDistanceText = "Line distance: ";
            double roundedLineDistance = Math.Round(lineDistance, 2);
            Trace.WriteLine(lineDistanceText + roundedLineDistance.ToString() + " Hz");
            Trace.WriteLine("Frequency range: " + Math.Round(frequencies[frequencyStart], 1).ToString() + " to " + Math.Round(frequencies[frequencyEnd], 1).ToString() + " Hz");

            bool[] isTonal = new bool[levels.Length];
            int[] sourceIndex = new int[levels.Length];
            double[] power = new double[levels.Length];
            double[] toneLevel = new double[levels.Length];
            double[] groupLevel = new double[levels.Length + 1];
            double[] maskingLevel = new double[levels.Length];
            double[] deltaL = new double[levels.Length + 1];
            double[] groupDeltaL = new double[levels.Length];
            double[] noisePower = new double[levels.Length];
            double[] noisePowerSquared = new double[levels.Length];
            double[] tonePower = new double[levels.Length];
            double[] tonePowerSquared = new double[levels.Length];
            double[] groupPower = new double[levels.Length];
            double[] groupPowerSquared = new double[levels.Length];
            double[] uncertainty = new double[levels.Length];
            double[] groupUncertainty = new double[levels.Length];
            int toneCount = 0;
            double maxDeltaL = 0;
            int maxIndex = 0;
            string maxIdentifier = string.Empty;
            // compute power spectrum (pow)
            for (i = 0; i < levels.Length; i++)
            {
                power[i] = Math.Pow(10, 0.1 * levels[i]);
            }
            // Search local mask thresholds
            double[] maskingThreshold = new double[levels.Length];
            // Same iterative masking threshold as the other variant: start at 1000 dB, average the
            // band lines no more than 6 dB above the previous estimate, and stop once either side
            // has fewer than five lines.
            for (i = frequencyStart; i < frequencyEnd; i++)
            {
                maskingThreshold[i] = 1000;
                int upperCount, lowerCount;
                double previousThreshold;
                // calcultate local masking threshold
                do
                {
                    upperCount = 0;
                    lowerCount = 0;
                    previousThreshold = maskingThreshold[i];
                    maskingThreshold[i] = 0.0;
                    for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                    {
                        if (k != i && k < levels.Length && levels[k] <= previousThreshold + 6)
                        {
                            maskingThreshold[i] = maskingThreshold[i] + Math.Pow(10, levels[k] / 10);
                            if (k < i)
                                lowerCount++;
                            if (k > i)
                                upperCount++;
                        }
                    }
                    if (upperCount + lowerCount > 0)
                        maskingThreshold[i] = 10 * Math.Log(maskingThreshold[i] / (upperCount + lowerCount)) / Math.Log(10) - 1.76;
                }
                // more than 4 lines on both sides and there is still a change
                while (upperCount > 4 && lowerCount > 4 && previousThreshold != maskingThreshold[i]);
                if (upperCount < 5 || lowerCount < 5)
                    maskingThreshold[i] = previousThreshold;
                for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                {
                    if (k != i && k < levels.Length && levels[k] <= previousThreshold + 6)
                    {
                        noisePower[i] = noisePower[i] + Math.Pow(10, levels[k] / 10);
                        noisePowerSquared[i] = noisePowerSquared[i] + Math.Pow(10, levels[k] / 5);
                    }
                }
            }

            // Search tonal maskers
            for (i = frequencyStart; i <= frequencyEnd; i++)
            {
                // Moves onto a local maximum, then walks left and right across the above-threshold
                // region exactly as in the other variant.
                while (i > 0 && i + 1 < frequencyEnd && (levels[i + 1] > levels[i] || levels[i - 1] > levels[i]))
                    i++;
                int peakIndex = i;
                bool higherOnLeft = false;
                while (i > 0 && peakIndex < levels.Length && levels[i] > maskingThreshold[peakIndex] + 6 && i >= frequencyStart)
                {
                    i--;
                    if (i > 0 && levels[i] > levels[peakIndex])
                        higherOnLeft = true;
                }
                i = peakIndex;
                if (!higherOnLeft)
                {
                    for (; peakIndex < maskingThreshold.Length && i < levels.Length && levels[i] > maskingThreshold[peakIndex] + 6 && i <= frequencyEnd; i++)
                    {
                        if (levels[i] > levels[peakIndex])
                            peakIndex = i;
                    }
                    int rangeEnd = i - 1;
                    i = peakIndex;
                    // Possible tonal maskers, regardless of distances
                    if (i < levels.Length && levels[i] > maskingThreshold[i] + 6)
                    {
                        int toneLines = 1;
                        toneLevel[i] = Math.Pow(10, levels[i] / 10);
                        tonePower[i] = Math.Pow(10, levels[i] / 10);
                        tonePowerSquared[i] = Math.Pow(10, levels[i] / 5);
                        double leftSlope = 100;
                        int k;
                        for (k = i - 1; levels[k] > maskingThreshold[i] + 6 && levels[k] > levels[i] - 10 && k >= bandStart[i]; k--)
                        {
                            toneLevel[i] = toneLevel[i] + Math.Pow(10, levels[k] / 10);
                            tonePower[i] = tonePower[i] + Math.Pow(10, levels[k] / 10);
                            tonePowerSquared[i] = tonePowerSquared[i] + Math.Pow(10, levels[k] / 5);
                            // Both slopes here are divided by √2. For example, a 20 dB drop over
                            // 5.86 Hz at 1000 Hz gives about 2413 before the test against 24.
                            leftSlope = (levels[i] - levels[k - 1]) * frequencies[i] / Math.Sqrt(2) / (frequencies[i] - frequencies[k - 1]);
                            toneLines++;
                        }
                        double rightSlope = 100;
                        for (k = i + 1; k < levels.Length && levels[k] > maskingThreshold[i] + 6 && levels[k] > levels[i] - 10 && k <= bandEnd[i]; k++)
                        {
                            toneLevel[i] = toneLevel[i] + Math.Pow(10, levels[k] / 10);
                            tonePower[i] = tonePower[i] + Math.Pow(10, levels[k] / 10);
                            tonePowerSquared[i] = tonePowerSquared[i] + Math.Pow(10, levels[k] / 5);
                            rightSlope = (levels[i] - levels[k + 1]) * frequencies[i] / Math.Sqrt(2) / (frequencies[k + 1] - frequencies[i]);
                            toneLines++;
                        }
                        // Same width limit of 26·(1 + f/1000) Hz and slope minimum of 24 as the
                        // other variant.
                        if (toneLines * lineDistance <= 26 * (1 + 0.001 * frequencies[i]) && leftSlope >= 24 && rightSlope >= 24)
                        {
                            if (toneLines == 1)
                                toneLevel[i] = 10 * Math.Log(toneLevel[i]) / Math.Log(10);
                            else
                                toneLevel[i] = 10 * Math.Log(toneLevel[i]) / Math.Log(10) - 1.76;
                            maskingLevel[i] = maskingThreshold[i] + 10 * Math.Log(criticalBandwidth[i] / lineDistance) / Math.Log(10);
                            deltaL[i] = toneLevel[i] - maskingLevel[i] - thresholdInQuiet[i];
                            if (deltaL[i] > 0)
                                toneCount++;
                            // maximum of maximums used for later recognition
                            if (deltaL[i] > maxDeltaL)
                            {
                                maxDeltaL = deltaL[i];
                                maxIndex = i;
                                maxIdentifier = string.Empty;
                            }
                            uncertainty[i] = Math.Sqrt((tonePowerSquared[i] / Math.Pow(tonePower[i], 2) + noisePowerSquared[i] / Math.Pow(noisePower[i], 2)) * Math.Pow(3, 2) + Math.Pow(4.34 * lineDistance / criticalBandwidth[i], 2));
                        }
                        // Skips the rest of the above-threshold region after a candidate was
                        // evaluated.
                        i = rangeEnd;
                    }
                }
            }

            // Determination of sound pressure level using the method Severity of the
            // tone (deltaLt).
            for (i = frequencyEnd; i >= frequencyStart; i--)
            {
                groupLevel[i] = 0;
                if (deltaL[i] > 0)
                {
                    for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                    {
                        isTonal[k] = false;
                    }
                    int strongest = i;
                    // Check the range of tonality
                    int[] members = new int[levels.Length];
                    members[0] = i;
                    isTonal[i] = true;
                    int memberCount = 0;
                    // Max span from right to left, above the tone
                    for (int k = bandEnd[i]; k >= i + 1; k--)
                    {
                        if (deltaL[k] > 0)
                        {
                            if (deltaL[k] > deltaL[strongest])
                                strongest = k;
                            memberCount++;
                            members[memberCount] = k;
                            isTonal[k] = true;
                        }
                    }
                    // Max span from right to left, below the tone
                    for (int k = i - 1; k >= bandStart[i]; k--)
                    {
                        if (deltaL[k] > 0)
                        {
                            if (deltaL[k] > deltaL[strongest])
                                strongest = k;
                            memberCount++;
                            members[memberCount] = k;
                            isTonal[k] = true;
                        }
                    }
                    // Cancel tone if tonal frequency values are so close. For lower
                    // frequencies not 10 dB and not 10% but lower.
                    // As an idea use: cancel if tones of adjacent lines in lower
                    // frequencies area with distance deltaF=f*10^(1.2(|log(f/212)|)^1.8)

                    for (int m = 0; m <= memberCount; m++)
                    {
                        // Tone in the next lines on right side?
                        int k = members[m] + 1;
                        for (; levels[k] >= maskingThreshold[members[m]] + 6 && levels[k] >= levels[members[m]] - 10 && k <= bandEnd[i]; k++)
                        {
                            isTonal[k] = true;
                        }
                        // Tone in the next lines on left side?
                        k = members[m] - 1;
                        for (; levels[k] >= maskingThreshold[members[m]] + 6 && levels[k] >= levels[members[m]] - 10 && k >= bandStart[i]; k--)
                        {
                            isTonal[k] = true;
                        }
                    }
                    // Determine frequency difference in Hz on both sides
                    bool distinctTones = false;
                    // Two tones below 1000 Hz farther apart than the frequency-dependent minimum
                    // are kept as separate tones instead of forming a group.
                    if (memberCount == 1 && frequencies[i] < 1000 && frequencies[members[1]] < 1000)
                    {
                        double minimumDistance;
                        if (deltaL[i] > deltaL[members[1]])
                            minimumDistance = 21 * Math.Pow(10, 1.2 * Math.Pow(Math.Abs(Math.Log(frequencies[i] / 212) / Math.Log(10)), 1.8));
                        else
                            minimumDistance = 21 * Math.Pow(10, 1.2 * Math.Pow(Math.Abs(Math.Log(frequencies[members[1]] / 212) / Math.Log(10)), 1.8));
                        if (Math.Abs(frequencies[i] - frequencies[members[1]]) > minimumDistance)
                            distinctTones = true;
                    } // if tone count
                    // Tonal signs?
                    if (memberCount > 0 && distinctTones == false)
                    {
                        int tonalLines = 0;
                        for (int k = bandStart[i]; k <= bandEnd[i]; k++)
                        {
                            if (isTonal[k] == true)
                            {
                                tonalLines++;
                                groupLevel[i] = groupLevel[i] + power[k];
                                groupPower[i] = groupPower[i] + power[k];
                                groupPowerSquared[i] = groupPowerSquared[i] + Math.Pow(power[k], 2);
                            }
                        }
                        // SL
                        groupLevel[i] = 10 * Math.Log(groupLevel[i]) / Math.Log(10);
                        if (tonalLines >= 2 * memberCount)
                            groupLevel[i] = groupLevel[i] - 1.76;
                        // A group result only replaces an earlier one at the same strongest line
                        // when its margin is strictly larger.
                        double previousDeltaL = groupDeltaL[strongest];
                        double previousLevel = groupLevel[strongest];
                        groupDeltaL[strongest] = groupLevel[i] - maskingLevel[strongest] - thresholdInQuiet[strongest];
                        double previousUncertainty = groupUncertainty[strongest];
                        groupUncertainty[strongest] = Math.Sqrt((groupPowerSquared[i] / Math.Pow(groupPower[i], 2) + noisePowerSquared[strongest] / Math.Pow(noisePower[strongest], 2)) * Math.Pow(3, 2) + Math.Pow(4.34 * lineDistance / criticalBandwidth[strongest], 2));
                        if (previousDeltaL >= groupDeltaL[strongest])
                        {
                            groupDeltaL[strongest] = previousDeltaL;
                            groupLevel[strongest] = previousLevel;
                            groupUncertainty[strongest] = previousUncertainty;
                        }
                        else sourceIndex[strongest] = i;
                        if (groupDeltaL[strongest] > maxDeltaL)
                        {
                            maxDeltaL = groupDeltaL[strongest];
                            maxIndex = strongest;
                            maxIdentifier = "FG";
                        }
                    }
                }
            }

            // Collect the tones
            List<Tone> tones = new List<Tone>();
            // Emits single tones with an empty Identifier first, then group tones tagged FG, both
            // in ascending line order.
            if (toneCount > 0)
            {
                for (i = frequencyStart; i <= frequencyEnd; i++)
                {
                    if (deltaL[i] > 0)
                    {
                        tones.Add(new Tone()
                        {
                            Index = i,
                            Frequency = frequencies[i],
                            DeltaL = deltaL[i],
                            Identifier = string.Empty,
                            CbStartIndex = bandStart[i],
                            CbEndIndex = bandEnd[i],
                            CbStart = frequencies[bandStart[i]],
                            CbEnd = frequencies[bandEnd[i]],
                            Ls = maskingThreshold[i],
                            LT = toneLevel[i],
                            LG = maskingLevel[i],
                            av = thresholdInQuiet[i],
                            Uncertainty = uncertainty[i] * 1.645,
                            IsMax = maxIdentifier == string.Empty && i == maxIndex
                        });
                    }
                }

                for (i = frequencyStart; i <= frequencyEnd; i++)
                {
                    if (groupDeltaL[i] > 0)
                    {
                        int source = sourceIndex[i];
                        tones.Add(new Tone()
                        {
                            Index = i,
                            Frequency = frequencies[i],
                            DeltaL = groupDeltaL[i],
                            Identifier = "FG",
                            CbStartIndex = bandStart[i],
                            CbEndIndex = bandEnd[i],
                            CbStart = frequencies[bandStart[source]],
                            CbEnd = frequencies[bandEnd[source]],
                            Ls = maskingThreshold[i],
                            LT = groupLevel[source],
                            LG = maskingLevel[i],
                            av = thresholdInQuiet[i],
                            Uncertainty = groupUncertainty[i] * 1.645,
                            IsMax = maxIdentifier == "FG" && i == maxIndex
                        });
                    }
                }
            }

            TonesData tonesData = new TonesData()
            {
                Tones = tones,
                dXStep = lineDistance,
                FrequencyStart = frequencyStart,
                FrequencyEnd = frequencyEnd
            };
            return tonesData;
        }

        /// <summary>
        /// Minimum level step in dB between adjacent lines that starts or ends a noise pause in
        /// CalculateTonesIso1996_2_2007. Values are clamped to 0.1 to 4.0.
        /// </summary>
        private double _toneSeekCriterion;
        public double ToneSeekCriterion
        {
            get { return _toneSeekCriterion; }
            set
            {
                if (value < 0.1) value = 0.1;
                if (value > 4.0) value = 4.0;
                _toneSeekCriterion = value;
                OnPropertyChanged("ToneSeekCriterion");
            }
        }

        /// <summary>
        /// Returns a flat 100 Hz below 500 Hz and 20 % of the frequency above. The two meet at 500
        /// Hz (100 Hz), and 1000 Hz gives 200 Hz.
        /// </summary>
        private double GetCriticalBandwidth(double frequency)
        {
            if (frequency < 500)
                return 100;
            return frequency * 0.2;
        }

        /// <summary>
        /// Finds noise pauses, the narrow raised stretches of the A spectrum, by scanning in both
        /// directions and merging the results. Each pause whose peak is narrow and prominent enough
        /// becomes a tone; the tone level comes from the power near the peak and the noise level
        /// from a line regression over the neighbouring lines outside any pause. Dominant tones
        /// within one critical band are then replaced by the best line between them.
        /// </summary>
        public TonesData CalculateTonesIso1996_2_2007(CancellationToken ct)
        {
            // Without an A spectrum there is nothing to scan. This returns null, and the caller
            // treats null as no tones.
            if (ASpectrum == null) return null;
            List<NoisePause> forwardPauses = new List<NoisePause>();
            NoisePauseState state = NoisePauseState.LookForStart;
            int pauseStart = 0;
            // The scan starts at the first line at or above 50 Hz. With 5.859375 Hz spacing that
            // is ceil(8.53) = 9.
            int startIndex = (int)Math.Ceiling(50 / dXStep);
            int index = startIndex;
            // Forward state machine: while looking for a start, it waits for a rise of at least
            // ToneSeekCriterion into a line whose previous step rose less; it then waits for a
            // drop of at least that much out of a line whose next step drops less. The loop ends
            // two lines before MaximumXIndex because the tests read index + 2.
            while (index < MaximumXIndex - 2)
            {
                if (state == NoisePauseState.LookForEnd)
                {
                    // Example with a criterion of 1 dB: for levels 44, 43.5 after a 50 dB line, 50
                    // − 44 ≥ 1 and 44 − 43.5 < 1, so the pause ends at the 50 dB line.
                    if (ASpectrum[index] - ASpectrum[index + 1] >= ToneSeekCriterion && ASpectrum[index + 1] - ASpectrum[index + 2] < ToneSeekCriterion)
                    {
                        forwardPauses.Add(new NoisePause() { StartIndex = pauseStart, EndIndex = index });
                        state = NoisePauseState.LookForStart;
                    }
                    index++;
                }
                else if (state == NoisePauseState.LookForStart)
                {
                    // Example with a criterion of 1 dB: for levels 40, 40.5, 45, the line at 45
                    // opens a pause, because it rose 4.5 dB while the step before it rose only 0.5
                    // dB. On a match the index is not advanced, so the same line is then checked
                    // as a possible end.
                    if (ASpectrum[index] - ASpectrum[index - 1] >= ToneSeekCriterion && ASpectrum[index - 1] - ASpectrum[index - 2] < ToneSeekCriterion)
                    {
                        state = NoisePauseState.LookForEnd;
                        pauseStart = index;
                    }
                    else index++;
                }
            }
            // The backward scan applies the same two edge tests from right to left. It finds ends
            // first and then starts, so the edges can pair up differently from the forward scan.
            List<NoisePause> backwardPauses = new List<NoisePause>();
            int pauseEnd = 0;
            // then search from right to left
            state = NoisePauseState.LookForEnd;
            // After the forward loop the index stands at MaximumXIndex − 2; stepping back one
            // keeps the index + 2 read inside the scanned range.
            index--;
            while (index > startIndex)
            {
                if (state == NoisePauseState.LookForEnd)
                {
                    if (ASpectrum[index] - ASpectrum[index + 1] >= ToneSeekCriterion && ASpectrum[index + 1] - ASpectrum[index + 2] < ToneSeekCriterion)
                    {
                        pauseEnd = index;
                        state = NoisePauseState.LookForStart;
                    }
                    else index--;
                }
                else if (state == NoisePauseState.LookForStart)
                {
                    if (ASpectrum[index] - ASpectrum[index - 1] >= ToneSeekCriterion && ASpectrum[index - 1] - ASpectrum[index - 2] < ToneSeekCriterion)
                    {
                        state = NoisePauseState.LookForEnd;
                        // Pauses are found from right to left here, which is why the list is
                        // reversed before merging.
                        backwardPauses.Add(new NoisePause() { StartIndex = index, EndIndex = pauseEnd });
                    }
                    index--;
                }
            }
            // Two-pointer merge of the two ascending lists. A forward and a backward pause that
            // overlap become one pause covering only their intersection; any other pause is taken
            // over in start order.
            List<NoisePause> merged = new List<NoisePause>();
            int l = 0, r = 0;
            backwardPauses.Reverse();
            while (l < forwardPauses.Count || r < backwardPauses.Count)
            {
                if (l == forwardPauses.Count)
                {
                    merged.Add(backwardPauses[r++]);
                }
                else if (r == backwardPauses.Count)
                {
                    merged.Add(forwardPauses[l++]);
                }
                else if (Overlaps(forwardPauses[l], backwardPauses[r]))
                {
                    // The forward pause object is changed in place and reused as the merged entry.
                    forwardPauses[l].StartIndex = Math.Max(forwardPauses[l].StartIndex, backwardPauses[r].StartIndex);
                    forwardPauses[l].EndIndex = Math.Min(forwardPauses[l].EndIndex, backwardPauses[r].EndIndex);
                    merged.Add(forwardPauses[l]);
                    l++;
                    r++;
                }
                else if (forwardPauses[l].StartIndex < backwardPauses[r].StartIndex)
                {
                    merged.Add(forwardPauses[l++]);
                }
                else
                {
                    merged.Add(backwardPauses[r++]);
                }
            }
            // From here on forwardPauses holds the merged list, and every lookup of 'is this line
            // inside any pause' below uses it.
            forwardPauses = merged;
            List<Tone1996> tones = new List<Tone1996>();
            int toneNumber = 0;
            // Power is filled only on the −6 dB span of accepted tones and stays zero elsewhere,
            // so each Lpt sum only collects tonal lines inside its band, including lines of other
            // accepted tones that fall in that band.
            double[] tonePower = new double[ASpectrum.Length];
            foreach (NoisePause pause in forwardPauses)
            {
                // The >= comparison moves the maximum to the last of several equal highest lines.
                int maxIndex = pause.StartIndex;
                for (int k = pause.StartIndex; k <= pause.EndIndex; k++)
                {
                    if (ASpectrum[k] >= ASpectrum[maxIndex])
                    {
                        maxIndex = k;
                    }
                }
                pause.MaxIndex = maxIndex;
                int position = pause.MaxIndex;
                // Each edge walk goes outward from the peak until a line is at least 3 dB (or 6
                // dB) down, or until it reaches the pause boundary. For example, 46, 48, 50, 49,
                // 45 around a 50 dB peak put the −3 dB edges two lines to each side.
                while (ASpectrum[position] > ASpectrum[pause.MaxIndex] - 3 && position > pause.StartIndex)
                    position--;
                pause.StartMinus3 = position;
                position = pause.MaxIndex;
                while (ASpectrum[position] > ASpectrum[pause.MaxIndex] - 3 && position < pause.EndIndex)
                    position++;
                pause.EndMinus3 = position;
                position = pause.MaxIndex;
                while (ASpectrum[position] > ASpectrum[pause.MaxIndex] - 6 && position > pause.StartIndex)
                    position--;
                pause.StartMinus6 = position;
                position = pause.MaxIndex;
                while (ASpectrum[position] > ASpectrum[pause.MaxIndex] - 6 && position < pause.EndIndex)
                    position++;
                pause.EndMinus6 = position;
                // The peak has to stand at least 6 dB above the line just before and the line just
                // after the pause.
                if (ASpectrum[pause.MaxIndex] - ASpectrum[pause.StartIndex - 1] >= 6 && ASpectrum[pause.MaxIndex] - ASpectrum[pause.EndIndex + 1] >= 6)
                {
                    // Width between the −3 dB edges in Hz. In the example above, 4 lines times
                    // 5.86 Hz gives 23.4 Hz, which fails at 1000 Hz, where the limit is a tenth of
                    // 200 Hz, i.e. 20 Hz.
                    double bandwidth3dB = (pause.EndMinus3 - pause.StartMinus3) * dXStep;
                    double criticalBandwidth = GetCriticalBandwidth(pause.MaxIndex * dXStep);
                    if (bandwidth3dB < criticalBandwidth * 0.1)
                    {
                        for (int k = pause.StartMinus6; k <= pause.EndMinus6; k++)
                        {
                            // Lines below the start of the scan range or past the spectrum end are
                            // left out of the tone power.
                            if (k >= startIndex && k < ASpectrum.Length)
                            {
                                tonePower[k] = Math.Pow(10, ASpectrum[k] / 10);
                            }
                        }
                        // The critical band is centred on the peak and clipped to the usable line
                        // range. The start index is rounded up and the end index rounded down, so
                        // both stay inside the band.
                        double cbStartFrequency = Math.Max(MinimumXIndex * dXStep, pause.MaxIndex * dXStep - criticalBandwidth / 2);
                        double cbEndFrequency = Math.Min(MaximumXIndex * dXStep, pause.MaxIndex * dXStep + criticalBandwidth / 2);
                        int cbStartIndex = (int)Math.Max((double)MinimumXIndex, Math.Ceiling(cbStartFrequency / dXStep));
                        int cbEndIndex = (int)Math.Min((double)MaximumXIndex, Math.Floor(cbEndFrequency / dXStep));
                        toneNumber++;
                        // The name counts accepted tones in order, so the numbering has no gaps
                        // even when pauses are rejected.
                        tones.Add(new Tone1996()
                        {
                            Name = "Tone " + toneNumber.ToString(),
                            Index = pause.MaxIndex,
                            Frequency = pause.MaxIndex * dXStep,
                            Value = ASpectrum[pause.MaxIndex],
                            CriticalBandwidth = criticalBandwidth,
                            CbStart = cbStartIndex * dXStep,
                            CbEnd = cbEndIndex * dXStep,
                            NoisePause = pause,
                            ToneStart = pause.StartMinus6 * dXStep,
                            ToneEnd = pause.EndMinus6 * dXStep,
                            CbStartIndex = cbStartIndex,
                            CbEndIndex = cbEndIndex
                        });
                    }
                }
            }
            foreach (Tone1996 tone in tones)
            {
                // Tone level: the summed tone power over the band's lines converted to dB, minus
                // 1.8 dB.
                tone.Lpt = 10 * Math.Log10(tonePower.Where((value, idx) => idx >= tone.CbStartIndex && idx <= tone.CbEndIndex).Sum()) - 1.8;
            }
            double maxDeltaLta = 0;
            Tone1996 strongest = null;
            foreach (Tone1996 tone in tones)
            {
                // The regression window spans RegressionRange critical bandwidths on each side of
                // the peak. For example, 0.75 at a 200 Hz band gives ±150 Hz, clipped to the
                // usable lines.
                double regressionWidth = tone.CriticalBandwidth * RegressionRange;
                NoisePause pause = tone.NoisePause;
                int regressionStart = (int)Math.Max((double)MinimumXIndex, Math.Ceiling((pause.MaxIndex * dXStep - regressionWidth) / dXStep));
                int regressionEnd = (int)Math.Min((double)MaximumXIndex, Math.Floor((pause.MaxIndex * dXStep + regressionWidth) / dXStep));
                List<double> xValues = new List<double>();
                List<double> yValues = new List<double>();
                List<int> indices = new List<int>();
                for (int k = regressionStart; k <= regressionEnd; k++)
                {
                    // Lines inside any merged pause, not only this tone's, are left out, so the
                    // fit follows the background between pauses.
                    if (!forwardPauses.Any(x => x.StartIndex <= k && x.EndIndex >= k))
                    {
                        if (k < ASpectrum.Length)
                        {
                            xValues.Add(k * dXStep);
                            yValues.Add(ASpectrum[k]);
                            indices.Add(k);
                        }
                    }
                }
                double r2, intercept, slope;
                // The regression is fitted in dB against frequency in Hz across all collected
                // points; r2 is computed but not used below.
                LinearRegression(xValues.ToArray(), yValues.ToArray(), 0, xValues.Count,
                                    out r2, out intercept, out slope);
                double noiseSum = 0;

                // The noise level sums the fitted line, converted to power, over the same
                // half-bandwidth on each side as the tone's band, and then adds 10·log10(2/3).
                double w = tone.CriticalBandwidth / 2;
                int CbIndexStart = (int)Math.Max((double)MinimumXIndex, Math.Ceiling((pause.MaxIndex * dXStep - w) / dXStep));
                int CbIndexEnd = (int)Math.Min((double)MaximumXIndex, Math.Floor((pause.MaxIndex * dXStep + w) / dXStep));
                for (int k = CbIndexStart; k <= CbIndexEnd; k++)
                {
                    noiseSum += Math.Pow(10, (slope * k * dXStep + intercept) / 10);
                }

                // The end points of the fitted line across the regression window are stored for
                // drawing.
                tone.XStart = regressionStart * dXStep;
                tone.YStart = slope * regressionStart * dXStep + intercept;
                tone.XEnd = regressionEnd * dXStep;
                tone.YEnd = slope * regressionEnd * dXStep + intercept;
                // normalize the noise level to the critical bandwidth
                tone.Lpn = 10 * Math.Log10(noiseSum) + 10 * Math.Log10(2.0 / 3.0);
            }

            // The merged pauses are published for display; the notification is raised here because
            // the setter does not raise one.
            NoisePauses = forwardPauses;
            OnPropertyChanged("NoisePauses");

            // reduction of the number of tones to the dominant tones within a critical band
            List<Tone1996> candidates = tones.OrderByDescending(x => x.Lpt).ToList();
            // Repeatedly takes the remaining tone with the highest Lpt and gathers every candidate
            // whose frequency lies in that tone's critical band. All of them are then removed from
            // further rounds.
            List<Tone1996> reducedTones = new List<Tone1996>();
            while (candidates.Count > 0)
            {
                var first = candidates[0];
                var inBand = candidates.Where(x => x.Frequency >= first.CbStart && x.Frequency <= first.CbEnd).OrderByDescending(x => x.Lpt).ToList();
                // Dominant tones are those within 10 dB of the strongest tone in the band, sorted
                // by frequency so that the first and last give the line span scanned next.
                var dominant = inBand.Where(x => x.Lpt >= inBand[0].Lpt - 10).OrderBy(x => x.Frequency).ToList();
                // With a single dominant tone nothing is added. With two or more, every line from
                // the lowest to the highest dominant tone is tried as a combined FG tone, each
                // with its own critical band, and the one with the largest DeltaLta is kept.
                if (dominant.Count > 1)
                {
                    strongest = null;
                    for (int i = dominant[0].Index; i <= dominant[dominant.Count - 1].Index; i++)
                    {
                        // Each candidate line gets its own band and regression window, computed
                        // the same way as for the detected tones above.
                        double criticalBandwidth = GetCriticalBandwidth(i * dXStep);
                        double halfBandwidth = criticalBandwidth / 2;
                        var CbIndexStart = (int)Math.Max((double)MinimumXIndex, Math.Ceiling((i * dXStep - halfBandwidth) / dXStep));
                        var CbIndexEnd = (int)Math.Min((double)MaximumXIndex, Math.Floor((i * dXStep + halfBandwidth) / dXStep));
                        Tone1996 mp = new Tone1996();
                        mp.Index = i;
                        mp.Frequency = i * dXStep;
                        mp.Value = ASpectrum[i];
                        mp.Identifier = "FG";
                        mp.CbStart = CbIndexStart * dXStep;
                        mp.CbEnd = CbIndexEnd * dXStep;
                        mp.Lpt = 10 * Math.Log10(tonePower.Where((value, idx) => idx >= CbIndexStart && idx <= CbIndexEnd).Sum()) - 1.8;

                        var xt = new List<double>();
                        var yt = new List<double>();
                        var ift = new List<int>();

                        double w = criticalBandwidth * RegressionRange;
                        int CbIStart = (int)Math.Max((double)MinimumXIndex, Math.Ceiling((i * dXStep - w) / dXStep));
                        int CbIEnd = (int)Math.Min((double)MaximumXIndex, Math.Floor((i * dXStep + w) / dXStep));
                        for (int k = CbIStart; k <= CbIEnd; k++)
                        {
                            if (!forwardPauses.Any(x => x.StartIndex <= k && x.EndIndex >= k))
                            {
                                if (k >= ASpectrum.Length) continue;
                                xt.Add(k * dXStep);
                                yt.Add(ASpectrum[k]);
                                ift.Add(k);
                            }
                        }
                        double m, n, c;
                        // m receives r2, n the intercept and c the slope, following the parameter
                        // order of LinearRegression.
                        LinearRegression(xt.ToArray(), yt.ToArray(), 0, xt.Count, out m, out n, out c);
                        double noiseSum = 0;
                        for (int k = CbIndexStart; k <= CbIndexEnd; k++)
                        {
                            noiseSum += Math.Pow(10, (c * k * dXStep + n) / 10);
                        }
                        // normalize the noise level to the critical bandwidth
                        mp.Lpn = 10 * Math.Log10(noiseSum) + 10 * Math.Log10(2.0 / 3.0);
                        // strongest is reused here as the best combined candidate of this round;
                        // it is reset to null before each scan.
                        if (strongest == null || mp.DeltaLta > strongest.DeltaLta) strongest = mp;
                        // Cancellation is only checked in this loop; returning null makes
                        // CalculateTones clear Tones.
                        if (ct.IsCancellationRequested) return null;
                    }
                    reducedTones.Add(strongest);
                }
                foreach (var tone in inBand)
                {
                    candidates.Remove(tone);
                }
            }

            // second, add the reduced tones
            tones.AddRange(reducedTones);

            // strongest is reassigned to each tone whose DeltaLta beats the running maximum, which
            // starts at zero; whatever strongest holds afterwards is flagged IsMax.
            foreach (Tone1996 mp in tones)
            {
                if (mp.DeltaLta > maxDeltaLta)
                {
                    strongest = mp;
                    maxDeltaLta = mp.DeltaLta;
                }
            }
            if (strongest != null) strongest.IsMax = true;
            // Tone1996 entries are copied into a list of the base Tone type, as TonesData expects.
            List<Tone> resultTones = new List<Tone>(tones);
            // The reported range runs from the first scanned line to the last line the forward
            // scan reached.
            TonesData tonesData = new TonesData()
            {
                dXStep = dXStep,
                FrequencyStart = startIndex,
                FrequencyEnd = MaximumXIndex - 2,
                Tones = resultTones
            };
            return tonesData;
        }

        /// <summary>
        /// The setter raises no notification; CalculateTonesIso1996_2_2007 raises it after
        /// assigning.
        /// </summary>
        private List<NoisePause> _noisePauses;
        public List<NoisePause> NoisePauses
        {
            get { return _noisePauses; }
            set
            {
                _noisePauses = value;
            }
        }

        /// <summary>
        /// Both ends are inclusive, so pauses that only share an edge line count as overlapping.
        /// For example, [10,20] and [20,30] overlap.
        /// </summary>
        private bool Overlaps(NoisePause pause, NoisePause otherPause)
        {
            return pause.EndIndex >= otherPause.StartIndex && pause.StartIndex <= otherPause.EndIndex;
        }

        /// <summary>
        /// Classic interval merge: sort by start, then either extend the interval on top of the
        /// stack or push a new one. The input list is sorted in place, and an empty list makes
        /// intervals[0] throw.
        /// </summary>
        private List<NoisePause> MergeNoisePauses(List<NoisePause> intervals)
        {
            // Sort the intervals in ascending order of starting point.
            intervals.Sort((x, y) => x.StartIndex.CompareTo(y.StartIndex));
            // Create an empty stack of intervals
            Stack<NoisePause> stack = new Stack<NoisePause>();
            // Push the first interval on the stack.
            stack.Push(intervals[0]);
            // Start from the next interval and merge if necessary
            for (int i = 1; i < intervals.Count; i++)
            {
                // get interval from stack top
                NoisePause top = stack.Peek();
                // if current interval is not overlapping with stack
                // top, push it to the stack
                if (top.EndIndex < intervals[i].StartIndex)
                {
                    // A gap of at least one index between the top's end and this start keeps the
                    // two intervals apart.
                    stack.Push(intervals[i]);
                }
                // Otherwise update the end index of top if needed
                else if (top.EndIndex < intervals[i].EndIndex)
                {
                    // An interval lying entirely inside the top is dropped; one reaching past it
                    // extends the top's end.
                    top.EndIndex = intervals[i].EndIndex;
                    stack.Pop();
                    stack.Push(top);
                }
            }

            // Stack enumeration runs from the top down, so reversing gives the intervals in
            // ascending order.
            List<NoisePause> merged = stack.ToList();
            merged.Reverse();
            return merged;
        }

        /// <summary>
        /// Least-squares line through points start to end − 1. The slope is Sxy/Sxx and the
        /// intercept is meanY − slope·meanX; r2 is the squared correlation coefficient. For
        /// example, (0,1), (1,3) and (2,5) give slope 2, intercept 1 and r2 1.
        /// </summary>
        public static void LinearRegression(double[] x, double[] y, int start, int end,
                                    out double r2, out double intercept, out double slope)
        {
            double sx = 0.0;  // Sum of x
            double sx2 = 0.0; // Sum of x^2
            double sy = 0.0; // Sum of y
            double sy2 = 0.0; // Sum of y^2
            double sxsy = 0.0; // Sum of x * y
            double ssx = 0.0; // Sum of squared differences from the mean of x
            double sxsssy = 0.0; // Sum of (x - xMean)(y - yMean)
            // end is exclusive, so n counts exactly the points the loop visits.
            double n = end - start;
            for (int i = start; i < end; i++)
            {
                double xi = x[i];
                double yi = y[i];
                sxsy += xi * yi;
                sx += xi;
                sy += yi;
                sx2 += xi * xi;
                sy2 += yi * yi;
            }
            // Sxx from raw sums: 5 − 3·3/3 = 2 for the example points.
            ssx = sx2 - sx * sx / n;
            double gg = n * sxsy - sx * sy;
            // Product of the two variance terms; the example gives (15 − 9)·(105 − 81) = 144, and
            // with gg = 12 the correlation is 12/12 = 1.
            double bottom = (n * sx2 - sx * sx) * (n * sy2 - sy * sy);
            // Sum of (x - xMean)(y - yMean)
            sxsssy = sxsy - sx * sy / n;
            double rst2 = sx / n;
            double rst4 = sy / n;
            // Correlation coefficient
            double rr = gg / Math.Sqrt(bottom);
            // returns r^2
            r2 = rr * rr;
            // rst2 and rst4 are the means of x and y, so the line passes through the point of
            // means. In the example, 3 − 2·1 gives the intercept 1.
            intercept = rst4 - sxsssy / ssx * rst2;
            slope = sxsssy / ssx;
        }
    }
}
