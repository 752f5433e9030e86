using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Averaging;
using DataExplorer.DAL;
using Spectra;
using Storage;
using Timing;
using Utilities;
using Range = DataExplorer.DAL.Range;

namespace Analysis
{
    /// <summary>
    /// Holds the database, the mids column list, the raw interval and the project span as read-only
    /// state; only the caches change after construction.
    /// </summary>
    internal class DataAnalyzer
    {
        /// <summary>
        /// One-day length used by SplitByDay to cut ranges at midnight.
        /// </summary>
        private static readonly TimeSpan OneDay = new TimeSpan(1, 0, 0, 0);

        private readonly MeasurementDatabase database;
        private readonly List<MidRow> mids;
        /// <summary>
        /// Position in an averaged row after which two extra values are replaced by the result of
        /// ReadImpulseLevels; see ReadAggregated and ReadRawAggregated.
        /// </summary>
        private readonly int fullImpulseIndex;
        private readonly ResolutionSet resolutions;
        /// <summary>
        /// Raw row interval. It is the unit for row weights, for progress steps and for the time
        /// shifts used by event, tone and impulse detection.
        /// </summary>
        private readonly TimeSpan interval;
        private readonly DateTime start;
        private readonly DateTime end;
        /// <summary>
        /// Earliest time any query may reach: one raw interval before start. All public level and
        /// range methods clamp their inputs to [rangeStart, rangeEnd].
        /// </summary>
        private readonly DateTime rangeStart;
        private readonly DateTime rangeEnd;
        /// <summary>
        /// Cache for unmarked ranges. It is backed by the database, so its contents are loaded at
        /// construction and can be cleared there by Reset.
        /// </summary>
        private readonly LevelCache mainCache;
        /// <summary>
        /// In-memory caches keyed by marker type ID; they have no database, so they start empty and
        /// are never persisted.
        /// </summary>
        private readonly Dictionary<int, LevelCache> markerCaches;

        internal DataAnalyzer(MeasurementDatabase database, List<MidRow> mids, ResolutionSet resolutions, DateTime start, DateTime end)
        {
            // The cache is built from the database parameter before the field is assigned;
            // LevelCache only keeps the owner reference, so a partly constructed analyzer is fine
            // here.
            mainCache = new LevelCache(this, database);
            markerCaches = new Dictionary<int, LevelCache>();
            // Marker caches exist only for IDs 1 through 11. Any other ID passed to
            // BeginMarkerCache, CommitMarkerCache or a cached marker lookup throws
            // KeyNotFoundException from the dictionary indexer.
            for (var id = 1; id <= 11; id++)
            {
                markerCaches[id] = new LevelCache(this, null);
            }
            this.database = database;
            this.mids = mids;
            fullImpulseIndex = MidRow.GetFullImpulseIndex(this.mids);
            this.resolutions = resolutions;
            interval = this.resolutions.Interval(Resolution.Raw);
            this.start = start;
            this.end = end;
            rangeStart = this.start - interval;
            rangeEnd = this.end;
        }

        /// <summary>
        /// Drops both stored and pending rows in every cache. Only the main cache also clears the
        /// database copy, because the marker caches have no database.
        /// </summary>
        internal void ResetCaches()
        {
            mainCache.Reset();
            for (var id = 1; id <= 11; id++)
            {
                markerCaches[id].Reset();
            }
        }

        /// <summary>
        /// Entry point for all uncached level reads in this class; it returns one value per mid, or
        /// an empty list when nothing could be read.
        /// </summary>
        internal List<double?> GetLevels(DateTime from, DateTime to)
        {
            return ComputeLevels(from, to);
        }

        /// <summary>
        /// Same span handling as ComputeLevels, but averages individual rows through a
        /// LevelAccumulator instead of asking the database for averages, so no impulse substitution
        /// takes place.
        /// </summary>
        internal List<double?> GetLevelsFromRows(DateTime from, DateTime to)
        {
            if (from < rangeStart)
            {
                from = rangeStart;
            }
            if (to > rangeEnd)
            {
                to = rangeEnd;
            }
            var accumulator = new LevelAccumulator(mids);
            var resolution = ChooseResolution(from, to);
            // With raw resolution the whole span is weighted row by row; otherwise the coarse
            // block [first, last] is read at the chosen resolution and the head [from, first] and
            // tail [last, to] come from raw rows.
            if (resolution == Resolution.Raw)
            {
                AccumulateRaw(from, to, accumulator);
            }
            else
            {
                var step = resolutions.Interval(resolution);
                var first = TimeMath.RoundUp(from, step);
                var last = TimeMath.RoundUp(to, step);
                // If rounding moved the end past to, step back one block so the coarse part never
                // runs beyond the span.
                if (last != to)
                {
                    last = last.Add(-step);
                }
                AccumulateAggregated(first, last, resolution, accumulator);
                // AccumulateRaw returns at once when from >= to, so a span that is already aligned
                // adds nothing here.
                AccumulateRaw(from, first, accumulator);
                AccumulateRaw(last, to, accumulator);
            }
            return accumulator.GetAverages();
        }

        /// <summary>
        /// Adds every row of the chosen resolution in [from, to] with the same weight, one full
        /// step each, because the coarse block covers whole steps only.
        /// </summary>
        private void AccumulateAggregated(DateTime from, DateTime to, Resolution resolution, LevelAccumulator accumulator)
        {
            var weight = TimeMath.ToWeight(resolutions.Interval(resolution));
            // The lower bound moves 10 ms past from, so the query starts just after from instead
            // of at it.
            var reader = database.ReadRows(from.AddMilliseconds(10.0), to, resolution);
            while (reader.Read())
            {
                var values = new List<double?>();
                for (var index = 0; index < mids.Count; index++)
                {
                    // Column 0 of a row is not a mid, so mid i is read from column i+1; the stored
                    // value is unboxed as float and widened to double, and DBNull becomes null.
                    values.Add(reader[index + 1] is DBNull ? null : (double?)(float?)reader[index + 1]);
                }
                accumulator.Add(values, weight);
            }
            reader.Close();
        }

        /// <summary>
        /// Weights each raw row by how much of its interval lies inside [from, to]. Example with a
        /// 1 s interval starting at 10:00:00, if Align moves a time up to the next grid point: from
        /// 10:00:00.4 and to 10:00:03.3 give first 10:00:01 and last 10:00:04, and the rows are
        /// weighted 0.6, 1, 1 and 0.3 s, which sum to 2.9 s = to − from.
        /// </summary>
        private void AccumulateRaw(DateTime from, DateTime to, LevelAccumulator accumulator)
        {
            if (from >= to)
            {
                return;
            }
            // The 10 ms shift matters when from sits exactly on the grid: without it first would
            // equal from and the first row would get zero weight, while with it the row one
            // interval later is taken with a full interval of weight.
            var first = TimeMath.Align(from.AddMilliseconds(10.0), interval, start);
            var last = TimeMath.Align(to, interval, start);
            var reader = database.ReadRows(first, last, Resolution.Raw);
            if (!reader.Read())
            {
                reader.Close();
                return;
            }
            var values = new List<double?>();
            for (var index = 0; index < mids.Count; index++)
            {
                values.Add(reader[index + 1] is DBNull ? null : (double?)(float?)reader[index + 1]);
            }
            // Both ends fall in the same row, so that single row carries the whole span as its
            // weight.
            if (first == last)
            {
                accumulator.Add(values, TimeMath.ToWeight(to - from));
                reader.Close();
                return;
            }
            var firstWeight = TimeMath.ToWeight(first - from);
            var stepWeight = TimeMath.ToWeight(interval);
            var lastWeight = TimeMath.ToWeight(to - last + interval);
            var weight = firstWeight;
            // Each loop pass adds the previous row and then reads the current one, so the row read
            // last stays unadded until after the loop and receives lastWeight. If the reader
            // returns only one row, that row gets lastWeight.
            while (reader.Read())
            {
                accumulator.Add(values, weight);
                values = new List<double?>();
                for (var index = 0; index < mids.Count; index++)
                {
                    values.Add(reader[index + 1] is DBNull ? null : (double?)(float?)reader[index + 1]);
                }
                weight = stepWeight;
            }
            accumulator.Add(values, lastWeight);
            reader.Close();
        }

        /// <summary>
        /// Clamps the span and averages raw rows only, without choosing a coarser resolution.
        /// </summary>
        internal List<double?> GetRawLevels(DateTime from, DateTime to)
        {
            if (from < rangeStart)
            {
                from = rangeStart;
            }
            if (to > rangeEnd)
            {
                to = rangeEnd;
            }
            var accumulator = new LevelAccumulator(mids);
            AccumulateRaw(from, to, accumulator);
            return accumulator.GetAverages();
        }

        /// <summary>
        /// Splits a clamped span into a coarse block read as database averages plus raw head and
        /// tail parts, then merges the three parts weighted by their durations.
        /// </summary>
        internal List<double?> ComputeLevels(DateTime from, DateTime to)
        {
            if (from < rangeStart)
            {
                from = rangeStart;
            }
            if (to > rangeEnd)
            {
                to = rangeEnd;
            }
            var resolution = ChooseResolution(from, to);
            if (resolution == Resolution.Raw)
            {
                // Raw is the cheapest choice, so the database averages the whole span with partial
                // first and last weights; the Select copies the values into a fresh list.
                return ReadRawAggregated(from, to).Select(x => x.HasValue ? (double?)x.Value : null).ToList();
            }
            var step = resolutions.Interval(resolution);
            var first = TimeMath.RoundUp(from, step);
            var last = TimeMath.RoundUp(to, step);
            if (last != to)
            {
                last = last.Add(-step);
            }
            var accumulator = new LevelAccumulator(mids);
            // The block weighs last − first and each edge weighs its own length. Example with a 5
            // min step, if RoundUp returns the next boundary: 10:02 to 10:13 gives a block
            // 10:05–10:10 weighing 5 min, a head weighing 3 min and a tail weighing 3 min.
            accumulator.Add(ReadAggregated(first, last, resolution), TimeMath.ToWeight(last - first));
            accumulator.Add(ReadRawAggregated(from, first), TimeMath.ToWeight(first - from));
            accumulator.Add(ReadRawAggregated(last, to), TimeMath.ToWeight(to - last));
            return accumulator.GetAverages();
        }

