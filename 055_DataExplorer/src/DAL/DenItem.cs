using DataExplorer.DAL;
using System;

namespace DataExplorer.DAL
{
    /// <summary>
    /// Represents the calculation results of the Lden.
    /// </summary>
    public class DenItem
    {
        /// <summary>
        /// Sampled period.
        /// </summary>
        public Period Period
        {
            get;
            private set;
        }

        /// <summary>
        /// Period start date.
        /// </summary>
        public DateTime StartDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Duration of the measurement under the current parameterization in the current period.
        /// </summary>
        public TimeSpan? MeasurementDuration
        {
            get;
            private set;
        }

        /// <summary>
        /// Time to be weighted according to the current period.
        /// </summary>
        public TimeSpan? WeightingDuration
        {
            get;
            private set;
        }

        /// <summary>
        /// Equivalent level of a full period in the specific day.
        /// </summary>
        public double? LAeq
        {
            get;
            private set;
        }

        /// <summary>
        /// Penalty added according to the current period.
        /// </summary>
        public double? Penalty
        {
            get;
            set;
        }

        /// <summary>
        /// Lden of a full day.
        /// </summary>
        public double? Lden
        {
            get;
            private set;
        }

        /// <summary>
        /// Estimated level day.
        /// </summary>
        public Double? Result
        {
            get
            {
                // Full-day periods carry their value in Lden, and per-period items in LAeq plus
                // Penalty; the two constructors fill only one of these groups.
                if (Period == Period.Lden || Period == DAL.Period.Ldn || Period == DAL.Period.Ld)
                    return Lden;
                // A missing penalty makes the whole result null rather than using the bare LAeq.
                // Example: an LAeq of 55.0 with a penalty of 5 gives 60.0.
                return LAeq == null || Penalty == null ? (double?)null : LAeq + Penalty;
            }
        }

        /// <summary>
        /// Per period constructor
        /// </summary>
        /// <param name="period">Sampled period.</param>
        /// <param name="startDate">Start date of the period.</param>
        /// <param name="measurementDuration">Duration of the measurement under the current parameterization in the current period.</param>
        /// <param name="weightingDuration">Time to be weighted according to the current period.</param>
        /// <param name="laeq">Equivalent level of the period.</param>
        /// <param name="penalty">Penalty for the level according to the period.</param>
        public DenItem(Period period, DateTime startDate, TimeSpan measurementDuration, TimeSpan? weightingDuration, double laeq, double? penalty)
        {
            Period = period;
            StartDate = startDate;
            MeasurementDuration = measurementDuration;
            WeightingDuration = weightingDuration;
            LAeq = laeq;
            Penalty = penalty;
            // Per-period items never carry a full-day level, so Result for them relies on LAeq and
            // Penalty.
            Lden = null;
        }

        /// <summary>
        /// Full day constructor
        /// </summary>
        /// <param name="period">Sampled period.</param>
        /// <param name="startDate">Start date of the day.</param>
        /// <param name="lden">Equivalent level of the day.</param>
        public DenItem(Period period, DateTime startDate, double? lden)
        {
            Period = period;
            StartDate = startDate;
            // The durations, level and penalty stay null so that per-period columns stay empty on
            // the full-day row; lden itself may be NaN when the day is incomplete.
            MeasurementDuration = null;
            WeightingDuration = null;
            LAeq = null;
            Penalty = null;
            Lden = lden;
        }
    }
}
