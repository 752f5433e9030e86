/*
 * Holds one frequency band setting: a name, a weighting, and a lower and upper frequency. The
 * setters are private, so outside code changes a row only through Update and Invalidate. Matches
 * then tells whether the stored band still corresponds to a given MidRow and weighting.
 */
using System.Diagnostics;


namespace DataExplorer.DAL
{
    public class RtaMathOnDbRow
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int rtaWeighting;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double fromFrequency;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double toFrequency;

        public string Name
        {
            get => name;
            private set => name = value;
        }

        public int RtaWeighting
        {
            get => rtaWeighting;
            private set => rtaWeighting = value;
        }

        public double FromFrequency
        {
            get => fromFrequency;
            private set => fromFrequency = value;
        }

        public double ToFrequency
        {
            get => toFrequency;
            private set => toFrequency = value;
        }

        internal RtaMathOnDbRow(string name, int rtaWeighting, double fromFrequency, double toFrequency)
        {
            Name = name;
            RtaWeighting = rtaWeighting;
            FromFrequency = fromFrequency;
            ToFrequency = toFrequency;
        }

        /// <summary>
        /// Name is left untouched, so an updated row keeps its identity while its weighting and
        /// band are replaced.
        /// </summary>
        internal void Update(int weighting, double from, double to)
        {
            RtaWeighting = weighting;
            FromFrequency = from;
            ToFrequency = to;
        }

        internal void Invalidate()
        {
            // A weighting of -1 makes Matches fail for any weighting other than -1. This marks the
            // row as stale while keeping its name and frequencies.
            RtaWeighting = -1;
        }

        internal bool Matches(MidRow mid, int weighting)
        {

            // Frequencies use exact double equality. For example, a row set to (2, 100.0, 200.0)
            // matches a mid spanning 100.0 to 200.0 only when called with weighting 2.
            return RtaWeighting == weighting && FromFrequency == mid.FromFrequency && ToFrequency == mid.ToFrequency;
        }
    }
}