        /// <summary>
        /// Asks the database for averages over [from, to] at a coarse resolution, with every row
        /// weighted by one full step. Returns an empty list when the query yields no row.
        /// </summary>
        private List<double?> ReadAggregated(DateTime from, DateTime to, Resolution resolution)
        {
            var weight = TimeMath.ToWeight(resolutions.Interval(resolution));
            var reader = database.ReadAverages(from.AddMilliseconds(10.0), to, weight, weight, weight, resolution);
            if (!reader.Read())
            {
                reader.Close();
                return new List<double?>();
            }
            var values = new List<double?>();
            // Walks the reader's fields in order. Note that this list starts at field 0, whereas
            // the row readers elsewhere skip column 0.
            for (var index = 0; index < reader.FieldCount; index++)
            {
                values.Add(!(reader[index] is DBNull) ? (double?)reader[index] : null);
                // After the value at fullImpulseIndex, the next two fields are not copied. Two
                // values from ReadImpulseLevels take their place, computed against the averaged
                // value just read, or two nulls if that value is DBNull.
                if (index == fullImpulseIndex)
                {
                    if (reader[index] is DBNull)
                    {
                        values.Add(null);
                        values.Add(null);
                    }
                    else
                    {
                        var impulse = database.ReadImpulseLevels(from.AddMilliseconds(10.0), to, (float)(double)reader[index], resolution);
                        values.Add((double)impulse.Item1);
                        values.Add((double)impulse.Item2);
                    }
                    // Skips the two reader fields whose place was taken by the impulse values, so
                    // that the list stays aligned with the reader's columns.
                    index += 2;
                }
            }
            reader.Close();
            return values;
        }

        /// <summary>
        /// Raw counterpart of ReadAggregated: the database averages raw rows using the same first,
        /// step and last weights that AccumulateRaw applies by hand, and the same impulse
        /// substitution follows.
        /// </summary>
        private List<double?> ReadRawAggregated(DateTime from, DateTime to)
        {
            if (from >= to)
            {
                return new List<double?>();
            }
            var first = TimeMath.Align(from.AddMilliseconds(10.0), interval, start);
            var last = TimeMath.Align(to, interval, start);
            var firstWeight = TimeMath.ToWeight(first - from);
            var stepWeight = TimeMath.ToWeight(interval);
            var lastWeight = TimeMath.ToWeight(to - last + interval);
            var reader = database.ReadAverages(first, last, firstWeight, stepWeight, lastWeight, Resolution.Raw);
            if (!reader.Read())
            {
                reader.Close();
                return new List<double?>();
            }
            var values = new List<double?>();
            for (var index = 0; index < reader.FieldCount; index++)
            {
                values.Add(!(reader[index] is DBNull) ? (double?)reader[index] : null);
                if (index == fullImpulseIndex)
                {
                    if (reader[index] is DBNull)
                    {
                        values.Add(null);
                        values.Add(null);
                    }
                    else
                    {
                        // Impulse levels are requested over the aligned grid span [first, last],
                        // not over the unaligned from and to.
                        var impulse = database.ReadImpulseLevels(first, last, (float)(double)reader[index], Resolution.Raw);
                        values.Add((double)impulse.Item1);
                        values.Add((double)impulse.Item2);
                    }
                    index += 2;
                }
            }
            reader.Close();
            return values;
        }

        /// <summary>
        /// Clamps the span and always averages raw rows, never a coarse resolution.
        /// </summary>
        internal List<double?> GetRawAggregatedLevels(DateTime from, DateTime to)
        {
            if (from < rangeStart)
            {
                from = rangeStart;
            }
            if (to > rangeEnd)
            {
                to = rangeEnd;
            }
            return ReadRawAggregated(from, to).Select(x => x.HasValue ? (double?)x.Value : null).ToList();
        }

        /// <summary>
        /// Picks the resolution that needs the fewest intervals to cover [from, to], starting from
        /// Raw as the baseline. A coarser resolution wins only when its raw head, its coarse body
        /// and its raw tail together cost strictly less than anything found before. With a 1 s raw
        /// interval, a span of just over ten minutes costs about 600 raw intervals, while a 1 min
        /// step costs the seconds at both edges plus about ten whole steps.
        /// </summary>
        private Resolution ChooseResolution(DateTime from, DateTime to)
        {
            var best = Resolution.Raw;
            var bestCost = TimeMath.CountIntervals(from.Add(interval), to, interval);
            foreach (var resolution in resolutions.Available())
            {
                if (resolution == Resolution.Raw)
                {
                    continue;
                }
                var step = resolutions.Interval(resolution);
                var first = TimeMath.RoundUp(from, step);
                var last = TimeMath.RoundUp(to, step);
                if (last != to)
                {
                    last = last.Add(-step);
                }
                // Skips a resolution whose grid holds no full step inside the span, since it would
                // save nothing.
                if (first.Add(step) > last)
                {
                    continue;
                }
                var head = TimeMath.CountIntervals(from.Add(interval), first, interval);
                var body = TimeMath.CountIntervals(first.Add(step), last, step);
                var tail = TimeMath.CountIntervals(last.Add(interval), to, interval);
                var cost = (head + body) + tail;
                // Because only a strictly lower cost replaces the best, a tie keeps the resolution
                // found earlier, and Raw wins over a coarse resolution of equal cost.
                if (cost >= bestCost)
                {
                    continue;
                }
                best = resolution;
                bestCost = cost;
            }
            return best;
        }

        /// <summary>
        /// For an excluding marker type, averages the whole [from, to]. For any other type,
        /// averages only the parts of [from, to] that are not covered by excluding markers,
        /// weighting each part by its length. When useCache is set, the type's marker cache is
        /// used, so BeginMarkerCache must have been called first.
        /// </summary>
        internal LevelAccumulator GetMarkerTypeLevels(IList<MarkerRow> markers, DateTime from, DateTime to, MarkerTypeRow markerType, bool useCache)
        {
            var accumulator = new LevelAccumulator(mids);
            if (markerType.Exclude)
            {
                var levels = useCache ? GetCachedMarkerLevels(markerType.ID, from, to) : GetLevels(from, to);
                accumulator.Add(levels, TimeMath.ToWeight(to - from));
            }
            else
            {
                foreach (var range in GetUnexcludedRanges(markers, from, to))
                {
                    var levels = useCache ? GetCachedMarkerLevels(markerType.ID, range.From, range.To) : GetLevels(range.From, range.To);
                    accumulator.Add(levels, TimeMath.ToWeight(range.To - range.From));
                }
            }
            return accumulator;
        }

        /// <summary>
        /// Averages every unmarked range of the project span, using the main cache.
        /// </summary>
        internal LevelAccumulator GetUnmarkedLevels(IList<MarkerRow> markers)
        {
            return GetUnmarkedLevelsUntil(markers, rangeEnd);
        }

        /// <summary>
        /// Reads every unmarked range up to to through GetCachedLevels, so BeginMainCache must have
        /// been called first.
        /// </summary>
        internal LevelAccumulator GetUnmarkedLevelsUntil(IList<MarkerRow> markers, DateTime to)
        {
            var accumulator = new LevelAccumulator(mids);
            foreach (var range in GetUnmarkedRangesUntil(markers, to))
            {
                accumulator.Add(GetCachedLevels(range.From, range.To), TimeMath.ToWeight(range.To - range.From));
            }
            return accumulator;
        }

        /// <summary>
        /// Starts a pass of the main cache: pending rows are emptied and the replay position
        /// returns to the first stored row.
        /// </summary>
        internal void BeginMainCache()
        {
            mainCache.Begin();
        }

        internal List<double?> GetCachedLevels(DateTime from, DateTime to)
        {
            return mainCache.Get(from, to);
        }

        /// <summary>
        /// Makes the pass just finished the stored set for the next pass; the false argument means
        /// nothing is written to the database.
        /// </summary>
        internal void CommitMainCache()
        {
            mainCache.Commit(false);
        }

        /// <summary>
        /// Averages all ranges belonging to markers of one type through that type's cache, so
        /// BeginMarkerCache must have been called for the type.
        /// </summary>
        internal LevelAccumulator GetMarkerLevels(IList<MarkerRow> markers, MarkerTypeRow markerType)
        {
            var accumulator = new LevelAccumulator(mids);
            foreach (var range in GetMarkerRanges(markers, markerType))
            {
                accumulator.Add(GetCachedMarkerLevels(markerType.ID, range.From, range.To), TimeMath.ToWeight(range.To - range.From));
            }
            return accumulator;
        }

        internal void BeginMarkerCache(int markerTypeId)
        {
            markerCaches[markerTypeId].Begin();
        }

        private List<double?> GetCachedMarkerLevels(int markerTypeId, DateTime from, DateTime to)
        {
            return markerCaches[markerTypeId].Get(from, to);
        }

        internal void CommitMarkerCache(int markerTypeId)
        {
            markerCaches[markerTypeId].Commit(false);
        }

        /// <summary>
        /// Unmarked time is the project span with every excluding marker removed.
        /// </summary>
        internal IList<Range> GetUnmarkedRanges(IList<MarkerRow> markers)
        {
            return GetUnexcludedRanges(markers, rangeStart, rangeEnd);
        }

        internal IList<Range> GetUnmarkedRangesUntil(IList<MarkerRow> markers, DateTime to)
        {
            return GetUnexcludedRanges(markers, rangeStart, to);
        }

        /// <summary>
        /// Returns the gaps between excluding markers inside the clamped span [from, to]. Example:
        /// over 08:00–18:00, excluding markers at 09:00–10:00 and 12:00–13:00 give 08:00–09:00,
        /// 10:00–12:00 and 13:00–18:00. An empty result means the span is fully covered.
        /// </summary>
        internal IList<Range> GetUnexcludedRanges(IList<MarkerRow> markers, DateTime from, DateTime to)
        {
            var current = from < rangeStart ? rangeStart : from;
            var last = to > rangeEnd ? rangeEnd : to;
            var ranges = new List<Range>();
            // Only markers whose type excludes cut the span. The early break below is only correct
            // if markers are ordered by StartDate.
            foreach (var marker in markers.Where(x => x.Type.Exclude))
            {
                // A marker that ends at or before the cursor has nothing left to remove, including
                // one that lies inside a marker already passed.
                if (current >= marker.EndDate)
                {
                    continue;
                }
                if (marker.StartDate >= last)
                {
                    break;
                }
                // A marker that starts at or before the cursor, for example one that overlaps the
                // last, leaves no gap; the cursor just moves to its end.
                if (current < marker.StartDate)
                {
                    ranges.Add(new Range(current, marker.StartDate));
                }
                // A marker reaching the end of the span leaves no tail, so the ranges are returned
                // at once.
                if (marker.EndDate >= last)
                {
                    return ranges;
                }
                current = marker.EndDate;
            }
            if (current < last)
            {
                ranges.Add(new Range(current, last));
            }
            return ranges;
        }

