using DataExplorer.Analysis;
using System;
using System.Collections.Generic;

namespace DataExplorer.DAL
{
    /// <summary>
    /// Representation of the results to be shown by a single Day-Evening-Night calculation.
    /// </summary>
    public class DenResult
    {
        /// <summary>
        /// Row for internal calculus.
        /// </summary>
        private readonly List<MidRow> progressRow;

        /// <summary>
        /// Current period parameterization. 
        /// </summary>
        public PeriodSettings PeriodSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Flags if the DEN calculus must split the night to be affected by evening.
        /// </summary>
        public bool SplitNight
        {
            get;
            private set;
        }

        /// <summary>
        /// Collection of results.
        /// </summary>
        private readonly List<DenItem> row;

        /// <summary>
        /// Flags if the list is final.
        /// </summary>
        private bool dirtyDenList;

        /// <summary>
        /// Full day information.
        /// </summary>
        private List<DenItem> denList;

        /// <summary>
        /// Collection of results.
        /// </summary>
        public List<DenItem> DenList
        {
            get
            {
                // The flag is inverted relative to its name: false means the cached list is stale
                // and true means it is up to date. Adding an item resets it, so the next read
                // rebuilds the list.
                if (!dirtyDenList)
                    CalculateDenList();
                return denList;
            }
        }

        /// <summary>
        /// Represents the required calculation of one day.
        /// </summary>
        /// <param name="row">Reference samples.</param>
        /// <param name="settings">Parameterization of the using periods.</param>
        /// <param name="splitNight">Flag if the DEN calculus must split the night to be affected by evening.</param>
        internal DenResult(MidRow row, PeriodSettings settings, bool splitNight)
        {
            progressRow = new List<MidRow> { row };
            PeriodSettings = settings;
            SplitNight = splitNight;
            this.row = new List<DenItem>();
            dirtyDenList = false;
        }

        /// <summary>
        /// Adds a new item to the result list.
        /// </summary>
        /// <param name="item">Item to add.</param>
        internal void AddToDenList(DenItem item)
        {
            this.row.Add(item);
            dirtyDenList = false;
        }

        /// <summary>
        /// Estimates the total results form the given rows.
        /// </summary>
        private void CalculateDenList()
        {
            // Items are grouped by start date and period, and items sharing both keys are
            // energy-averaged together, weighted by their measurement durations.
            Dictionary<DateTime, Dictionary<Period, Mid>> days = new Dictionary<DateTime, Dictionary<Period, Mid>>();
            foreach (DenItem item in this.row)
            {
                if (!days.ContainsKey(item.StartDate))
                    days[item.StartDate] = new Dictionary<Period, Mid>();
                if (!days[item.StartDate].ContainsKey(item.Period))
                    days[item.StartDate][item.Period] = new Mid(progressRow);
                Mid lAFT3eq = days[item.StartDate][item.Period];
                // Items without a measurement duration, which are the full-day items, add nothing
                // to the per-period averages, but they still create an empty entry for their key.
                if (item.MeasurementDuration.HasValue)
                    lAFT3eq.MidUpdate(new List<double?> { item.LAeq }, Convert.ToDecimal(item.MeasurementDuration.Value.TotalMilliseconds));
            }

            // The period tag for the full-day row depends only on which periods are enabled;
            // evening takes precedence over night.
            Period holePeriod =
                this.PeriodSettings[Period.Evening].Enabled ?
                Period.FullSplittedEveningDay :
                this.PeriodSettings[Period.Night].Enabled ?
                    Period.FullSplittedNightDay :
                    Period.FullDay;

            denList = new List<DenItem>();
            foreach (KeyValuePair<DateTime, Dictionary<Period, Mid>> entry in days)
            {
                Mid lAFT3eqD = new Mid(progressRow);
                foreach (KeyValuePair<Period, Mid> window in entry.Value)
                {
                    double? theLevel = window.Value.MidResult()[0];
                    // Periods that received no level, for example only full-day items, are left
                    // out both of the output and of the day total.
                    if (!theLevel.HasValue)
                        continue;
                    // The penalty for the period is added before averaging over the day, so the
                    // day level already includes day, evening and night penalties.
                    List<double?> adjustedWindowLevel = new List<double?> { theLevel.Value + this.PeriodSettings[window.Key].Penalty };
                    TimeSpan duration = window.Value.MidAccumulatedDuration();
                    TimeSpan weighting = this.PeriodSettings.Weight(window.Key);

                    DenItem adjustedDen = new DenItem(
                        window.Key,
                        entry.Key,
                        duration,
                        weighting,
                        theLevel.Value,
                        this.PeriodSettings[window.Key].Penalty);

                    this.denList.Add(adjustedDen);
                    // Each period is weighted by its nominal length from the settings, not by the
                    // time actually measured, so partial coverage within a period still counts as
                    // the full period.
                    lAFT3eqD.MidUpdate(adjustedWindowLevel, Convert.ToDecimal(weighting.TotalMilliseconds));
                }
                double? dayLevel;
                // A full-day level is produced only when the nominal weights add up to exactly one
                // day; otherwise NaN marks the day as incomplete, for example when a period is
                // missing from the data.
                if (lAFT3eqD.MidAccumulatedDuration() == TimeSpan.FromDays(1))
                    dayLevel = lAFT3eqD.MidResult()[0];
                else
                    dayLevel = Double.NaN;
                this.denList.Add(new DenItem(holePeriod, entry.Key, dayLevel));
            }
            // Set only after the list is fully rebuilt, so the next read returns the cached list.
            dirtyDenList = true;
        }
    }
}
