using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.Infrastructure
{
  // Vu cho Math + TimeSpan theo y tng Resolution/Interval
  internal static class ResolutionMath
  {
    private static readonly List<global::DataExplorer.DAL.Resolution> resolutions;

    // nh x gia Resolution v tn bng trong co s d liu.
    internal static readonly Dictionary<global::DataExplorer.DAL.Resolution, string> TableNames;

    // nh x gia Resolution v chu k ca n.
    internal static readonly Dictionary<global::DataExplorer.DAL.Resolution, TimeSpan> Intervals;

    /// <summary>
    /// Builds both lookup tables once from the enum values, so every Resolution member has an entry
    /// and the ToTableName/ToInterval lookups never miss.
    /// </summary>
    static ResolutionMath()
    {
      resolutions = Enum.GetValues(typeof(global::DataExplorer.DAL.Resolution))
        .OfType<global::DataExplorer.DAL.Resolution>()
        .ToList();
      TableNames = new Dictionary<global::DataExplorer.DAL.Resolution, string>();
      Intervals = new Dictionary<global::DataExplorer.DAL.Resolution, TimeSpan>();
      // optim: tnh nh x trn khi chy chng trnh.
      foreach (var x in resolutions)
      {
        TableNames[x] = "Log_" + x.ToString();
        // Each enum value is its period in ticks, so a member worth 10,000,000 maps to a
        // one-second interval.
        Intervals[x] = new TimeSpan((long)x); // Resolution = chu k tnh bng tick
      }
    }

    //  tr v cc Resolution c nh.
    internal static List<global::DataExplorer.DAL.Resolution> GetResolutions() => new List<global::DataExplorer.DAL.Resolution>(resolutions);

    // Bin i mt khong thi gian thnh danh sch pha v `Resolution`.
    internal static List<global::DataExplorer.DAL.Resolution> SelectAvailableResolutions(TimeSpan rawResolution)
    {
      // Raw is always first; the scan starts at index 1, so the list must be in ascending interval
      // order after Raw.
      List<global::DataExplorer.DAL.Resolution> list = new List<global::DataExplorer.DAL.Resolution> { global::DataExplorer.DAL.Resolution.Raw };
      int num = 1;
      // Skips every fixed resolution finer than the raw logging period, since it cannot add
      // detail.
      while (num < resolutions.Count && resolutions[num].ToInterval() < rawResolution) { num++; }
      if (num >= resolutions.Count) return list;
      // A resolution equal to the raw period is skipped here too, except HundredMs and Sec. The
      // steps are those of ResolutionExtensions.GetResolutionsFor, which names the tables written.
      if (resolutions[num].ToInterval() == rawResolution && resolutions[num] != global::DataExplorer.DAL.Resolution.HundredMs && resolutions[num] != global::DataExplorer.DAL.Resolution.Sec)
        num++;
      // The element found by the scan is always dropped as well, so only the coarser ones after it
      // are offered.
      num++;
      for (int i = num; i < resolutions.Count; i++) list.Add(resolutions[i]);
      return list;
    }

    internal static string ToTableName(this global::DataExplorer.DAL.Resolution resolution) => TableNames[resolution];
    internal static TimeSpan ToInterval(this global::DataExplorer.DAL.Resolution resolution) => Intervals[resolution];
    internal static long ToTicks(this global::DataExplorer.DAL.Resolution resolution) => (long)resolution;

    /// <summary>
    /// Rounds up to the next multiple of the interval counted from tick zero; a value already on
    /// the grid is returned unchanged. With a 10-tick interval, 23 becomes 30 and 30 stays 30.
    /// </summary>
    internal static DateTime Round(DateTime value, TimeSpan interval)
    {
      long num = value.Ticks / interval.Ticks * interval.Ticks;
      return value.Ticks != num ? new DateTime(num + interval.Ticks) : value;
    }
    internal static DateTime Round(DateTime value, global::DataExplorer.DAL.Resolution resolution) => Round(value, resolution.ToInterval());

    /// <summary>
    /// Same ceiling rounding but on a grid anchored at origin; any value before origin snaps to
    /// origin.
    /// </summary>
    internal static DateTime Round(DateTime value, TimeSpan interval, DateTime origin)
    {
      if (value < origin) return origin;
      TimeSpan timeSpan = value - origin;
      long num = timeSpan.Ticks / interval.Ticks * interval.Ticks;
      return timeSpan.Ticks != num ? new DateTime(origin.Ticks + num + interval.Ticks) : value;
    }

    /// <summary>
    /// Counts the grid points from rounded start to rounded end inclusive. With a 10-tick interval,
    /// from 5 to 25 gives 10 and 30, so 20/10 + 1 = 3; an empty range gives 0.
    /// </summary>
    internal static double CalculateNeededDisplayEntries(DateTime from, DateTime to, TimeSpan interval)
    {
      if (from > to) return 0;
      TimeSpan timeSpan = Round(to, interval) - Round(from, interval);
      return timeSpan == TimeSpan.Zero ? 1 : timeSpan.Ticks / interval.Ticks + 1;
    }

    internal static double CalculateNeededDisplayEntries(DateTime from, DateTime to, global::DataExplorer.DAL.Resolution resolution) => CalculateNeededDisplayEntries(from, to, resolution.ToInterval());

    internal static DateTime RoundToNearest(DateTime value, TimeSpan interval)
    {
      DateTime dateTime = Round(value, interval);
      DateTime dateTime2 = dateTime.Add(-interval);
      // A tie keeps the upper grid point, because the comparison is strict.
      return value - dateTime2 < dateTime - value ? dateTime2 : dateTime;
    }

    internal static DateTime RoundToNearest(DateTime value, TimeSpan interval, DateTime origin)
    {
      DateTime dateTime = Round(value, interval, origin);
      DateTime dateTime2 = dateTime.Add(-interval);
      return value - dateTime2 < dateTime - value ? dateTime2 : dateTime;
    }

    internal static double ToHundredMilliseconds(this TimeSpan value) => value.TotalMilliseconds / 100.0;
  }
}
