/*
 * Computes duration-weighted summaries, level distributions and detected time ranges over one
 * measurement window from start to end, reading raw or pre-aggregated rows through the database
 * object. Value queries clamp to minDate..maxDate and, through ChooseResolution, pick the
 * resolution needing the fewest rows: an aggregated middle plus raw head and tail, each weighted
 * by its length. Marker lists are turned into uncovered ranges by GetRangesBetween, and those
 * ranges, often split by day or by a fixed interval, feed the per-type, audit, event, DEN and
 * rating calculations. The nested ResultCache replays values for ranges requested in the same
 * order in an earlier pass between Begin and Commit. The Find methods stream raw rows through
 * small state machines, merge overlapping hits and report throttled progress.
 */
using DataExplorer.DAL;
using Kus;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace DataExplorer.ViewModels
{
    internal class ImpulseLogic
    {
        /// <summary>
        /// Every query in this class goes through this object; the global cache also gets it at
        /// construction, the marker-type caches do not.
        /// </summary>
        private readonly JqE.OqD database;
        /// <summary>
        /// Measured columns in reader order: for most row reads here, reader column index + 1 holds
        /// the value for mids[index], and column 0 is skipped.
        /// </summary>
        private readonly List<MidRow> mids;
        /// <summary>
        /// Position in a summarised result row where QueryRaw and QueryAggregated insert two values
        /// from QZxE and skip the next two reader fields.
        /// </summary>
        private readonly int fullImpulseIndex;

        /// <summary>
        /// Supplies the interval length of each Resolution and, through umW, the resolutions
        /// ChooseResolution may weigh against raw rows.
        /// </summary>
        private readonly Emb.UmG resolutionInfo;

        /// <summary>
        /// Length of one raw row; it is the step for raw alignment, for the raw weights and for
        /// every progress step count.
        /// </summary>
        private readonly TimeSpan rawInterval;

        private readonly DateTime start;

        private readonly DateTime end;

        /// <summary>
        /// One raw interval before the start, because the first stored value covers the interval before it.
        /// </summary>
        private readonly DateTime minDate;

        /// <summary>
        /// Upper clamp for every query; it equals end, unlike minDate, which lies one raw interval
        /// before start.
        /// </summary>
        private readonly DateTime maxDate;

        /// <summary>
        /// Loaded from the database through UZxQ when constructed, so its first pass can hit rows
        /// stored before.
        /// </summary>
        private readonly ResultCache globalCache;

        /// <summary>
        /// Keyed by the marker type IDs 1 through 11 only; Begin, Get or Commit with any other ID
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, ResultCache> markerTypeCaches;

        /// <summary>
        /// One day; SplitByDay cuts any range at least this long at midnights.
        /// </summary>
        private static readonly TimeSpan MaxRangeLength = new TimeSpan(1, 0, 0, 0);

        internal ImpulseLogic
            (
            JqE.OqD database,
            List<MidRow> mids,
            Emb.UmG resolutionInfo,
            DateTime start,
            DateTime end
            )
        {
            // Takes the constructor parameter because the field is not assigned yet; the cache
            // calls back into this instance only from Get, so the later field assignments are in
            // place by then.
            globalCache = new ResultCache(this, database);
            markerTypeCaches = new Dictionary<int, ResultCache>();
            for (int id = 1; id <= 11; id++)
            {
                // A null database makes these caches start empty and keeps Commit and Clear away
                // from storage.
                markerTypeCaches[id] = new ResultCache(this, null);
            }
            this.database = database;
            this.mids = mids;
            // Computed once here; QueryRaw and QueryAggregated compare each field index with it.
            fullImpulseIndex = MidRow.GetFullImpulseIndex(this.mids);
            this.resolutionInfo = resolutionInfo;
            rawInterval = this.resolutionInfo.Interval(Resolution.Raw);
            this.start = start;
            this.end = end;
            // With a 1 s raw interval and start 10:00:00, minDate is 09:59:59, so the first stored
            // row is reachable by every clamped query.
            minDate = this.start - rawInterval;
            maxDate = this.end;
        }

        /// <summary>
        /// Empties the in-memory rows of all caches; only the global cache also calls RZxB on the
        /// database, since the marker-type caches have none.
        /// </summary>
        internal void ClearCaches()
        {
            globalCache.Clear();
            for (int id = 1; id <= 11; id++)
            {
                markerTypeCaches[id].Clear();
            }
        }

        /// <summary>
        /// Every cache miss, rating, DEN and audit piece reads values through this single entry
        /// point, so changing it changes all of them.
        /// </summary>
        internal List<double?> GetValues(DateTime from, DateTime to)
        {
            return GetValuesFromDatabase(from, to);
        }

        /// <summary>
        /// Unlike GetValuesFromDatabase, which asks the database for summarised rows, this feeds
        /// each stored row into one accumulator with its own weight and returns what VFc gives from
        /// it.
        /// </summary>
        internal List<double?> GetValuesAccumulated(DateTime from, DateTime to)
        {
            // Both bounds are clamped first so ChooseResolution and the raw edges never look
            // outside minDate..maxDate.
            if (from < minDate)
            {
                from = minDate;
            }
            if (to > maxDate)
            {
                to = maxDate;
            }
            hFf.wFu accumulator = new hFf.wFu(mids);
            Resolution resolution = ChooseResolution(from, to);
            if (resolution == Resolution.Raw)
            {
                AddRawRows(from, to, accumulator);
            }
            else
            {
                TimeSpan interval = resolutionInfo.Interval(resolution);
                // Both edges are aligned to the chosen interval with lm4; the aggregated part then
                // covers aggregatedFrom..aggregatedTo and raw rows fill the gaps on either side.
                DateTime aggregatedFrom = Hm1.Xjz.lm4(from, interval);
                DateTime aggregatedTo = Hm1.Xjz.lm4(to, interval);
                // When to is not already equal to its aligned value, the aligned end is moved back
                // one interval; when to lies on a boundary it is kept as is.
                if (aggregatedTo != to)
                {
                    aggregatedTo = aggregatedTo.Add(-interval);
                }
                // The order of the three calls does not matter for the total, because every row
                // carries its own weight into the same accumulator.
                AddAggregatedRows(aggregatedFrom, aggregatedTo, resolution, accumulator);
                // Head and tail pieces may be empty; AddRawRows returns at once when its from is
                // not before its to.
                AddRawRows(from, aggregatedFrom, accumulator);
                AddRawRows(aggregatedTo, to, accumulator);
            }
            return accumulator.VFc();
        }

        /// <summary>
        /// Every aggregated row gets the same weight, lmK of the full resolution interval, since
        /// each covers one whole interval.
        /// </summary>
        private void AddAggregatedRows(DateTime from, DateTime to, Resolution resolution, hFf.wFu accumulator)
        {
            double weight = Hm1.Xjz.lmK(resolutionInfo.Interval(resolution));
            // The query starts 10 ms after from while the end bound is passed unchanged.
            IDataReader reader = database.vZxr(from.AddMilliseconds(10), to, resolution);
            while (reader.Read())
            {
                List<double?> values = new List<double?>();
                for (int index = 0; index < mids.Count; index++)
                {
                    // A DBNull becomes null so that column simply carries no value for this row.
                    values.Add(reader[index + 1] is DBNull ? null : (float?)reader[index + 1]);
                }
                accumulator.OFI(values, weight);
            }
            reader.Close();
        }

        /// <summary>
        /// Raw rows are aligned to a grid anchored at start with Hms; the first row is weighted by
        /// firstTime - from, inner rows by rawInterval and the last by to - lastTime + rawInterval.
        /// With rawInterval 1 s, from 10:00:00.4, firstTime 10:00:01, lastTime 10:00:04 and to
        /// 10:00:03.2 the weights are lmK(0.6 s), lmK(1 s) and lmK(0.2 s).
        /// </summary>
        private void AddRawRows(DateTime from, DateTime to, hFf.wFu accumulator)
        {
            // Empty or reversed pieces, such as a head already on an aggregate boundary, add
            // nothing and make no query.
            if (from >= to)
            {
                return;
            }
            DateTime firstTime = Hm1.Xjz.Hms(from.AddMilliseconds(10), rawInterval, start);
            DateTime lastTime = Hm1.Xjz.Hms(to, rawInterval, start);
            IDataReader reader = database.vZxr(firstTime, lastTime, Resolution.Raw);
            // No row in the span leaves the accumulator untouched.
            if (!reader.Read())
            {
                reader.Close();
                return;
            }
            List<double?> values = new List<double?>();
            for (int index = 0; index < mids.Count; index++)
            {
                values.Add(reader[index + 1] is DBNull ? null : (float?)reader[index + 1]);
            }
            // One row only: it is weighted by the whole piece length, because the partial first
            // and last weights would both apply to it.
            if (firstTime == lastTime)
            {
                accumulator.OFI(values, Hm1.Xjz.lmK(to - from));
                reader.Close();
                return;
            }
            double firstWeight = Hm1.Xjz.lmK(firstTime - from);
            double middleWeight = Hm1.Xjz.lmK(rawInterval);
            double lastWeight = Hm1.Xjz.lmK(to - lastTime + rawInterval);
            double weight = firstWeight;
            // Each row is added only after the next one has been read, so the row still held when
            // the reader ends gets lastWeight and the first gets firstWeight, provided there are
            // at least two.
            while (reader.Read())
            {
                accumulator.OFI(values, weight);
                values = new List<double?>();
                for (int index = 0; index < mids.Count; index++)
                {
                    values.Add(reader[index + 1] is DBNull ? null : (float?)reader[index + 1]);
                }
                weight = middleWeight;
            }
            accumulator.OFI(values, lastWeight);
            reader.Close();
        }

        /// <summary>
        /// Same clamping as GetValuesAccumulated, but always raw rows with partial-edge weights,
        /// never aggregated ones.
        /// </summary>
        internal List<double?> GetRawValuesAccumulated(DateTime from, DateTime to)
        {
            if (from < minDate)
            {
                from = minDate;
            }
            if (to > maxDate)
            {
                to = maxDate;
            }
            hFf.wFu accumulator = new hFf.wFu(mids);
            AddRawRows(from, to, accumulator);
            return accumulator.VFc();
        }

        /// <summary>
        /// Uses raw or aggregated data, whichever needs fewer rows.
        /// </summary>
        internal List<double?> GetValuesFromDatabase(DateTime from, DateTime to)
        {
            // Clamping here means callers can pass ranges reaching past the window; the returned
            // values then cover only the overlap.
            if (from < minDate)
            {
                from = minDate;
            }
            if (to > maxDate)
            {
                to = maxDate;
            }
            Resolution resolution = ChooseResolution(from, to);
            if (resolution == Resolution.Raw)
            {
                // The Select cast changes no values; it only yields a new list.
                return QueryRaw(from, to).Select((value) => (double?)value).ToList();
            }
            TimeSpan interval = resolutionInfo.Interval(resolution);
            DateTime aggregatedFrom = Hm1.Xjz.lm4(from, interval);
            DateTime aggregatedTo = Hm1.Xjz.lm4(to, interval);
            if (aggregatedTo != to)
            {
                aggregatedTo = aggregatedTo.Add(-interval);
            }
            hFf.wFu accumulator = new hFf.wFu(mids);
            // Each part's summary row is weighted by its duration: the aggregated middle by
            // aggregatedTo - aggregatedFrom, head and tail by their own lengths, so a 5-minute
            // middle counts five times as much as a 1-minute tail.
            accumulator.OFI(QueryAggregated(aggregatedFrom, aggregatedTo, resolution), Hm1.Xjz.lmK(aggregatedTo - aggregatedFrom));
            // A head or tail with from not before to comes back from QueryRaw as an empty list.
            accumulator.OFI(QueryRaw(from, aggregatedFrom), Hm1.Xjz.lmK(aggregatedFrom - from));
            accumulator.OFI(QueryRaw(aggregatedTo, to), Hm1.Xjz.lmK(to - aggregatedTo));
            return accumulator.VFc();
        }

        /// <summary>
        /// Asks DZxj for one summary row, passing the same per-row weight as the first, middle and
        /// last weights, since aggregated rows are all full intervals; no row gives an empty list.
        /// </summary>
        private List<double?> QueryAggregated(DateTime from, DateTime to, Resolution resolution)
        {
            double weight = Hm1.Xjz.lmK(resolutionInfo.Interval(resolution));
            IDataReader reader = database.DZxj(from.AddMilliseconds(10), to, weight, weight, weight, resolution);
            if (!reader.Read())
            {
                reader.Close();
                return new List<double?>();
            }
            List<double?> values = new List<double?>();
            // The output gets one entry per reader field: at fullImpulseIndex two QZxE values are
            // inserted and index += 2 skips the next two reader fields in their place.
            for (int index = 0; index < reader.FieldCount; index++)
            {
                values.Add((reader[index] is DBNull ? null : (double?)reader[index]));
                if (index == fullImpulseIndex)
                {
                    if (reader[index] is DBNull)
                    {
                        values.Add(null);
                        values.Add(null);
                    }
                    else
                    {
                        // The field is unboxed as double and narrowed to float because QZxE takes
                        // a float.
                        Tuple<float, float> impulse = database.QZxE(from.AddMilliseconds(10), to, (float)(double)reader[index], resolution);
                        values.Add(impulse.Item1);
                        values.Add(impulse.Item2);
                    }
                    index += 2;
                }
            }
            reader.Close();
            return values;
        }

        /// <summary>
        /// Computes the same three weights as AddRawRows up front and lets DZxj summarise the raw
        /// rows in one row instead of reading them one by one.
        /// </summary>
        private List<double?> QueryRaw(DateTime from, DateTime to)
        {
            if (from >= to)
            {
                return new List<double?>();
            }
            DateTime firstTime = Hm1.Xjz.Hms(from.AddMilliseconds(10), rawInterval, start);
            DateTime lastTime = Hm1.Xjz.Hms(to, rawInterval, start);
            double firstWeight = Hm1.Xjz.lmK(firstTime - from);
            double middleWeight = Hm1.Xjz.lmK(rawInterval);
            double lastWeight = Hm1.Xjz.lmK(to - lastTime + rawInterval);
            IDataReader reader = database.DZxj(firstTime, lastTime, firstWeight, middleWeight, lastWeight, Resolution.Raw);
            if (!reader.Read())
            {
                reader.Close();
                return new List<double?>();
            }
            List<double?> values = new List<double?>();
            for (int index = 0; index < reader.FieldCount; index++)
            {
                values.Add((reader[index] is DBNull ? null : (double?)reader[index]));
                if (index == fullImpulseIndex)
                {
                    if (reader[index] is DBNull)
                    {
                        values.Add(null);
                        values.Add(null);
                    }
                    else
                    {
                        // Unlike QueryAggregated, this passes the aligned firstTime and lastTime
                        // to QZxE rather than the 10 ms-shifted from.
                        Tuple<float, float> impulse = database.QZxE(firstTime, lastTime, (float)(double)reader[index], Resolution.Raw);
                        values.Add(impulse.Item1);
                        values.Add(impulse.Item2);
                    }
                    index += 2;
                }
            }
            reader.Close();
            return values;
        }

        /// <summary>
        /// Clamps like the other public readers, then always uses raw rows, skipping
        /// ChooseResolution.
        /// </summary>
        internal List<double?> GetRawValues(DateTime from, DateTime to)
        {
            if (from < minDate)
            {
                from = minDate;
            }
            if (to > maxDate)
            {
                to = maxDate;
            }
            return QueryRaw(from, to).Select((value) => (double?)value).ToList();
        }

        /// <summary>
        /// Costs are OmS counts over a span and step; raw costs from + rawInterval..to. Each
        /// non-raw resolution is weighed as raw head + aggregated middle + raw tail, and because
        /// the comparison is strict, Raw wins ties and, among resolutions, the one listed first by
        /// umW.
        /// </summary>
        private Resolution ChooseResolution(DateTime from, DateTime to)
        {
            Resolution best = Resolution.Raw;
            double bestCost = Hm1.Xjz.OmS(from.Add(rawInterval), to, rawInterval);
            foreach (Resolution resolution in resolutionInfo.umW())
            {
                if (resolution != Resolution.Raw)
                {
                    TimeSpan interval = resolutionInfo.Interval(resolution);
                    DateTime aggregatedFrom = Hm1.Xjz.lm4(from, interval);
                    DateTime aggregatedTo = Hm1.Xjz.lm4(to, interval);
                    if (aggregatedTo != to)
                    {
                        aggregatedTo = aggregatedTo.Add(-interval);
                    }
                    // A resolution is only weighed when at least one whole interval fits between
                    // the aligned edges; otherwise its middle would be empty.
                    if (aggregatedFrom.Add(interval) <= aggregatedTo)
                    {
                        double headCost = Hm1.Xjz.OmS(from.Add(rawInterval), aggregatedFrom, rawInterval);
                        double middleCost = Hm1.Xjz.OmS(aggregatedFrom.Add(interval), aggregatedTo, interval);
                        double tailCost = Hm1.Xjz.OmS(aggregatedTo.Add(rawInterval), to, rawInterval);
                        double cost = headCost + middleCost + tailCost;
                        if (cost < bestCost)
                        {
                            best = resolution;
                            bestCost = cost;
                        }
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// An excluding type is summarised over from..to in one piece; any other type is split into
        /// the ranges left free by excluding markers, each weighted by its length. With cached set,
        /// BeginMarkerTypeCache for this ID must run first, because Get appends to a list that only
        /// Begin or Clear creates.
        /// </summary>
        internal hFf.wFu CalculateForMarkerType(IList<MarkerRow> markers, DateTime from, DateTime to, MarkerTypeRow markerType, bool cached)
        {
            hFf.wFu accumulator = new hFf.wFu(mids);
            if (markerType.Exclude)
            {
                List<double?> values = cached ? GetMarkerTypeCached(markerType.ID, from, to) : GetValues(from, to);
                accumulator.OFI(values, Hm1.Xjz.lmK(to - from));
            }
            else
            {
                foreach (Range range in GetRangesBetween(markers, from, to))
                {
                    List<double?> values = cached ? GetMarkerTypeCached(markerType.ID, range.From, range.To) : GetValues(range.From, range.To);
                    accumulator.OFI(values, Hm1.Xjz.lmK(range.To - range.From));
                }
            }
            return accumulator;
        }

        /// <summary>
        /// Summarises the whole window, minDate to maxDate, through the global cache.
        /// </summary>
        internal hFf.wFu CalculateCached(IList<MarkerRow> markers)
        {
            return CalculateCachedUntil(markers, maxDate);
        }

        /// <summary>
        /// Each included range up to to comes from the global cache and is weighted by its length;
        /// BeginGlobalCache must run first for the same reason as with the marker-type caches.
        /// </summary>
        internal hFf.wFu CalculateCachedUntil(IList<MarkerRow> markers, DateTime to)
        {
            hFf.wFu accumulator = new hFf.wFu(mids);
            foreach (Range range in GetIncludedRangesUntil(markers, to))
            {
                accumulator.OFI(GetGlobalCached(range.From, range.To), Hm1.Xjz.lmK(range.To - range.From));
            }
            return accumulator;
        }

        /// <summary>
        /// Starts a pass: the read position goes back to the first stored row and a new list starts
        /// recording the requested ranges.
        /// </summary>
        internal void BeginGlobalCache()
        {
            globalCache.Begin();
        }

        /// <summary>
        /// Ranges must be requested in ascending order of their start for stored rows to be found,
        /// since the cache only moves forward within a pass.
        /// </summary>
        internal List<double?> GetGlobalCached(DateTime from, DateTime to)
        {
            return globalCache.Get(from, to);
        }

        /// <summary>
        /// Makes the ranges requested in this pass the stored rows for the next pass, without
        /// writing them to the database.
        /// </summary>
        internal void CommitGlobalCache()
        {
            globalCache.Commit(false);
        }

        /// <summary>
        /// Uses the same ranges as GetMarkerTypeRanges, so an excluding type sums its whole markers
        /// and any other type sums them minus excluding markers.
        /// </summary>
        internal hFf.wFu CalculateCachedForMarkerType(IList<MarkerRow> markers, MarkerTypeRow markerType)
        {
            hFf.wFu accumulator = new hFf.wFu(mids);
            foreach (Range range in GetMarkerTypeRanges(markers, markerType))
            {
                accumulator.OFI(GetMarkerTypeCached(markerType.ID, range.From, range.To), Hm1.Xjz.lmK(range.To - range.From));
            }
            return accumulator;
        }

        internal void BeginMarkerTypeCache(int markerTypeId)
        {
            markerTypeCaches[markerTypeId].Begin();
        }

        private List<double?> GetMarkerTypeCached(int markerTypeId, DateTime from, DateTime to)
        {
            return markerTypeCaches[markerTypeId].Get(from, to);
        }

        internal void CommitMarkerTypeCache(int markerTypeId)
        {
            markerTypeCaches[markerTypeId].Commit(false);
        }

        /// <summary>
        /// The uncovered ranges of the whole window, minDate to maxDate.
        /// </summary>
        internal IList<Range> GetIncludedRanges(IList<MarkerRow> markers)
        {
            return GetRangesBetween(markers, minDate, maxDate);
        }

        internal IList<Range> GetIncludedRangesUntil(IList<MarkerRow> markers, DateTime to)
        {
            return GetRangesBetween(markers, minDate, to);
        }

        /// <summary>
        /// The ranges between from and to that are not covered by excluding markers.
        /// </summary>
        internal IList<Range> GetRangesBetween(IList<MarkerRow> markers, DateTime from, DateTime to)
        {
            // The bounds are clamped to the window before any marker is compared.
            DateTime current = from < minDate ? minDate : from;
            DateTime last = to > maxDate ? maxDate : to;
            List<Range> ranges = new List<Range>();
            foreach (MarkerRow marker in from m in markers where m.Type.Exclude select m)
            {
                // Markers ending at or before the current point are skipped, which also drops
                // markers nested inside an earlier one.
                if (current >= marker.EndDate)
                {
                    continue;
                }
                if (marker.StartDate >= last)
                {
                    break;
                }
                // Only a gap with positive length becomes a range, so back-to-back markers leave
                // none between them.
                if (current < marker.StartDate)
                {
                    ranges.Add(new Range(current, marker.StartDate));
                }
                // An excluding marker reaching last covers the rest, so no trailing range is
                // added.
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
        /// One group of ranges per marker of this type, in marker order; for an excluding type an
        /// empty marker list is passed so each marker's whole span, clamped to the window, is kept.
        /// </summary>
        internal IList<Range> GetMarkerTypeRanges(IList<MarkerRow> markers, MarkerTypeRow markerType)
        {
            List<Range> ranges = new List<Range>();
            foreach (MarkerRow marker in from x in markers where x.Type == markerType select x)
            {
                ranges.AddRange(GetRangesBetween(markerType.Exclude ? new List<MarkerRow>() : markers, marker.StartDate, marker.EndDate));
            }
            return ranges;
        }

        /// <summary>
        /// Builds one distribution of UZxD level tables per marker type total, except the total
        /// with ID 0, and with perMarker set also one per marker. Totals with IDs 1000 and 1003 use
        /// all included ranges; 1003 first turns every marker into an excluding copy. Returns null
        /// when cancelled before finishing.
        /// </summary>
        internal List<StatisticalDistribution> GetMarkerTypeDistributions
            (
            MidRow mid,
            bool perMarker,
            IList<MarkerRow> markers,
            IList<MarkerTypeTotalRow> markerTypeTotals,
            Dictionary<int, MarkerTypeRow> markerTypes,
            double progressOffset,
            double progressRange,
            int firstSelector,
            int secondSelector,
            IProgress<int> progress,
            CancellationToken token
            )
        {
            if (token.IsCancellationRequested) return null;

            // Progress budget in raw rows for every non-zero total; a one-hour window at 1 s raw
            // with four totals gives 3600 × 3 = 10800 steps.
            var totalSteps = (long)(
                (end - start).Ticks * (markerTypeTotals.Count - 1) / rawInterval.Ticks);
            int percent = 0;

            List<StatisticalDistribution> excludedResults = new List<StatisticalDistribution>(); // This will hold "Exclude" results
            List<StatisticalDistribution> includedResults = new List<StatisticalDistribution>(); // This will hold "Include" and custom results
            int typeIndex = 0;

            // The same column, picked by vZxm from mid and the two selectors, is read for every
            // range.
            string column = database.vZxm(mid, firstSelector, secondSelector);
            foreach (MarkerTypeTotalRow typeTotal in from markerTypeTotalRow in markerTypeTotals where markerTypeTotalRow.ID != 0 select markerTypeTotalRow)
            {
                if (token.IsCancellationRequested)
                    return null;

                // The 1003 total is skipped when every marker already excludes, which also holds
                // for an empty marker list.
                if (typeTotal.ID == 1003 && markers.All((m) => m.Type.Exclude))
                {
                    continue;
                }

                // Each remaining total ID must be a key in markerTypes, or this throws
                // KeyNotFoundException.
                MarkerTypeRow markerType = markerTypes[typeTotal.ID];
                StatisticalDistribution distribution = new StatisticalDistribution(mid, rawInterval, markerType, null);

                List<StatisticalDistribution> markerDistributions = new List<StatisticalDistribution>(); // The results for each separate marker of this type

                if (typeTotal.ID == 1000 || typeTotal.ID == 1003)
                {
                    // Ranges are split into pieces no longer than one day before each UZxD query.
                    foreach (Range range in SplitByDay(GetIncludedRanges(typeTotal.ID == 1003 ? ToExcludedMarkers(markers) : markers)))
                    {
                        if (token.IsCancellationRequested) return null;

                        distribution.Add(database.UZxD(column, range.From, range.To));

                        // Elapsed steps are the finished types' full window lengths plus this
                        // range's end offset from start, all in raw rows.
                        var elapsed = typeIndex * (end - start).Ticks / rawInterval.Ticks // Steps of the finished marker types
                            + (range.To - start).Ticks / rawInterval.Ticks; // Plus steps of the current marker type
                        // A report is sent only once the share passes percent + 1, so consecutive
                        // reports are more than one percent apart. Example: percent 10 needs over
                        // 11, then percent becomes the floor, such as 11.
                        if (elapsed * 100d / totalSteps > percent + 1)
                        {
                            percent = (int)(elapsed * 100L / totalSteps);
                            // Maps 0–100 into the caller's slice: offset 50, range 50 and percent
                            // 40 give 70.
                            double value = progressRange * percent / 100d + progressOffset;
                            progress.Report((int)value);
                        }
                    }
                }
                else
                {
                    foreach (MarkerRow marker in from markerx in markers where markerx.Type == markerType select markerx)
                    {
                        // Each marker gets its own distribution dated by its start; it is filled
                        // even when perMarker is false but then not returned.
                        StatisticalDistribution markerDistribution = new StatisticalDistribution(mid, rawInterval, markerType, marker.StartDate);
                        if (perMarker)
                            markerDistributions.Add(markerDistribution);
                        // For excluding types the marker span is used whole; for other types
                        // excluding markers are cut out of it.
                        foreach (Range range in SplitByDay(GetRangesBetween((markerType.Exclude) ? new List<MarkerRow>() : markers, marker.StartDate, marker.EndDate)))
                        {
                            if (token.IsCancellationRequested) return null;

                            List<Tuple<float, int>> levels = database.UZxD(column, range.From, range.To);
                            if (perMarker)
                                markerDistribution.Add(levels);
                            distribution.Add(levels);

                            var elapsed = typeIndex * (end - start).Ticks / rawInterval.Ticks // Steps of the finished marker types
                                + (range.To - start).Ticks / rawInterval.Ticks; // Plus steps of the current marker type
                            if (elapsed * 100d / totalSteps > percent + 1)
                            {
                                percent = (int)(elapsed * 100L / totalSteps);
                                double value = progressRange * percent / 100d + progressOffset;
                                progress.Report((int)value);
                            }
                        }
                    }
                }

                // Place results in collections
                if (typeTotal.ID == 1000)
                {
                    // The 1000 total always ends up first, whatever its position in
                    // markerTypeTotals.
                    excludedResults.Insert(0, distribution);
                }
                else if (typeTotal.ID == 1003)
                {
                    includedResults.Add(distribution);
                }
                else
                {
                    if (markerType.Exclude)
                    {
                        // Exclude and their markers are stored in the beginning of the list
                        excludedResults.Add(distribution);
                        if (perMarker)
                            excludedResults.AddRange(markerDistributions);
                    }
                    else // Include and their markers are stored in the end of the list
                    {
                        includedResults.Add(distribution);
                        if (perMarker)
                            includedResults.AddRange(markerDistributions);
                    }
                }

                typeIndex++;
            }

            // Include results come after Exclude results
            excludedResults.AddRange(includedResults);

            if (token.IsCancellationRequested) return null;

            // A final report fills the whole slice, even if the throttled reports stopped short of
            // it.
            progress.Report((int)(progressOffset + progressRange));
            return excludedResults;
        }

        /// <summary>
        /// Copies keep start, end, duration and values but drop the notes and get a new
        /// MarkerTypeRow(0, empty, true, 0) as type; GetRangesBetween filters markers by
        /// Type.Exclude.
        /// </summary>
        internal IList<MarkerRow> ToExcludedMarkers(IList<MarkerRow> markers)
        {
            return markers.Select((MarkerRow m) => new MarkerRow(
                m.StartDate,
                m.EndDate,
                m.Duration,
                string.Empty /* Notes */,
                m.Values
                )
            {
                Type = new MarkerTypeRow(0, string.Empty, true, 0)
            }).ToList<MarkerRow>();
        }

        /// <summary>
        /// Ranges shorter than one day are kept whole even across midnight; longer ones are cut at
        /// each midnight. Example: day 1 10:00 to day 3 14:00 gives day 1 10:00–day 2 00:00, day
        /// 2–day 3 00:00, and day 3 00:00–14:00.
        /// </summary>
        internal static IList<Range> SplitByDay(IList<Range> ranges)
        {
            List<Range> result = new List<Range>();
            foreach (Range range in ranges)
            {
                DateTime rangeFrom = range.From;
                DateTime rangeTo = range.To;

                if (rangeTo - rangeFrom < MaxRangeLength)
                {
                    result.Add(range);
                    continue;
                }
                else
                {
                    DateTime current = rangeFrom;
                    DateTime next = rangeFrom.Date.Add(MaxRangeLength);
                    while (next < rangeTo)
                    {
                        result.Add(new Range(current, next));
                        current = next;
                        next = next.Add(MaxRangeLength);
                    }
                    result.Add(new Range(current, rangeTo));
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one marker per audit interval over the window: included ranges are cut at
        /// Imv(resolution) boundaries and grouped into slots by lm4 of each piece end, each slot
        /// giving a marker that starts one interval before its slot. Returns null for Audit.None.
        /// </summary>
        internal Dictionary<DateTime, MarkerRow> GetAuditMarkers(IList<MarkerRow> markers, Audit audit)
        {
            if (audit == Audit.None)
                return null;

            // The audit value itself is taken as a tick count for the slot length.
            TimeSpan interval = new TimeSpan((long)audit);

            Resolution resolution =
                ((audit == Audit.OneMin) || (audit == Audit.TwoMins) || (rawInterval == new TimeSpan(0, 1, 0))) ? Resolution.OneMinute : Resolution.FiveMinutes;
            // When the chosen resolution's numeric value equals the raw interval in ticks, raw
            // rows are read instead.
            IDataReader reader = database.vZxr(start, end, ((long)resolution == rawInterval.Ticks) ? Resolution.Raw : resolution);

            Dictionary<DateTime, List<double?>> stored = new Dictionary<DateTime, List<double?>>();
            while (reader.Read())
            {
                List<double?> values = new List<double?>();
                for (int index = 0; index < mids.Count; index++)
                {
                    values.Add((reader[index + 1] is DBNull) ? null : (float?)reader[index + 1]);
                }

                // Rows are keyed by their DateTime column; a repeated timestamp makes Add throw
                // ArgumentException.
                stored.Add((DateTime)reader["DateTime"], values);
            }
            reader.Close();

            List<MarkerRow> auditMarkers = new List<MarkerRow>();
            MarkerTypeRow markerType = MarkerTypeRow.NoO(audit);
            IList<Range> ranges = SplitByInterval(GetIncludedRanges(markers), Hm1.Xjz.Imv(resolution));
            if (ranges.Count > 0)
            {
                // The slot of the first piece; all pieces with the same lm4 end go into one
                // accumulator.
                DateTime current = Hm1.Xjz.lm4(ranges[0].To, interval);
                hFf.wFu accumulator = new hFf.wFu(mids);
                foreach (Range range in ranges)
                {
                    DateTime rangeFrom = range.From;
                    DateTime rangeTo = range.To;

                    DateTime slot = Hm1.Xjz.lm4(rangeTo, interval);
                    if (slot == current)
                    {
                        // A stored row is used only when a row exists at the piece end and the
                        // piece spans exactly one Imv(resolution); shorter pieces at range edges
                        // are read through GetValues instead.
                        if (stored.ContainsKey(rangeTo) && (rangeTo - rangeFrom == Hm1.Xjz.Imv(resolution)))
                            accumulator.OFI(stored[rangeTo], Hm1.Xjz.lmK(rangeTo - rangeFrom));
                        else
                            accumulator.OFI(GetValues(rangeFrom, rangeTo), Hm1.Xjz.lmK(rangeTo - rangeFrom));
                        continue;
                    }
                    else
                    { // The current slot is finished, a new slot starts
                        // QFy and iFE are read before wFq is called and the new slot's first piece
                        // is added, so the finished marker takes only its own slot's pieces.
                        DateTime startDate = current - interval;
                        TimeSpan duration = accumulator.QFy();
                        List<float?> values = accumulator.iFE();
                        auditMarkers.Add(new MarkerRow(startDate, interval, duration, values) { Type = markerType });
                        current = slot;
                        accumulator.wFq();
                        if (stored.ContainsKey(rangeTo) && (rangeTo - rangeFrom == Hm1.Xjz.Imv(resolution)))
                            accumulator.OFI(stored[rangeTo], Hm1.Xjz.lmK(rangeTo - rangeFrom));
                        else
                            accumulator.OFI(GetValues(rangeFrom, rangeTo), Hm1.Xjz.lmK(rangeTo - rangeFrom));
                    }
                }
                {// The last slot
                    // The slot still open after the loop is emitted here, because a slot is
                    // otherwise only emitted when a piece from the next slot arrives.
                    DateTime startDate = current - interval;
                    TimeSpan duration = accumulator.QFy();
                    List<float?> values = accumulator.iFE();
                    auditMarkers.Add(new MarkerRow(startDate, interval, duration, values) { Type = markerType });
                }
            }

            Dictionary<DateTime, MarkerRow> result = new Dictionary<DateTime, MarkerRow>();
            // The grid runs from one interval before the aligned start up to the aligned end, so
            // slots with no data still appear.
            DateTime first = Hm1.Xjz.lm4(start, interval) - interval; // Include holes
            DateTime last = Hm1.Xjz.lm4(end, interval);
            // This list object is shared by every filler marker created below.
            List<float?> emptyValues = mids.Select((MidRow x) => new float?(float.NaN)).ToList<float?>();
            int markerIndex = 0;

            DateTime time = first;
            while (time < last)
            {
                // Markers are matched in order, so auditMarkers must ascend by StartDate on the
                // same grid for each to be picked up.
                if ((markerIndex < auditMarkers.Count) && (time == auditMarkers[markerIndex].StartDate))
                {
                    result[auditMarkers[markerIndex].StartDate] = auditMarkers[markerIndex];
                    markerIndex++;
                }
                else
                {
                    // Slots without data get zero duration and NaN in every column.
                    result[time] = new MarkerRow(time, interval, TimeSpan.Zero, emptyValues) { Type = markerType };
                }

                time = time.Add(interval);
            }

            return result;
        }

        /// <summary>
        /// Cuts each range at multiples of interval; the first cut is lm4(rangeFrom + rawInterval,
        /// interval). Example: with interval 5 min, range 10:02–10:13 and a first cut of 10:05, the
        /// pieces are 10:02–10:05, 10:05–10:10 and 10:10–10:13.
        /// </summary>
        private IList<Range> SplitByInterval(IEnumerable<Range> ranges, TimeSpan interval)
        {
            List<Range> result = new List<Range>();
            foreach (Range range in ranges)
            {
                DateTime rangeFrom = range.From;
                DateTime rangeTo = range.To;

                DateTime firstBoundary = Hm1.Xjz.lm4(rangeFrom + rawInterval, interval);
                // A range ending at or before its first cut is kept as it is.
                if (rangeTo <= firstBoundary)
                {
                    result.Add(range);
                    continue;
                }
                else
                {
                    DateTime current = rangeFrom;
                    for (DateTime boundary = firstBoundary; boundary < rangeTo; boundary = boundary.Add(interval))
                    {
                        result.Add(new Range(current, boundary));
                        current = boundary;
                    }
                    result.Add(new Range(current, rangeTo));
                }
            }

            return result;
        }

        /// <summary>
        /// Like GetAuditMarkers but builds level distributions: pieces cut at the audit interval
        /// are grouped by lm4 of their end, each slot's distribution being dated one interval
        /// before the slot; the result is then completed by FillAuditDistributions. Returns null
        /// when cancelled or for Audit.None.
        /// </summary>
        internal List<StatisticalDistribution> GetAuditDistributions
            (
            MidRow mid,
            IList<MarkerRow> markerList,
            Audit audit,
            double progressOffset,
            double progressRange,
            int firstSelector,
            int secondSelector,
            IProgress<int> progress,
            CancellationToken token
            )
        {
            if (token.IsCancellationRequested) return null;
            if (audit == Audit.None) return null;

            // Progress counts raw rows over the window, measured by each piece end's offset from
            // start.
            var totalSteps = (
                end - start
                ).Ticks / rawInterval.Ticks;
            int percent = 0;

            TimeSpan interval = new TimeSpan((long)audit);

            List<StatisticalDistribution> distributions = new List<StatisticalDistribution>();
            MarkerTypeRow markerType = MarkerTypeRow.NoO(audit);
            IList<Range> ranges = SplitByInterval(GetIncludedRanges(markerList), interval);
            if (ranges.Count > 0)
            {
                DateTime current = Hm1.Xjz.lm4(ranges[0].To, interval);
                // The first slot's distribution is created before the loop so the first piece
                // always has somewhere to go.
                StatisticalDistribution distribution = new StatisticalDistribution(mid, rawInterval, markerType, current - interval);

                string column = database.vZxm(mid, firstSelector, secondSelector);
                foreach (Range range in ranges)
                {
                    if (token.IsCancellationRequested) return null;

                    DateTime rangeFrom = range.From;
                    DateTime rangeTo = range.To;

                    DateTime slot = Hm1.Xjz.lm4(rangeTo, interval);
                    if (slot == current)
                    {
                        distribution.Add(database.UZxD(column, rangeFrom, rangeTo));
                    }
                    else
                    { // The current slot is finished, a new slot starts
                        // A piece in a new slot closes the current distribution and starts a fresh
                        // one that begins with that piece.
                        distributions.Add(distribution);
                        current = slot;
                        distribution = new StatisticalDistribution(mid, rawInterval, markerType, current - interval);
                        distribution.Add(database.UZxD(column, rangeFrom, rangeTo));
                    }

                    var elapsed = (rangeTo - start).Ticks / rawInterval.Ticks;

                    if ((elapsed * 100d) / totalSteps > percent + 1)
                    {
                        percent = (int)((elapsed * 100L) / totalSteps);
                        double value = progressRange * percent / 100d + progressOffset;
                        progress.Report((int)value);
                    }
                }
                // The last slot
                distributions.Add(distribution);
            }

            progress.Report((int)(progressOffset + progressRange));
            // Cancellation during the loop returns null, but after the loop the filled list is
            // always returned.
            return FillAuditDistributions(distributions, mid, interval, markerType);
        }

        /// <summary>
        /// Walks the grid from one interval before the aligned start to the aligned end, taking the
        /// next distribution when its StartDate equals the grid time and an empty one otherwise, so
        /// the input must ascend on that grid.
        /// </summary>
        internal List<StatisticalDistribution> FillAuditDistributions
            (
            List<StatisticalDistribution> distributions,
            MidRow mid,
            TimeSpan interval,
            MarkerTypeRow markerType
            )
        {
            List<StatisticalDistribution> result = new List<StatisticalDistribution>();
            DateTime first = Hm1.Xjz.lm4(start, interval) - interval; // Include holes
            DateTime last = Hm1.Xjz.lm4(end, interval);

            int index = 0;
            for (DateTime time = first; time < last; time = time.Add(interval))
            {
                if ((index < distributions.Count) && (time == distributions[index].StartDate))
                {
                    result.Add(distributions[index]);
                    index++;
                }
                else
                {
                    result.Add(new StatisticalDistribution(mid, rawInterval, markerType, time));
                }
            }

            return result;
        }

        /// <summary>
        /// One distribution per event, in the given order, over the event's span minus excluding
        /// markers from markerList, split by day. Returns null when there are no events or on
        /// cancellation.
        /// </summary>
        internal List<StatisticalDistribution> GetEventDistributions
            (
            MidRow mid,
            IList<MarkerRow> markerList,
            IList<MarkerRow> eventsList,
            double progressOffset,
            double progressRange,
            int firstSelector,
            int secondSelector,
            IProgress<int> progress,
            CancellationToken token
            )
        {
            if (token.IsCancellationRequested) return null;
            if (!eventsList.Any()) return null;

            var totalSteps = (
                end - start
                ).Ticks / rawInterval.Ticks;
            int percent = 0;

            List<StatisticalDistribution> distributions = new List<StatisticalDistribution>();
            string column = database.vZxm(mid, firstSelector, secondSelector);
            foreach (MarkerRow eventMarker in eventsList)
            {
                if (token.IsCancellationRequested) return null;

                // The event's type is built by yoi from the event's Notes.
                MarkerTypeRow markerType = MarkerTypeRow.yoi(eventMarker.Notes);
                StatisticalDistribution distribution = new StatisticalDistribution(mid, rawInterval, markerType, eventMarker.StartDate);

                foreach (Range range in SplitByDay(GetRangesBetween(markerList, eventMarker.StartDate, eventMarker.EndDate)))
                {
                    if (token.IsCancellationRequested) return null;

                    distribution.Add(database.UZxD(column, range.From, range.To));

                    var elapsed = (
                        range.To - start
                        ).Ticks / rawInterval.Ticks;

                    if ((
                        elapsed * 100d
                           ) / totalSteps > percent + 1)
                    {
                        percent = (int)((
                           elapsed * 100L
                           ) / totalSteps);
                        double value = progressRange * percent / 100d + progressOffset;
                        progress.Report((int)value);
                    }
                }
                distributions.Add(distribution);
            }

            progress.Report((int)(progressOffset + progressRange));
            return distributions;
        }

        /// <summary>
        /// Needs a mid named "LAeq", otherwise null. Each period part of the included ranges is
        /// summarised through GetValues, and parts without an LAeq value are left out rather than
        /// counted as zero.
        /// </summary>
        internal DenResult GetDenResult(IList<MarkerRow> markerList, PeriodSettings periodSettings, bool full, CancellationToken token)
        {
            int laeqIndex = mids.FindIndex((MidRow x) => x.Name == "LAeq");
            if (laeqIndex == -1) return null;

            // The full flag decides how early-morning parts are dated by SplitByPeriods.
            IList<Tuple<Period, DateTime, DateTime, DateTime>> parts = SplitByPeriods(GetIncludedRanges(markerList), periodSettings, full);

            DenResult result = new DenResult(mids[laeqIndex], periodSettings, full);
            foreach (Tuple<Period, DateTime, DateTime, DateTime> part in parts)
            {
                if (token.IsCancellationRequested) return null;

                Period period = part.Item1;
                DateTime date = part.Item2;
                DateTime partFrom = part.Item3;
                DateTime partTo = part.Item4;

                List<double?> values = GetValues(partFrom, partTo);

                if (!values[laeqIndex].HasValue)
                {
                    continue;
                }

                // The item carries the part's period, date, length and LAeq; the other two slots
                // get null.
                result.bud(new DenItem(period, date, partTo.Subtract(partFrom), null, values[laeqIndex].Value, null));
            }
            return token.IsCancellationRequested ? null : result;
        }

        /// <returns>Item1: period, Item2: date the part is assigned to, Item3: start of the part, Item4: end of the part</returns>
        internal static IList<Tuple<Period, DateTime, DateTime, DateTime>> SplitByPeriods(IList<Range> ranges, PeriodSettings periodSettings, bool full)
        {
            List<Tuple<Period, DateTime, DateTime, DateTime>> result = new List<Tuple<Period, DateTime, DateTime, DateTime>>();
            foreach (Range r in ranges)
            {
                DateTime current = r.From;
                DateTime last = r.To;

                for (DateTime to; current < last; current = to)
                {
                    Period period;
                    DateTime date = current.Date;

                    if (current.TimeOfDay < periodSettings.DayStart)
                    {
                        to = date.Add(periodSettings.DayStart);
                        period = periodSettings.ChangeDayPeriod;
                        // Without full, the part before DayStart is dated to the previous day, so
                        // a night running past midnight is grouped under the day it began.
                        if (!full)
                        {
                            date = date.AddDays(-1);
                        }
                    }
                    else if (current.TimeOfDay < periodSettings.EveningStart)
                    {
                        to = date.Add(periodSettings.DayStart).Add(periodSettings.DayWeight);
                        period = Period.Day;
                    }
                    else if (current.TimeOfDay < periodSettings.NightStart)
                    {
                        to = date.Add(periodSettings.EveningStart).Add(periodSettings.EveningWeight);
                        period = Period.Evening;
                    }
                    else
                    {
                        to = date.AddDays(1);
                        period = periodSettings.ChangeDayPeriod;
                    }
                    // Every part is clipped to the range end, so a range ending mid-period yields
                    // a shorter last part.
                    if (to > last)
                    {
                        to = last;
                    }

                    result.Add(new Tuple<Period, DateTime, DateTime, DateTime>(period, date, current, to));
                }
            }

            return result;
        }

        /// <summary>
        /// Streams one column's rows and finds spans whose level rises to startLevel for
        /// startDuration and stays until it drops below endLevel for endDuration. State 0 waits, 1
        /// is rising but not yet long enough, 2 is inside, 3 is below the end level but not yet
        /// long enough. Rows with a null level leave the state unchanged. Spans are padded and
        /// merged by AddPaddedRange.
        /// </summary>
        internal List<RangeWithTones> FindLevelRanges
            (
            MidRow mid,
            float startLevel,
            double startDuration,
            float endLevel,
            double endDuration,
            double preRoll,
            double postRoll,
            int firstSelector,
            int secondSelector,
            IProgress<ProgressWithCounter> progress,
            CancellationToken token,
            MidsList midsList = null,
            IList<MarkerRow> markers = null,
            Audit audit = Audit.None,
            Dictionary<DateTime, MarkerRow> auditMarkers = null
            )
        {
            MidRow source = mid;
            int markerIndex = 0;
            MarkerRow marker = null;
            bool useAudit = (audit != Audit.None) && (auditMarkers != null);
            hFf.wFu accumulator = null;
            TimeSpan auditInterval = TimeSpan.Zero;
            // When mid.Dt is false, rows come from the mid named by its Father and the level is
            // derived: from audit markers if given, otherwise from the accumulator, which only
            // takes rows outside markers.
            if (!mid.Dt)
            {
                string fatherName = mid.Father;
                // First throws when no mid in midsList has the father's name, so midsList is
                // required whenever Dt is false.
                source = midsList.All.First((MidRow x) => x.Name == fatherName);
                marker = ((markers != null) && (markerIndex < markers.Count)) ? markers[markerIndex] : null;
                if (useAudit)
                {
                    auditInterval = new TimeSpan((long)audit);
                }
                else
                {
                    accumulator = new hFf.wFu(new List<MidRow> { mid });
                }
            }

            string column = database.vZxm(source, firstSelector, secondSelector);
            IDataReader reader = database.qZxy(column, start, end);
            var totalSteps = (
                end - start
                ).Ticks / rawInterval.Ticks;
            int percent = 0;

            int state = 0;
            DateTime rangeStart = DateTime.MinValue;
            DateTime belowStart = DateTime.MaxValue;

            List<RangeWithTones> ranges = new List<RangeWithTones>();
            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }
                DateTime time = (DateTime)reader["DateTime"];
                float? level = (reader[1] is DBNull) ? null : (float?)reader[1];

                if (!mid.Dt)
                {
                    if (useAudit)
                    {
                        // The audit slot containing the row is the one starting one interval
                        // before lm4 of the row time; a slot not in auditMarkers gives a null
                        // level.
                        DateTime auditStart = Hm1.Xjz.lm4(time, auditInterval) - auditInterval;
                        int midIndex = mids.FindIndex((MidRow x) => x.Name == mid.Name);
                        level = auditMarkers.ContainsKey(auditStart) ? auditMarkers[auditStart].Values[midIndex] : null;
                    }
                    else
                    {
                        // Markers ending before this row are passed; the walk moves only forward,
                        // so markers must ascend by time.
                        while ((marker != null) && (time > marker.EndDate))
                        {
                            markerIndex++;
                            marker = (markerIndex < markers.Count) ? markers[markerIndex] : null;
                        }
                        // Rows inside the current marker (after its start and up to its end) are
                        // not added, but the level is still read from the accumulator's current
                        // result.
                        if ((marker == null) || (marker.StartDate >= time || time > marker.EndDate))
                        {
                            accumulator.PF2(new List<double?> { level });
                        }
                        level = accumulator.nFD()[0];
                    }
                }

                if (level.HasValue)
                    switch (state)
                    {
                        case 0:
                            if (level >= startLevel)
                            {
                                // A start duration of one raw interval or less goes straight to
                                // state 2. Otherwise, with 1 s rows and startDuration 3, a first
                                // hit at 10:00:01 sets rangeStart to 10:00:00, and state 2 is
                                // reached at the 10:00:03 row.
                                state = (startDuration <= rawInterval.TotalSeconds) ? 2 : 1;
                                rangeStart = time - rawInterval;
                            }
                            break;

                        case 1:
                            if (!(level >= startLevel))
                            {
                                state = 0;
                            }
                            else
                            {
                                if ((time - rangeStart).TotalSeconds >= startDuration)
                                {
                                    state = 2;
                                }
                            }
                            break;

                        case 2:
                            if (level < endLevel)
                            {
                                if (endDuration <= rawInterval.TotalSeconds)
                                {
                                    // With a short end duration the span ends one raw interval
                                    // before the first low row's time.
                                    AddPaddedRange(ranges, rangeStart, time - rawInterval, preRoll, postRoll);
                                    state = 0;
                                }
                                else
                                {
                                    state = 3;
                                    // The start of the low run is kept, so a long enough run ends
                                    // the span there and not at the row that confirmed it.
                                    belowStart = time - rawInterval;
                                }
                            }
                            break;

                        case 3:
                            if (!(level < endLevel))
                            {
                                // Any row back at or above endLevel cancels the pending end and
                                // keeps the span open.
                                state = 2;
                            }
                            else
                            {
                                if ((time - belowStart).TotalSeconds >= endDuration)
                                {
                                    AddPaddedRange(ranges, rangeStart, belowStart, preRoll, postRoll);
                                    state = 0;
                                }
                            }
                            break;
                    }

                var elapsed = (time - start).Ticks / rawInterval.Ticks;
                if ((
                    elapsed * 100d
                       ) / totalSteps > percent + 1)
                {
                    percent = (int)((
                       elapsed * 100L
                       ) / totalSteps);
                    progress.Report(new ProgressWithCounter(percent, ranges.Count));
                }
            }

            // A span still open when data ends is closed: in state 2 at end, in state 3 at the
            // start of the low run.
            if (state >= 2)
            {
                AddPaddedRange(ranges, rangeStart, state == 2 ? end : belowStart, preRoll, postRoll);
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, ranges.Count));
            return ranges;
        }

        /// <summary>
        /// Pads by preRoll and postRoll seconds, clamps to minDate..maxDate and merges into the
        /// last range when it overlaps or touches, so ranges must arrive in ascending order.
        /// Example: last 10:00–10:05 and new 10:04–10:08 become 10:00–10:08.
        /// </summary>
        private void AddPaddedRange(List<RangeWithTones> ranges, DateTime from, DateTime to, double preRoll, double postRoll)
        {
            from = from.AddSeconds(-preRoll); if (from < minDate) { from = minDate; }
            to = to.AddSeconds(postRoll); if (to > maxDate) { to = maxDate; }

            if (ranges.Count == 0)
            {
                ranges.Add(new RangeWithTones(from, to));
                return;
            }
            RangeWithTones previous = ranges[ranges.Count - 1];
            if (previous.To >= from)
            {
                previous.To = to;
                return;
            }
            ranges.Add(new RangeWithTones(from, to));
        }

        /// <summary>
        /// Marks spans where at least one band stays tonal for minDuration. Each band's run length
        /// grows by one raw interval per tonal row and resets to zero on any other row; a span
        /// starts when any band's run reaches minDuration and ends on the first row with none,
        /// collecting every band seen.
        /// </summary>
        internal List<RangeWithTones> FindPureTones
            (
            PureToneMethod method,
            PureToneSubMethod subMethod,
            List<PureToneDefinition> definitions,
            double minDuration,
            float maxDifference,
            IProgress<ProgressWithCounter> progress,
            CancellationToken token,
            Dictionary<int, float> corrections = null
            )
        {
            // For the default and LeqMinusMean methods the sub-method drops one test: Duration
            // removes the upper prominence limit, LevelRange the duration need; every other method
            // always drops the upper limit.
            if (method == default(PureToneMethod) || method == PureToneMethod.LeqMinusMean)
            {
                switch (subMethod)
                {
                    case PureToneSubMethod.Duration:
                        maxDifference = float.PositiveInfinity;
                        break;

                    case PureToneSubMethod.LevelRange:
                        minDuration = 0;
                        break;
                }
            }
            else
            {
                maxDifference = float.PositiveInfinity;
            }

            // The first RTA mid, which for DM16Marzo1998 must also have "min" in its prefix; with
            // no such mid the index is -1 and mids[-1] below throws.
            int firstBand = mids.FindIndex((MidRow x) => x.Type == MidType.RTA && (method != PureToneMethod.DM16Marzo1998 || x.NamePrefix.Contains("min")));
            IDataReader reader = database.vZxr(start, end, Resolution.Raw);
            var totalSteps = (
                end - start
                ).Ticks / rawInterval.Ticks;
            int percent = 0;
            int state = 0;
            DateTime rangeStart = DateTime.MinValue;
            List<RangeWithTones> ranges = new List<RangeWithTones>();
            List<int> tones = new List<int>();

            // 36 band counters when the first band is at 6.3, 12 otherwise; counter i belongs to
            // column index firstBand + i.
            double[] durations = new double[(mids[firstBand].Frequency == 6.3) ? 36 : 12];
            // Zero means one raw interval; any other value is taken as seconds and converted to
            // milliseconds to match the counters.
            minDuration = (minDuration == 0) ? rawInterval.TotalMilliseconds : minDuration * 1000d;

            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }
                DateTime time = (DateTime)reader["DateTime"];
                List<int> tonalBands = GetTonalBands(definitions, maxDifference, method, new Ku0(reader), firstBand, corrections);

                for (int band = 0; band < durations.Length; band++)
                {
                    // With 1000 ms rows and a 3 s minimum, a band tonal in three rows in a row
                    // reaches 3000 ms and counts from the third row; one non-tonal row sets it
                    // back to 0.
                    durations[band] = (tonalBands.Contains(band + firstBand)) ? (durations[band] + rawInterval.TotalMilliseconds) : 0;
                }

                List<int> lastingTones = durations.Select((duration, index) => new { index, duration }).Where((item) => item.duration >= minDuration).Select((item) => item.index + firstBand).ToList();

                switch (state)
                {
                    case 0:
                        if (lastingTones.Any())
                        {
                            state = 1;
                            // The span is backdated by minDuration so it covers the rows that
                            // built up the qualifying run.
                            rangeStart = time.AddMilliseconds(-minDuration);

                            foreach (int tone in lastingTones)
                            {
                                if (!tones.Contains(tone))
                                {
                                    tones.Add(tone);
                                }
                            }
                        }
                        break;

                    case 1:
                        if (lastingTones.Any())
                        {
                            foreach (int tone in lastingTones)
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
                            // The span ends one raw interval before the first row with no lasting
                            // tone.
                            AddToneRange(ranges, rangeStart, time - rawInterval, tones);
                            // A fresh list is needed because AddToneRange may store this list
                            // object in the range it creates.
                            tones = new List<int>();
                        }
                        break;
                }

                var elapsed = (time - start).Ticks / rawInterval.Ticks;
                if ((
                   elapsed * 100d
                   ) / totalSteps > percent + 1)
                {
                    percent = (int)((
                       elapsed * 100L
                       ) / totalSteps);
                    progress.Report(new ProgressWithCounter(percent, ranges.Count));
                }
            }

            if (state == 1)
            {
                // A span open when data ends runs to end.
                AddToneRange(ranges, rangeStart, end, tones);
            }

            reader.Close();
            progress.Report(new ProgressWithCounter(100, ranges.Count));
            return ranges;
        }

        /// <summary>
        /// Merges with the last range when it overlaps or touches, extending it and adding any new
        /// tones; otherwise stores a new range holding the given tone list.
        /// </summary>
        private void AddToneRange(List<RangeWithTones> ranges, DateTime from, DateTime to, List<int> tones)
        {
            if (ranges.Count == 0)
            {
                ranges.Add(new RangeWithTones(from, to, tones));
                return;
            }
            RangeWithTones previous = ranges[ranges.Count - 1];
            if (previous.To >= from)
            {
                previous.To = to;
                foreach (int tone in tones)
                {
                    if (!previous.Tones.Contains(tone))
                    {
                        previous.Tones.Add(tone);
                    }
                }
                return;
            }
            ranges.Add(new RangeWithTones(from, to, tones));
        }

        /// <summary>
        /// Returns the bands of every definition whose prominence is above the definition's
        /// Difference and at most maxDifference. For DM16Marzo1998 a band also needs its Vux value
        /// to reach the highest Vux value over all defined bands, so only the loudest qualifying
        /// bands stay. With corrections given, every band used must be a key.
        /// </summary>
        internal static List<int> GetTonalBands
            (
            List<PureToneDefinition> definitions,
            float maxDifference,
            PureToneMethod method,
            Ku0 spectrum,
            int firstBand,
            Dictionary<int, float> corrections = null
            )
        {
            double maxLoudness = double.MinValue;
            if (method == PureToneMethod.DM16Marzo1998)
            {
                foreach (PureToneDefinition definition in definitions)
                {
                    for (int band = definition.FirstBand; band <= definition.LastBand; band++)
                    {
                        // The second Vux argument is the band's offset from firstBand minus 5.
                        double loudness = Const.Vux(spectrum[band] + ((corrections == null) ? 0 : corrections[band]), band - firstBand - 5);
                        if (loudness > maxLoudness)
                        {
                            maxLoudness = loudness;
                        }
                    }
                }
            }

            List<int> bands = new List<int>();
            foreach (PureToneDefinition definition in definitions)
            {
                for (int band = definition.FirstBand; band <= definition.LastBand; band++)
                {
                    float level = spectrum[band] + ((corrections == null) ? 0 : corrections[band]);
                    float prominence = GetToneProminence(spectrum, band, method, corrections);
                    if (definition.Difference < prominence && prominence <= maxDifference)
                    {
                        if (method == PureToneMethod.DM16Marzo1998)
                        {
                            if (Const.Vux(level, band - firstBand - 5) >= maxLoudness)
                            {
                                bands.Add(band);
                            }
                        }
                        else
                        {
                            bands.Add(band);
                        }
                    }
                }
            }

            return bands;
        }

        /// <summary>
        /// Prominence is the band level minus a reference from its neighbours, all after
        /// corrections. LeqMinusMean uses the arithmetic mean of the two neighbours;
        /// ArrêtéDu23_01_97 averages each side's two bands on an energy basis and takes the louder
        /// side; other methods take the louder direct neighbour. Bands up to two away on each side
        /// must exist in the spectrum.
        /// </summary>
        private static float GetToneProminence(Ku0 spectrum, int band, PureToneMethod method, Dictionary<int, float> corrections)
        {
            float level = spectrum[band] + ((corrections == null) ? 0 : corrections[band]);
            float lower = spectrum[band - 1] + ((corrections == null) ? 0 : corrections[band - 1]);
            float upper = spectrum[band + 1] + ((corrections == null) ? 0 : corrections[band + 1]);
            float reference;
            switch (method)
            {
                case PureToneMethod.LeqMinusMean:
                    reference = (lower + upper) / 2f;
                    break;

                case PureToneMethod.ArrêtéDu23_01_97:
                    float lower2 = spectrum[band - 2] + ((corrections == null) ? 0 : corrections[band - 2]);
                    float upper2 = spectrum[band + 2] + ((corrections == null) ? 0 : corrections[band + 2]);
                    // Energy average: 60 and 50 give 10·log10((10^6 + 10^5)/2) ≈ 57.4, not the
                    // arithmetic 55; a 70 band with sides 57.4 and 55 has prominence 12.6.
                    lower = (float)(10 * Math.Log10((Math.Pow(10, lower / 10) + Math.Pow(10, lower2 / 10)) / 2));
                    upper = (float)(10 * Math.Log10((Math.Pow(10, upper / 10) + Math.Pow(10, upper2 / 10)) / 2));
                    reference = Math.Max(lower, upper);
                    break;

                default:
                    reference = Math.Max(lower, upper);
                    break;
            }

            return level - reference;
        }

        /// <summary>
        /// Needs mids named LAImax, LASmax and LAFmax, otherwise null; the +1 turns each into its
        /// reader column. Keeps a sliding window of rows and judges its oldest row once the window
        /// is full. Returns null when the raw interval is longer than Const.OuW.
        /// </summary>
        internal List<RangeWithTones> FindImpulses(IProgress<ProgressWithCounter> progress, CancellationToken token)
        {
            int impulseIndex = mids.FindIndex((MidRow x) => x.Name == "LAImax");
            if (impulseIndex == -1) return null;
            impulseIndex += 1;
            int slowIndex = mids.FindIndex((MidRow x) => x.Name == "LASmax");
            if (slowIndex == -1) return null;
            slowIndex += 1;
            int fastIndex = mids.FindIndex((MidRow x) => x.Name == "LAFmax");
            if (fastIndex == -1) return null;
            fastIndex += 1;

            if (rawInterval > Const.OuW) return null;

            IDataReader reader = database.vZxr(start, end, Resolution.Raw);
            var totalSteps = (
                end - start
                ).Ticks / rawInterval.Ticks;
            int percent = 0;

            int state = 0;
            DateTime rangeStart = DateTime.MinValue;
            List<RangeWithTones> ranges = new List<RangeWithTones>();

            // The judged row is window[0], so its fast value is compared with up to windowSize - 1
            // later rows as well as itself, for which the difference is 0.
            int windowSize = (rawInterval == Const.OuW) ? 2 : 10;
            List<Tuple<DateTime, float?, float?, float?>> window = new List<Tuple<DateTime, float?, float?, float?>>();
            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }

                DateTime time = (DateTime)reader["DateTime"];

                float? impulse = (reader[impulseIndex] is DBNull) ? null : (float?)reader[impulseIndex];
                float? slow = (reader[slowIndex] is DBNull) ? null : (float?)reader[slowIndex];
                float? fast = (reader[fastIndex] is DBNull) ? null : (float?)reader[fastIndex];

                window.Add(new Tuple<DateTime, float?, float?, float?>(time, impulse, slow, fast));

                if (window.Count >= windowSize)
                {
                    time = window[0].Item1;
                    impulse = window[0].Item2;
                    slow = window[0].Item3;
                    fast = window[0].Item4;

                    // A row missing any of the three values leaves the state unchanged.
                    if (
                        impulse.HasValue && slow.HasValue && fast.HasValue
                        )
                    {
                        float? difference = impulse - slow;
                        switch (state)
                        {
                            case 0:
                                // A span starts when the impulse level is at least 6 above the
                                // slow level and some row in the window has a fast value at least
                                // 10 below this row's.
                                if (
                                     (difference >= 6) &&
                                     window.Where((x) => x.Item4.HasValue).Any((x) => fast.Value - x.Item4.Value >= 10)
                                    )
                                {
                                    state = 1;
                                    rangeStart = time - rawInterval;
                                }
                                break;

                            case 1:
                                // The span ends when the difference falls below 6 or no fast value
                                // in the window is 10 or more below; it ends one raw interval
                                // before the judged row's time.
                                if ((difference < 6) ||
                                    window.Where((x) => x.Item4.HasValue).All((x) => fast.Value - x.Item4.Value < 10)
                                   )
                                {
                                    ranges.Add(new RangeWithTones(rangeStart, time - rawInterval));
                                    state = 0;
                                }
                                break;
                        }

                    }

                    // The oldest row leaves after it is judged; progress is only reported once the
                    // window has filled.
                    window.RemoveAt(0);

                    var elapsed = (time - start).Ticks / rawInterval.Ticks;
                    if ((
                       elapsed * 100d
                       ) / totalSteps > percent + 1)
                    {
                        percent = (int)((
                           elapsed * 100L
                           ) / totalSteps);
                        progress.Report(new ProgressWithCounter(percent, ranges.Count));
                    }

                }

            }
            if (state == 1)
            {
                // A span still open when data ends runs to end.
                ranges.Add(new RangeWithTones(rangeStart, end));
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, ranges.Count));

            return ranges;
        }

        /// <summary>
        /// Returns the window parts covered by the rating periods, with overlapping or touching
        /// parts merged. The day walk starts longest before minDate so a period that began on an
        /// earlier day and reaches into the window is still found.
        /// </summary>
        internal List<RangeWithTones> GetRatingPeriodRanges(List<RatingPeriod> periods, CancellationToken token)
        {
            if (periods.Count == 0) { return new List<RangeWithTones>(); }
            TimeSpan longest = periods.Max((x) => x.Duration);
            Dictionary<DayOfWeek, List<RatingPeriod>> periodsByDay = GroupByDayOfWeek(periods);

            List<RangeWithTones> ranges = new List<RangeWithTones>();

            for (DateTime day = minDate.Add(-longest).Date; day < maxDate; day = day.Date.AddDays(1d))
            {
                // Periods come in FromTime order per day from GroupByDayOfWeek, which keeps the
                // merge below seeing them in time order.
                foreach (RatingPeriod period in periodsByDay[day.DayOfWeek])
                {
                    if (token.IsCancellationRequested) return null;
                    DateTime periodFrom = day.Date.Add(period.FromTime);
                    DateTime periodTo = periodFrom + period.Duration;
                    // Periods wholly outside minDate..maxDate are skipped; the rest are clipped to
                    // it.
                    if (minDate >= periodTo || maxDate <= periodFrom) { continue; }
                    periodFrom = (minDate > periodFrom) ? minDate : periodFrom;
                    periodTo = (maxDate < periodTo) ? maxDate : periodTo;

                    // Merge with overlapping previous ranges
                    for (int index = ranges.Count - 1; index >= 0; index--)
                    {
                        // Walks back over earlier ranges and absorbs each that reaches periodFrom
                        // (a touching one included), stopping at the first that ends before it.
                        if (ranges[index].To < periodFrom) { break; }
                        periodFrom = ranges[index].From;
                        if (ranges[index].To > periodTo) { periodTo = ranges[index].To; }
                        ranges.RemoveAt(index);
                    }

                    ranges.Add(new RangeWithTones(periodFrom, periodTo));
                }
            }
            return ranges;
        }

        /// <summary>
        /// Marks spans where the column at index + 1 lies in the circular range
        /// lowerBound..upperBound, the column three further on lies in minimum..maximum and the
        /// column before it is at most limit. Example: index 4 reads columns 5, 8 and 4.
        /// </summary>
        internal List<RangeWithTones> FindConditionRanges(int index, int lowerBound, int upperBound, int minimum, int maximum, double limit, IProgress<ProgressWithCounter> progress, CancellationToken token)
        {
            index++;
            int secondIndex = index + 3;
            int thirdIndex = index - 1;
            IDataReader reader = database.vZxr(start, end, Resolution.Raw);
            var totalSteps = (end - start).Ticks / rawInterval.Ticks;
            int percent = 0;

            int state = 0;
            DateTime rangeStart = DateTime.MinValue;
            List<RangeWithTones> ranges = new List<RangeWithTones>();
            while (reader.Read())
            {
                if (token.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }
                DateTime time = (DateTime)reader["DateTime"];

                // A null in any of the three columns ends an open span and skips this row's
                // progress report.
                if ((reader[index] is DBNull)
                    || (reader[secondIndex] is DBNull)
                    || (reader[thirdIndex] is DBNull))
                {
                    if (state == 1)
                    {
                        ranges.Add(new RangeWithTones(rangeStart, time - rawInterval));
                        state = 0;
                    }
                    continue;
                }
                float value = (float)reader[index];
                float secondValue = (float)reader[secondIndex];
                float thirdValue = (float)reader[thirdIndex];

                if (
                    IsInCircularRange(value, lowerBound, upperBound) &&
                    (secondValue >= minimum) && (secondValue <= maximum) && (thirdValue <= limit)
                    )
                {
                    if (state == 0)
                    {
                        state = 1;
                        // A span starts one raw interval before its first matching row and ends
                        // one raw interval before the first failing row.
                        rangeStart = time - rawInterval;
                    }
                }
                else
                {
                    if (state == 1)
                    {
                        ranges.Add(new RangeWithTones(rangeStart, time - rawInterval));
                        state = 0;
                    }
                }

                var elapsed = (time - start).Ticks / rawInterval.Ticks;
                if ((
                   elapsed * 100d
                   ) / totalSteps > percent + 1)
                {
                    percent = (int)((
                       elapsed * 100L
                       ) / totalSteps);
                    progress.Report(new ProgressWithCounter(percent, ranges.Count));
                }
            }
            if (state == 1)
            {
                // A span open when data ends runs to end.
                ranges.Add(new RangeWithTones(rangeStart, end));
            }
            reader.Close();

            progress.Report(new ProgressWithCounter(100, ranges.Count));
            return ranges;
        }

        /// <summary>
        /// With lowerBound below upperBound the range is ordinary; otherwise it wraps. Example:
        /// 350..10 accepts 355 and 5 but not 180. Equal bounds take the wrapping branch, which
        /// accepts every value.
        /// </summary>
        private static bool IsInCircularRange(float value, int lowerBound, int upperBound)
        {
            if (lowerBound < upperBound)
            {
                return (value >= lowerBound) && (value <= upperBound);
            }
            // The range wraps around
            return (value >= lowerBound) || (value <= upperBound);
        }

        /// <summary>
        /// Needs a mid named "LAeq", otherwise null. Builds results for every rating period on
        /// every day from minDate - longest to lastDay, with marker penalties, the impulse penalty
        /// and per-marker-type features. Returns null when cancelled.
        /// </summary>
        public List<RatingResult> CalculateRating
            (
            List<RatingPenalty> penalties,
            ImpulsePenalty impulsePenalty,
            MarkersFeature feature,
            List<RatingPeriod> periods,
            IList<MarkerRow> markers,
            IList<MarkerTypeRow> markerTypes,
            CancellationToken token
            )
        {
            int laeqIndex = mids.FindIndex((MidRow x) => x.Name == "LAeq");
            if (laeqIndex == -1) return null;
            TimeSpan longest;
            DateTime lastDay = maxDate;
            // Without periods, one "Project" period covers minDate..maxDate on its own weekday,
            // and lastDay is the day after minDate's date, so it is evaluated only once.
            if (periods.Count == 0)
            {
                DateTime projectStart = minDate;
                DateTime projectEnd = maxDate;
                periods = new List<RatingPeriod>
                {
                    new RatingPeriod("Project", projectStart.DayOfWeek, projectStart.DayOfWeek, projectStart.TimeOfDay, projectEnd - projectStart, Audit.None)
                };
                longest = TimeSpan.Zero;
                lastDay = projectStart.Date.AddDays(1d);
            }
            else
            {
                longest = periods.Max((x) => x.Duration);
            }

            Dictionary<DayOfWeek, List<RatingPeriod>> periodsByDay = GroupByDayOfWeek(periods);
            Dictionary<int, double> penaltySums = SumPenalties(penalties);

            List<RatingResult> results = new List<RatingResult>();
            for (DateTime day = minDate.Add(-longest).Date; day < lastDay; day = day.Date.AddDays(1d))
            {
                foreach (RatingPeriod period in periodsByDay[day.DayOfWeek])
                {
                    if (token.IsCancellationRequested) return null;
                    results.AddRange(GetRatingResults(penaltySums, impulsePenalty, feature, period, day, markers, markerTypes, laeqIndex));
                }
            }
            return results;
        }

        /// <summary>
        /// Lists each period under every weekday from FromDay to ToDay, wrapping past Saturday, and
        /// sorts each day's list by FromTime. Example: Friday to Monday lands on Friday, Saturday,
        /// Sunday and Monday; equal days give one day.
        /// </summary>
        private static Dictionary<DayOfWeek, List<RatingPeriod>> GroupByDayOfWeek(IEnumerable<RatingPeriod> periods)
        {
            Dictionary<DayOfWeek, List<RatingPeriod>> result = new Dictionary<DayOfWeek, List<RatingPeriod>>();
            for (int day = 0; day < 7; day++) { result[(DayOfWeek)day] = new List<RatingPeriod>(); }
            foreach (RatingPeriod period in periods)
            {
                // Store the period in every day from FromDay to ToDay
                for (int offset = 0; offset < 7; offset++)
                {
                    DayOfWeek dayOfWeek = (DayOfWeek)((((int)period.FromDay) + offset) % 7);
                    result[dayOfWeek].Add(period);
                    if (dayOfWeek == period.ToDay)
                    {
                        break;
                    }
                }
            }
            // Sort by FromTime
            for (int day = 0; day < 7; day++)
            {
                result[(DayOfWeek)day] = result[(DayOfWeek)day].OrderBy((x) => x.FromTime).ToList();
            }
            return result;
        }

        /// <summary>
        /// Sums the penalties per marker type and leaves out zero ones. Example: two entries of 3
        /// and 2 for one type give 5.
        /// </summary>
        private static Dictionary<int, double> SumPenalties(IEnumerable<RatingPenalty> penalties)
        {
            Dictionary<int, double> result = new Dictionary<int, double>();
            foreach (RatingPenalty penalty in penalties.Where((p) => p.Penalty != 0))
            {
                if (result.ContainsKey(penalty.MarkerType))
                {
                    result[penalty.MarkerType] += penalty.Penalty;
                }
                else
                {
                    result[penalty.MarkerType] = penalty.Penalty;
                }
            }
            return result;
        }

        /// <summary>
        /// Clips the period to the window; without subperiods it returns one result over the
        /// period's uncovered ranges. With subperiods it cuts those ranges at subperiod boundaries,
        /// groups the pieces by lm4 of their end like the audit methods, makes a result per group
        /// and fills missing subperiods with empty results.
        /// </summary>
        private IEnumerable<RatingResult> GetRatingResults
            (
            Dictionary<int, double> penalties,
            ImpulsePenalty impulsePenalty,
            MarkersFeature feature,
            RatingPeriod period,
            DateTime day,
            IList<MarkerRow> markers,
            IList<MarkerTypeRow> markerTypes,
            int laeqIndex
            )
        {
            DateTime periodFrom;
            DateTime date = day.Date;
            periodFrom = date.Add(period.FromTime);
            DateTime periodTo = periodFrom + period.Duration;
            if (minDate >= periodTo || maxDate <= periodFrom) { return new List<RatingResult>(); }
            periodFrom = (minDate > periodFrom) ? minDate : periodFrom;
            periodTo = (maxDate < periodTo) ? maxDate : periodTo;

            // Without subperiods there is one result for the whole period
            if (period.Subperiod == Audit.None)
            {
                hFf.wFu levels = new hFf.wFu(mids);
                hFf.wFu penalizedLevels = new hFf.wFu(mids);
                // One feature calculation per marker type, each with its own accumulator, fed the
                // same ranges as the levels.
                List<MarkersFeatureCalculation> features = markerTypes.Select((markerTypeRow) => new MarkersFeatureCalculation(feature, markerTypeRow, markers, new hFf.wFu(mids), this)).ToList();
                foreach (Range range in GetRangesBetween(markers, periodFrom, periodTo))
                {
                    levels.OFI(GetValues(range.From, range.To), Hm1.Xjz.lmK(range.To - range.From));
                    // Penalized levels use the same ranges and weights as the plain levels, so
                    // their LAeq difference is purely the marker penalty.
                    penalizedLevels.OFI(GetPenalizedValues(penalties, range.From, range.To, markers), Hm1.Xjz.lmK(range.To - range.From));
                    foreach (MarkersFeatureCalculation calculation in features)
                    {
                        calculation.Add(range.From, range.To);
                    }
                }
                return new List<RatingResult> { CreateRatingResult(period, periodFrom, levels, penalizedLevels, laeqIndex, impulsePenalty, features) };
            }

            TimeSpan subperiod = new TimeSpan((long)period.Subperiod);

            List<RatingResult> results = new List<RatingResult>();

            DateTime rangeTo;
            IList<Range> ranges = SplitByInterval(GetRangesBetween(markers, periodFrom, periodTo), subperiod);
            if (ranges.Count == 0)
            {
                // With no uncovered range every subperiod becomes an empty result.
                return FillRatingResults(results, periodFrom, periodTo, subperiod, period,
                                        markerTypes.Select((markerTypeRow) => new MarkersFeatureCalculation(feature, markerTypeRow, markers, new hFf.wFu(mids), this)).ToList()
                                        );
            }

            DateTime current = Hm1.Xjz.lm4(ranges[0].To, subperiod);
            hFf.wFu subLevels = new hFf.wFu(mids);
            hFf.wFu subPenalizedLevels = new hFf.wFu(mids);
            List<MarkersFeatureCalculation> subFeatures = markerTypes.Select((markerTypeRow) => new MarkersFeatureCalculation(feature, markerTypeRow, markers, new hFf.wFu(mids), this)).ToList();
            foreach (Range range in ranges)
            {
                DateTime rangeFrom = range.From;
                rangeTo = range.To;

                DateTime slot = Hm1.Xjz.lm4(rangeTo, subperiod);
                if (slot == current)
                {
                    subLevels.OFI(GetValues(rangeFrom, rangeTo), Hm1.Xjz.lmK(rangeTo - rangeFrom));
                    subPenalizedLevels.OFI(GetPenalizedValues(penalties, rangeFrom, rangeTo, markers), Hm1.Xjz.lmK(rangeTo - rangeFrom));
                    foreach (MarkersFeatureCalculation calculation in subFeatures)
                    {
                        calculation.Add(rangeFrom, rangeTo);
                    }
                    continue;
                }
                else
                { // The current subperiod is finished, a new subperiod starts
                    // A piece in a new subperiod closes the previous one, dated one subperiod
                    // before its slot.
                    results.Add(CreateRatingResult(period, current - subperiod, subLevels, subPenalizedLevels, laeqIndex, impulsePenalty, subFeatures));
                    current = slot;
                    subLevels.wFq();
                    subLevels.OFI(GetValues(rangeFrom, rangeTo), Hm1.Xjz.lmK(rangeTo - rangeFrom));
                    subPenalizedLevels.wFq();
                    subPenalizedLevels.OFI(GetPenalizedValues(penalties, rangeFrom, rangeTo, markers), Hm1.Xjz.lmK(rangeTo - rangeFrom));
                    // New feature calculations are made for each subperiod, while the level
                    // accumulators are reused through wFq.
                    subFeatures = markerTypes.Select((markerTypeRow) => new MarkersFeatureCalculation(feature, markerTypeRow, markers, new hFf.wFu(mids), this)).ToList();
                    foreach (MarkersFeatureCalculation calculation in subFeatures)
                    {
                        calculation.Add(rangeFrom, rangeTo);
                    }
                }
            }

            // The last open subperiod is emitted here, since only a following piece would close
            // it.
            results.Add(CreateRatingResult(period, current - subperiod, subLevels, subPenalizedLevels, laeqIndex, impulsePenalty, subFeatures));
            return FillRatingResults(results, periodFrom, periodTo, subperiod, period,
                                markerTypes.Select((markerTypeRow) => new MarkersFeatureCalculation(feature, markerTypeRow, markers, new hFf.wFu(mids), this)).ToList()
                        );
        }

        /// <summary>
        /// Adds empty results for the subperiods that have no data.
        /// </summary>
        private IEnumerable<RatingResult> FillRatingResults
            (
            IList<RatingResult> results,
            DateTime from,
            DateTime to,
            TimeSpan subperiod,
            RatingPeriod period,
            List<MarkersFeatureCalculation> features
            )
        {
            List<RatingResult> filled = new List<RatingResult>();
            // The grid starts one subperiod before lm4(from + rawInterval) and stops before
            // lm4(to).
            DateTime first = Hm1.Xjz.lm4(from + rawInterval, subperiod) - subperiod;
            DateTime last = Hm1.Xjz.lm4(to, subperiod);

            int index = 0;
            for (DateTime time = first; time < last; time += subperiod)
            {
                if ((index < results.Count) && (time == results[index].FromDateTime))
                {
                    filled.Add(results[index]);
                    index++;
                }
                else
                {
                    filled.Add(
                     new RatingResult(period.Name, time, TimeSpan.Zero, period.Subperiod, double.NaN, double.NaN, double.NaN, double.NaN, features)
                    );
                }
            }

            return filled;
        }

        /// <summary>
        /// Builds change points, +penalty at each penalized marker's clipped start and -penalty at
        /// its clipped end, then sums values piece by piece with the running penalty added.
        /// Example: window 10:00–11:00 and a 3 penalty from 10:15 to 10:30 give pieces 10:00–10:15
        /// +0, 10:15–10:30 +3 and 10:30–11:00 +0, each weighted by its length. Markers must ascend
        /// by start for the break to hold.
        /// </summary>
        private List<double?> GetPenalizedValues(Dictionary<int, double> values, DateTime from, DateTime to, IEnumerable<MarkerRow> allMarkers)
        {
            DateTime from_ = (from < minDate) ? minDate : from;
            DateTime to_ = (to > maxDate) ? maxDate : to;

            Dictionary<DateTime, double> changes = new Dictionary<DateTime, double>();
            foreach (MarkerRow m in allMarkers.Where((marker) => values.ContainsKey(marker.TypeId)))
            {
                if (m.EndDate <= from_) { continue; }
                if (m.StartDate >= to_) { break; }

                double value = values[m.TypeId];
                DateTime mark = m.StartDate < from_ ? from_ : m.StartDate;
                changes[mark] = (changes.ContainsKey(mark)) ? (changes[mark] + value) : value;
                mark = m.EndDate > to_ ? to_ : m.EndDate;
                changes[mark] = (changes.ContainsKey(mark)) ? (changes[mark] - value) : -value;
            }

            double penalty = 0;
            hFf.wFu accumulator = new hFf.wFu(mids);
            foreach (KeyValuePair<DateTime, double> change in changes.OrderBy((x) => x.Key))
            {
                // A change at the piece start only updates the penalty, so markers starting before
                // the window add their penalty from the first piece on.
                if (change.Key == from_)
                {
                    penalty += change.Value;
                }
                else
                {
                    accumulator.OFI(GetShiftedValues(from_, change.Key, penalty), Hm1.Xjz.lmK(change.Key - from_));
                    penalty += change.Value;
                    from_ = change.Key;
                }
            }

            // The stretch after the last change point gets the final running penalty.
            if (from_ < to_) { accumulator.OFI(GetShiftedValues(from_, to_, penalty), Hm1.Xjz.lmK(to_ - from_)); }

            return accumulator.VFc();
        }

        /// <summary>
        /// Adds the same shift to every column's value; nulls stay null.
        /// </summary>
        private List<double?> GetShiftedValues(DateTime from, DateTime to, double shift)
        {
            List<double?> values = GetValues(from, to);
            for (int index = 0; index < values.Count; index++)
            {
                values[index] = values[index] + shift;
            }
            return values;
        }

        /// <summary>
        /// LAeq and the penalized LAeq are rounded to 0.1 and their difference is the marker
        /// penalty. An impulse penalty adds either the ImpPen_max column, when cqj's name has no
        /// '-', or the first named column minus the second, when it has one. Example: 55.04 → 55.0
        /// and 58.06 → 58.1 give a penalty of 3.1; columns of 70.2 and 66.0 add 4.2, so the rating
        /// is 62.3.
        /// </summary>
        private RatingResult CreateRatingResult(RatingPeriod period, DateTime from, hFf.wFu levels, hFf.wFu penalizedLevels, int laeqIndex, ImpulsePenalty impulsePenalty, List<MarkersFeatureCalculation> features)
        {
            TimeSpan duration = levels.QFy();

            var values = levels.VFc();
            double laeq = values[laeqIndex].HasValue ? Math.Round(values[laeqIndex].Value, 1) : double.NaN;

            var penalizedValues = penalizedLevels.VFc();
            double rating = penalizedValues[laeqIndex].HasValue ? Math.Round(penalizedValues[laeqIndex].Value, 1) : double.NaN;
            double markerPenalty = rating - laeq;

            double impulse = 0;
            if (impulsePenalty != default(ImpulsePenalty))
            {
                string[] names = Iqy.tqr.cqj(impulsePenalty).Split('-');
                if (names.Length == 1)
                {
                    int penaltyIndex = mids.FindIndex((MidRow x) => x.Name == "ImpPen_max");
                    if (penaltyIndex != -1)
                    {
                        if (values[penaltyIndex].HasValue)
                        {
                            impulse = values[penaltyIndex].Value;
                            rating += impulse;
                        }
                    }
                }

                if (names.Length == 2)
                {
                    int firstIndex = mids.FindIndex((MidRow x) => x.Name == names[0]);
                    int secondIndex = mids.FindIndex((MidRow x) => x.Name == names[1]);
                    if (firstIndex != -1 && secondIndex != -1)
                    {
                        if (values[firstIndex].HasValue)
                        {
                            if (values[secondIndex].HasValue)
                            {
                                impulse = values[firstIndex].Value - values[secondIndex].Value;
                                rating += impulse;
                            }
                        }
                    }
                }
            }

            foreach (MarkersFeatureCalculation calculation in features)
            {
                var featureValues = calculation.ncl().VFc();
                // Each feature's LAeq comes from its own accumulator, NaN when empty.
                calculation.LAeq = featureValues[laeqIndex] ?? double.NaN;
            }

            return new RatingResult(period.Name, from, duration, period.Subperiod, laeq, markerPenalty, impulse, rating, features);
        }

        /// <summary>
        /// Replays summarised values for repeated ranges: between Begin and Commit each Get either
        /// reuses the stored row at the read position or calls GetValues, and records the range
        /// either way, so Commit turns the pass into the next pass's rows.
        /// </summary>
        private class ResultCache
        {
            private readonly ImpulseLogic owner;
            private readonly JqE.OqD database;
            private IList<CacheRow> rows;
            private int position;
            private IList<CacheRow> newRows;

            internal ResultCache(ImpulseLogic owner, JqE.OqD database)
            {
                this.owner = owner;
                this.database = database;
                rows = this.database == null ? new List<CacheRow>() : this.database.UZxQ();
            }

            internal void Begin()
            {
                newRows = new List<CacheRow>();
                position = 0;
            }

            internal List<double?> Get(DateTime from, DateTime to)
            {
                // The read position only moves forward within a pass, so ranges must be asked for
                // in ascending order of their start.
                while (position < rows.Count && rows[position].StartDate < from)
                {
                    position++;
                }
                List<double?> values;
                // A hit needs both StartDate and EndDate to equal the request; a changed end leads
                // to a fresh GetValues call.
                if (position < rows.Count && rows[position].StartDate == from && rows[position].EndDate == to)
                {
                    values = rows[position].MUH();
                }
                else
                {
                    values = owner.GetValues(from, to);
                }
                // Hits are recorded too, so the next pass keeps every range this pass asked for.
                newRows.Add(new CacheRow(from, to, values));
                return values;
            }

            internal void Commit(bool persist = false)
            {
                // After this, rows and the recording list are the same object until the next
                // Begin.
                rows = newRows;
                if (persist && database != null)
                {
                    // Persisting first calls RZxB and then writes the rows with vZxk; with a null
                    // database nothing is written.
                    database.RZxB();
                    database.vZxk(rows);
                }
            }

            internal void Clear()
            {
                rows = new List<CacheRow>();
                newRows = new List<CacheRow>();
                position = 0;
                // Also calls RZxB on the database when the cache has one; the marker-type caches
                // have none.
                database?.RZxB();
            }
        }
    }
}
