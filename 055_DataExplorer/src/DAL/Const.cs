using DataExplorer.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.DAL
{
    /// <summary>
    /// Collection of constants used in data explorer.
    /// </summary>
    public static partial class Const
    {
        /// <summary>
        /// Database version required.
        /// </summary>
        internal static Version DB_REQUIRED = new Version(1, 54);

        /// <summary>
        /// Connection string template for the local database.
        /// </summary>
        internal static String CONNECTION_STRING = "Data Source={0};Max Database Size=4091;Persist Security Info=False;";

        /// <summary>
        /// String for max result values.
        /// </summary>
        public const String MAX_STRING = "max";

        /// <summary>
        /// String for min result values.
        /// </summary>
        public const String MIN_STRING = "min";

        /// <summary>
        /// String for instantaneous result values.
        /// </summary>
        public const String INST_STRING = "inst";

        /// <summary>
        /// String for equivalent result values, mainly used for Lafteq.
        /// </summary>
        public const String EQ_STRING = "eq";

        /// <summary>
        /// NoiseLogger's name for a sound level meter.
        /// </summary>
        public const String NL_STRING = "NL";

        /// <summary>
        /// Prefix that NoiseLogger uses to mark the A-weighted partial level of a 1/3 octave band.
        /// </summary>
        public const String NL_LP_STRING = "NL_Lp";

        /// <summary>
        /// Prefix that NoiseLogger uses to mark the difference between A-weighted partial levels of two 1/3
        /// octave bands.
        /// </summary>
        public const String NL_DPI_STRING = "NL_dPI";

        /// <summary>
        /// Prefix that NoiseLogger uses to mark the horizontal direction of arrendance.
        /// </summary>
        public const String NL_AZ_STRING = "NL_Az";

        /// <summary>
        /// Prefix that NoiseLogger uses to mark the vertical direction of arrendance.
        /// </summary>
        public const String NL_EL_STRING = "NL_El";

        /// <summary>
        /// Suffix of each sine component of the direction of arrendance.
        /// </summary>
        public const String SIN = "_sin";

        /// <summary>
        /// Suffix of each cosine component of the direction of arrendance.
        /// </summary>
        public const String COS = "_cos";

        /// <summary>
        /// Factor between radiants and degrees.
        /// </summary>
        public const double RAD_FACTOR = Math.PI / 180;

        /// <summary>
        /// Pause interval when changing channel gain.
        /// </summary>
        internal static readonly TimeSpan TC_PAUSE = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Pause interval when loading devices.
        /// </summary>
        internal static readonly TimeSpan ENUMERATE_PAUSE = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Table of the important events ID.
        /// </summary>
        internal static readonly Dictionary<string, int> IMPORTANT_EVENTS =
            new Dictionary<String, int>
            {
                { "Overload", 4 },
                { "Pause", 5 },
                { "Evt_Lvl", 6 },
                { "Evt_Key1", 7 },
                { "Evt_Key2", 8 },
                { "Evt_Key3", 9 },
                { "Evt_Key4", 10 },
                { "Error", 11 }
            };

        /// <summary>
        /// Identifier of the recorded total.
        /// </summary>
        public const int RECORDED_TOTAL = 0;

        /// <summary>
        /// Identifier of the result total.
        /// </summary>
        public const int RESULT_TOTAL = 1000;

        /// <summary>
        /// Identifier of the audit group.
        /// </summary>
        public const int AUDIT_GROUP = 1001;

        /// <summary>
        /// Identifier of the file marker group.
        /// </summary>
        public const int FILE_MARKER_GROUP = 1002;

        /// <summary>
        /// Identifier of the unmarked group.
        /// </summary>
        public const int UNMARKED = 1003;

        /// <summary>
        /// Degree symbol.
        /// </summary>
        public const String DEG = "°";

        /// <summary>
        /// Square symbol.
        /// </summary>
        public const String SQUARE = "²";

        /// <summary>
        /// Leq white list.
        /// </summary>
        internal static readonly List<String> ALLOWED_MATH_CHANNEL = new List<String>
        {
            { "LAFT3" }, { "LAFT5" },
            { "LAFT3eq" }, { "LAFT5eq" },
            { "LAFT3eq_dt" }, { "LAFT5eq_dt" },
            { "LAFT5eq-LAeq" }
        };

        /// <summary>
        /// Math channel are subsets that start with the symbol.
        /// </summary>
        internal const String LAeq = "LAeq";

        /// <summary>
        /// Math channel underlying LAE result exists in hidden and visible channels.
        /// </summary>
        public const String LAE = "#LAE";

        /// <summary>
        /// Math channel underlying Impulsive Onset exists in visible channels only.
        /// </summary>
        public const String MathImpOnset = "#ImpOnset";

        /// <summary>
        /// Math channel underlying Impulsive Level Difference exists in visible channels only.
        /// </summary>
        public const String MathImpLvlDif = "#ImpLvlDif";

        /// <summary>
        /// Always visible specific math channels
        /// </summary>
        internal static readonly List<String> ElaborationMathChannel = new List<String>
        {
            LAE,
            MathImpOnset,
            MathImpLvlDif
        };

        /// <summary>
        /// NoiseLogger 4.14 math channels.
        /// </summary>
        internal static readonly List<String> NL414 = new List<String>
        {
            { "ImpPen_max_dt" }, { "ImpPen_max" },
            { "ImpOnset_dt" }, { "ImpOnset" },
            { "ImpLvlDif_dt" }, { "ImpLvlDif" },
            { "#ImpPen_max_dt" }, { "#ImpPen_max" },
            { MathImpOnset }, { MathImpLvlDif }
        };

        /// <summary>
        /// NoiseLogger 4.14 hidden math channel.
        /// </summary>
        internal static readonly List<String> Hidden = new List<String>
        {
            { "ImpPen_max_dt" }, { "ImpPen_max" },
            { "ImpOnset_dt" }, { "ImpOnset" },
            { "ImpLvlDif_dt" }, { "ImpLvlDif" }
        };

        /// <summary>
        /// Nominal one third octave frequencies.
        /// </summary>
        internal static Dictionary<double, double> Frequencies =
            new Dictionary<double, double> {
                { FIRST_FREQUENCY_ONE_THIRD_OCTAVE, 8 },
                { 8, 8 }, { 10, 8 },
                { 12.5, 16 }, { 16, 16 }, { 20, 16 },
                { 25, 31.5 }, { 31.5, 31.5 }, { 40, 31.5 },
                { 50, 63 }, { 63, 63 }, { 80, 63 },
                { 100, 125 }, { 125, 125 }, { 160, 125 },
                { 200, 250 }, { 250, 250 }, { 315, 250 },
                { 400, 500 }, { 500, 500 }, { 630, 500 },
                { 800, 1000 }, { 1000, 1000 }, { 1250, 1000 },
                { 1600, 2000 }, { 2000, 2000 }, { 2500, 2000 },
                { 3150, 4000 }, { 4000, 4000 }, { 5000, 4000 },
                { 6300, 8000 }, { 8000, 8000 }, { 10000, 8000 },
                { 12500, 16000 }, { 16000, 16000 }, { 20000, 16000 }
            };

        /// <summary>
        /// Lower bound of the effective bandwith for one third octave bands.
        /// </summary>
        internal static Dictionary<double, double> FrequenciesLB =
            new Dictionary<double, double> {
                { FIRST_FREQUENCY_ONE_THIRD_OCTAVE, FIRST_FREQUENCY_ONE_THIRD_OCTAVE },
                { 8, FIRST_FREQUENCY_ONE_THIRD_OCTAVE }, { 10, FIRST_FREQUENCY_ONE_THIRD_OCTAVE },
                { 12.5, 12.5 }, { 16, 12.5 }, { 20, 12.5 },
                { 25, 25 }, { 31.5, 25 }, { 40, 25 },
                { 50, 50 }, { 63, 50 }, { 80, 50 },
                { 100, 100 }, { 125, 100 }, { 160, 100 },
                { 200, 200 }, { 250, 200 }, { 315, 200 },
                { 400, 400 }, { 500, 400 }, { 630, 400 },
                { 800, 800 }, { 1000, 800 }, { 1250, 800 },
                { 1600, 1600 }, { 2000, 1600 }, { 2500, 1600 },
                { 3150, 3150 }, { 4000, 3150 }, { 5000, 3150 },
                { 6300, 6300 }, { 8000, 6300 }, { 10000, 6300 },
                { 12500, 12500 }, { 16000, 12500 }, { 20000, 12500 }
            };

        /// <summary>
        /// Upper bound of the effective bandwith for one third octave bands.
        /// </summary>
        internal static Dictionary<double, double> FrequenciesUB =
            new Dictionary<double, double> {
                { FIRST_FREQUENCY_ONE_THIRD_OCTAVE, 10 },
                { 8, 10 }, { 10, 10 },
                { 12.5, 20 }, { 16, 20 }, { 20, 20 },
                { 25, 40 }, { 31.5, 40 }, { 40, 40 },
                { 50, 80 }, { 63, 80 }, { 80, 80 },
                { 100, 160 }, { 125, 160 }, { 160, 160 },
                { 200, 315 }, { 250, 315 }, { 315, 315 },
                { 400, 630 }, { 500, 630 }, { 630, 630 },
                { 800, 1250 }, { 1000, 1250 }, { 1250, 1250 },
                { 1600, 2500 }, { 2000, 2500 }, { 2500, 2500 },
                { 3150, 5000 }, { 4000, 5000 }, { 5000, 5000 },
                { 6300, 10000 }, { 8000, 10000 }, { 10000, 10000 },
                { 12500, 20000 }, { 16000, 20000 }, { 20000, 20000 }
            };
        
        /// <summary>The equal-loudness contours (<see cref="ISO226"/>) that the DM 16 March 1998 tone method draws.</summary>
        internal static List<Tuple<int, double[]>> CurveLinesPointsDm => ISO226;

        internal static List<Tuple<int, double[]>> Dm16ToneLimitCurves => ISO226;

        /// <summary>
        /// Lookup Table for ISO 226:2003 normal equal-loudness-level contours
        /// </summary>
        internal static List<Tuple<int, double[]>> ISO226 =
           new List<Tuple<int, double[]>> {
                new Tuple<int, double[]>(5,
                   new double[] { 76.8, 67.7, 59.2, 51.5, 45.1, 39.2, 33.7, 29.1, 24.8, 21.0, 18.1, 15.6, 13.4, 11.9, 10.9,
                      10.1, 9.9, 10.0, 9.7, 8.7, 7.2, 5.0, 2.6, 2.2, 4.8, 12.2, 20.4, 21.0, 15.5 }),
                new Tuple<int, double[]>(5,
                    new double[] { 81.3, 72.5, 64.3, 57.1, 51.2, 45.7, 40.5, 36.2, 32.1, 28.5, 25.7, 23.3, 21.4, 20.1, 19.4,
                        19.1, 19.4, 20.0, 19.9, 19.2, 17.7, 15.4, 13.0, 12.5, 15.0, 22.0, 29.4, 29.2, 22.7 }),
                new Tuple<int, double[]>(5,
                    new double[] { 86.0, 77.6, 69.7, 62.9, 57.5, 52.4, 47.7, 43.5, 39.7, 36.2, 33.5, 31.4, 29.6, 28.6, 28.2,
                        28.3, 29.0, 30.0, 30.1, 29.5, 28.0, 25.7, 23.2, 22.6, 25.0, 31.7, 38.5, 37.7, 30.4 }),
                new Tuple<int, double[]>(5,
                    new double[] { 91.0, 82.9, 75.4, 69.0, 64.0, 59.5, 55.0, 51.1, 47.5, 44.3, 41.7, 39.7, 38.2, 37.4, 37.3,
                        37.7, 38.7, 40.0, 40.2, 39.6, 38.1, 35.7, 33.1, 32.5, 34.9, 41.5, 47.8, 46.5, 38.6 }),
                new Tuple<int, double[]>(5,
                    new double[] { 96.2, 88.5, 81.3, 75.4, 70.9, 66.7, 62.7, 59.1, 55.7, 52.6, 50.3, 48.4, 47.1, 46.5, 46.6,
                        47.2, 48.5, 50.0, 50.2, 49.6, 48.0, 45.5, 42.9, 42.3, 44.7, 51.2, 57.2, 55.6, 47.5 }),
                new Tuple<int, double[]>(5,
                    new double[] { 101.7, 94.4, 87.6, 82.1, 78.0, 74.3, 70.6, 67.3, 64.2, 61.4, 59.2, 57.5, 56.3, 56.0, 56.2,
                        57.0, 58.4, 60.0, 60.1, 59.5, 57.7, 55.1, 52.5, 51.8, 54.4, 60.9, 66.7, 65.0, 57.0 }),
                new Tuple<int, double[]>(5,
                    new double[] { 107.6, 100.7, 94.3, 89.2, 85.5, 82.2, 78.8, 75.8, 73.0, 70.4, 68.4, 66.9, 66.0, 65.8, 66.0,
                        67.0, 68.4, 70.0, 70.0, 69.3, 67.3, 64.5, 61.8, 61.3, 64.0, 70.7, 76.4, 74.8, 67.4 }),
                new Tuple<int, double[]>(5,
                    new double[] { 113.7, 107.3, 101.3, 96.6, 93.3, 90.4, 87.4, 84.7, 82.2, 79.9, 78.1, 76.8, 76, 75.9, 76.2,
                        77.1, 78.5, 80, 79.8, 78.9, 76.7, 73.7, 71.0, 70.5, 73.5, 80.4, 86.3, 84.9, 78.6 }),
                new Tuple<int, double[]>(6,
                    new double[] { 114.4, 108.7, 104.4, 101.5, 99.0, 96.3, 93.9, 91.8, 89.8, 88.1, 87.0, 86.4, 86.4, 86.6, 87.5,
                        88.7, 90.0, 89.5, 88.4, 85.9, 82.7, 80.0, 79.6, 82.9, 90.1, 96.3, 95.5, 90.9 }),
                new Tuple<int, double[]>(7,
                    new double[] { 116.6, 112.6, 110.1, 107.9, 105.6, 103.6, 101.8, 100.1, 98.7, 97.8, 97.2, 97.3, 97.4, 98.1,
                        99.0, 100.0, 99.1, 97.7, 94.9, 91.5, 88.8, 88.5, 92.2, 99.9, 106.6 }),
                new Tuple<int, double[]>(9,
                    new double[] { 119.1, 117.2, 115.3, 113.6, 112.3, 110.8, 109.7, 109, 108.5, 108.6, 108.6, 109, 109.5, 110,
                        108.6, 107.0, 103.8, 100.1, 97.4, 97.3, 101.4, 109.6 }),
                new Tuple<int, double[]>(19,
                    new double[] { 120, 120, 120, 120 }),
                 new Tuple<int, double[]>(26,
                    new double[] { 108.6, 105.9, 106 })
            };


        /// <summary>
        /// Threshold of hearing ISO 389-7 in dB
        /// </summary>
        internal static Tuple<int, double[]> ISO389 =
            new Tuple<int, double[]>(5,
                new double[] { 78.5, 68.7, 59.5, 51.1, 44.0, 37.5, 31.5, 26.5, 22.1, 17.9, 14.4, 11.4, 8.6, 6.2, 4.4, 3.0,
                    2.2, 2.4, 3.5, 1.7, -1.3, -4.2, -6.0, -5.4, -1.5, 6.0, 12.6, 13.9, 12.3 });

        /// <summary>
        /// ISO389 8 kHz band edges
        /// </summary>
        internal static Tuple<int, double[]> ISO389_8000Hz =
            new Tuple<int, double[]>(2,
                new double[] { 69.3, 45.1, 28.3, 16.9, 9.5, 7.5, 4.2, 1.0, 16.7 });

        /// <summary>
        /// Average normalized centre frequencies (Hz) at which thresholds were measured and their corresponding lower 
        /// and upper third-octave bandedges in Hz (ISO389_7[Table1])
        /// </summary>
        internal static List<Tuple<double, double[]>> ISO389_ThirdOctaveBands =
            new List<Tuple<double, double[]>>
            {
                new Tuple<double, double[]>(78.5, new double[] { 17.8, 22.4 }),
                new Tuple<double, double[]>(68.7, new double[] { 22.4, 28.2 }),
                new Tuple<double, double[]>(59.5, new double[] { 28.2, 35.5 }),
                new Tuple<double, double[]>(51.1, new double[] { 35.5, 44.7 }),
                new Tuple<double, double[]>(44.0, new double[] { 44.7, 56.2 }),
                new Tuple<double, double[]>(37.5, new double[] { 56.2, 70.8 }),
                new Tuple<double, double[]>(31.5, new double[] { 70.8, 89.1 }),
                new Tuple<double, double[]>(26.5, new double[] { 89.1, 112.2 }),
                new Tuple<double, double[]>(22.1, new double[] { 112.2, 141.3 }),
                new Tuple<double, double[]>(17.9, new double[] { 141.3, 177.8 }),
                new Tuple<double, double[]>(14.4, new double[] { 177.8, 223.9 }),
                new Tuple<double, double[]>(11.4, new double[] { 223.9, 281.8 }),
                new Tuple<double, double[]>(8.6, new double[] { 281.8, 354.8 }),
                new Tuple<double, double[]>(6.2, new double[] { 354.8, 446.7 }),
                new Tuple<double, double[]>(4.4, new double[] { 446.7, 562.3 }),
                new Tuple<double, double[]>(3.0, new double[] { 562.3, 707.9 }),
                new Tuple<double, double[]>(2.2, new double[] { 707.9, 891.3 }),
                new Tuple<double, double[]>(2.4, new double[] { 891.3, 1122.0 }),
                new Tuple<double, double[]>(3.5, new double[] { 1122.0, 1412.5 }),
                new Tuple<double, double[]>(1.7, new double[] { 1412.5, 1778.3 }),
                new Tuple<double, double[]>(-1.3, new double[] { 1778.3, 2238.7 }),
                new Tuple<double, double[]>(-4.2, new double[] { 2238.7, 2818.4 }),
                new Tuple<double, double[]>(-6.0, new double[] { 2818.4, 3548.1 }),
                new Tuple<double, double[]>(-5.4, new double[] { 3548.1, 4466.8 }),
                new Tuple<double, double[]>(-1.5, new double[] { 4466.8, 5623.4 }),
                new Tuple<double, double[]>(6.0, new double[] { 5623.4, 7079.5 }),
                new Tuple<double, double[]>(12.6, new double[] { 7079.5, 8912.5 }),
                new Tuple<double, double[]>(13.9, new double[] { 8912.5, 11220.2 }),
                new Tuple<double, double[]>(12.3, new double[] { 11220.2, 14125.4 }),
            };

        /// <summary>
        /// Is is the frequency [Hz] of the first one-third octave band but its actually the open interval lower
        /// bound where all levels lower than this frequency are integrated on this band.
        /// </summary>
        public const double FIRST_FREQUENCY_ONE_THIRD_OCTAVE = 6.3;

        /// <summary>
        /// Parameter af of the coresponding sound level.
        /// </summary>
        private static readonly double[] AF = new double[] { 2.347, 2.190, 2.050, 1.879, 1.724, 1.597, 1.512, 1.466, 1.426, 1.394, 1.372, 1.344, 1.304, 1.256,
            1.203, 1.135, 1.062, 1.000, 0.967, 0.943, 0.932, 0.933, 0.937, 0.952, 0.974, 1.027, 1.135, 1.266, 1.501 };

        /// <summary>
        /// Parameter Tf of the coresponding sound level.
        /// </summary>
        private static readonly double[] TF = new double[] { 0.005610, 0.005270, 0.004810, 0.004040, 0.003380, 0.002860, 0.002590, 0.002570, 0.002560, 0.002550,
            0.002540, 0.002480, 0.002290, 0.002010, 0.001620, 0.001110, 0.000520, 0.000000, -0.000390, -0.000670, -0.000920, -0.001050, -0.001040, -0.000880,
            -0.000550, 0.000000, 0.000890, 0.002110, 0.004880 };

        /// <summary>
        /// Parameter Df of the coresponding sound level.
        /// </summary>
        private static readonly double[] DF = new double[] { 74.3, 65.0, 56.3, 48.4, 41.7, 35.5, 29.8, 25.1, 20.7, 16.8, 13.8, 11.2, 8.9, 7.2, 6.0, 5.0, 4.4,
            4.2, 3.7, 2.6, 1.0, -1.2, -3.6, -3.9, -1.1, 6.6, 15.3, 16.4, 11.6 };

        /// <summary>
        /// Gain in dB of the filter for A weighting.
        /// </summary>
        internal static Dictionary<double, float> a_diff = new Dictionary<double, float> {
                { FIRST_FREQUENCY_ONE_THIRD_OCTAVE, -85.4f },
                { 8, -77.8f }, { 10, -70.4f },
                { 12.5, -63.4f }, { 16, -56.7f }, {20, -50.5f },
                { 25, -44.7f }, { 31.5, -39.4f }, { 40, -34.6f },
                { 50, -30.2f }, { 63, -26.2f }, { 80, -22.5f },
                { 100, -19.1f }, { 125, -16.1f }, { 160, -13.4f },
                { 200, -10.9f }, { 250, -8.6f }, { 315, -6.6f },
                { 400, -4.8f }, { 500, -3.2f }, { 630, -1.9f },
                { 800, -0.8f }, { 1000, 0 }, { 1250, 0.6f },
                { 1600, 1.0f }, { 2000, 1.2f }, { 2500, 1.3f },
                { 3150, 1.2f }, { 4000, 1.0f }, { 5000, 0.5f },
                { 6300, -0.1f }, { 8000, -1.1f }, { 10000, -2.5f },
                { 12500, -4.3f }, { 16000, -6.6f }, { 20000, -9.3f }
            };

        /// <summary>
        /// Gain in dB of the filter for C weighting.
        /// </summary>
        internal static Dictionary<double, float> c_diff = new Dictionary<double, float> {
                { FIRST_FREQUENCY_ONE_THIRD_OCTAVE, -21.3f },
                { 8, -17.7f }, { 10, -14.3f },
                { 12.5, -11.2f }, { 16, -8.5f }, {20, -6.2f },
                { 25, -4.4f }, { 31.5, -3.0f }, { 40, -2.0f },
                { 50, -1.3f }, { 63, -0.8f }, { 80, -0.5f },
                { 100, -0.3f }, { 125, -0.2f }, { 160, -0.1f },
                { 200, 0 }, { 250, 0 }, { 315, 0 },
                { 400, 0 }, { 500, 0 }, { 630, 0 },
                { 800, 0 }, { 1000, 0 }, { 1250, 0 },
                { 1600, -0.1f }, { 2000, -0.2f }, { 2500, -0.3f },
                { 3150, -0.5f }, { 4000, -0.8f }, { 5000, -1.3f },
                { 6300, -2.0f }, { 8000, -3.0f }, { 10000, -4.4f },
                { 12500, -6.2f }, { 16000, -8.5f }, { 20000, -11.2f }
            };

        /// <summary>
        /// Limit of frequencies for synchronous calculation in terms of the number of samples.
        /// </summary>
        public const int PROGRESS_STEPS = 1000;

        /// <summary>
        /// Number of the one third octave bands starting on the second band.
        /// </summary>
        public const int RTA_CARDINALITY = 36;

        /// <summary>
        /// Needed string converter method to ignore NaN and null values.
        /// </summary>
        /// <param name="value">Value to represent.</param>
        /// <returns>String representation.</returns>
        public static string ToNtiString(this Double value)
        {
            // NaN is shown as three dashes so that a gap in the data stays visible in tables
            // instead of printing as the culture's NaN text; any other value, including
            // infinities, is formatted with exactly one decimal, so 63.25 shows as "63.3" or
            // "63.2" depending on midpoint rounding.
            return Double.IsNaN(value) ? "---" : value.ToString("0.0");
        }

        /// <summary>
        /// Needed string converter method to ignore NaN and null values.
        /// </summary>
        /// <param name="value">Nullable value to represent.</param>
        /// <returns>String representation or empty.</returns>
        public static string ToNtiString(this Double? value)
        {
            // A null value becomes an empty string rather than dashes, which keeps "not
            // calculated" apart from "calculated but NaN".
            return value.HasValue ? value.Value.ToNtiString() : "";
        }

        /// <summary>
        /// Derives a sound level from the weigthing tables.
        /// </summary>
        /// <param name="gain">Gain in some band.</param>
        /// <param name="weightingIndex">Weighting index '[A=0,C=1]'.</param>
        /// <returns>Sound level.</returns>
        internal static double EstimateSoundLevel(float gain, int weightingIndex)
        {
            // The index selects one entry of AF, DF and TF, so it must lie within the 29 entries
            // of those arrays; only 0 and 1 are documented. Example with index 0 and gain 10: 4.2
            // + 2.347 * (10 - 74.3) / (1 + 0.00561 * (10 - 74.3)) gives about -219.1. The
            // denominator reaches zero when gain - DF equals -1 / TF, and with TF at zero the term
            // is linear in gain.
            return Math.Round(4.2 + AF[weightingIndex] * (gain - DF[weightingIndex]) / (1 + TF[weightingIndex] * (gain - DF[weightingIndex])), 1);
        }

        /// <summary>
        /// Transforms the apporpiate char into the appropiate index.
        /// </summary>
        /// <param name="weighting">Character for the weighting.</param>
        /// <returns>The adecuate index.</returns>
        internal static int ToIndex(this char weighting)
        {
            // Any character other than 'A' or 'C', including lower case letters, maps to 2, which
            // ToChar turns into 'Z'; an unknown weighting is therefore silently treated as Z.
            switch (weighting)
            {
                case 'A':
                    return 0;
                case 'C':
                    return 1;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Transforms the apporpiate index into the appropiate char.
        /// </summary>
        /// <param name="weightingIndex">Index of the weighting.</param>
        /// <returns>The adecuate character.</returns>
        internal static char ToChar(this int weightingIndex)
        {
            // Any index other than 0 or 1, including negative values, returns 'Z', so ToIndex and
            // ToChar round-trip only for 'A', 'C' and 'Z'.
            switch (weightingIndex)
            {
                case 0:
                    return 'A';
                case 1:
                    return 'C';
                default:
                    return 'Z';
            }
        }

        /// <summary>
        /// Estimates the frequency difference between the old and the new weighting.
        /// </summary>
        /// <param name="originalIndex">Original weighting index '[A=0,C=1]'.</param>
        /// <param name="newIndex">New weighting index '[A=0,C=1]'.</param>
        /// <param name="frequency">Frequency at work.</param>
        /// <returns>Estimated difference in dB.</returns>
        internal static float FrequencyDifference(int originalIndex, int newIndex, double frequency)
        {
            // Equal indices return 0 before any table lookup, so the frequency need not be a key
            // of the tables in this case, and even unknown indices pass.
            if (originalIndex == newIndex)
                return 0;
            // The result is the dB offset to add to a level in the original weighting to obtain
            // the new one. Z is treated as flat, so removing A adds -a_diff and applying A adds
            // a_diff. Example at 100 Hz from A to C: 19.1 + (-0.3) = 18.8 dB.
            switch (originalIndex)
            {
                case 0:
                    switch (newIndex)
                    {
                        case 1:
                            // The frequency must be an exact key of a_diff and c_diff, that is one
                            // of the nominal third-octave centres from 6.3 Hz to 20 kHz; any other
                            // double throws KeyNotFoundException.
                            return -a_diff[frequency] + c_diff[frequency];
                        case 2:
                            return -a_diff[frequency];
                    }
                    break;
                case 1:
                    switch (newIndex)
                    {
                        case 0:
                            return a_diff[frequency] - c_diff[frequency];
                        case 2:
                            return -c_diff[frequency];
                    }
                    break;
                case 2:
                    switch (newIndex)
                    {
                        case 0:
                            return a_diff[frequency];
                        case 1:
                            return c_diff[frequency];
                    }
                    break;
            }
            // Reached only for an index pair outside 0 to 2, because every valid differing pair
            // returns above.
            throw new ArgumentException("Weighting");
        }
    }
}
