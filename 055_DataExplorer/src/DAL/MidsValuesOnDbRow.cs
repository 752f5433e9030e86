/*
 * Holds the values stored alongside a row's name, where the same fields carry either a frequency
 * band or a gliding interval. A gliding entry stores weighting 0, its interval in
 * FromFrequencyOrGlidingInterval and 0 in ToFrequencyOrZero; any other entry stores the weighting
 * and both band edges. An entry is built from a row, refreshed with Update, and compared with
 * IsSame to check whether a row's current values still match.
 */
namespace DataExplorer.DAL
{
    public class MidsValuesOnDbRow
    {
        private string _name;
        private int _rtaWeightingOrInvalid;
        private double _fromFrequencyOrGlidingInterval;
        private double _toFrequencyOrZero;

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public int RtaWeightingOrInvalid
        {
            get { return _rtaWeightingOrInvalid; }
            private set { _rtaWeightingOrInvalid = value; }
        }

        public double FromFrequencyOrGlidingInterval
        {
            get { return _fromFrequencyOrGlidingInterval; }
            private set { _fromFrequencyOrGlidingInterval = value; }
        }

        public double ToFrequencyOrZero
        {
            get { return _toFrequencyOrZero; }
            private set { _toFrequencyOrZero = value; }
        }

        internal MidsValuesOnDbRow(string name, int rtaWeightingOrInvalid, double fromFrequencyOrGlidingInterval, double toFrequencyOrZero)
        {
            Name = name;
            RtaWeightingOrInvalid = rtaWeightingOrInvalid;
            FromFrequencyOrGlidingInterval = fromFrequencyOrGlidingInterval;
            ToFrequencyOrZero = toFrequencyOrZero;
        }

        internal MidsValuesOnDbRow(MidRow mid, int rtaWeightingOrInvalid)
        {
            Name = mid.Name;
            // The interval comes from the Father row and is cast to long before being stored in
            // the double field, dropping any fraction toward zero (2.7 becomes 2).
            if (mid.IsGliding)
            {
                RtaWeightingOrInvalid = 0;
                FromFrequencyOrGlidingInterval = (long)mid.Father.ToGlidingInterval();
                ToFrequencyOrZero = 0;
            }
            else
            {
                RtaWeightingOrInvalid = rtaWeightingOrInvalid;
                FromFrequencyOrGlidingInterval = mid.FromFrequency;
                ToFrequencyOrZero = mid.ToFrequency;
            }
        }

        /// <summary>
        /// The gliding form is inferred from the zero upper value alone, so any entry whose
        /// ToFrequencyOrZero is 0 takes the gliding branches in Update and IsSame.
        /// </summary>
        internal bool IsGliding()
        {
            return ToFrequencyOrZero == 0;
        }

        /// <summary>
        /// Picks the branch from the stored form rather than from mid.IsGliding, so an entry keeps
        /// its gliding or band form across updates.
        /// </summary>
        internal void Update(MidRow mid, int rtaWeightingOrInvalid)
        {
            if (IsGliding())
            {
                RtaWeightingOrInvalid = 0;
                FromFrequencyOrGlidingInterval = (long)mid.Father.ToGlidingInterval();
                ToFrequencyOrZero = 0;
            }
            else
            {
                RtaWeightingOrInvalid = rtaWeightingOrInvalid;
                FromFrequencyOrGlidingInterval = mid.FromFrequency;
                ToFrequencyOrZero = mid.ToFrequency;
            }
        }

        /// <summary>
        /// -1 never equals the 0 that the gliding test in IsSame requires, and in the band test it
        /// matches only a caller that passes -1.
        /// </summary>
        internal void MarkAsImported()
        {
            RtaWeightingOrInvalid = -1;
        }

        /// <summary>
        /// In gliding form, compares against mid.GlidingInterval cast to long. In band form, all
        /// three values must exactly match the caller's.
        /// </summary>
        internal bool IsSame(MidRow mid, int rtaWeightingOrInvalid)
        {
            if (IsGliding())
            {
                return RtaWeightingOrInvalid == 0 && (long)mid.GlidingInterval == FromFrequencyOrGlidingInterval && ToFrequencyOrZero == 0;
            }
            else
            {
                return RtaWeightingOrInvalid == rtaWeightingOrInvalid && FromFrequencyOrGlidingInterval == mid.FromFrequency && ToFrequencyOrZero == mid.ToFrequency;
            }
        }
    }
}
