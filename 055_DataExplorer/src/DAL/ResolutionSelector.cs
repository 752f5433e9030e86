/*
 * Chooses display resolutions for a time range from the resolutions ResolutionMath allows for a
 * raw sampling period, held in order from Raw, the finest, to the coarsest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataExplorer.Infrastructure;

namespace DataExplorer.DAL
{
  internal partial class ResolutionTable
  {
    private readonly List<global::DataExplorer.DAL.Resolution> availableResolutions;   // SelectAvailableResolutions
    private readonly TimeSpan rawResolution; // RawResolution

    internal ResolutionTable(TimeSpan rawResolution) { this.rawResolution = rawResolution; availableResolutions = ResolutionMath.SelectAvailableResolutions(this.rawResolution); }

    /// <summary>
    /// Returns a copy, so callers cannot change the stored list.
    /// </summary>
    internal List<global::DataExplorer.DAL.Resolution> GetAvailableResolutions() => new List<global::DataExplorer.DAL.Resolution>(availableResolutions);

    internal TimeSpan Interval(global::DataExplorer.DAL.Resolution resolution) // Interval
    {
      // Raw uses the data's own sampling period, not a fixed interval.
      if (resolution == global::DataExplorer.DAL.Resolution.Raw) return rawResolution;
      return resolution.ToInterval();
    }

    //  tr Resolution phn gii ti a (tng thi gian hin th hp l).
    internal global::DataExplorer.DAL.Resolution SelectResolution(DateTime from, DateTime to, double minEntries, double maxEntries)
    {
      // Walks coarsest to finest, taking the first giving more than minEntries, or the next
      // coarser if it overshoots maxEntries: with min 100, max 1000 and counts 2, 60, 3600, the
      // 60-entry one wins.
      for (int i = availableResolutions.Count - 1; i >= 0; i--)
      {
        global::DataExplorer.DAL.Resolution resolution = availableResolutions[i];
        double entries = ResolutionMath.CalculateNeededDisplayEntries(from, to, Interval(resolution)); // CalculateNeededDisplayEntries
        if (entries > minEntries)
          return entries > maxEntries && i < availableResolutions.Count - 1 ? availableResolutions[i + 1] : resolution;
      }
      return global::DataExplorer.DAL.Resolution.Raw;
    }

    internal global::DataExplorer.DAL.Resolution SelectFinestResolution(DateTime from, DateTime to, double maxEntries)
    {
      // Finest first, so the finest fitting maxEntries wins; failing all, the coarsest is
      // returned.
      foreach (global::DataExplorer.DAL.Resolution resolution in availableResolutions)
        if (ResolutionMath.CalculateNeededDisplayEntries(from, to, Interval(resolution)) <= maxEntries) return resolution;
      return availableResolutions[availableResolutions.Count - 1];
    }

    internal List<DateTime> GetGridLineDates(DateTime from, DateTime to, global::DataExplorer.DAL.Resolution resolution) // GetGridLineDates
    {
      List<DateTime> list = new List<DateTime>();
      TimeSpan interval = Interval(resolution);
      DateTime item;
      // Each step rounds up to an interval boundary: from 10:00:30 to 10:03 by minutes gives 10:01
      // and 10:02.
      for (DateTime current = from; (item = ResolutionMath.Round(current, interval)) < to; current += interval)
        list.Add(item);
      return list;
    }
  }
}
