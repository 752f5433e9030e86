// Members of MainView that its partial files call and none of them holds (issue 26), written from their callers.
namespace DataExplorer
{
    using System;

    public partial class MainView
    {
        /// <summary>Level axes step in major ticks of 10 dB.</summary>
        private const double MajorTickDb = 10;

        private static double RoundDownMajorTick(double value)
        {
            return Math.Floor(value / MajorTickDb) * MajorTickDb;
        }

        private static double RoundUpMajorTick(double value)
        {
            return Math.Ceiling(value / MajorTickDb) * MajorTickDb;
        }

        /// <summary>The lowest level rounded down to a major tick: the bottom of a level axis.</summary>
        public static double GetYAxisMinimum(double minimum)
        {
            return RoundDownMajorTick(minimum);
        }

        /// <summary>The highest level rounded up to a major tick: the top of a level axis.</summary>
        public static double GetYAxisMaximum(double maximum)
        {
            return RoundUpMajorTick(maximum);
        }
    }
}
