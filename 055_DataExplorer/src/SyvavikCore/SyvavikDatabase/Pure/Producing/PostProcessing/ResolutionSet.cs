/*
 * Holds the resolutions that apply to one raw sampling interval, taken once from
 * ResolutionExtensions.GetResolutionsFor in ascending order with Raw first. It chooses among them
 * by how many grid points a time range would produce at each one. Raw is measured with the stored
 * raw interval, and every other resolution with its fixed interval.
 */
using System;
using System.Collections.Generic;
using DataExplorer.DAL;

namespace SyvavikCore.SyvavikDatabase.Pure.Producing.PostProcessing
{
    // A record in the resolution interval list dictionary
    internal class ResolutionSet
    {
        private readonly List<Resolution> resolutions;
        private readonly TimeSpan rawInterval;

        internal ResolutionSet(TimeSpan interval)
        {
            rawInterval = interval;
            resolutions = ResolutionExtensions.GetResolutionsFor(rawInterval);
        }

        internal List<Resolution> GetResolutions() => new List<Resolution>(resolutions);

        internal TimeSpan Interval(Resolution resolution) => (long) resolution == 0 ? rawInterval : ResolutionExtensions.GetInterval(resolution);

        // Returns a resolution with an appoprate point number for calculation from the aggregator
        internal Resolution GetCalculationResolution(DateTime start, DateTime end, double minPoints, double maxPoints)
        {
            // Scans from coarsest to finest and stops at the first resolution with more than
            // minPoints points. If that one also exceeds maxPoints, the next coarser one is
            // returned instead, unless it is already the coarsest. If none exceeds minPoints, Raw
            // is returned.
            for (int index = resolutions.Count - 1; index >= 0; index--)
            {
                Resolution r = resolutions[index];
                double rIntervals = ResolutionExtensions.CountIntervals(start, end, Interval(r));
                if (rIntervals > minPoints)
                {
                    if (rIntervals > maxPoints && index < resolutions.Count - 1) return resolutions[index + 1];
                    return r;
                }
            }
            return Resolution.Raw;
        }

        // Returns a resolution with an appoprate point number for selecting from the database
        internal Resolution GetSelectionResolution(DateTime start, DateTime end, double maxPoints)
        {
            // Takes the finest resolution whose point count fits within maxPoints, falling back to
            // the coarsest when none does.
            foreach (Resolution r in resolutions)
            {
                double rIntervals = ResolutionExtensions.CountIntervals(start, end, Interval(r));
                if (rIntervals <= maxPoints)
                {
                    return r;
                }
            }
            return resolutions[resolutions.Count - 1];
        }

        internal List<DateTime> GetIntervalStarts(DateTime from, DateTime to, Resolution resolution)
        {
            List<DateTime> list = new List<DateTime>();
            TimeSpan ts = Interval(resolution);
            DateTime dt = from;
            DateTime start;
            // Starts are aligned from tick zero, not from the from argument, and stop before to:
            // with interval 10, from 3 and to 30, this gives 10 and 20.
            while ((start = ResolutionExtensions.CeilTo(dt, ts)) < to)
            {
                list.Add(start);
                dt += ts;
            }
            return list;
        }
    }
}