        /// <summary>
        /// Collects the time covered by each marker of this exact type object, compared by
        /// reference. A marker of an excluding type keeps its whole span, since it is given no
        /// exclusions; any other marker loses the parts covered by excluding markers. All spans are
        /// clamped to the project span.
        /// </summary>
        internal IList<Range> GetMarkerRanges(IList<MarkerRow> markers, MarkerTypeRow markerType)
        {
            var ranges = new List<Range>();
            foreach (var marker in markers.Where(x => ReferenceEquals(x.Type, markerType)))
            {
                IList<MarkerRow> exclusions;
                if (markerType.Exclude)
                {
                    exclusions = new List<MarkerRow>();
                }
                else
                {
                    exclusions = markers;
                }
                ranges.AddRange(GetUnexcludedRanges(exclusions, marker.StartDate, marker.EndDate));
            }
            return ranges;
        }

        /// <summary>
        /// Builds one level distribution per marker type for a single mid, plus one per marker when
        /// perMarker is set. Entries with ID 0 are not processed. ID 1000 uses the unmarked ranges,
        /// and ID 1003 uses the time outside every marker. The result lists ID 1000 first, then
        /// excluding types, then ID 1003 and the other types in the order of totals. Returns null
        /// once cancelled.
        /// </summary>
        internal List<StatisticalDistribution> GetDistributions(MidRow mid, bool perMarker, IList<MarkerRow> markers, IList<MarkerTypeTotalRow> totals, Dictionary<int, MarkerTypeRow> markerTypes, double progressStart, double progressSpan, int rangeMin, int rangeMax, IProgress<int> progress, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return null;
            }
            // The number of progress units is the number of types minus one, multiplied by the raw
            // intervals in the project span. This counts one ID 0 entry in totals as not
            // processed.
            long typeCount = totals.Count - 1;
            var totalSteps = typeCount * (end - start).Ticks / interval.Ticks;
            var percent = 0;
            var leading = new List<StatisticalDistribution>();
            var trailing = new List<StatisticalDistribution>();
            var typeIndex = 0;
            var query = database.BuildLevelQuery(mid, rangeMin, rangeMax);
            foreach (var total in totals.Where(x => x.ID != 0))
            {
                if (token.IsCancellationRequested)
                {
                    return null;
                }
                // When every marker already excludes, treating all markers as excluding would give
                // the same ranges as ID 1000, so ID 1003 is skipped; typeIndex is not advanced for
                // it.
                if (total.ID == 1003 && markers.All(x => x.Type.Exclude))
                {
                    continue;
                }
                var markerType = markerTypes[total.ID];
                var distribution = new StatisticalDistribution(mid, interval, markerType, null);
                var markerDistributions = new List<StatisticalDistribution>();
                if (total.ID == 1000 || total.ID == 1003)
                {
                    // ID 1003 rebuilds every marker as an excluding one, so GetUnmarkedRanges
                    // removes all marked time. Ranges are cut at midnight before each
                    // ReadDistribution call.
                    foreach (var range in SplitByDay(GetUnmarkedRanges((total.ID == 1003) ? AsExcludingMarkers(markers) : markers)))
                    {
                        if (token.IsCancellationRequested)
                        {
                            return null;
                        }
                        distribution.Add(database.ReadDistribution(query, range.From, range.To));
                        // Progress is the intervals of the types already finished plus the
                        // intervals up to the end of this range. A report is sent only when it is
                        // more than one point above the last percent, and it is mapped into
                        // [progressStart, progressStart + progressSpan]; for example, 10 % becomes
                        // 11 once 11.5 % is passed.
                        var done = typeIndex * (end - start).Ticks / interval.Ticks + (range.To - start).Ticks / interval.Ticks;
                        if ((done * 100.0) / totalSteps > percent + 1)
                        {
                            percent = (int)((done * 100L) / totalSteps);
                            progress.Report((int)((progressSpan * percent / 100.0) + progressStart));
                        }
                    }
                }
                else
                {
                    foreach (var marker in markers.Where(x => ReferenceEquals(x.Type, markerType)))
                    {
                        var markerDistribution = new StatisticalDistribution(mid, interval, markerType, marker.StartDate);
                        if (perMarker)
                        {
                            markerDistributions.Add(markerDistribution);
                        }
                        // An excluding type keeps each marker's full span, while other types drop
                        // the time covered by excluding markers, as in GetMarkerRanges.
                        var exclusions = markerType.Exclude ? new List<MarkerRow>() : markers;
                        foreach (var range in SplitByDay(GetUnexcludedRanges(exclusions, marker.StartDate, marker.EndDate)))
                        {
                            if (token.IsCancellationRequested)
                            {
                                return null;
                            }
                            var values = database.ReadDistribution(query, range.From, range.To);
                            if (perMarker)
                            {
                                markerDistribution.Add(values);
                            }
                            distribution.Add(values);
                            var done = typeIndex * (end - start).Ticks / interval.Ticks + (range.To - start).Ticks / interval.Ticks;
                            if ((done * 100.0) / totalSteps > percent + 1)
                            {
                                percent = (int)((done * 100L) / totalSteps);
                                progress.Report((int)((progressSpan * percent / 100.0) + progressStart));
                            }
                        }
                    }
                }
                // Insert at index 0 keeps ID 1000 ahead of any excluding type already placed in
                // leading, whatever its position in totals.
                if (total.ID == 1000)
                {
                    leading.Insert(0, distribution);
                }
                else if (total.ID == 1003)
                {
                    trailing.Add(distribution);
                }
                else if (markerType.Exclude)
                {
                    leading.Add(distribution);
                    if (perMarker)
                    {
                        leading.AddRange(markerDistributions);
                    }
                }
                else
                {
                    trailing.Add(distribution);
                    if (perMarker)
                    {
                        trailing.AddRange(markerDistributions);
                    }
                }
                typeIndex++;
            }
            leading.AddRange(trailing);
            if (token.IsCancellationRequested)
            {
                return null;
            }
            progress.Report((int)(progressStart + progressSpan));
            return leading;
        }

        /// <summary>
        /// Copies every marker with a new type object built with the flag true, so
        /// GetUnexcludedRanges treats each of them as excluding. The dates, duration and values are
        /// kept, and the notes are set to empty.
        /// </summary>
        internal IList<MarkerRow> AsExcludingMarkers(IList<MarkerRow> markers)
        {
            return markers.Select(m => new MarkerRow(m.StartDate, m.EndDate, m.Duration, string.Empty, m.Values) { Type = new MarkerTypeRow(0, string.Empty, true, 0) }).ToList();
        }

        /// <summary>
        /// Cuts each range at every midnight inside it. Example: 22:00 on day 1 to 03:00 on day 3
        /// gives 22:00–00:00, a full day, and 00:00–03:00. A range shorter than one day is kept
        /// whole even if it crosses midnight.
        /// </summary>
        internal static IList<Range> SplitByDay(IList<Range> ranges)
        {
            var result = new List<Range>();
            foreach (var range in ranges)
            {
                var from = range.From;
                var to = range.To;
                if ((to - from) < OneDay)
                {
                    result.Add(range);
                    continue;
                }
                var current = from;
                var next = from.Date.Add(OneDay);
                while (next < to)
                {
                    result.Add(new Range(current, next));
                    current = next;
                    next = next.Add(OneDay);
                }
                result.Add(new Range(current, to));
            }
            return result;
        }

        /// <summary>
        /// Builds one MarkerRow per audit slot across the project span, keyed by slot start. Each
        /// row holds averages over the unmarked time in that slot, and slots without data get NaN
        /// values and zero duration. Returns null for Audit.None.
        /// </summary>
        internal Dictionary<DateTime, MarkerRow> GetAuditMarkers(IList<MarkerRow> markers, Audit audit)
        {
            if (audit == Audit.None)
            {
                return null;
            }
            // The audit enum's numeric value is used directly as a tick count for the slot length.
            var auditInterval = new TimeSpan((long)audit);
            // Stored rows are read at one minute when the audit is one of the two shortest
            // settings or the raw interval is one minute, and at five minutes otherwise.
            var resolution = ((audit == Audit.OneMin) || (audit == Audit.TwoMins) || (interval == new TimeSpan(0, 1, 0))) ? Resolution.OneMin : Resolution.FiveMins;
            // The resolution's numeric value is compared with the raw interval in ticks: when they
            // match, raw rows already have that length, so Raw is read instead.
            var reader = database.ReadRows(start, end, ((long)resolution == interval.Ticks) ? Resolution.Raw : resolution);
            var rows = new Dictionary<DateTime, List<double?>>();
            while (reader.Read())
            {
                var values = new List<double?>();
                for (var index = 0; index < mids.Count; index++)
                {
                    values.Add(reader[index + 1] is DBNull ? null : (double?)(float?)reader[index + 1]);
                }
                // Rows are keyed by their DateTime column; Dictionary.Add throws if two rows share
                // a timestamp.
                rows.Add((DateTime)reader["DateTime"], values);
            }
            reader.Close();
            var auditRows = new List<MarkerRow>();
            var markerType = MarkerTypeRow.FromAudit(audit);
            // Unmarked time is cut at resolution boundaries so that most pieces match one stored
            // row exactly.
            var ranges = SplitByInterval(GetUnmarkedRanges(markers), TimeMath.ToTimeSpan(resolution));
            if (ranges.Count > 0)
            {
                // Pieces are grouped by the audit slot that ends at RoundUp(piece end); currentEnd
                // marks the slot being filled.
                var currentEnd = TimeMath.RoundUp(ranges[0].To, auditInterval);
                var accumulator = new LevelAccumulator(mids);
                foreach (var range in ranges)
                {
                    var from = range.From;
                    var to = range.To;
                    var rangeAuditEnd = TimeMath.RoundUp(to, auditInterval);
                    if (rangeAuditEnd == currentEnd)
                    {
                        // A piece that is exactly one resolution step long and has a stored row
                        // keyed at its end uses that row directly. Any other piece, such as a
                        // partial one next to a marker, is averaged through GetLevels.
                        if (rows.ContainsKey(to) && (to - from) == TimeMath.ToTimeSpan(resolution))
                        {
                            accumulator.Add(rows[to], TimeMath.ToWeight(to - from));
                        }
                        else
                        {
                            accumulator.Add(GetLevels(from, to), TimeMath.ToWeight(to - from));
                        }
                        continue;
                    }
                    // The slot changed, so the finished slot is emitted, starting one audit
                    // interval before its end, with the accumulated duration and averages. The
                    // accumulator is then cleared and seeded with the current piece.
                    var auditStart = currentEnd - auditInterval;
                    var duration = accumulator.GetDuration();
                    var averages = accumulator.GetFloatAverages();
                    auditRows.Add(new MarkerRow(auditStart, auditInterval, duration, averages) { Type = markerType });
                    currentEnd = rangeAuditEnd;
                    accumulator.Clear();
                    if (rows.ContainsKey(to) && (to - from) == TimeMath.ToTimeSpan(resolution))
                    {
                        accumulator.Add(rows[to], TimeMath.ToWeight(to - from));
                    }
                    else
                    {
                        accumulator.Add(GetLevels(from, to), TimeMath.ToWeight(to - from));
                    }
                }
                // The last open slot is emitted after the loop, because it is only closed by a
                // later piece, and there is none.
                var lastStart = currentEnd - auditInterval;
                var lastDuration = accumulator.GetDuration();
                var lastAverages = accumulator.GetFloatAverages();
                auditRows.Add(new MarkerRow(lastStart, auditInterval, lastDuration, lastAverages) { Type = markerType });
            }
            var result = new Dictionary<DateTime, MarkerRow>();
            // Walks every slot from the one containing start up to the one ending at or after end.
            // Audit rows are taken in order when their StartDate matches the slot, so they must be
            // ascending and on the same grid.
            var first = TimeMath.RoundUp(start, auditInterval) - auditInterval;
            var last = TimeMath.RoundUp(end, auditInterval);
            // One NaN per mid marks a slot with no unmarked data; the same list instance is shared
            // by every empty slot.
            var emptyValues = mids.Select(x => (float?)float.NaN).ToList();
            var rowIndex = 0;
            for (var time = first; time < last; time += auditInterval)
            {
                if (rowIndex < auditRows.Count && time == auditRows[rowIndex].StartDate)
                {
                    result[auditRows[rowIndex].StartDate] = auditRows[rowIndex];
                    rowIndex++;
                }
                else
                {
                    result[time] = new MarkerRow(time, auditInterval, TimeSpan.Zero, emptyValues) { Type = markerType };
                }
            }
            return result;
        }

