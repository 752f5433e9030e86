/*
 * Maps each Resolution member to an interval of as many ticks as its numeric value and to a name
 * suffix, both precomputed by the static constructor, and does grid arithmetic on DateTime ticks.
 * CeilTo aligns a time up to a multiple of an interval, counted from tick zero or from an origin,
 * and RoundTo and CountIntervals are built on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvavikCore.SyvavikDatabase.Pure.Producing.PostProcessing
{
    // A Resolution extension class
    internal static class ResolutionExtensions
    {
        /// <summary>
        /// Enum.GetValues sorts members by value, so this list runs from the shortest interval to
        /// the longest, and GetResolutionsFor depends on that order.
        /// </summary>
        private static readonly List<DataExplorer.DAL.Resolution> AllResolutions = Enum.GetValues(typeof(DataExplorer.DAL.Resolution)).OfType<DataExplorer.DAL.Resolution>().ToList();
        internal static readonly Dictionary<DataExplorer.DAL.Resolution, string> Suffixes = new Dictionary<DataExplorer.DAL.Resolution, string>();
        internal static readonly Dictionary<DataExplorer.DAL.Resolution, TimeSpan> Intervals = new Dictionary<DataExplorer.DAL.Resolution, TimeSpan>();

        static ResolutionExtensions()
        {
            foreach (DataExplorer.DAL.Resolution r in AllResolutions)
            {
                // The suffix is an underscore plus the member name, e.g. Sec gives "_Sec".
                Suffixes[r] = "_" + r;
                Intervals[r] = new TimeSpan(r.GetTicks());
            }
        }

        internal static List<DataExplorer.DAL.Resolution> GetAll() => new List<DataExplorer.DAL.Resolution>(AllResolutions);

        /// <summary>
        /// Index 0 is skipped as Raw. The first member not shorter than rawInterval is dropped, and
        /// when it equals rawInterval and is neither HundredMs nor Sec, the next one is dropped
        /// too. With members A&lt;B&lt;C from rawInterval up and A equal to it, the result is Raw,
        /// C; otherwise it is Raw, B, C.
        /// </summary>
        internal static List<DataExplorer.DAL.Resolution> GetResolutionsFor(TimeSpan rawInterval)
        {
            List<DataExplorer.DAL.Resolution> list = new List<DataExplorer.DAL.Resolution> {DataExplorer.DAL.Resolution.Raw};
            int i = 1;
            while (i < AllResolutions.Count && AllResolutions[i].GetInterval() < rawInterval) i++;
            if (i >= AllResolutions.Count) return list;
            if (AllResolutions[i].GetInterval() == rawInterval && AllResolutions[i] != DataExplorer.DAL.Resolution.HundredMs && !(AllResolutions[i] == DataExplorer.DAL.Resolution.Sec)) i++;
            i++;
            for (int j = i; j < AllResolutions.Count; j++) list.Add(AllResolutions[j]);

            return list;
        }

        internal static string GetSuffix(this DataExplorer.DAL.Resolution resolution) => Suffixes[resolution];

        internal static TimeSpan GetInterval(this DataExplorer.DAL.Resolution resolution) => Intervals[resolution];

        internal static long GetTicks(this DataExplorer.DAL.Resolution resolution) => (long) resolution;

        internal static DateTime CeilTo(DateTime time, TimeSpan interval)
        {
            // Integer division floors to the grid: with interval 10 ticks, time 23 gives 20, so
            // the result is 30, while time 20 comes back unchanged.
            long i = time.Ticks / interval.Ticks * interval.Ticks;
            return time.Ticks == i ? time : new DateTime(i + interval.Ticks);
        }

        internal static DateTime CeilTo(DateTime time, DataExplorer.DAL.Resolution resolution) => CeilTo(time, resolution.GetInterval());

        internal static DateTime CeilTo(DateTime time, TimeSpan interval, DateTime origin)
        {
            if (time < origin) return origin;
            TimeSpan ts = time - origin;
            long tse = ts.Ticks / interval.Ticks * interval.Ticks;
            return ts.Ticks == tse ? time : new DateTime(origin.Ticks + tse + interval.Ticks);
        }

        // Number of time intervals from min to max time

        internal static double CountIntervals(DateTime min, DateTime max, TimeSpan interval)
        {
            if (min > max) return 0;
            // Counts grid points between the ceilings of min and max inclusive: with interval 10,
            // min 3 and max 27 ceil to 10 and 30, so the count is 3.
            TimeSpan ts = CeilTo(max, interval) - CeilTo(min, interval);
            if (ts == TimeSpan.Zero) return 1;
            return ts.Ticks / interval.Ticks + 1;
        }

        internal static double CountIntervals(DateTime min, DateTime max, DataExplorer.DAL.Resolution resolution) => CountIntervals(min, max, resolution.GetInterval());
        internal static DateTime RoundTo(DateTime time, TimeSpan interval)
        {
            DateTime dt = CeilTo(time, interval);
            DateTime dt1 = dt.Add(-interval);
            // Takes the nearer neighbouring grid point, and ties go up: with interval 10, time 25
            // gives 30.
            return time - dt1 < dt - time ? dt1 : dt;
        }

        internal static DateTime RoundTo(DateTime time, TimeSpan interval, DateTime origin)
        {
            DateTime dt = CeilTo(time, interval, origin);
            DateTime dt1 = dt.Add(-interval);
            return time - dt1 < dt - time ? dt1 : dt;
        }

        internal static double ToHundredMs(this TimeSpan span) => span.TotalMilliseconds / 100;
    }
}
