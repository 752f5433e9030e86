using System;
using System.Windows;
using Infragistics.Windows.DataPresenter;

namespace DataExplorer
{
    /// <summary>
    /// Represents a tone
    /// </summary>
    public class Tone
    {
        private int index;
        private double frequency;
        private double deltaL;
        private string identifier;
        /// <summary>
        /// Index and frequency bounds are set separately; nothing here keeps them consistent.
        /// </summary>
        private int cbStartIndex;
        private int cbEndIndex;
        private double cbStart;
        private double cbEnd;
        private double ls;
        private double lT;
        private double lG;
        /// <summary>
        /// Backs the av property.
        /// </summary>
        private double average;
        private double uncertainty;
        private bool isMax;

        /// <summary>
        /// Gets the index of this tone.
        /// </summary>
        public int Index { get { return index; } set { index = value; } }

        /// <summary>
        /// Gets the frequency of this tone.
        /// </summary>
        public double Frequency { get { return frequency; } set { frequency = value; } }

        /// <summary>
        /// Gets the amount of decibels that this tone is audible over it's neighboring tones.
        /// </summary>
        public double DeltaL { get { return deltaL; } set { deltaL = value; } }

        /// <summary>
        /// Gets the identifier of this tone.
        /// </summary>
        public string Identifier { get { return identifier; } set { identifier = value; } }

        /// <summary>
        /// The chart index of CB start
        /// </summary>
        public int CbStartIndex { get { return cbStartIndex; } set { cbStartIndex = value; } }

        /// <summary>
        /// The chart index of CB end
        /// </summary>
        public int CbEndIndex { get { return cbEndIndex; } set { cbEndIndex = value; } }

        /// <summary>
        /// The frequency of CB start
        /// </summary>
        public double CbStart { get { return cbStart; } set { cbStart = value; } }

        /// <summary>
        /// The frequency of CB end
        /// </summary>
        public double CbEnd { get { return cbEnd; } set { cbEnd = value; } }

        /// <summary>
        /// The spectral noise level used for calculation
        /// </summary>
        public double Ls { get { return ls; } set { ls = value; } }

        /// <summary>
        /// The tone level used for calculation
        /// </summary>
        public double LT { get { return lT; } set { lT = value; } }

        /// <summary>
        /// The local masking level used for calculations
        /// </summary>
        public double LG { get { return lG; } set { lG = value; } }

        /// <summary>
        /// The average level between Tone and Masking Tone
        /// </summary>
        public double av { get { return average; } set { average = value; } }

        /// <summary>
        /// The uncertainty of tone
        /// </summary>
        public double Uncertainty { get { return uncertainty; } set { uncertainty = value; } }

        /// <summary>
        /// CalculateKt value
        /// </summary>
        public virtual double Kt
        {
            get
            {
                // Strict thresholds give a step from 0 to 6. DeltaL 5 gives 3, exactly 12 gives 5,
                // and anything 0 or below gives 0. Order matters because each later test
                // overwrites the earlier value.
                var ktValue = 0.0;

                if (DeltaL > 0) { ktValue = 1; }
                if (DeltaL > 2) { ktValue = 2; }
                if (DeltaL > 4) { ktValue = 3; }
                if (DeltaL > 6) { ktValue = 4; }
                if (DeltaL > 9) { ktValue = 5; }
                if (DeltaL > 12) { ktValue = 6; }
                return ktValue;
            }
        }

        /// <summary>
        /// Determine whether this tone is a maximum.
        /// </summary>
        public bool IsMax { get { return isMax; } set { isMax = value; } }
    }

    /// <summary>
    /// Overrides Kt to use DeltaLta. DeltaL and the base step table play no part in Kt for these
    /// objects.
    /// </summary>
    public class Tone1996 : Tone
    {
        private string name;
        private double value;
        private double criticalBandwidth;
        private double toneStart;
        private double toneEnd;
        private double lpt;
        /// <summary>
        /// Reference type with no initializer, so it is null until assigned.
        /// </summary>
        private NoisePause noisepause;
        private double startYValue;
        private double startXValue;
        private double endYValue;
        private double endXValue;
        private double lpn;

        public string Name { get { return name; } set { name = value; } }
        public double Value { get { return value; } set { this.value = value; } }
        public double CriticalBandwidth { get { return criticalBandwidth; } set { criticalBandwidth = value; } }
        public double ToneStart { get { return toneStart; } set { toneStart = value; } }
        public double ToneEnd { get { return toneEnd; } set { toneEnd = value; } }
        public double Lpt { get { return lpt; } set { lpt = value; } }
        public NoisePause NoisePause { get { return noisepause; } set { noisepause = value; } }
        public double YStart { get { return startYValue; } set { startYValue = value; } }
        public double XStart { get { return startXValue; } set { startXValue = value; } }
        public double YEnd { get { return endYValue; } set { endYValue = value; } }
        public double XEnd { get { return endXValue; } set { endXValue = value; } }
        public double Lpn { get { return lpn; } set { lpn = value; } }
        /// <summary>
        /// Recomputed on every read. Example: Lpt 60, Lpn 50 and Frequency 502 give 10 + 2 +
        /// log10(2) ≈ 12.30. Near 0 Hz the log term approaches 0, so the result tends to Lpt − Lpn
        /// + 2.
        /// </summary>
        public double DeltaLta { get { return Lpt - Lpn + 2 + Math.Log10(1 + Math.Pow(this.Frequency / 502.0, 2.5)); } }

        /// <summary>
        /// Calculated from DeltaLta
        /// </summary>
        public override double Kt
        {
            get
            {
                // Linear ramp from 4 to 10 mapped onto 0 to 6, then capped at 6. The ends meet the
                // flat parts, so there is no jump. Example: DeltaLta 7 gives 3, and 12.30 gives 6.
                if (DeltaLta < 4) {return 0;}
                else if (DeltaLta <= 10) { return DeltaLta - 4; }
                else { return 6; }
            }
        }

    }
    public class NoisePause
    {
        private int startIndex;
        private int endIndex;
        private int maxIndex;
        private double criticalBand;
        private int startMinus3;
        private int endMinus3;
        private int startMinus6;
        private int endMinus6;

        public int StartIndex { get { return startIndex; } set { startIndex = value; } }
        public int EndIndex { get { return endIndex; } set { endIndex = value; } }
        /// <summary>
        /// Shows only the index range; the other members are left out.
        /// </summary>
        public override string ToString()
        {
            return startIndex.ToString() + " - " + endIndex.ToString();
        }
        public int MaxIndex { get { return maxIndex; } set { maxIndex = value; } }
        public double CriticalBand { get { return criticalBand; } set { criticalBand = value; } }
        public int StartMinus3 { get { return startMinus3; } set { startMinus3 = value; } }
        public int EndMinus3 { get { return endMinus3; } set { endMinus3 = value; } }
        public int StartMinus6 { get { return startMinus6; } set { startMinus6 = value; } }
        public int EndMinus6 { get { return endMinus6; } set { endMinus6 = value; } }
    }
}