        /// <summary>
        /// Cuts each range at multiples of step. The first cut is computed from from plus one raw
        /// interval, so the first piece always covers at least one raw interval. A range ending at
        /// or before that first cut is kept whole.
        /// </summary>
        private IList<Range> SplitByInterval(IEnumerable<Range> ranges, TimeSpan step)
        {
            var result = new List<Range>();
            foreach (var range in ranges)
            {
                var from = range.From;
                var to = range.To;
                var boundary = TimeMath.RoundUp(from + interval, step);
                if (to <= boundary)
                {
                    result.Add(range);
                    continue;
                }
                var current = from;
                for (var next = boundary; next < to; next = next.Add(step))
                {
                    result.Add(new Range(current, next));
                    current = next;
                }
                result.Add(new Range(current, to));
            }
            return result;
        }

        /// <summary>
        /// Like GetAuditMarkers, but builds one level distribution per audit slot from the unmarked
        /// time, with pieces cut at audit boundaries, then pads the list to cover every slot.
        /// Returns null for Audit.None or on cancellation.
        /// </summary>
        internal List<StatisticalDistribution> GetAuditDistributions(MidRow mid, IList<MarkerRow> markers, Audit audit, double progressStart, double progressSpan, int rangeMin, int rangeMax, IProgress<int> progress, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return null;
            }
            if (audit == Audit.None)
            {
                return null;
            }
            var totalSteps = (end - start).Ticks / interval.Ticks;
            var percent = 0;
            var auditInterval = new TimeSpan((long)audit);
            var distributions = new List<StatisticalDistribution>();
            var markerType = MarkerTypeRow.FromAudit(audit);
            var ranges = SplitByInterval(GetUnmarkedRanges(markers), auditInterval);
            if (ranges.Count > 0)
            {
                var currentEnd = TimeMath.RoundUp(ranges[0].To, auditInterval);
                var distribution = new StatisticalDistribution(mid, interval, markerType, currentEnd - auditInterval);
                var query = database.BuildLevelQuery(mid, rangeMin, rangeMax);
                foreach (var range in ranges)
                {
                    if (token.IsCancellationRequested)
                    {
                        return null;
                    }
                    var from = range.From;
                    var to = range.To;
                    var rangeAuditEnd = TimeMath.RoundUp(to, auditInterval);
                    // Pieces in the same slot add to the current distribution; a new slot closes
                    // it and starts a new one whose start is the slot beginning.
                    if (rangeAuditEnd == currentEnd)
                    {
                        distribution.Add(database.ReadDistribution(query, from, to));
                    }
                    else
                    {
                        distributions.Add(distribution);
                        currentEnd = rangeAuditEnd;
                        distribution = new StatisticalDistribution(mid, interval, markerType, currentEnd - auditInterval);
                        distribution.Add(database.ReadDistribution(query, from, to));
                    }
                    var done = (to - start).Ticks / interval.Ticks;
                    if ((done * 100.0) / totalSteps > percent + 1)
                    {
                        percent = (int)((done * 100L) / totalSteps);
                        progress.Report((int)((progressSpan * percent / 100.0) + progressStart));
                    }
                }
                // The last distribution is added here, because only a later slot would have closed
                // it.
                distributions.Add(distribution);
            }
            progress.Report((int)(progressStart + progressSpan));
            return FillAuditDistributions(distributions, mid, auditInterval, markerType);
        }

        /// <summary>
        /// Returns one distribution per audit slot from the slot containing start to the one ending
        /// at or after end. Existing distributions are used in order when their StartDate matches
        /// the slot; any other slot gets an empty one. The input must be ascending by StartDate on
        /// the same grid.
        /// </summary>
        internal List<StatisticalDistribution> FillAuditDistributions(List<StatisticalDistribution> distributions, MidRow mid, TimeSpan auditInterval, MarkerTypeRow markerType)
        {
            var result = new List<StatisticalDistribution>();
            var first = TimeMath.RoundUp(start, auditInterval) - auditInterval;
            var last = TimeMath.RoundUp(end, auditInterval);
            var index = 0;
            for (var time = first; time < last; time += auditInterval)
            {
                if (index < distributions.Count)
                {
                    var startDate = distributions[index].StartDate;
                    if (startDate.HasValue && time == startDate.GetValueOrDefault())
                    {
                        result.Add(distributions[index]);
                        index++;
                        continue;
                    }
                }
                result.Add(new StatisticalDistribution(mid, interval, markerType, time));
            }
            return result;
        }

        /// <summary>
        /// Builds one distribution per marker, typed from its notes, over the marker's span minus
        /// the exclusion markers, cut at midnight. Returns null when there are no markers or on
        /// cancellation.
        /// </summary>
        internal List<StatisticalDistribution> GetNoteDistributions(MidRow mid, IList<MarkerRow> exclusions, IList<MarkerRow> markers, double progressStart, double progressSpan, int rangeMin, int rangeMax, IProgress<int> progress, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return null;
            }
            if (!markers.Any())
            {
                return null;
            }
            var totalSteps = (end - start).Ticks / interval.Ticks;
            var percent = 0;
            var distributions = new List<StatisticalDistribution>();
            var query = database.BuildLevelQuery(mid, rangeMin, rangeMax);
            foreach (var marker in markers)
            {
                if (token.IsCancellationRequested)
                {
                    return null;
                }
                // Each marker gets its own type derived from its notes, so markers with equal
                // notes still produce separate distributions.
                var markerType = MarkerTypeRow.FromNotes(marker.Notes);
                var distribution = new StatisticalDistribution(mid, interval, markerType, marker.StartDate);
                foreach (var range in SplitByDay(GetUnexcludedRanges(exclusions, marker.StartDate, marker.EndDate)))
                {
                    if (token.IsCancellationRequested)
                    {
                        return null;
                    }
                    distribution.Add(database.ReadDistribution(query, range.From, range.To));
                    var done = (range.To - start).Ticks / interval.Ticks;
                    if ((done * 100.0) / totalSteps > percent + 1)
                    {
                        percent = (int)((done * 100L) / totalSteps);
                        progress.Report((int)((progressSpan * percent / 100.0) + progressStart));
                    }
                }
                distributions.Add(distribution);
            }
            progress.Report((int)(progressStart + progressSpan));
            return distributions;
        }

        /// <summary>
        /// Splits unmarked time into day, evening and night pieces, and records the LAeq average of
        /// each piece with its duration and assigned day. Returns null when no mid is named LAeq or
        /// on cancellation. Pieces without an LAeq value are left out.
        /// </summary>
        internal DenResult GetDen(IList<MarkerRow> markers, PeriodSettings settings, bool dayStartsAtDay, CancellationToken token)
        {
            var laeqIndex = mids.FindIndex(x => x.Name == "LAeq");
            if (laeqIndex == -1)
            {
                return null;
            }
            var parts = SplitByPeriods(GetUnmarkedRanges(markers), settings, dayStartsAtDay);
            var result = new DenResult(mids[laeqIndex], settings, dayStartsAtDay);
            foreach (var part in parts)
            {
                if (token.IsCancellationRequested)
                {
                    return null;
                }
                var period = part.Item1;
                var day = part.Item2;
                var from = part.Item3;
                var to = part.Item4;
                var levels = GetLevels(from, to);
                if (levels[laeqIndex].HasValue)
                {
                    result.Add(new DenItem(period, day, to.Subtract(from), null, levels[laeqIndex].Value, null));
                }
            }
            if (token.IsCancellationRequested)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Walks each range and cuts it into period pieces by time of day, returning the period,
        /// the day the piece counts for, and its start and end. Example with DayStart 07:00,
        /// EveningStart 19:00, NightStart 23:00, DayWeight 12 h and EveningWeight 4 h: 18:00 to
        /// 08:00 the next day gives Day 18–19, Evening 19–23, ChangeDayPeriod 23–00,
        /// ChangeDayPeriod 00–07 and Day 07–08.
        /// </summary>
        internal static IList<Tuple<Period, DateTime, DateTime, DateTime>> SplitByPeriods(IList<Range> ranges, PeriodSettings settings, bool dayStartsAtDay)
        {
            var result = new List<Tuple<Period, DateTime, DateTime, DateTime>>();
            foreach (var range in ranges)
            {
                var from = range.From;
                var to = range.To;
                while (from < to)
                {
                    DateTime next;
                    Period period;
                    var day = from.Date;
                    // Time before DayStart belongs to the change-of-day period. Unless
                    // dayStartsAtDay is set, it counts for the previous date, so 00:00–07:00 joins
                    // the 23:00–00:00 piece of the day before.
                    if (from.TimeOfDay < settings.DayStart)
                    {
                        next = day.Add(settings.DayStart);
                        period = settings.ChangeDayPeriod;
                        if (!dayStartsAtDay)
                        {
                            day = day.AddDays(-1.0);
                        }
                    }
                    else if (from.TimeOfDay < settings.EveningStart)
                    {
                        // The Day piece ends at DayStart plus DayWeight, not at EveningStart; the
                        // two settings define the same boundary only when they agree.
                        next = day.Add(settings.DayStart).Add(settings.DayWeight);
                        period = Period.Day;
                    }
                    else if (from.TimeOfDay < settings.NightStart)
                    {
                        next = day.Add(settings.EveningStart).Add(settings.EveningWeight);
                        period = Period.Evening;
                    }
                    else
                    {
                        // From NightStart the piece runs to the next midnight, and the loop then
                        // continues in the before-DayStart case.
                        next = day.AddDays(1.0);
                        period = settings.ChangeDayPeriod;
                    }
                    // Every piece is clipped to the range end, so a range ending inside a period
                    // yields a shorter final piece.
                    if (next > to)
                    {
                        next = to;
                    }
                    result.Add(new Tuple<Period, DateTime, DateTime, DateTime>(period, day, from, next));
                    from = next;
                }
            }
            return result;
        }

        /// <summary>
        /// Scans one mid's rows through the project span and returns event ranges in which the
        /// level rises to startLevel for at least minDuration seconds, ending once it stays below
        /// endLevel for endDuration seconds. Ranges are padded by preTime and postTime seconds and
        /// overlapping ones are merged. Returns null on cancellation.
        /// </summary>
        internal List<RangeWithTones> FindEvents(MidRow mid, float startLevel, double minDuration, float endLevel, double endDuration, double preTime, double postTime, int rangeMin, int rangeMax, IProgress<ProgressWithCounter> progress, CancellationToken token, MidsList allMids = null, IList<MarkerRow> markers = null, Audit audit = Audit.None, Dictionary<DateTime, MarkerRow> auditMarkers = null)
        {
            var source = mid;
            var markerIndex = 0;
            MarkerRow marker = null;
            var useAudit = audit != Audit.None && auditMarkers != null;
            LevelAccumulator accumulator = null;
            var auditInterval = TimeSpan.Zero;
            // When mid.Dt is false, the rows of the mid named by Father are read instead and the
            // compared level is derived from them below. In that case allMids must be given.
            if (!mid.Dt)
            {
                source = allMids.All.First(x => x.Name == mid.Father);
                marker = (markers != null && markerIndex < markers.Count) ? markers[markerIndex] : null;
                if (useAudit)
                {
                    auditInterval = new TimeSpan((long)audit);
                }
                else
                {
                    accumulator = new LevelAccumulator(new List<MidRow> { mid });
                }
            }
            var query = database.BuildLevelQuery(source, rangeMin, rangeMax);
            var reader = database.OpenReader(query, start, end);
            var totalSteps = (end - start).Ticks / interval.Ticks;
            var percent = 0;
            var state = 0;
            var eventStart = DateTime.MinValue;
            var eventEnd = DateTime.MaxValue;
            var events = new List<RangeWithTones>();
            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }
                var time = (DateTime)reader["DateTime"];
                var level = reader[1] is DBNull ? null : (float?)reader[1];
                if (!mid.Dt)
                {
                    if (useAudit)
                    {
                        // With audit markers, the level is the audit value for the slot containing
                        // this row, or null if no slot exists; the mid is looked up by name in the
                        // audit values.
                        var auditStart = TimeMath.RoundUp(time, auditInterval) - auditInterval;
                        var midIndex = mids.FindIndex(x => x.Name == mid.Name);
                        level = auditMarkers.ContainsKey(auditStart) ? auditMarkers[auditStart].Values[midIndex] : null;
                    }
                    else
                    {
                        // Markers are advanced past those ending before this row, which only works
                        // if they are ordered by time.
                        while (marker != null && time > marker.EndDate)
                        {
                            markerIndex++;
                            marker = (markerIndex < markers.Count) ? markers[markerIndex] : null;
                        }
                        // Only rows outside the current marker are pushed; in either case the
                        // level compared is the accumulator's current value.
                        if (marker == null || marker.StartDate >= time || time > marker.EndDate)
                        {
                            accumulator.Push(new List<double?> { level.HasValue ? (double?)level.Value : null });
                        }
                        level = accumulator.GetCurrent()[0];
                    }
                }
                // Rows with no level leave the state unchanged, so gaps neither start nor end an
                // event.
                if (level.HasValue)
                {
                    switch (state)
                    {
                        case 0:
                            if (level >= startLevel)
                            {
                                // States: 0 idle, 1 above startLevel but minDuration not yet
                                // reached, 2 inside an event, 3 below endLevel while endDuration
                                // runs. If minDuration fits in one interval, the event is
                                // confirmed at once.
                                state = minDuration <= interval.TotalSeconds ? 2 : 1;
                                // The event starts one interval before this row's time, so the
                                // first row above the threshold is counted in full. Example with a
                                // 1 s interval and minDuration 3: a first hit at 10:00:01 starts
                                // the event at 10:00:00, and a hit at 10:00:03 confirms it.
                                eventStart = time - interval;
                            }
                            break;
                        case 1:
                            if (level >= startLevel)
                            {
                                // Any row below startLevel before minDuration is reached returns
                                // to idle and drops the candidate.
                                if ((time - eventStart).TotalSeconds >= minDuration)
                                {
                                    state = 2;
                                }
                            }
                            else
                            {
                                state = 0;
                            }
                            break;
                        case 2:
                            if (level < endLevel)
                            {
                                // If endDuration fits in one interval, the first low row ends the
                                // event at the previous row's time; otherwise a quiet phase starts
                                // from that time.
                                if (endDuration <= interval.TotalSeconds)
                                {
                                    AddEventRange(events, eventStart, time - interval, preTime, postTime);
                                    state = 0;
                                }
                                else
                                {
                                    state = 3;
                                    eventEnd = time - interval;
                                }
                            }
                            break;
                        case 3:
                            if (level < endLevel)
                            {
                                // Once the level has stayed below endLevel long enough, the event
                                // is closed at the start of the quiet phase; a loud row in between
                                // returns to state 2.
                                if ((time - eventEnd).TotalSeconds >= endDuration)
                                {
                                    AddEventRange(events, eventStart, eventEnd, preTime, postTime);
                                    state = 0;
                                }
                            }
                            else
                            {
                                state = 2;
                            }
                            break;
                    }
                }
                var done = (time - start).Ticks / interval.Ticks;
                if ((done * 100.0) / totalSteps > percent + 1)
                {
                    percent = (int)((done * 100L) / totalSteps);
                    progress.Report(new ProgressWithCounter(percent, events.Count));
                }
            }
            // An event still open when the rows run out is closed: state 2 runs to the project
            // end, and state 3 ends where its quiet phase began.
            if (state >= 2)
            {
                AddEventRange(events, eventStart, (state == 2) ? end : eventEnd, preTime, postTime);
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, events.Count));
            return events;
        }

        /// <summary>
        /// Pads the range by preTime and postTime seconds and clamps it to the project span. It
        /// merges the range into the last event when the two overlap or touch, which relies on
        /// events arriving in time order.
        /// </summary>
        private void AddEventRange(List<RangeWithTones> events, DateTime from, DateTime to, double preTime, double postTime)
        {
            from = from.AddSeconds(-preTime);
            if (from < rangeStart)
            {
                from = rangeStart;
            }
            to = to.AddSeconds(postTime);
            if (to > rangeEnd)
            {
                to = rangeEnd;
            }
            if (events.Count == 0)
            {
                events.Add(new RangeWithTones(from, to));
                return;
            }
            var last = events[events.Count - 1];
            // Only the end is replaced when merging, so a later range that ends before the last
            // one shortens it.
            if (last.To >= from)
            {
                last.To = to;
                return;
            }
            events.Add(new RangeWithTones(from, to));
        }

        /// <summary>
        /// Scans raw spectrum rows and returns ranges in which at least one band has been a tone
        /// for minDuration seconds, with the bands found recorded on each range. The method and
        /// submethod decide whether the level-difference limit or the duration limit applies.
        /// Returns null on cancellation.
        /// </summary>
        internal List<RangeWithTones> FindTonalRanges(PureToneMethod method, PureToneSubMethod subMethod, List<PureToneDefinition> definitions, double minDuration, float maxDifference, IProgress<ProgressWithCounter> progress, CancellationToken token, Dictionary<int, float> corrections = null)
        {
            // For these two methods the submethod turns off one of the two tests: Duration removes
            // the difference cap, and LevelRange removes the duration requirement. Every other
            // method always runs without a cap.
            if (method == PureToneMethod.DM30October1989 || method == PureToneMethod.LeqMinusMean)
            {
                switch (subMethod)
                {
                    case PureToneSubMethod.Duration:
                        maxDifference = float.PositiveInfinity;
                        break;
                    case PureToneSubMethod.LevelRange:
                        minDuration = 0.0;
                        break;
                }
            }
            else
            {
                maxDifference = float.PositiveInfinity;
            }
            // The first RTA mid is band 0 of the duration counters; one method only accepts RTA
            // mids whose NamePrefix contains "min".
            var firstBand = mids.FindIndex(x => x.Type == MidType.RTA && (method != PureToneMethod.DM16Marzo1998 || x.NamePrefix.Contains("min")));
            var reader = database.ReadRows(start, end, Resolution.Raw);
            var totalSteps = (end - start).Ticks / interval.Ticks;
            var percent = 0;
            var state = 0;
            var toneStart = DateTime.MinValue;
            var ranges = new List<RangeWithTones>();
            var tones = new List<int>();
            var durations = new double[(mids[firstBand].Frequency == 6.3) ? 36 : 12];
            // minDuration is turned into milliseconds; zero means a single raw interval. For
            // example, 0.3 becomes 300.
            minDuration = (minDuration == 0.0) ? interval.TotalMilliseconds : (minDuration * 1000.0);
            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }
                var time = (DateTime)reader["DateTime"];
                var found = FindTones(definitions, maxDifference, method, new SpectrumRecord(reader), firstBand, corrections);
                for (var band = 0; band < durations.Length; band++)
                {
                    // Each band's counter grows by one interval while the band is found in
                    // consecutive rows and drops to 0 on the first row without it. With a 100 ms
                    // interval, three rows in a row give 300 ms.
                    durations[band] = found.Contains(band + firstBand) ? (durations[band] + interval.TotalMilliseconds) : 0.0;
                }
                // Bands whose counter has reached minDuration, returned as mid indices (counter
                // position plus firstBand).
                var lasting = durations.Select((x, band) => new { Band = band, Duration = x }).Where(p => p.Duration >= minDuration).Select(p => p.Band + firstBand).ToList();
                switch (state)
                {
                    case 0:
                        if (lasting.Any())
                        {
                            state = 1;
                            // The range start is moved back by minDuration, so it covers the rows
                            // that built up the counter and not only the row that reached it.
                            toneStart = time.AddMilliseconds(-minDuration);
                            foreach (var tone in lasting)
                            {
                                if (!tones.Contains(tone))
                                {
                                    tones.Add(tone);
                                }
                            }
                        }
                        break;
                    case 1:
                        if (lasting.Any())
                        {
                            foreach (var tone in lasting)
                            {
                                if (!tones.Contains(tone))
                                {
                                    tones.Add(tone);
                                }
                            }
                        }
                        else
                        {
                            state = 0;
                            // The range ends one interval before the first row with no lasting
                            // band. The tones list is replaced rather than cleared, because
                            // AddToneRange may have stored it in a range.
                            AddToneRange(ranges, toneStart, time - interval, tones);
                            tones = new List<int>();
                        }
                        break;
                }
                var done = (time - start).Ticks / interval.Ticks;
                if ((done * 100.0) / totalSteps > percent + 1)
                {
                    percent = (int)((done * 100L) / totalSteps);
                    progress.Report(new ProgressWithCounter(percent, ranges.Count));
                }
            }
            // A tone still open at the last row runs to the project end.
            if (state == 1)
            {
                AddToneRange(ranges, toneStart, end, tones);
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, ranges.Count));
            return ranges;
        }

        /// <summary>
        /// Appends the range, or merges it into the last one when they overlap or touch, extending
        /// its end and adding any new tone bands. The list stored by a new range is the caller's
        /// own tones list.
        /// </summary>
        private void AddToneRange(List<RangeWithTones> ranges, DateTime from, DateTime to, List<int> tones)
        {
            if (ranges.Count == 0)
            {
                ranges.Add(new RangeWithTones(from, to, tones));
                return;
            }
            var last = ranges[ranges.Count - 1];
            if (last.To >= from)
            {
                last.To = to;
                foreach (var tone in tones)
                {
                    if (!last.Tones.Contains(tone))
                    {
                        last.Tones.Add(tone);
                    }
                }
                return;
            }
            ranges.Add(new RangeWithTones(from, to, tones));
        }

        /// <summary>
        /// Returns the band indices in the definitions whose prominence over their neighbours is
        /// above the definition's Difference and at most maxDifference. Under the loudness method,
        /// a band also needs the highest loudness among all defined bands. When corrections are
        /// given, they must hold every band read, including the neighbours used by GetProminence.
        /// </summary>
        internal static List<int> FindTones(List<PureToneDefinition> definitions, float maxDifference, PureToneMethod method, SpectrumRecord record, int firstBand, Dictionary<int, float> corrections = null)
        {
            double maxLoudness = double.MinValue;
            // For the loudness method, a first pass finds the highest loudness over every defined
            // band, so the second pass can keep only bands that reach it.
            if (method == PureToneMethod.DM16Marzo1998)
            {
                foreach (var definition in definitions)
                {
                    for (var band = definition.FirstBand; band <= definition.LastBand; band++)
                    {
                        var loudness = Const.GetLoudnessLevel(record[band] + ((corrections == null) ? 0f : corrections[band]), band - firstBand - 5);
                        if (loudness <= maxLoudness)
                        {
                            continue;
                        }
                        maxLoudness = loudness;
                    }
                }
            }
            var tones = new List<int>();
            foreach (var definition in definitions)
            {
                for (var band = definition.FirstBand; band <= definition.LastBand; band++)
                {
                    var level = record[band] + ((corrections == null) ? 0f : corrections[band]);
                    var prominence = GetProminence(record, band, method, corrections);
                    // Written with negated comparisons, so a NaN prominence fails both tests and
                    // the band is skipped.
                    if (!(definition.Difference < prominence) || !(prominence <= maxDifference))
                    {
                        continue;
                    }
                    if (method == PureToneMethod.DM16Marzo1998)
                    {
                        // Only bands at the maximum loudness pass; several bands are kept only if
                        // they tie exactly.
                        if (Const.GetLoudnessLevel(level, band - firstBand - 5) < maxLoudness)
                        {
                            continue;
                        }
                        tones.Add(band);
                    }
                    else
                    {
                        tones.Add(band);
                    }
                }
            }
            return tones;
        }

        /// <summary>
        /// Prominence is the band's corrected level minus a reference built from its corrected
        /// neighbours. Example: a level of 60 with neighbours 50 and 54 gives 8 under LeqMinusMean
        /// (reference 52) and 6 under the default rule (reference 54).
        /// </summary>
        private static float GetProminence(SpectrumRecord record, int band, PureToneMethod method, Dictionary<int, float> corrections)
        {
            var level = record[band] + ((corrections == null) ? 0f : corrections[band]);
            var lower = record[band - 1] + ((corrections == null) ? 0f : corrections[band - 1]);
            var upper = record[band + 1] + ((corrections == null) ? 0f : corrections[band + 1]);
            float reference;
            switch (method)
            {
                case PureToneMethod.LeqMinusMean:
                    // The reference is the plain arithmetic mean of the two neighbouring levels in
                    // dB.
                    reference = (lower + upper) / 2f;
                    break;
                case PureToneMethod.ArrêtéDu23_01_97:
                    {
                        var lower2 = record[band - 2] + ((corrections == null) ? 0f : corrections[band - 2]);
                        var upper2 = record[band + 2] + ((corrections == null) ? 0f : corrections[band + 2]);
                        // Each side is the energy mean of the two bands on that side. For example,
                        // 50 and 60 give 10·log10((10^5 + 10^6)/2) ≈ 57.4, and the louder side is
                        // the reference. This case reads bands two away, so band must be at least
                        // two positions from either end.
                        lower = (float)(10.0 * Math.Log10((Math.Pow(10.0, lower / 10.0) + Math.Pow(10.0, lower2 / 10.0)) / 2.0));
                        upper = (float)(10.0 * Math.Log10((Math.Pow(10.0, upper / 10.0) + Math.Pow(10.0, upper2 / 10.0)) / 2.0));
                        reference = Math.Max(lower, upper);
                        break;
                    }
                default:
                    // Every other method uses the louder of the two direct neighbours.
                    reference = Math.Max(lower, upper);
                    break;
            }
            return level - reference;
        }

        /// <summary>
        /// Scans raw rows for ranges in which the impulse maximum is at least 6 above the slow
        /// maximum while the fast maximum drops by 10 or more within a short window of later rows.
        /// Returns null if LAImax, LASmax or LAFmax is missing, if the raw interval is longer than
        /// Const.ImpulseInterval, or on cancellation.
        /// </summary>
        internal List<RangeWithTones> FindImpulses(IProgress<ProgressWithCounter> progress, CancellationToken token)
        {
            var impulseColumn = mids.FindIndex(x => x.Name == "LAImax");
            if (impulseColumn == -1)
            {
                return null;
            }
            // Mid indices are shifted by one to match the reader's columns, where mid i is read at
            // column i+1.
            impulseColumn++;
            var slowColumn = mids.FindIndex(x => x.Name == "LASmax");
            if (slowColumn == -1)
            {
                return null;
            }
            slowColumn++;
            var fastColumn = mids.FindIndex(x => x.Name == "LAFmax");
            if (fastColumn == -1)
            {
                return null;
            }
            fastColumn++;
            if (interval > Const.ImpulseInterval)
            {
                return null;
            }
            var reader = database.ReadRows(start, end, Resolution.Raw);
            var totalSteps = (end - start).Ticks / interval.Ticks;
            var percent = 0;
            var state = 0;
            var impulseStart = DateTime.MinValue;
            var ranges = new List<RangeWithTones>();
            // The window length depends only on whether the raw interval equals
            // Const.ImpulseInterval.
            var windowSize = (interval == Const.ImpulseInterval) ? 2 : 10;
            var window = new List<Tuple<DateTime, float?, float?, float?>>();
            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }
                var time = (DateTime)reader["DateTime"];
                var impulse = reader[impulseColumn] is DBNull ? null : (float?)reader[impulseColumn];
                var slow = reader[slowColumn] is DBNull ? null : (float?)reader[slowColumn];
                var fast = reader[fastColumn] is DBNull ? null : (float?)reader[fastColumn];
                window.Add(new Tuple<DateTime, float?, float?, float?>(time, impulse, slow, fast));
                // Rows are judged with a delay: the oldest row in the full window is tested
                // against the rows after it. The last rows still in the window when reading ends
                // are never judged.
                if (window.Count >= windowSize)
                {
                    time = window[0].Item1;
                    impulse = window[0].Item2;
                    slow = window[0].Item3;
                    fast = window[0].Item4;
                    if (impulse.HasValue && slow.HasValue && fast.HasValue)
                    {
                        var difference = impulse - slow;
                        switch (state)
                        {
                            case 0:
                                // An impulse starts when the oldest row exceeds slow by at least 6
                                // and some row in the window has a fast value at least 10 lower.
                                // The oldest row itself never qualifies, because its own drop is
                                // 0.
                                if ((difference >= 6f) && window.Where(w => w.Item4.HasValue).Any(w => (fast - w.Item4) >= 10f))
                                {
                                    state = 1;
                                    impulseStart = time - interval;
                                }
                                break;
                            case 1:
                                // The impulse ends at the first judged row that fails either test;
                                // its range ends one interval before that row. Rows missing any of
                                // the three values leave the state unchanged.
                                if ((difference < 6f) || window.Where(w => w.Item4.HasValue).All(w => (fast - w.Item4) < 10f))
                                {
                                    ranges.Add(new RangeWithTones(impulseStart, time - interval));
                                    state = 0;
                                }
                                break;
                        }
                    }
                    // The oldest row leaves the window and progress uses its time, so reports only
                    // begin once the window has filled.
                    window.RemoveAt(0);
                    var done = (time - start).Ticks / interval.Ticks;
                    if ((done * 100.0) / totalSteps > percent + 1)
                    {
                        percent = (int)((done * 100L) / totalSteps);
                        progress.Report(new ProgressWithCounter(percent, ranges.Count));
                    }
                }
            }
            // An impulse still open at the end runs to the project end; unlike events and tones,
            // impulse ranges are never merged.
            if (state == 1)
            {
                ranges.Add(new RangeWithTones(impulseStart, end));
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, ranges.Count));
            return ranges;
        }

        /// <summary>
        /// Returns the union of all rating period windows that fall in the project span, clipped to
        /// it, as merged ranges in time order.
        /// </summary>
        internal List<RangeWithTones> GetRatingRanges(List<RatingPeriod> periods, CancellationToken token)
        {
            if (periods.Count == 0)
            {
                return new List<RangeWithTones>();
            }
            var longest = periods.Max(x => x.Duration);
            var byDay = GroupByDay(periods);
            var ranges = new List<RangeWithTones>();
            // Days start from the date `longest` before rangeStart, so a long period that begins
            // before the project span but reaches into it is still found.
            for (var day = rangeStart.Add(-longest).Date; day < rangeEnd; day = day.AddDays(1.0))
            {
                foreach (var period in byDay[day.DayOfWeek])
                {
                    if (token.IsCancellationRequested)
                    {
                        return null;
                    }
                    var from = day.Date.Add(period.FromTime);
                    var to = from + period.Duration;
                    if (rangeStart >= to || rangeEnd <= from)
                    {
                        continue;
                    }
                    from = (rangeStart > from) ? rangeStart : from;
                    to = (rangeEnd < to) ? rangeEnd : to;
                    // Walks back over existing ranges that overlap or touch the new window and
                    // folds them into it, keeping the absorbed range's start and the later end.
                    for (var index = ranges.Count - 1; index >= 0; index--)
                    {
                        if (ranges[index].To < from)
                        {
                            break;
                        }
                        from = ranges[index].From;
                        to = (ranges[index].To > to) ? ranges[index].To : to;
                        ranges.RemoveAt(index);
                    }
                    ranges.Add(new RangeWithTones(from, to));
                }
            }
            return ranges;
        }

        /// <summary>
        /// Rates each occurrence of every period over the project span, and returns one result per
        /// occurrence, or one per subperiod slot. With no periods, one period named Project covers
        /// the whole span. Returns null when no mid is named LAeq or on cancellation.
        /// </summary>
        public List<RatingResult> GetRatings(List<RatingPenalty> ratingPenalties, ImpulsePenalty impulsePenalty, MarkersFeature feature, List<RatingPeriod> periods, IList<MarkerRow> markers, IList<MarkerTypeRow> markerTypes, CancellationToken token)
        {
            var laeqIndex = mids.FindIndex(x => x.Name == "LAeq");
            if (laeqIndex == -1)
            {
                return null;
            }
            TimeSpan longest;
            var lastDay = rangeEnd;
            // The single Project period starts at rangeStart's time of day and lasts the whole
            // span, and lastDay stops the loop after that first date, so it is rated once.
            if (periods.Count == 0)
            {
                var from = rangeStart;
                var to = rangeEnd;
                periods = new List<RatingPeriod> { new RatingPeriod("Project", from.DayOfWeek, from.DayOfWeek, from.TimeOfDay, to - from, Audit.None) };
                longest = TimeSpan.Zero;
                lastDay = from.Date.AddDays(1.0);
            }
            else
            {
                longest = periods.Max(x => x.Duration);
            }
            var byDay = GroupByDay(periods);
            var penalties = SumPenalties(ratingPenalties);
            var results = new List<RatingResult>();
            // Starting `longest` before rangeStart catches occurrences that began the day before;
            // RatePeriod drops those that miss the span.
            for (var day = rangeStart.Add(-longest).Date; day < lastDay; day = day.AddDays(1.0))
            {
                foreach (var period in byDay[day.DayOfWeek])
                {
                    if (token.IsCancellationRequested)
                    {
                        return null;
                    }
                    results.AddRange(RatePeriod(penalties, impulsePenalty, feature, period, day, markers, markerTypes, laeqIndex));
                }
            }
            return results;
        }

        /// <summary>
        /// Lists, for each weekday, every period active on it, ordered by FromTime.
        /// </summary>
        private static Dictionary<DayOfWeek, List<RatingPeriod>> GroupByDay(IEnumerable<RatingPeriod> periods)
        {
            var byDay = new Dictionary<DayOfWeek, List<RatingPeriod>>();
            for (var day = 0; day < 7; day++)
            {
                byDay[(DayOfWeek)day] = new List<RatingPeriod>();
            }
            foreach (var period in periods)
            {
                // A period is added to every day from FromDay to ToDay, wrapping past the end of
                // the week. For example, Friday to Monday gives Fri, Sat, Sun and Mon, while equal
                // days give just that day.
                for (var offset = 0; offset < 7; offset++)
                {
                    var day = (DayOfWeek)(((int)period.FromDay + offset) % 7);
                    byDay[day].Add(period);
                    if (day == period.ToDay)
                    {
                        break;
                    }
                }
            }
            for (var day = 0; day < 7; day++)
            {
                byDay[(DayOfWeek)day] = byDay[(DayOfWeek)day].OrderBy(x => x.FromTime).ToList();
            }
            return byDay;
        }

        /// <summary>
        /// Adds up nonzero penalties per marker type. A type keeps its entry even when its
        /// penalties cancel to zero.
        /// </summary>
        private static Dictionary<int, double> SumPenalties(IEnumerable<RatingPenalty> ratingPenalties)
        {
            var penalties = new Dictionary<int, double>();
            foreach (var penalty in ratingPenalties.Where(p => p.Penalty != 0))
            {
                if (penalties.ContainsKey(penalty.MarkerType))
                {
                    penalties[penalty.MarkerType] += penalty.Penalty;
                }
                else
                {
                    penalties[penalty.MarkerType] = penalty.Penalty;
                }
            }
            return penalties;
        }

        /// <summary>
        /// Rates one occurrence of a period on the given day, clipped to the project span. Only
        /// unexcluded time counts. It returns the plain averages, the penalized averages and the
        /// marker feature values, as one result or, with a subperiod, one result per slot padded by
        /// FillSubperiods.
        /// </summary>
        private IEnumerable<RatingResult> RatePeriod(Dictionary<int, double> penalties, ImpulsePenalty impulsePenalty, MarkersFeature feature, RatingPeriod period, DateTime day, IList<MarkerRow> markers, IList<MarkerTypeRow> markerTypes, int laeqIndex)
        {
            // Makes a fresh feature calculation per marker type, so each result or slot collects
            // its own feature values.
            Func<MarkerTypeRow, MarkersFeatureCalculation> createFeature = markerType => new MarkersFeatureCalculation(feature, markerType, markers, new LevelAccumulator(mids), this);
            var from = day.Date.Add(period.FromTime);
            var to = from + period.Duration;
            if (rangeStart >= to || rangeEnd <= from)
            {
                return new List<RatingResult>();
            }
            from = (rangeStart > from) ? rangeStart : from;
            to = (rangeEnd < to) ? rangeEnd : to;
            // Without subperiods, one result covers every unexcluded range of the occurrence.
            if (period.Subperiod == Audit.None)
            {
                var levels = new LevelAccumulator(mids);
                var penalized = new LevelAccumulator(mids);
                var features = markerTypes.Select(createFeature).ToList();
                foreach (var range in GetUnexcludedRanges(markers, from, to))
                {
                    levels.Add(GetLevels(range.From, range.To), TimeMath.ToWeight(range.To - range.From));
                    penalized.Add(GetPenalizedLevels(penalties, range.From, range.To, markers), TimeMath.ToWeight(range.To - range.From));
                    foreach (var calculation in features)
                    {
                        calculation.Add(range.From, range.To);
                    }
                }
                return new List<RatingResult> { CreateResult(period, from, levels, penalized, laeqIndex, impulsePenalty, features) };
            }
            var subperiod = new TimeSpan((long)period.Subperiod);
            var results = new List<RatingResult>();
            // Unexcluded time is cut at subperiod boundaries, and pieces are grouped by the slot
            // ending at RoundUp of their end, as in GetAuditMarkers.
            var ranges = SplitByInterval(GetUnexcludedRanges(markers, from, to), subperiod);
            if (ranges.Count == 0)
            {
                return FillSubperiods(results, from, to, subperiod, period, markerTypes.Select(createFeature).ToList());
            }
            var currentEnd = TimeMath.RoundUp(ranges[0].To, subperiod);
            var subLevels = new LevelAccumulator(mids);
            var subPenalized = new LevelAccumulator(mids);
            var subFeatures = markerTypes.Select(createFeature).ToList();
            foreach (var range in ranges)
            {
                var rangeFrom = range.From;
                var rangeTo = range.To;
                var rangeSubEnd = TimeMath.RoundUp(rangeTo, subperiod);
                if (rangeSubEnd == currentEnd)
                {
                    subLevels.Add(GetLevels(rangeFrom, rangeTo), TimeMath.ToWeight(rangeTo - rangeFrom));
                    subPenalized.Add(GetPenalizedLevels(penalties, rangeFrom, rangeTo, markers), TimeMath.ToWeight(rangeTo - rangeFrom));
                    foreach (var calculation in subFeatures)
                    {
                        calculation.Add(rangeFrom, rangeTo);
                    }
                    continue;
                }
                // Closes the finished slot with its start at currentEnd minus one subperiod, then
                // restarts all three collectors with the current piece.
                results.Add(CreateResult(period, currentEnd - subperiod, subLevels, subPenalized, laeqIndex, impulsePenalty, subFeatures));
                currentEnd = rangeSubEnd;
                subLevels.Clear();
                subLevels.Add(GetLevels(rangeFrom, rangeTo), TimeMath.ToWeight(rangeTo - rangeFrom));
                subPenalized.Clear();
                subPenalized.Add(GetPenalizedLevels(penalties, rangeFrom, rangeTo, markers), TimeMath.ToWeight(rangeTo - rangeFrom));
                // New feature objects are created rather than cleared, because the closed result
                // still refers to the old ones.
                subFeatures = markerTypes.Select(createFeature).ToList();
                foreach (var calculation in subFeatures)
                {
                    calculation.Add(rangeFrom, rangeTo);
                }
            }
            results.Add(CreateResult(period, currentEnd - subperiod, subLevels, subPenalized, laeqIndex, impulsePenalty, subFeatures));
            // The final slot is emitted after the loop, then the results are padded to every slot;
            // empty slots share one new set of feature calculations.
            return FillSubperiods(results, from, to, subperiod, period, markerTypes.Select(createFeature).ToList());
        }

        /// <summary>
        /// Returns one result per subperiod slot across [from, to]. Results are used in order when
        /// their FromDateTime matches the slot, and any other slot gets a NaN result with zero
        /// duration.
        /// </summary>
        private IEnumerable<RatingResult> FillSubperiods(IList<RatingResult> results, DateTime from, DateTime to, TimeSpan subperiod, RatingPeriod period, List<MarkersFeatureCalculation> features)
        {
            var filled = new List<RatingResult>();
            // The first slot is the one containing from plus one raw interval, matching the first
            // cut SplitByInterval makes.
            var first = TimeMath.RoundUp(from + interval, subperiod) - subperiod;
            var last = TimeMath.RoundUp(to, subperiod);
            var index = 0;
            for (var time = first; time < last; time += subperiod)
            {
                if (index < results.Count && time == results[index].FromDateTime)
                {
                    filled.Add(results[index]);
                    index++;
                }
                else
                {
                    filled.Add(new RatingResult(period.Name, time, TimeSpan.Zero, period.Subperiod, double.NaN, double.NaN, double.NaN, double.NaN, features));
                }
            }
            return filled;
        }

        /// <summary>
        /// Averages levels over [from, to] with each marker's penalty added to every mid value
        /// while the marker is active. Example: over 10:00–11:00, one marker with penalty 3 from
        /// 10:20 to 10:30 gives 10:00–10:20 with offset 0, 10:20–10:30 with offset 3 and
        /// 10:30–11:00 with offset 0, weighted 20, 10 and 30 minutes. Overlapping penalties add up.
        /// </summary>
        private List<double?> GetPenalizedLevels(Dictionary<int, double> penalties, DateTime from, DateTime to, IEnumerable<MarkerRow> markers)
        {
            var current = (from < rangeStart) ? rangeStart : from;
            var last = (to > rangeEnd) ? rangeEnd : to;
            var changes = new Dictionary<DateTime, double>();
            // Only markers whose type has a summed penalty count. The break assumes markers are
            // ordered by StartDate.
            foreach (var marker in markers.Where(x => penalties.ContainsKey(x.TypeId)))
            {
                if (marker.EndDate <= current)
                {
                    continue;
                }
                if (marker.StartDate >= last)
                {
                    break;
                }
                var penalty = penalties[marker.TypeId];
                // Each marker adds its penalty at its clipped start and removes it at its clipped
                // end, with penalties at the same instant summed.
                var time = (marker.StartDate < current) ? current : marker.StartDate;
                changes[time] = changes.ContainsKey(time) ? (changes[time] + penalty) : penalty;
                time = (marker.EndDate > last) ? last : marker.EndDate;
                changes[time] = changes.ContainsKey(time) ? (changes[time] - penalty) : -penalty;
            }
            var offset = 0.0;
            var accumulator = new LevelAccumulator(mids);
            foreach (var change in changes.OrderBy(x => x.Key))
            {
                // A change exactly at the cursor only adjusts the offset, so no zero-length piece
                // is averaged.
                if (change.Key == current)
                {
                    offset += change.Value;
                    continue;
                }
                accumulator.Add(GetLevelsWithOffset(current, change.Key, offset), TimeMath.ToWeight(change.Key - current));
                offset += change.Value;
                current = change.Key;
            }
            // The stretch after the last change, or the whole span if there was none, is averaged
            // with the remaining offset.
            if (current < last)
            {
                accumulator.Add(GetLevelsWithOffset(current, last, offset), TimeMath.ToWeight(last - current));
            }
            return accumulator.GetAverages();
        }

        /// <summary>
        /// GetLevels with offset added to every non-null value; null stays null.
        /// </summary>
        private List<double?> GetLevelsWithOffset(DateTime from, DateTime to, double offset)
        {
            var levels = GetLevels(from, to);
            for (var index = 0; index < levels.Count; index++)
            {
                levels[index] = levels[index].HasValue ? levels[index].GetValueOrDefault() + offset : (double?)null;
            }
            return levels;
        }

        /// <summary>
        /// Builds a rating result: LAeq and the penalized LAeq are rounded to 0.1, their difference
        /// is the marker penalty, and an impulse penalty read from the averaged mids is added to
        /// the rating. A missing LAeq gives NaN.
        /// </summary>
        private RatingResult CreateResult(RatingPeriod period, DateTime from, LevelAccumulator levels, LevelAccumulator penalized, int laeqIndex, ImpulsePenalty impulsePenalty, List<MarkersFeatureCalculation> features)
        {
            var duration = levels.GetDuration();
            var values = levels.GetAverages();
            var laeq = values[laeqIndex].HasValue ? Math.Round(values[laeqIndex].Value, 1) : double.NaN;
            var penalizedValues = penalized.GetAverages();
            var rating = penalizedValues[laeqIndex].HasValue ? Math.Round(penalizedValues[laeqIndex].Value, 1) : double.NaN;
            // Both values are rounded first, so the difference comes out in steps of 0.1. For
            // example, 55.04 and 58.06 give 55.0, 58.1 and a penalty of 3.1.
            var markerPenalty = rating - laeq;
            var impulse = 0.0;
            if (impulsePenalty != ImpulsePenalty.None)
            {
                // The penalty's text decides the source. With no hyphen, the average of the mid
                // named ImpPen_max is used. With one hyphen, as in A-B, the average of mid A minus
                // that of mid B is used; for example, 60.0 − 57.0 adds 3.0. If a named mid is
                // missing or has no value, nothing is added.
                var parts = EnumText.GetText(impulsePenalty).Split('-');
                if (parts.Length == 1)
                {
                    var penaltyIndex = mids.FindIndex(x => x.Name == "ImpPen_max");
                    if (penaltyIndex != -1 && values[penaltyIndex].HasValue)
                    {
                        impulse = values[penaltyIndex].Value;
                        rating += impulse;
                    }
                }
                if (parts.Length == 2)
                {
                    var minuendIndex = mids.FindIndex(x => x.Name == parts[0]);
                    var subtrahendIndex = mids.FindIndex(x => x.Name == parts[1]);
                    if (minuendIndex != -1 && subtrahendIndex != -1 && values[minuendIndex].HasValue && values[subtrahendIndex].HasValue)
                    {
                        impulse = values[minuendIndex].Value - values[subtrahendIndex].Value;
                        rating += impulse;
                    }
                }
            }
            // Each feature calculation gets the LAeq of its own accumulator, or NaN.
            foreach (var calculation in features)
            {
                var featureValues = calculation.GetAccumulator().GetAverages();
                calculation.LAeq = featureValues[laeqIndex].HasValue ? featureValues[laeqIndex].Value : double.NaN;
            }
            return new RatingResult(period.Name, from, duration, period.Subperiod, laeq, markerPenalty, impulse, rating, features);
        }

        /// <summary>
        /// Remembers the levels returned during one pass and replays them in the next. Begin starts
        /// a pass, and each Get looks for a stored row with exactly the same from and to at the
        /// current position; if none is found, it computes the levels through the owner. Every
        /// result goes into pending, and Commit makes pending the stored set. Hits need requests in
        /// ascending order that match the earlier pass.
        /// </summary>
        private class LevelCache
        {
            private readonly DataAnalyzer owner;
            private readonly MeasurementDatabase database;
            /// <summary>
            /// Rows from the last committed pass, ordered as they were requested; Get reads them
            /// forward through position.
            /// </summary>
            private IList<CacheRow> stored;
            /// <summary>
            /// Rows requested in the current pass; it is null until the first Begin, so Get must
            /// not be called before Begin.
            /// </summary>
            private IList<CacheRow> pending;
            private int position;

            internal LevelCache(DataAnalyzer owner, MeasurementDatabase database)
            {
                this.owner = owner;
                this.database = database;
                // The main cache starts from the rows saved in the database; marker caches start
                // empty.
                stored = (this.database == null) ? new List<CacheRow>() : this.database.LoadCache();
            }

            internal void Begin()
            {
                pending = new List<CacheRow>();
                position = 0;
            }

            internal List<double?> Get(DateTime from, DateTime to)
            {
                // The cursor only moves forward, so a request earlier than the last one cannot
                // match a stored row until Begin resets it.
                while (position < stored.Count && stored[position].StartDate < from)
                {
                    position++;
                }
                // A hit needs the same start and end. A stored row with the same start but another
                // end is recomputed, and the cursor stays on it.
                var levels = (position < stored.Count && stored[position].StartDate == from && stored[position].EndDate == to) ? stored[position].GetValues() : owner.GetLevels(from, to);
                pending.Add(new CacheRow(from, to, levels));
                return levels;
            }

            /// <summary>
            /// Callers in this class always pass false, so committing only swaps the lists. With
            /// true on a database-backed cache, the database copy is cleared and then rewritten.
            /// </summary>
            internal void Commit(bool save = false)
            {
                stored = pending;
                if (save && database != null)
                {
                    database.ClearCache();
                    database.SaveCache(stored);
                }
            }

            /// <summary>
            /// Empties both lists and clears the database copy when there is one, so the next pass
            /// recomputes everything.
            /// </summary>
            internal void Reset()
            {
                stored = new List<CacheRow>();
                pending = new List<CacheRow>();
                position = 0;
                if (database != null)
                {
                    database.ClearCache();
                }
            }
        }
    }
}
