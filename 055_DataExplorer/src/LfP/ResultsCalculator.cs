/*
 * Computes time-weighted aggregates of the columns in _mids over time windows, and builds on them
 * marker-segmented levels, audit buckets, statistical distributions, day, evening and night
 * periods, level and tone event detection, and rating results. Each window is clamped to the data
 * span, GetOptimalResolution picks raw samples or a stored coarser resolution, and rows read
 * through _db are combined in INu.uNr accumulators, each row weighted by the span it covers. Most
 * analyses first turn markers into ranges with GetRangesFromMarkers, then cut them by day or by an
 * interval and group the pieces into buckets. The cache managers need ClearCache, then GetMids
 * calls in ascending order, then Commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using DataExplorer.DAL;

namespace LfP
{
    /// <summary>
    /// An instance is built for one data span fixed at construction and all its fields are
    /// readonly, so a different span needs a new calculator; Dispose resets the caches, including
    /// the stored raw cache.
    /// </summary>
    internal class ResultsCalculator
    {
        /// <summary>
        /// Used by SplitByDay; pieces are cut at each midnight taken from DateTime.Date, not every
        /// 24 hours from the start of the range.
        /// </summary>
        private static readonly TimeSpan OneDay = new TimeSpan(1, 0, 0, 0);

        /// <summary>
        /// Database handle for every reader and query; the raw cache also holds it, so its rows can
        /// be loaded at construction and written back on Commit(true).
        /// </summary>
        private readonly Nfx.kfc _db;
        /// <summary>
        /// Column definitions. Each raw or cache row gives the value for _mids[i] at reader field i
        /// + 1, and every accumulator here is built over this list, so value lists line up by
        /// index.
        /// </summary>
        private readonly List<MidRow> _mids;
        /// <summary>
        /// Field position at which ComputeCacheMids and ComputeRawMids splice in the two values
        /// returned by fDR2.
        /// </summary>
        private readonly int _visualIndex;
        private readonly wNH.QNT _allMidsList;
        /// <summary>
        /// Spacing of raw samples. It aligns raw reads through hNF, weights full raw rows, and
        /// divides time spans into sample counts for progress reporting.
        /// </summary>
        private readonly TimeSpan _sampleInterval;
        private readonly DateTime _firstSampleKey;
        private readonly DateTime _lastSampleKey;
        /// <summary>
        /// Earliest allowed window start, one raw interval before the first key. This fits each key
        /// closing its own sample interval, as in LevelEvents, where an event start is the sample
        /// time minus one interval.
        /// </summary>
        private readonly DateTime _start;
        private readonly DateTime _end;
        /// <summary>
        /// Cache of merged range results, loaded from the database and saved back to it.
        /// </summary>
        private readonly MidsListCacheManager _rawMidsCache;
        /// <summary>
        /// In-memory caches, one for each marker type ID from 1 through 11; they get no database
        /// handle, so they are never written out.
        /// </summary>
        private readonly Dictionary<int, MidsListCacheManager> _markerTypeMidsCache;

        internal ResultsCalculator(Nfx.kfc db, List<MidRow> mids, wNH.QNT allMidsList, DateTime firstSampleKey, DateTime lastSampleKey)
        {
            // Built from the db parameter rather than _db, which is assigned only below. The
            // manager's constructor loads stored rows through mDRi at once and keeps the owner for
            // later Mids calls.
            _rawMidsCache = new MidsListCacheManager(this, db);
            _markerTypeMidsCache = new Dictionary<int, MidsListCacheManager>();
            for (int i = 1; i <= 11; i++)
            {
                // A null handle makes these caches start empty and keeps Commit and Reset away
                // from the database.
                _markerTypeMidsCache[i] = new MidsListCacheManager(this, null);
            }

            _db = db;
            _mids = mids;
            // ComputeCacheMids and ComputeRawMids compare each reader field index with this value.
            _visualIndex = MidRow.GetFullImpulseIndex(_mids);
            _allMidsList = allMidsList;
            _sampleInterval = _allMidsList.Interval(Resolution.Raw);
            _firstSampleKey = firstSampleKey;
            _lastSampleKey = lastSampleKey;
            // Every public level method clamps its window to the span from _start to _end, so
            // callers may pass wider bounds.
            _start = _firstSampleKey - _sampleInterval;
            _end = _lastSampleKey;
        }

        /// <summary>
        /// Empties every cache; for the raw cache, Reset also calls RDRF on the database. It is not
        /// tied to IDisposable, so callers invoke it directly.
        /// </summary>
        internal void Dispose()
        {
            _rawMidsCache.Reset();
            for (int i = 1; i <= 11; i++)
            {
                _markerTypeMidsCache[i].Reset();
            }
        }

        /// <summary>
        /// Main level entry point, used by the caches and by the Leq, audit, Den and rating code.
        /// It delegates to MidsWithCache, so MidsFromRows and RawMidsFromRows are separate paths
        /// that it does not use.
        /// </summary>
        internal List<double?> Mids(DateTime from, DateTime to)
        {
            return MidsWithCache(from, to);
        }

        /// <summary>
        /// Row-by-row variant: every raw and cache row goes into one accumulator with its own
        /// weight, instead of zDRN aggregating each piece as in MidsWithCache.
        /// </summary>
        internal List<double?> MidsFromRows(DateTime from, DateTime to)
        {
            if (from < _start) from = _start;
            if (to > _end) to = _end;
            INu.uNr mids = new INu.uNr(_mids);
            Resolution resolution = GetOptimalResolution(from, to);
            if (resolution == Resolution.Raw)
            {
                AddRawRows(from, to, mids);
            }
            else
            {
                TimeSpan resolutionInterval = _allMidsList.Interval(resolution);
                DateTime alignedFrom = VNM.uNf.RN2(from, resolutionInterval);
                DateTime alignedTo = VNM.uNf.RN2(to, resolutionInterval);
                // Example: on a 10-minute grid, if RN2 maps an end of 10:47 to 10:50, alignedTo
                // steps back to 10:40, so the cached block never runs past to; an end already on
                // the grid is kept.
                if (alignedTo != to) alignedTo = alignedTo.Add(-resolutionInterval);
                // The cached block is added first, then the two raw fringes; AddRawRows returns at
                // once on an empty or inverted fringe, so an edge that is already aligned adds
                // nothing.
                AddCacheRows(alignedFrom, alignedTo, resolution, mids);
                AddRawRows(from, alignedFrom, mids);
                AddRawRows(alignedTo, to, mids);
            }
            return mids.kN6();
        }

        /// <summary>
        /// Reads every stored row of one resolution inside the window and weights each by one full
        /// resolution interval, because the aligned bounds leave only whole intervals.
        /// </summary>
        private void AddCacheRows(DateTime from, DateTime to, Resolution resolution, INu.uNr mids)
        {
            TimeSpan resolutionInterval = _allMidsList.Interval(resolution);
            double weight = VNM.uNf.ANd(resolutionInterval);
            // The 10 ms added to from leaves out the row keyed at the block start, whose interval
            // ends there, so only rows inside the block are read.
            IDataReader reader = _db.IDRU(from.AddMilliseconds(10), to, resolution);
            while (reader.Read())
            {
                var rowValues = new List<double?>();
                for (int valueIndex = 0; valueIndex < _mids.Count; valueIndex++)
                {
                    // DBNull becomes null. A present value is unboxed as float and then widened,
                    // so these columns must hold single-precision values.
                    rowValues.Add(reader[valueIndex + 1] is DBNull ? null : (double?)(float?)reader[valueIndex + 1]);
                }
                mids.ONe(rowValues, weight);
            }
            reader.Close();
        }

        /// <summary>
        /// Accumulates raw samples between from and to. The first and last samples are weighted by
        /// the part of their interval that lies in the window, and every other sample by a full
        /// interval.
        /// </summary>
        private void AddRawRows(DateTime from, DateTime to, INu.uNr mids)
        {
            if (from >= to) return;

            // Both ends are snapped to the raw grid anchored at _firstSampleKey. The 10 ms nudge
            // keeps a from that sits exactly on a key from selecting the sample that ends there.
            DateTime cacheableFrom = VNM.uNf.hNF(from.AddMilliseconds(10), _sampleInterval, _firstSampleKey);
            DateTime cacheableTo = VNM.uNf.hNF(to, _sampleInterval, _firstSampleKey);
            IDataReader reader = _db.IDRU(cacheableFrom, cacheableTo, Resolution.Raw);
            // With no rows nothing is added, and the accumulator stays as it was.
            if (!reader.Read())
            {
                reader.Close();
                return;
            }
            var rowValues = new List<double?>();
            for (int valueIndex = 0; valueIndex < _mids.Count; valueIndex++)
            {
                rowValues.Add(reader[valueIndex + 1] is DBNull ? null : (double?)(float?)reader[valueIndex + 1]);
            }
            // Both ends fall in one sample interval, so the single row covers the whole window and
            // is weighted by to - from.
            if (cacheableFrom == cacheableTo)
            {
                mids.ONe(rowValues, VNM.uNf.ANd(to - from));
                reader.Close();
                return;
            }

            // Example: with 1-second samples, from 10:00:00.4 and to 10:00:03.6, if hNF gives keys
            // :01 and :04, rows :01 to :04 get weights for 0.6, 1, 1 and 0.6 s, which add up to
            // the 3.2 s window.
            double firstMs = VNM.uNf.ANd(cacheableFrom - from);
            double fullMs = VNM.uNf.ANd(_sampleInterval);
            double lastMs = VNM.uNf.ANd(to - cacheableTo + _sampleInterval);

            // Each pass adds the row held from the previous read and then reads the next one. The
            // first row gets firstMs, middle rows get fullMs, and the row left when the reader
            // ends is added after the loop with lastMs; a lone row gets only lastMs.
            double count = firstMs;
            while (reader.Read())
            {
                mids.ONe(rowValues, count);
                rowValues = new List<double?>();
                for (int valueIndex = 0; valueIndex < _mids.Count; valueIndex++)
                {
                    rowValues.Add(reader[valueIndex + 1] is DBNull ? null : (double?)(float?)reader[valueIndex + 1]);
                }
                count = fullMs;
            }
            mids.ONe(rowValues, lastMs); // Último punto pesa menos.
            reader.Close();
        }

        /// <summary>
        /// Same clamping as Mids, but always reads raw rows through AddRawRows and never a stored
        /// resolution.
        /// </summary>
        internal List<double?> RawMidsFromRows(DateTime from, DateTime to)
        {
            if (from < _start) from = _start;
            if (to > _end) to = _end;
            INu.uNr mids = new INu.uNr(_mids);
            AddRawRows(from, to, mids);
            return mids.kN6();
        }

        /// <summary>
        /// Splits the window as MidsFromRows does, but the database aggregates each piece through
        /// zDRN into one row, and the three pieces are combined with weights equal to their spans.
        /// </summary>
        internal List<double?> MidsWithCache(DateTime from, DateTime to)
        {
            if (from < _start) from = _start;
            if (to > _end) to = _end;

            Resolution resolution = GetOptimalResolution(from, to);

            if (resolution == Resolution.Raw)
            {
                // The Select copies the values into a new list with the same nullable entries.
                return ComputeRawMids(from, to).Select(v => !v.HasValue ? null : new double?(v.Value)).ToList();
            }
            else
            {
                TimeSpan resolutionInterval = _allMidsList.Interval(resolution);
                DateTime alignedFrom = VNM.uNf.RN2(from, resolutionInterval);
                DateTime alignedTo = VNM.uNf.RN2(to, resolutionInterval);
                if (alignedTo != to) alignedTo = alignedTo.Add(-resolutionInterval);

                // Each piece is weighted by its length. An aligned edge gives a zero-length
                // fringe, and for it ComputeRawMids returns an empty list.
                var mids = new INu.uNr(_mids);

                // Cache data
                mids.ONe(ComputeCacheMids(alignedFrom, alignedTo, resolution), VNM.uNf.ANd(alignedTo - alignedFrom));

                // Raw data before cache
                mids.ONe(ComputeRawMids(from, alignedFrom), VNM.uNf.ANd(alignedFrom - from));

                // Raw data after cache
                mids.ONe(ComputeRawMids(alignedTo, to), VNM.uNf.ANd(to - alignedTo));
                return mids.kN6();
            }
        }

        /// <summary>
        /// Asks zDRN for one aggregated row over whole stored intervals, passing the resolution
        /// interval as the first, middle and last weight, since no partial intervals occur here.
        /// </summary>
        private List<double?> ComputeCacheMids(DateTime from, DateTime to, Resolution resolution)
        {
            double resolutionIntervalMs = VNM.uNf.ANd(_allMidsList.Interval(resolution));
            IDataReader reader = _db.zDRN(from.AddMilliseconds(10), to,
                resolutionIntervalMs, resolutionIntervalMs, resolutionIntervalMs, resolution);
            if (!reader.Read())
            {
                reader.Close();
                return new List<double?>();
            }

            List<double?> result = new List<double?>();
            // Fields are copied in order and must hold doubles. At _visualIndex the two fDR2
            // values follow the aggregate and i skips the next two fields, so those are replaced
            // and the list keeps FieldCount entries.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                result.Add(reader[i] is DBNull ? null : (double?)reader[i]);
                if (i == _visualIndex)
                {
                    // fDR2 gets the aggregate at _visualIndex as a float, with the same window
                    // bounds that zDRN used.
                    Tuple<float, float> visualValues = _db.fDR2(from.AddMilliseconds(10), to, (float)(double)reader[i], resolution);
                    result.Add(visualValues.Item1);
                    result.Add(visualValues.Item2);
                    i += 2;
                }
            }

            reader.Close();

            return result;
        }

        /// <summary>
        /// Raw counterpart of ComputeCacheMids. Bounds and partial weights are found as in
        /// AddRawRows but passed to zDRN, so the database applies them and returns one row; an
        /// empty or inverted window, or no rows, gives an empty list.
        /// </summary>
        private List<double?> ComputeRawMids(DateTime from, DateTime to)
        {
            if (from >= to) return new List<double?>();

            DateTime cacheableFrom = VNM.uNf.hNF(from.AddMilliseconds(10), _sampleInterval, _firstSampleKey);
            DateTime cacheableTo = VNM.uNf.hNF(to, _sampleInterval, _firstSampleKey);
            double firstMs = VNM.uNf.ANd(cacheableFrom - from);
            double fullMs = VNM.uNf.ANd(_sampleInterval);
            double lastMs = VNM.uNf.ANd(to - cacheableTo + _sampleInterval);
            IDataReader reader = _db.zDRN(cacheableFrom, cacheableTo,
                firstMs, fullMs, lastMs, Resolution.Raw);
            if (!reader.Read())
            {
                reader.Close();
                return new List<double?>();
            }

            List<double?> result = new List<double?>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                result.Add(reader[i] is DBNull ? null : (double?)reader[i]);
                if (i == _visualIndex)
                {
                    Tuple<float, float> visualValues = _db.fDR2(cacheableFrom, cacheableTo, (float)(double)reader[i],
                        Resolution.Raw);
                    result.Add(visualValues.Item1);
                    result.Add(visualValues.Item2);
                    i += 2;
                }
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Raw-only variant of Mids, with the same clamping.
        /// </summary>
        internal List<double?> RawMids(DateTime from, DateTime to)
        {
            if (from < _start) from = _start;
            if (to > _end) to = _end;

            return ComputeRawMids(from, to).Select(v => !v.HasValue ? null : new double?(v.Value)).ToList();
        }

        /// <summary>
        /// Decides how to read a window. Raw samples are scored alone; for each stored resolution,
        /// a cached middle plus raw fringes is scored by applying vNs to each piece with that
        /// piece's step and summing the results. The lowest total wins, and ties keep the earlier
        /// choice because the test is strict.
        /// </summary>
        private Resolution GetOptimalResolution(DateTime from, DateTime to)
        {
            Resolution bestResolution = Resolution.Raw;
            double bestScore = VNM.uNf.vNs(from.Add(_sampleInterval), to, _sampleInterval);
            foreach (Resolution resolution in _allMidsList.nNI())
            {
                if (resolution == Resolution.Raw) continue;

                TimeSpan resolutionInterval = _allMidsList.Interval(resolution);
                DateTime alignedFrom = VNM.uNf.RN2(from, resolutionInterval);
                DateTime alignedTo = VNM.uNf.RN2(to, resolutionInterval);
                if (alignedTo != to) alignedTo = alignedTo.Add(-resolutionInterval);

                // A resolution is considered only if at least one whole interval fits between the
                // aligned bounds.
                if (alignedFrom.Add(resolutionInterval) <= alignedTo)
                {
                    double firstDisorder = VNM.uNf.vNs(from.Add(_sampleInterval), alignedFrom, _sampleInterval);
                    double cacheOrder = VNM.uNf.vNs(alignedFrom.Add(resolutionInterval), alignedTo, resolutionInterval);
                    double lastDisorder = VNM.uNf.vNs(alignedTo.Add(_sampleInterval), to, _sampleInterval);

                    double score = firstDisorder + cacheOrder + lastDisorder;
                    if (score < bestScore)
                    {
                        bestResolution = resolution;
                        bestScore = score;
                    }
                }
            }

            return bestResolution;
        }

        /// <summary>
        /// With fullJornada the whole window is one piece. Otherwise each range outside excluded
        /// markers is leveled and weighted by its length, so excluded time adds nothing.
        /// </summary>
        internal INu.uNr LeqByRanges(IList<MarkerRow> segmentedBy, DateTime from, DateTime to, bool fullJornada)
        {
            var result = new INu.uNr(_mids);
            if (fullJornada)
            {
                result.ONe(Mids(from, to), VNM.uNf.ANd(to - from));
            }
            else
            {
                IList<Range> ranges = GetRangesFromMarkers(segmentedBy, from, to);
                foreach (Range range in ranges)
                {
                    result.ONe(Mids(range.From, range.To), VNM.uNf.ANd(range.To - range.From));
                }
            }
            return result;
        }

        /// <summary>
        /// Levels over the whole data span minus excluded markers, reusing stored results for
        /// unchanged ranges. ClearCache must come before GetMids, the ranges arrive in ascending
        /// order as GetMids needs, and Commit(true) replaces the cache and writes it out.
        /// </summary>
        internal INu.uNr LeqByRangesWithMergeAll(IList<MarkerRow> segmentedBy)
        {
            _rawMidsCache.ClearCache();
            var result = new INu.uNr(_mids);
            IList<Range> ranges = GetRangesFromMarkers(segmentedBy);
            foreach (Range range in ranges)
            {
                result.ONe(_rawMidsCache.GetMids(range.From, range.To), VNM.uNf.ANd(range.To - range.From));
            }
            _rawMidsCache.Commit(true);
            return result;
        }

        /// <summary>
        /// Same as LeqByRangesWithMergeAll up to to, but with no Commit: the rows built here are
        /// dropped at the next ClearCache, and the stored cache stays as it was.
        /// </summary>
        internal INu.uNr LeqUntilWithMerge(IList<MarkerRow> segmentedBy, DateTime to)
        {
            _rawMidsCache.ClearCache();
            var result = new INu.uNr(_mids);
            IList<Range> ranges = GetRangesUntil(segmentedBy, to);
            foreach (Range range in ranges)
            {
                result.ONe(_rawMidsCache.GetMids(range.From, range.To), VNM.uNf.ANd(range.To - range.From));
            }
            return result;
        }

        /// <summary>
        /// Uses the cache keyed by markerType.ID, which must be one of the keys 1 to 11 created in
        /// the constructor. Commit(false) keeps the rows in memory for the next call for this type.
        /// </summary>
        internal INu.uNr LeqByMarkerTypeWithMerge(IList<MarkerRow> segmentedBy, MarkerTypeRow markerType)
        {
            var result = new INu.uNr(_mids);
            MidsListCacheManager markerTypeMidsCache = _markerTypeMidsCache[markerType.ID];
            markerTypeMidsCache.ClearCache();
            IList<Range> ranges = GetRangesFromMarkers(segmentedBy, markerType);
            foreach (Range range in ranges)
            {
                result.ONe(markerTypeMidsCache.GetMids(range.From, range.To), VNM.uNf.ANd(range.To - range.From));
            }
            markerTypeMidsCache.Commit(false);
            return result;
        }

        internal IList<Range> GetRangesFromMarkers(IList<MarkerRow> segmentedBy)
        {
            return GetRangesFromMarkers(segmentedBy, _start, _end);
        }

        internal IList<Range> GetRangesUntil(IList<MarkerRow> segmentedBy, DateTime to)
        {
            return GetRangesFromMarkers(segmentedBy, _start, to);
        }

        /// <summary>
        /// Returns the parts of the window, clamped to the data span, that markers whose type has
        /// Exclude set do not cover. Markers must be sorted by StartDate, because the loop stops at
        /// the first one starting at or after the end. Example: window 08:00–12:00 with excluded
        /// markers 09:00–10:00 and 09:30–11:00 gives 08:00–09:00 and 11:00–12:00.
        /// </summary>
        internal IList<Range> GetRangesFromMarkers(IList<MarkerRow> segmentedBy, DateTime from, DateTime to)
        {
            DateTime alignedFrom = from < _start ? _start : from;
            DateTime alignedTo = to > _end ? _end : to;

            var result = new List<Range>();
            foreach (MarkerRow marker in segmentedBy.Where(x => x.Type.Exclude))
            {
                // Markers already passed are skipped, including those that lie inside an earlier
                // marker.
                if (alignedFrom >= marker.EndDate) continue;
                if (marker.StartDate >= alignedTo) break;

                if (alignedFrom < marker.StartDate)
                {
                    result.Add(new Range(alignedFrom, marker.StartDate));
                }
                // A marker that reaches the end or beyond leaves no range after it.
                if (marker.EndDate >= alignedTo) return result;
                alignedFrom = marker.EndDate;
            }
            if (alignedFrom < alignedTo)
            {
                result.Add(new Range(alignedFrom, alignedTo));
            }

            return result;
        }

        /// <summary>
        /// For an excluding type, returns the merged spans of that type's markers; for any other
        /// type, returns those spans minus every excluded marker. Markers are matched with ==
        /// against markerType, and the Exclude flag is read from the first match only.
        /// </summary>
        internal IList<Range> GetRangesFromMarkers(IList<MarkerRow> segmentedBy, MarkerTypeRow markerType)
        {
            List<MarkerRow> markersFilteredByType = segmentedBy.Where(x => x.Type == markerType).ToList();
            if (markersFilteredByType.Count == 0) return new List<Range>();
            bool defaultIsExclude = markersFilteredByType[0].Type.Exclude;

            IList<Range> mergedRanges = MergeMarkerRanges(markersFilteredByType);
            if (defaultIsExclude)
            {
                return mergedRanges;
            }
            var result = new List<Range>();
            foreach (Range mergedRange in mergedRanges)
            {
                IList<Range> inner = GetRangesFromMarkers(segmentedBy, mergedRange.From, mergedRange.To);
                foreach (Range range in inner)
                {
                    result.Add(new Range(range.From, range.To));
                }
            }
            return result;
        }

        /// <summary>
        /// Unify ranges only if they are connected with union and intersection (erases segmentation).
        /// </summary>
        /// <param name="markers"></param>
        /// <returns></returns>
        private static IList<Range> MergeMarkerRanges(IEnumerable<MarkerRow> markers)
        {
            // Joins markers that overlap or touch, assuming ascending StartDate; DateTime.MinValue
            // means no span is open yet. Example: 09–10, 10–11 and 12–13 give 09–11 and 12–13.
            var result = new List<Range>();
            DateTime start = DateTime.MinValue, end = DateTime.MinValue;
            foreach (MarkerRow marker in markers)
            {
                if (marker.StartDate <= end)
                {
                    if (end < marker.EndDate) end = marker.EndDate;
                }
                else
                {
                    if (start != DateTime.MinValue)
                    {
                        result.Add(new Range(start, end));
                    }
                    start = marker.StartDate;
                    end = marker.EndDate;
                }
            }
            if (start != DateTime.MinValue)
            {
                result.Add(new Range(start, end));
            }
            return result;
        }

        /// <summary>
        /// Builds one distribution per marker type total other than ID 0 and fills it with eDRK
        /// results for its ranges, split by day. ID 1000 uses all non-excluded ranges and is placed
        /// first, excluding types follow, and the rest come last. Any cancellation returns null.
        /// markerTypes must hold every total ID, and each total other than 1000 needs at least one
        /// marker.
        /// </summary>
        internal List<StatisticalDistribution> StatisticalDistributionsByMarkerType(MidRow mid, IList<MarkerRow> markers, IList<MarkerTypeTotalRow> markerTypeTotals, Dictionary<int, MarkerTypeRow> markerTypes, double progressOffset, double progressRange, int queryParameter1, int queryParameter2, IProgress<int> progress, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested) return null;

            // Progress denominator: the number of samples in the span times Count - 1, which
            // matches the loop's skip of ID 0 when exactly one such total exists.
            long totalTicks = (markerTypeTotals.Count - 1) * (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks;
            int percent = 0;
            var result = new List<StatisticalDistribution>();
            var notExcluded = new List<StatisticalDistribution>();
            int typeIndex = 0;

            // One query is prepared per call from the mid and the two parameters, then reused for
            // every range.
            string query = _db.mDR4(mid, queryParameter1, queryParameter2);
            foreach (MarkerTypeTotalRow total in markerTypeTotals.Where(x => x.ID != 0))
            {
                if (cancellationToken.IsCancellationRequested) return null;

                MarkerTypeRow markerType = markerTypes[total.ID];
                var distribution = new StatisticalDistribution(mid, _sampleInterval, markerType, (DateTime?)null);

                IList<Range> ranges = total.ID == 1000 ? SplitByDay(GetRangesFromMarkers(markers)) : SplitByDay(GetRangesFromMarkers(markers, markerType));
                foreach (Range range in ranges)
                {
                    if (cancellationToken.IsCancellationRequested) return null;

                    distribution.Add(_db.eDRK(query, range.From, range.To));

                    // Progress counts all earlier types in full plus the sample offset of this
                    // range's end. Example: with 100 samples per type and three types, typeIndex 1
                    // and a range ending at sample 50 give 150 of 300, that is 50 percent,
                    // reported as progressOffset + progressRange × 0.5.
                    long actualTicks = typeIndex * (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks + (range.To - _firstSampleKey).Ticks / _sampleInterval.Ticks;
                    // A report is sent only when progress passes the last reported percent by more
                    // than one point, which limits how many reports are made.
                    if (actualTicks * 100.0 / totalTicks > percent + 1)
                    {
                        percent = (int)(actualTicks * 100 / totalTicks);
                        double reported = progressRange * percent / 100.0 + progressOffset;
                        progress.Report((int)reported);
                    }
                }
                if (total.ID == 1000)
                {
                    result.Insert(0, distribution);
                }
                else if (total.Markers.First().Type.Exclude)
                {
                    result.Add(distribution);
                }
                else
                {
                    notExcluded.Add(distribution);
                }
                typeIndex++;
            }
            result.AddRange(notExcluded);

            if (cancellationToken.IsCancellationRequested) return null;

            progress.Report((int)(progressOffset + progressRange));
            return result;
        }

        /// <summary>
        /// Ranges shorter than a day stay whole even when they cross midnight; longer ones are cut
        /// at each midnight. Example: Mon 22:00 to Wed 22:00 gives Mon 22:00–Tue 00:00, Tue
        /// 00:00–Wed 00:00 and Wed 00:00–22:00, while Mon 20:00–Tue 19:00 stays one piece.
        /// </summary>
        internal static IList<Range> SplitByDay(IList<Range> ranges)
        {
            var result = new List<Range>();
            foreach (Range range in ranges)
            {
                DateTime from = range.From, to = range.To;
                if (to - from < OneDay)
                {
                    result.Add(range);
                }
                else
                {
                    DateTime start = from, end = from.Date.Add(OneDay);
                    while (end < to)
                    {
                        result.Add(new Range(start, end));
                        start = end;
                        end = end.Add(OneDay);
                    }
                    result.Add(new Range(start, to));
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one MarkerRow per audit interval across the data span, holding the time covered
        /// outside excluded markers and the level values. Intervals without data get zero time and
        /// NaN values. Audit.None returns null.
        /// </summary>
        internal Dictionary<DateTime, MarkerRow> AuditMarkers(IList<MarkerRow> markers, Audit audit)
        {
            if (audit == Audit.None) return null;
            // Audit values are tick counts for a TimeSpan.
            var auditInterval = new TimeSpan((long)audit);
            // The Resolution literals are tick counts, as the comparison with
            // _sampleInterval.Ticks shows; 600000000 ticks equal the one-minute span tested in the
            // same condition. When the chosen step equals the raw interval, the raw table is read
            // instead.
            Resolution resolution = (Resolution)(audit == Audit.OneMin || _sampleInterval == new TimeSpan(0, 1, 0) ? 600000000L : 3000000000L);
            IDataReader reader = _db.IDRU(_firstSampleKey, _lastSampleKey, (long)resolution == _sampleInterval.Ticks ? Resolution.Raw : resolution);
            // Holds all rows of the chosen step, keyed by the timestamp column named through zDXx.
            // Dictionary.Add throws on a repeated key, so timestamps must be unique.
            var rows = new Dictionary<DateTime, List<double?>>();
            while (reader.Read())
            {
                var rowValues = new List<double?>();
                for (int valueIndex = 0; valueIndex < _mids.Count; valueIndex++)
                {
                    rowValues.Add(reader[valueIndex + 1] is DBNull ? null : (double?)(float?)reader[valueIndex + 1]);
                }
                rows.Add((DateTime)reader[TDXX.UDXD.zDXx(204331556 >> 4 ^ 12764072)], rowValues);
            }
            reader.Close();
            var auditRows = new List<MarkerRow>();
            MarkerTypeRow markerType = MarkerTypeRow.sAr(audit);
            // Non-excluded ranges are cut at the step grid, so most pieces are one whole step that
            // a stored row can supply directly.
            IList<Range> ranges = SplitByInterval(GetRangesFromMarkers(markers), VNM.uNf.tN4(resolution));
            if (ranges.Count > 0)
            {
                // Current bucket: the audit interval ending at the point RN2 gives for the first
                // piece's end; its start is that point minus auditInterval.
                DateTime currentEnd = VNM.uNf.RN2(ranges[0].To, auditInterval);
                var mids = new INu.uNr(_mids);
                foreach (Range range in ranges)
                {
                    DateTime from = range.From, to = range.To;
                    DateTime rangeEnd = VNM.uNf.RN2(to, auditInterval);
                    // A piece whose end maps to the current bucket joins it. A full step with a
                    // stored row uses that row; any other piece is computed with Mids.
                    if (rangeEnd == currentEnd)
                        if (rows.ContainsKey(to) && to - from == VNM.uNf.tN4(resolution))
                        {
                            mids.ONe(rows[to], VNM.uNf.ANd(to - from));
                        }
                        else
                        {
                            mids.ONe(Mids(from, to), VNM.uNf.ANd(to - from));
                        }
                    else
                    {
                        // On a bucket change, the finished bucket is emitted with its time from
                        // oN5 and its values from mNJ. Then iNL is called so the same accumulator
                        // serves the new bucket before this piece is added.
                        DateTime start = currentEnd - auditInterval;

                        TimeSpan time = mids.oN5();
                        List<float?> values = mids.mNJ();

                        auditRows.Add(new MarkerRow(start, auditInterval, time, values) { Type = markerType });
                        currentEnd = rangeEnd;
                        mids.iNL();

                        if (rows.ContainsKey(to) && to - from == VNM.uNf.tN4(resolution))
                        {
                            mids.ONe(rows[to], VNM.uNf.ANd(to - from));
                        }
                        else
                        {
                            mids.ONe(Mids(from, to), VNM.uNf.ANd(to - from));
                        }
                    }
                }
                // The last bucket is emitted after the loop, because only a later piece closes a
                // bucket inside the loop.
                DateTime lastStart = currentEnd - auditInterval;

                TimeSpan lastTime = mids.oN5();
                List<float?> lastValues = mids.mNJ();

                auditRows.Add(new MarkerRow(lastStart, auditInterval, lastTime, lastValues) { Type = markerType });
            }
            var result = new Dictionary<DateTime, MarkerRow>();
            // Grid of bucket starts, from the bucket holding the first key up to, but not
            // including, the grid point for the last key.
            DateTime first = VNM.uNf.RN2(_firstSampleKey, auditInterval) - auditInterval, last = VNM.uNf.RN2(_lastSampleKey, auditInterval);

            // One NaN per column, shared by every empty bucket row.
            List<float?> emptyValues = _mids.Select(x => new float?(float.NaN)).ToList();

            int position = 0;
            for (DateTime date = first; date < last; date += auditInterval)
            {
                // auditRows are in ascending order, so a single forward index finds them while the
                // grid is walked.
                if (position < auditRows.Count && date == auditRows[position].StartDate)
                {
                    result[auditRows[position].StartDate] = auditRows[position];
                    position++;
                    continue;
                }
                result[date] = new MarkerRow(date, auditInterval, TimeSpan.Zero, emptyValues) { Type = markerType };
            }

            return result;
        }

        /// <summary>
        /// Cuts each range at the grid points of the given interval. Adding one sample interval
        /// before RN2 puts the first cut after from, so a range that starts on a grid point does
        /// not yield an empty piece. Example: on an hourly grid, 09:30–11:15 gives 09:30–10:00,
        /// 10:00–11:00 and 11:00–11:15 when RN2 rounds up.
        /// </summary>
        private IList<Range> SplitByInterval(IEnumerable<Range> ranges, TimeSpan interval)
        {
            var result = new List<Range>();
            foreach (Range range in ranges)
            {
                DateTime from = range.From, to = range.To;

                DateTime firstEnd = VNM.uNf.RN2(from + _sampleInterval, interval);
                if (to <= firstEnd)
                {
                    result.Add(range);
                    continue;
                }

                DateTime start = from;
                for (DateTime end = firstEnd; end < to; end = end.Add(interval))
                {
                    result.Add(new Range(start, end));
                    start = end;
                }

                result.Add(new Range(start, to));
            }

            return result;
        }

        /// <summary>
        /// Walks buckets as AuditMarkers does, but each audit interval collects eDRK results in a
        /// StatisticalDistribution dated at the bucket start, and FillStatisticalDistributions
        /// fills the gaps. Returns null for Audit.None or on cancellation.
        /// </summary>
        internal List<StatisticalDistribution> StatisticalDistributionsByAudit(MidRow mid, IList<MarkerRow> markers, Audit audit, double progressOffset, double progressRange, int queryParameter1, int queryParameter2, IProgress<int> progress, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested) return null;
            if (audit == Audit.None) return null;

            long totalTicks = (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks;
            int percent = 0;

            TimeSpan auditInterval = new TimeSpan((long)audit);

            var result = new List<StatisticalDistribution>();

            MarkerTypeRow markerType = MarkerTypeRow.sAr(audit);
            IList<Range> ranges = SplitByInterval(GetRangesFromMarkers(markers), auditInterval);
            if (ranges.Count > 0)
            {
                DateTime currentEnd = VNM.uNf.RN2(ranges[0].To, auditInterval);

                StatisticalDistribution distribution =
                    new StatisticalDistribution(mid, _sampleInterval, markerType, currentEnd - auditInterval);
                string query = _db.mDR4(mid, queryParameter1, queryParameter2);
                foreach (Range range in ranges)
                {
                    if (cancellationToken.IsCancellationRequested) return null;

                    DateTime from = range.From, to = range.To;

                    DateTime rangeEnd = VNM.uNf.RN2(to, auditInterval);
                    if (rangeEnd == currentEnd)
                    {
                        distribution.Add(_db.eDRK(query, from, to));
                    }
                    else
                    {
                        // On a bucket change, the finished distribution is stored and a new one is
                        // started with this piece, so each bucket has all its pieces before the
                        // next begins.
                        result.Add(distribution);
                        currentEnd = rangeEnd;
                        distribution = new StatisticalDistribution(mid, _sampleInterval, markerType, currentEnd - auditInterval);
                        distribution.Add(_db.eDRK(query, from, to));
                    }

                    // Progress here is the sample offset of the piece end over the number of
                    // samples in the whole span.
                    long actualTicks = (to - _firstSampleKey).Ticks / _sampleInterval.Ticks;
                    if (actualTicks * 100.0 / totalTicks > percent + 1)
                    {
                        percent = (int)(actualTicks * 100 / totalTicks);
                        double reported = progressRange * percent / 100.0 + progressOffset;
                        progress.Report((int)reported);
                    }
                }
                // The last distribution is stored only after the loop ends.
                result.Add(distribution);
            }
            progress.Report((int)(progressOffset + progressRange));
            return FillStatisticalDistributions(result, mid, auditInterval, markerType);
        }

        /// <summary>
        /// Returns one distribution per interval, from the bucket of the first key up to the last
        /// key. A given one is used where its StartDate equals a grid point, and an empty one
        /// elsewhere. Input must be ascending on the grid: one that never matches holds the index,
        /// so it and all later ones are left out.
        /// </summary>
        internal List<StatisticalDistribution> FillStatisticalDistributions(List<StatisticalDistribution> distributions, MidRow mid, TimeSpan interval, MarkerTypeRow markerType)
        {
            var result = new List<StatisticalDistribution>();

            DateTime first = VNM.uNf.RN2(_firstSampleKey, interval) - interval, last = VNM.uNf.RN2(_lastSampleKey, interval);

            int position = 0;
            for (DateTime date = first; date < last; date += interval)
            {
                if (position < distributions.Count && date == distributions[position].StartDate)
                {
                    result.Add(distributions[position]);
                    position++;
                    continue;
                }

                result.Add(new StatisticalDistribution(mid, _sampleInterval, markerType, date));
            }

            return result;
        }

        /// <summary>
        /// Builds one distribution per selected marker, dated at its start and typed by rAu from
        /// its Notes, filled from the marker's span minus excluded markers and cut by day. Returns
        /// null for an empty selection or on cancellation.
        /// </summary>
        internal List<StatisticalDistribution> StatisticalDistributionsByMarkers(MidRow mid, IList<MarkerRow> markers, IList<MarkerRow> selectedMarkers, double progressOffset, double progressRange, int queryParameter1, int queryParameter2, IProgress<int> progress, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested) return null;
            if (!selectedMarkers.Any()) return null;

            long totalTicks = (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks;
            int percent = 0;

            var result = new List<StatisticalDistribution>();
            string query = _db.mDR4(mid, queryParameter1, queryParameter2);
            foreach (MarkerRow marker in selectedMarkers)
            {
                if (cancellationToken.IsCancellationRequested) return null;

                MarkerTypeRow markerType = MarkerTypeRow.rAu(marker.Notes);

                StatisticalDistribution distribution =
                    new StatisticalDistribution(mid, _sampleInterval, markerType, marker.StartDate);

                IList<Range> ranges = SplitByDay(GetRangesFromMarkers(markers, marker.StartDate, marker.EndDate));
                foreach (Range range in ranges)
                {
                    if (cancellationToken.IsCancellationRequested) return null;
                    distribution.Add(_db.eDRK(query, range.From, range.To));

                    // Progress uses each range's absolute position, and percent only rises, so
                    // selected markers out of time order make it stall until a later range passes
                    // it.
                    long actualTicks = (range.To - _firstSampleKey).Ticks / _sampleInterval.Ticks;
                    if (actualTicks * 100.0 / totalTicks > percent + 1)
                    {
                        percent = (int)(actualTicks * 100 / totalTicks);
                        double reported = progressRange * percent / 100.0 + progressOffset;
                        progress.Report((int)reported);
                    }
                }

                result.Add(distribution);
            }

            progress.Report((int)(progressOffset + progressRange));
            return result;
        }

        /// <summary>
        /// Computes levels per day, evening and night piece for the column whose name matches the
        /// zDXx value. Returns null when there is no such column or on cancellation, and leaves out
        /// pieces whose value is null.
        /// </summary>
        internal DenResult Den(IList<MarkerRow> markers, PeriodSettings settings, bool sameDay, CancellationToken cancellationToken)
        {
            int index = _mids.FindIndex(x => x.Name == TDXX.UDXD.zDXx(574603273 ^ 574611411));
            if (index == -1) return null;

            // Non-excluded ranges are cut at the period boundaries set in settings.
            IList<Tuple<Period, DateTime, DateTime, DateTime>> periods = DenPeriods(GetRangesFromMarkers(markers), settings, sameDay);

            var result = new DenResult(_mids[index], settings, sameDay);

            foreach (Tuple<Period, DateTime, DateTime, DateTime> item in periods)
            {
                if (cancellationToken.IsCancellationRequested) return null;

                Period period = item.Item1;
                DateTime day = item.Item2, from = item.Item3, to = item.Item4;

                List<double?> values = Mids(from, to);
                if (values[index].HasValue)
                    result.slw(
                        new DenItem(period, day, to.Subtract(from), (TimeSpan?)null, values[index].Value, (double?)null));
            }
            if (cancellationToken.IsCancellationRequested) return null;
            return result;
        }

        /// <summary>
        /// Cuts each range into period pieces and returns the period, the day it counts for, the
        /// start and the end. A piece before DayStart runs to DayStart as ChangeDayPeriod and,
        /// unless sameDay, counts for the previous day. Before EveningStart it ends at DayStart +
        /// DayWeight as Day, before NightStart at EveningStart + EveningWeight as Evening, and
        /// later at midnight as ChangeDayPeriod. Each end is capped at the range end.
        /// </summary>
        internal static IList<Tuple<Period, DateTime, DateTime, DateTime>> DenPeriods(IList<Range> ranges, PeriodSettings settings, bool sameDay)
        {
            var result = new List<Tuple<Period, DateTime, DateTime, DateTime>>();
            foreach (Range range in ranges)
            {
                DateTime from = range.From, to = range.To;

                // Example: DayStart 07:00, DayWeight 12 h, EveningStart 19:00, EveningWeight 4 h,
                // NightStart 23:00, and Mon 22:00 to Tue 08:00 give Evening 22–23, then 23–00 for
                // Mon, then 00–07 counted as Mon unless sameDay, then Day 07–08 Tue. Each end must
                // come after from for the loop to advance.
                while (from < to)
                {
                    Period period;
                    DateTime day = from.Date;

                    DateTime end;
                    if (from.TimeOfDay < settings.DayStart)
                    {
                        end = day.Add(settings.DayStart);
                        period = settings.ChangeDayPeriod;
                        if (!sameDay)
                        {
                            day = day.AddDays(-1);
                        }
                    }
                    else if (from.TimeOfDay < settings.EveningStart)
                    {
                        end = day.Add(settings.DayStart).Add(settings.DayWeight);
                        period = Period.Day;
                    }
                    else if (from.TimeOfDay < settings.NightStart)
                    {
                        end = day.Add(settings.EveningStart).Add(settings.EveningWeight);
                        period = Period.Evening;
                    }
                    else
                    {
                        end = day.AddDays(1);
                        period = settings.ChangeDayPeriod;
                    }

                    if (end > to) end = to;
                    result.Add(new Tuple<Period, DateTime, DateTime, DateTime>(period, day, from, end));
                    from = end;
                }

            }
            return result;
        }

        /// <summary>
        /// Finds periods where the level stays at or above startLevel for startSeconds, ending once
        /// it stays below endLevel for endSeconds, and pads each with secondsBefore and
        /// secondsAfter. For a mid without Dt, data come from its Father column in allMids, which
        /// must then be given, and the level is taken from auditMarkers or from a running
        /// accumulator. Returns null on cancellation.
        /// </summary>
        internal List<RangeWithTones> LevelEvents(MidRow mid, float startLevel, double startSeconds, float endLevel, double endSeconds, double secondsBefore, double secondsAfter, int queryParameter1, int queryParameter2, IProgress<ProgressWithCounter> progress, CancellationToken cancellationToken, MidsList allMids = null, IList<MarkerRow> markers = null, Audit audit = Audit.None, Dictionary<DateTime, MarkerRow> auditMarkers = null)
        {
            MidRow source = mid;
            int markerIndex = 0;

            MarkerRow marker = null;
            bool useAudit = audit != Audit.None && auditMarkers != null;

            INu.uNr accumulator = null;
            TimeSpan auditInterval = TimeSpan.Zero;

            if (!mid.Dt)
            {
                // The marker walk starts at the first entry, and markers must be ascending, since
                // the walk below only moves forward.
                source = allMids.All.First(x => x.Name == mid.Father);
                marker = markers != null && markerIndex < markers.Count ? markers[markerIndex] : null;

                if (useAudit)
                {
                    auditInterval = new TimeSpan((long)audit);
                }
                else
                {
                    accumulator = new INu.uNr(new List<MidRow>() { mid });
                }
            }

            string query = _db.mDR4(source, queryParameter1, queryParameter2);
            // Reads all rows of the source over the span; field 1 holds the level.
            IDataReader reader = _db.wDRS(query, _firstSampleKey, _lastSampleKey);
            long totalTicks = (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks;
            int percent = 0;

            // State 0 waits for startLevel, 1 times how long it holds, 2 is inside an event, and 3
            // times how long the level stays below endLevel.
            int state = 0;
            DateTime lastNot = DateTime.MinValue, lastTone = DateTime.MaxValue;
            var result = new List<RangeWithTones>();

            while (reader.Read())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }

                DateTime dateTime = (DateTime)reader[TDXX.UDXD.zDXx(1934109035 >> 4 ^ 120888476)];
                float? level = !(reader[1] is DBNull) ? (float?)reader[1] : null;
                if (!mid.Dt)
                {
                    if (useAudit)
                    {
                        // Audit rows are keyed by their start, so the key is the interval whose
                        // end RN2 gives. A missing bucket gives a null level, and the sample is
                        // skipped.
                        DateTime key = VNM.uNf.RN2(dateTime, auditInterval) - auditInterval;
                        int index = _mids.FindIndex(x => x.Name == mid.Name);
                        level = auditMarkers.ContainsKey(key) ? auditMarkers[key].Values[index] : null;
                    }
                    else
                    {
                        // Passes every marker that ends before this sample.
                        while (marker != null && dateTime > marker.EndDate)
                        {
                            markerIndex++;
                            marker = markerIndex < markers.Count ? markers[markerIndex] : null;
                        }

                        // Only samples outside the current marker feed the accumulator; a sample
                        // keyed at the marker start counts as outside, and one keyed at its end as
                        // inside. The level used is the accumulator's running value, so samples
                        // inside a marker repeat the latest value.
                        if (marker == null || marker.StartDate >= dateTime || dateTime > marker.EndDate)
                        {
                            accumulator.nNO(new List<double?>() { level });
                        }
                        level = accumulator.dNx()[0];
                    }
                }

                // A null level leaves the state as it is but still counts toward progress.
                if (level != null)
                {
                    switch (state)
                    {
                        case 0:
                            if (level >= startLevel)
                            {
                                // When startSeconds is no longer than one sample, the event begins
                                // at once; lastNot is the start of this sample's interval.
                                // Example: with 1-second samples, startSeconds 3 and levels above
                                // startLevel from 10:00:01, the state becomes 1 with lastNot
                                // 10:00:00; at 10:00:03 three seconds have passed, so the state
                                // becomes 2 and the event starts at 10:00:00.
                                state = startSeconds <= _sampleInterval.TotalSeconds ? 2 : 1;
                                lastNot = dateTime - _sampleInterval;
                            }
                            break;
                        case 1:
                            if (level >= startLevel)
                            {
                                if ((dateTime - lastNot).TotalSeconds >= startSeconds)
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
                                if (endSeconds <= _sampleInterval.TotalSeconds)
                                {
                                    // The event closes at the end of the previous sample, the last
                                    // one still at or above endLevel.
                                    AddLevelEvent(result, lastNot, dateTime - _sampleInterval, secondsBefore, secondsAfter);
                                    state = 0;
                                }
                                else
                                {
                                    state = 3;
                                    // lastTone marks the end of the last sample at or above
                                    // endLevel, where the event will close if the drop lasts.
                                    lastTone = dateTime - _sampleInterval;
                                }
                            }
                            break;
                        case 3:
                            if (level < endLevel)
                            {
                                if ((dateTime - lastTone).TotalSeconds >= endSeconds)
                                {
                                    AddLevelEvent(result, lastNot, lastTone, secondsBefore, secondsAfter);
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

                long actualTicks = (dateTime - _firstSampleKey).Ticks / _sampleInterval.Ticks;
                if (actualTicks * 100.0 / totalTicks > percent + 1)
                {
                    percent = (int)(actualTicks * 100 / totalTicks);
                    progress.Report(new ProgressWithCounter(percent, result.Count));
                }
            }
            // An event still open at the end of data closes at the last key, or at lastTone if the
            // drop was still being timed; state 1 is dropped as unconfirmed.
            if (state >= 2)
            {
                AddLevelEvent(result, lastNot, state == 2 ? _lastSampleKey : lastTone, secondsBefore, secondsAfter);
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, result.Count));
            return result;
        }

        /// <summary>
        /// Pads and clamps a range, then merges it into the previous one when they overlap or
        /// touch, moving that range's end in place. Events arrive in time order, so the new end is
        /// the later one.
        /// </summary>
        private void AddLevelEvent(List<RangeWithTones> result, DateTime from, DateTime to, double secondsBefore, double secondsAfter)
        {
            from = from.AddSeconds(-secondsBefore);
            if (from < _start) from = _start;
            to = to.AddSeconds(secondsAfter);
            if (to > _end) to = _end;
            if (result.Count == 0)
            {
                result.Add(new RangeWithTones(from, to));
            }
            else
            {
                RangeWithTones lastRange = result[result.Count - 1];
                if (lastRange.To >= from)
                {
                    lastRange.To = to;
                }
                else result.Add(new RangeWithTones(from, to));
            }
        }

        /// <summary>
        /// Finds stretches where DetectTones reports tones in some band for at least the minimum
        /// duration, merging close stretches and collecting the bands found. Only DM16Marzo1998 and
        /// LeqMinusMean use a sub-method: Duration drops the level limit and LevelRange drops the
        /// minimum duration. Returns null on cancellation.
        /// </summary>
        internal List<RangeWithTones> PureTones(PureToneMethod method, PureToneSubMethod subMethod, List<PureToneDefinition> toneDefinitions, double minimumMs, float maxLevel, IProgress<ProgressWithCounter> progress, CancellationToken cancellationToken, Dictionary<int, float> forcedBands = null)
        {
            if (method == PureToneMethod.DM16Marzo1998 || method == PureToneMethod.LeqMinusMean)
            {
                switch (subMethod)
                {
                    case PureToneSubMethod.Duration:
                        maxLevel = float.PositiveInfinity;
                        break;
                    case PureToneSubMethod.LevelRange:
                        minimumMs = 0;
                        break;
                }
            }
            else
            {
                maxLevel = float.PositiveInfinity; // Only LeqMinusMean and Dm16Marzo1998 can use a maximum level.
            }

            // Picks the first RTA column, which for DM16Marzo1998 must also have a NamePrefix
            // containing the zDXx value; index is -1 when none matches.
            int index = _mids.FindIndex(x => x.Type == MidType.RTA &&
                (method != PureToneMethod.DM16Marzo1998 || x.NamePrefix.Contains(TDXX.UDXD.zDXx(-1264169212 ^ -1264168310))));
            IDataReader reader = _db.IDRU(_firstSampleKey, _lastSampleKey, Resolution.Raw);

            long totalTicks = (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks;
            int percent = 0;

            int state = 0;
            DateTime lastNot = DateTime.MinValue;
            var result = new List<RangeWithTones>();
            var activeTones = new List<int>();
            // The array length depends on the column's Frequency and sets how many bands, counted
            // from index, have their run length tracked.
            var toneDurations = new double[_mids[index].Frequency == 6.3 ? 36 : 12];
            // Zero means one sample interval; any other value is multiplied by 1000, so callers
            // pass it in seconds.
            minimumMs = minimumMs == 0 ? _sampleInterval.TotalMilliseconds : minimumMs * 1000.0;

            while (reader.Read())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }

                DateTime dateTime = (DateTime)reader[TDXX.UDXD.zDXx(-1543712430 ^ -1543712936)];
                List<int> tones = DetectTones(toneDefinitions, maxLevel, method, new yMJ.VMx(reader), index, forcedBands);

                for (int band = 0; band < toneDurations.Length; band++)
                {
                    // A band's duration grows by one sample while it shows a tone and returns to
                    // zero when it does not, so only consecutive samples count.
                    toneDurations[band] = tones.Contains(band + index) ? toneDurations[band] + _sampleInterval.TotalMilliseconds : 0;
                }

                // Bands whose run has reached the minimum, turned back into absolute band
                // positions by adding index.
                List<int> detected = toneDurations.Select((duration, band) => new { band, duration }).Where(p => p.duration >= minimumMs).Select(p => p.band + index).ToList();

                switch (state)
                {
                    case 0:
                        if (detected.Any())
                        {
                            state = 1;
                            // The range start is moved back by the minimum duration to where the
                            // run began. Example: with 1-second samples and a 3-second minimum, a
                            // tone from 10:00:01 first qualifies at 10:00:03, giving a start of
                            // 10:00:00.
                            lastNot = dateTime.AddMilliseconds(-minimumMs);
                            foreach (int tone in detected)
                            {
                                if (!activeTones.Contains(tone)) activeTones.Add(tone);
                            }
                        }
                        break;
                    case 1:
                        if (detected.Any())
                        {
                            foreach (int tone in detected)
                            {
                                if (!activeTones.Contains(tone)) activeTones.Add(tone);
                            }
                        }
                        else
                        {
                            state = 0;
                            // The range ends at the previous sample. A new list is made rather
                            // than clearing the old one, so the list just handed to AddToneRange
                            // stays as it was.
                            AddToneRange(result, lastNot, dateTime - _sampleInterval, activeTones);
                            activeTones = new List<int>();
                        }
                        break;
                }

                long actualTicks = (dateTime - _firstSampleKey).Ticks / _sampleInterval.Ticks;
                if (actualTicks * 100.0 / totalTicks > percent + 1)
                {
                    percent = (int)(actualTicks * 100 / totalTicks);
                    progress.Report(new ProgressWithCounter(percent, result.Count));
                }
            }
            if (state == 1)
            {
                AddToneRange(result, lastNot, _lastSampleKey, activeTones);
            }
            reader.Close();
            progress.Report(new ProgressWithCounter(100, result.Count));

            return result;
        }

        /// <summary>
        /// Merges like AddLevelEvent but without padding, and also adds any new bands to the
        /// previous range's tone list.
        /// </summary>
        private void AddToneRange(List<RangeWithTones> result, DateTime from, DateTime to, List<int> tones)
        {
            if (result.Count == 0)
            {
                result.Add(new RangeWithTones(from, to, tones));
            }
            else
            {
                RangeWithTones lastRange = result[result.Count - 1];
                if (lastRange.To >= from)
                {
                    lastRange.To = to;
                    foreach (int tone in tones)
                    {
                        if (!lastRange.Tones.Contains(tone)) lastRange.Tones.Add(tone);
                    }
                }
                else result.Add(new RangeWithTones(from, to, tones));
            }
        }

        /// <summary>
        /// Returns the bands from each definition's FirstBand to LastBand whose ToneDifference is
        /// above tone.Difference and no more than limit. For DM16Marzo1998 a band must also reach
        /// the highest IlC equivalent level over all candidate bands. forcedBands, when given, adds
        /// an offset per band and must contain every band read, neighbours included.
        /// </summary>
        internal static List<int> DetectTones(List<PureToneDefinition> tonesDefinition, float limit, PureToneMethod method, yMJ.VMx midsList, int index, Dictionary<int, float> forcedBands = null)
        {
            // The first pass finds the highest equivalent level over every candidate band, whether
            // or not that band passes the difference test.
            double minLevelByBand = double.MinValue;
            if (method == PureToneMethod.DM16Marzo1998)
            {
                foreach (PureToneDefinition tone in tonesDefinition)
                {
                    for (int band = tone.FirstBand; band <= tone.LastBand; band++)
                    {
                        float level = midsList[band] + (forcedBands == null ? 0 : forcedBands[band]);
                        double equivalentLevel = DataExplorer.DAL.Const.IlC(level, band - index - 5);
                        if (equivalentLevel > minLevelByBand) minLevelByBand = equivalentLevel;
                    }
                }
            }

            var result = new List<int>();

            foreach (PureToneDefinition tone in tonesDefinition)
            {
                for (int band = tone.FirstBand; band <= tone.LastBand; band++)
                {
                    float value = midsList[band] + (forcedBands == null ? 0 : forcedBands[band]);
                    float difference = ToneDifference(midsList, band, method, forcedBands);
                    // The PositiveInfinity limit that PureTones sets makes this a lower bound
                    // only.
                    if (!(tone.Difference < difference && difference <= limit)) continue;

                    if (method == PureToneMethod.DM16Marzo1998)
                    {
                        double equivalentLevel = DataExplorer.DAL.Const.IlC(value, band - index - 5);
                        if (equivalentLevel >= minLevelByBand) result.Add(band);
                    }
                    else result.Add(band);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the band's level minus a reference built from its neighbours. Example for
        /// LeqMinusMean: a band at 60 with neighbours 50 and 54 gives 60 - 52 = 8. ArrêtéDu23_01_97
        /// first averages each side's two bands by energy (50 and 50 give 50) and takes the higher
        /// side; other methods take the higher neighbour. The neighbour bands read must exist.
        /// </summary>
        private static float ToneDifference(yMJ.VMx midsList, int band, PureToneMethod method, Dictionary<int, float> forcedBands)
        {
            float thisBand = midsList[band] + (forcedBands == null ? 0 : forcedBands[band]);
            float previousBand = midsList[band - 1] + (forcedBands == null ? 0 : forcedBands[band - 1]);
            float nextBand = midsList[band + 1] + (forcedBands == null ? 0 : forcedBands[band + 1]);
            float average;

            switch (method)
            {
                case PureToneMethod.LeqMinusMean:
                    average = (previousBand + nextBand) / 2;
                    break;
                case PureToneMethod.ArrêtéDu23_01_97:
                    float previousBand2 = midsList[band - 2] + (forcedBands == null ? 0 : forcedBands[band - 2]);
                    float nextBand2 = midsList[band + 2] + (forcedBands == null ? 0 : forcedBands[band + 2]);
                    previousBand = (float)(10 * Math.Log10((Math.Pow(10, previousBand / 10d) + Math.Pow(10, previousBand2 / 10d)) / 2));
                    nextBand = (float)(10 * Math.Log10((Math.Pow(10, nextBand / 10d) + Math.Pow(10, nextBand2 / 10d)) / 2));
                    average = Math.Max(previousBand, nextBand);
                    break;
                default:
                    average = Math.Max(previousBand, nextBand);
                    break;
            }

            return thisBand - average;
        }

        /// <summary>
        /// Marks stretches where the index5k value is at least 6 above the index500 value, and the
        /// indexQ05 value is at least 10 above some value in a short window of following rows.
        /// Returns null if any column is missing or samples are coarser than alJ.
        /// </summary>
        internal List<RangeWithTones> FF5kHz_500Hz(IProgress<ProgressWithCounter> progress, CancellationToken cancellationToken)
        {
            int index5k = _mids.FindIndex(x => x.Name == TDXX.UDXD.zDXx(-1808863976 ^ -1808875328));
            if (index5k == -1) return null;

            // Adding 1 turns the _mids position into the reader field, as elsewhere.
            index5k++;

            int index500 = _mids.FindIndex(x => x.Name == TDXX.UDXD.zDXx(862028365 ^ 862040001));
            if (index500 == -1) return null;

            index500++;

            int indexQ05 = _mids.FindIndex(x => x.Name == TDXX.UDXD.zDXx(-1507395832 ^ -1507403192));
            if (indexQ05 == -1) return null;

            indexQ05++;

            if (_sampleInterval > DataExplorer.DAL.Const.alJ) return null; // Not accurate for this resolution.

            IDataReader reader = _db.IDRU(_firstSampleKey, _lastSampleKey, Resolution.Raw);
            long totalTicks = (_lastSampleKey - _firstSampleKey).Ticks / _sampleInterval.Ticks;
            int percent = 0;

            int state = 0;
            DateTime lastNot = DateTime.MinValue;
            var result = new List<RangeWithTones>();

            // The window holds 2 rows when samples are exactly alJ apart, and 10 for finer
            // samples.
            int fifoLength = _sampleInterval == DataExplorer.DAL.Const.alJ ? 2 : 10;

            var fifo = new List<Tuple<DateTime, float?, float?, float?>>();

            while (reader.Read())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    reader.Close();
                    return null;
                }

                DateTime dateTime = (DateTime)reader[TDXX.UDXD.zDXx(323256318 ^ 323248628)];
                float? l5k = !(reader[index5k] is DBNull) ? (float?)reader[index5k] : null;
                float? l500 = !(reader[index500] is DBNull) ? (float?)reader[index500] : null;
                float? lq05 = !(reader[indexQ05] is DBNull) ? (float?)reader[indexQ05] : null;
                fifo.Add(new Tuple<DateTime, float?, float?, float?>(dateTime, l5k, l500, lq05));
                // A row is judged only once the window is full, and the row judged is the oldest
                // one, compared with itself and the rows after it; the last fifoLength - 1 rows
                // are never judged.
                if (fifo.Count < fifoLength) continue;
                dateTime = fifo[0].Item1;
                l5k = fifo[0].Item2;
                l500 = fifo[0].Item3;
                lq05 = fifo[0].Item4;

                // A row with any null value leaves the state as it is.
                if (l5k != null && l500 != null && lq05 != null)
                {
                    float? difference = l5k - l500;
                    switch (state)
                    {
                        case 0:
                            // Start condition: a difference of at least 6, and some row in the
                            // window at least 10 below the current lq05.
                            if (difference >= 6
                                && fifo.Where(x => x.Item4.HasValue).Any(x => lq05 - x.Item4 >= 10))
                            {
                                state = 1;
                                lastNot = dateTime - _sampleInterval;
                            }
                            break;
                        case 1:
                            // The stretch ends when either test fails and closes at the end of the
                            // previous sample.
                            if (difference < 6 || fifo.Where(x => x.Item4.HasValue).All(x => lq05 - x.Item4 < 10))
                            {
                                result.Add(new RangeWithTones(lastNot, dateTime - _sampleInterval));
                                state = 0;
                            }
                            break;
                    }
                }

                fifo.RemoveAt(0);

                long actualTicks = (dateTime - _firstSampleKey).Ticks / _sampleInterval.Ticks;
                if (actualTicks * 100.0 / totalTicks > percent + 1)
                {
                    percent = (int)(actualTicks * 100 / totalTicks);
                    progress.Report(new ProgressWithCounter(percent, result.Count));
                }
            }
            if (state == 1)
            {
                result.Add(new RangeWithTones(lastNot, _lastSampleKey));
            }
            reader.Close();

            progress.Report(new ProgressWithCounter(100, result.Count));

            return result;
        }

        /// <summary>
        /// Turns weekly periods into merged absolute ranges within the data span. Days start the
        /// longest duration before _start, so periods that begin on an earlier day and run into the
        /// data are kept. Returns null on cancellation, and an empty list for empty input.
        /// </summary>
        internal List<RangeWithTones> ConvertToPeriodsKindOfSlowMovements(List<RatingPeriod> kindOfSlowMovementsPeriods, CancellationToken cancellationToken)
        {
            if (kindOfSlowMovementsPeriods.Count == 0) return new List<RangeWithTones>();
            TimeSpan subtractionTimeSpan = kindOfSlowMovementsPeriods.Max(x => x.Duration);
            Dictionary<DayOfWeek, List<RatingPeriod>> periodByDay = PeriodByDay(kindOfSlowMovementsPeriods);
            var result = new List<RangeWithTones>();
            for (DateTime day = _start.Add(-subtractionTimeSpan).Date; day < _end; day = day.Date.AddDays(1))
            {
                foreach (RatingPeriod period in periodByDay[day.DayOfWeek])
                {
                    if (cancellationToken.IsCancellationRequested) return null;

                    DateTime date = day.Date;
                    DateTime from = date.Add(period.FromTime), to = from + period.Duration;

                    if (_start >= to || _end <= from) continue;

                    from = _start > from ? _start : from;
                    to = _end < to ? _end : to;

                    // Walks back over earlier ranges that reach from or later, absorbing and
                    // removing each, so overlapping or touching ranges become one. Example: an
                    // existing 08:00–12:00 and a new 11:00–14:00 become 08:00–14:00.
                    for (int i = result.Count - 1; i >= 0; i--)
                    {
                        if (result[i].To < from)
                        {
                            break;
                        }
                        from = result[i].From;
                        if (result[i].To > to) to = result[i].To;
                        result.RemoveAt(i);
                    }

                    result.Add(new RangeWithTones(from, to));
                }
            }
            return result;
        }

        /// <summary>
        /// Builds rating results per period instance, and per subperiod when one is set, for the
        /// column whose name matches the zDXx value. Returns null if that column is missing or on
        /// cancellation. Penalties add level by marker type, and impulsePenalty adds a bonus.
        /// </summary>
        public List<RatingResult> RatingL(List<RatingPenalty> penalties, ImpulsePenalty impulsePenalty, MarkersFeature markersFeature, List<RatingPeriod> periods, IList<MarkerRow> markers, IList<MarkerTypeRow> markerTypes, CancellationToken cancellationToken)
        {
            int index = _mids.FindIndex(x => x.Name == TDXX.UDXD.zDXx(985107022 ^ -250549991 ^ -878216051));
            if (index == -1) return null;

            TimeSpan longestPeriod;
            DateTime lastDay = _end;
            if (periods.Count == 0)
            {
                DateTime from = _start;
                DateTime to = _end;
                // With no periods given, one period covering all the data is made up, and no days
                // are added before the start or after its first day, where the weekday recurs.
                periods = new List<RatingPeriod>() { new RatingPeriod(
                    TDXX.UDXD.zDXx(~-1940336946 ^ 1940361179), from.DayOfWeek, from.DayOfWeek, from.TimeOfDay, to - from, Audit.None) };
                longestPeriod = TimeSpan.Zero;
                lastDay = from.Date.AddDays(1);
            }
            else
            {
                // The day loop starts this much before _start, so instances from earlier days that
                // reach into the data are included.
                longestPeriod = periods.Max(x => x.Duration);
            }

            Dictionary<DayOfWeek, List<RatingPeriod>> periodByDay = PeriodByDay(periods);
            Dictionary<int, double> penaltyByType = PenaltyByType(penalties);

            var result = new List<RatingResult>();

            // lastDay is _end when periods are given.
            for (DateTime day = _start.Add(-longestPeriod).Date; day < lastDay; day = day.Date.AddDays(1))
            {
                foreach (RatingPeriod period in periodByDay[day.DayOfWeek])
                {
                    if (cancellationToken.IsCancellationRequested) return null;
                    result.AddRange(
                        RatingLForPeriod(penaltyByType, impulsePenalty, markersFeature, period, day, markers, markerTypes, index));
                }
            }
            return result;
        }

        /// <summary>
        /// Lists, for every weekday, the periods active on it. Each period is added from FromDay
        /// through ToDay, wrapping past Saturday: Friday to Monday covers Friday, Saturday, Sunday
        /// and Monday, and FromDay equal to ToDay gives one day. Each list is sorted by FromTime.
        /// </summary>
        private static Dictionary<DayOfWeek, List<RatingPeriod>> PeriodByDay(IEnumerable<RatingPeriod> allPeriods)
        {
            var result = new Dictionary<DayOfWeek, List<RatingPeriod>>();
            for (int i = 0; i < 7; i++)
            {
                result[(DayOfWeek)i] = new List<RatingPeriod>();
            }
            foreach (RatingPeriod period in allPeriods)
            {
                for (int i = 0; i < 7; i++)
                {
                    DayOfWeek day = (DayOfWeek)(((int)period.FromDay + i) % 7);
                    result[day].Add(period);
                    if (day == period.ToDay) break;
                }
            }
            for (int i = 0; i < 7; i++)
            {
                result[(DayOfWeek)i] = result[(DayOfWeek)i].OrderBy(x => x.FromTime).ToList();
            }

            return result;
        }

        /// <summary>
        /// Sums penalties per marker type, skipping zero penalties, so a type with only zero
        /// penalties has no entry and MarkerPenalty ignores its markers.
        /// </summary>
        private static Dictionary<int, double> PenaltyByType(IEnumerable<RatingPenalty> penalties)
        {
            var result = new Dictionary<int, double>();

            foreach (RatingPenalty penalty in penalties.Where(p => p.Penalty != 0))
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
        /// Handles one instance of a period on the given day, clamped to the data span; an instance
        /// outside the span gives nothing. Without a Subperiod it returns one result over the
        /// non-excluded ranges. With one, ranges are cut at the subperiod grid and grouped into
        /// buckets as in AuditMarkers, and gaps are filled with NaN results.
        /// </summary>
        private IEnumerable<RatingResult> RatingLForPeriod(Dictionary<int, double> penaltyByType, ImpulsePenalty impulsePenalty, MarkersFeature markersFeature, RatingPeriod ratingPeriod, DateTime day, IList<MarkerRow> markers, IList<MarkerTypeRow> markerTypes, int index)
        {
            DateTime from = day.Date.Add(ratingPeriod.FromTime), to = from + ratingPeriod.Duration;

            if (_start >= to || _end <= from) return new List<RatingResult>();

            from = _start > from ? _start : from;
            to = _end < to ? _end : to;
            if (ratingPeriod.Subperiod == Audit.None)
            {
                var levels = new INu.uNr(_mids);
                var penaltyLevels = new INu.uNr(_mids);
                // One feature calculation per marker type, each fed every range.
                List<MarkersFeatureCalculation> markerFeatureCalculations = markerTypes.Select(markerTypeRow => new MarkersFeatureCalculation(markersFeature, markerTypeRow, markers, new INu.uNr(_mids), this)).ToList();
                foreach (Range range in GetRangesFromMarkers(markers, from, to))
                {
                    levels.ONe(Mids(range.From, range.To), VNM.uNf.ANd(range.To - range.From));
                    penaltyLevels.ONe(MarkerPenalty(penaltyByType, range.From, range.To, markers), VNM.uNf.ANd(range.To - range.From));
                    foreach (MarkersFeatureCalculation calculation in markerFeatureCalculations) calculation.Add(range.From, range.To);
                }

                return new List<RatingResult>() { RatingLResult(ratingPeriod, from, levels, penaltyLevels, index, impulsePenalty, markerFeatureCalculations) };
            }
            else
            {
                TimeSpan subperiod = new TimeSpan((long)ratingPeriod.Subperiod);
                var results = new List<RatingResult>();
                IList<Range> ranges = SplitByInterval(GetRangesFromMarkers(markers, from, to), subperiod);
                // With no ranges, every entry is a NaN result.
                if (ranges.Count == 0) return FillRatingResults(results, from, to, subperiod, ratingPeriod, markerTypes.Select(markerTypeRow => new MarkersFeatureCalculation(markersFeature, markerTypeRow, markers, new INu.uNr(_mids), this)).ToList());
                DateTime currentEnd = VNM.uNf.RN2(ranges[0].To, subperiod);
                var levels = new INu.uNr(_mids);
                var penaltyLevels = new INu.uNr(_mids);
                List<MarkersFeatureCalculation> markerFeatureCalculations = markerTypes.Select(markerTypeRow => new MarkersFeatureCalculation(markersFeature, markerTypeRow, markers, new INu.uNr(_mids), this)).ToList();
                foreach (Range range in ranges)
                {
                    DateTime rangeFrom = range.From, rangeTo = range.To;
                    DateTime rangeEnd = VNM.uNf.RN2(rangeTo, subperiod);
                    if (rangeEnd == currentEnd)
                    {
                        levels.ONe(Mids(rangeFrom, rangeTo), VNM.uNf.ANd(rangeTo - rangeFrom));
                        penaltyLevels.ONe(MarkerPenalty(penaltyByType, rangeFrom, rangeTo, markers), VNM.uNf.ANd(rangeTo - rangeFrom));
                        foreach (MarkersFeatureCalculation calculation in markerFeatureCalculations) calculation.Add(rangeFrom, rangeTo);
                    }
                    else
                    {
                        results.Add(RatingLResult(ratingPeriod, currentEnd - subperiod, levels, penaltyLevels, index, impulsePenalty, markerFeatureCalculations));
                        currentEnd = rangeEnd;
                        // levels and penaltyLevels are reused through iNL, but the feature
                        // calculations are rebuilt, because the previous list was handed to the
                        // emitted result.
                        levels.iNL();
                        levels.ONe(Mids(rangeFrom, rangeTo), VNM.uNf.ANd(rangeTo - rangeFrom));
                        penaltyLevels.iNL();
                        penaltyLevels.ONe(MarkerPenalty(penaltyByType, rangeFrom, rangeTo, markers), VNM.uNf.ANd(rangeTo - rangeFrom));
                        markerFeatureCalculations = markerTypes.Select(markerTypeRow => new MarkersFeatureCalculation(markersFeature, markerTypeRow, markers, new INu.uNr(_mids), this)).ToList();
                        foreach (MarkersFeatureCalculation calculation in markerFeatureCalculations) calculation.Add(rangeFrom, rangeTo);
                    }
                }
                results.Add(RatingLResult(ratingPeriod, currentEnd - subperiod, levels, penaltyLevels, index, impulsePenalty, markerFeatureCalculations));

                return FillRatingResults(results, from, to, subperiod, ratingPeriod, markerTypes.Select(markerTypeRow => new MarkersFeatureCalculation(markersFeature, markerTypeRow, markers, new INu.uNr(_mids), this)).ToList());
            }
        }

        /// <summary>
        /// Returns one result per subperiod, from the bucket holding the first piece up to to.
        /// Existing results are taken where FromDateTime matches, and NaN results with zero time
        /// fill the rest; every gap shares the given feature list. Results must be ascending on the
        /// grid, as in FillStatisticalDistributions.
        /// </summary>
        private IEnumerable<RatingResult> FillRatingResults(IList<RatingResult> results, DateTime from, DateTime to, TimeSpan subperiod, RatingPeriod period, List<MarkersFeatureCalculation> markerFeatureCalculations)
        {
            var result = new List<RatingResult>();

            // Uses the same from + sample interval step as SplitByInterval, so the first grid
            // point matches the first bucket.
            DateTime first = VNM.uNf.RN2(from + _sampleInterval, subperiod) - subperiod;
            DateTime last = VNM.uNf.RN2(to, subperiod);

            int position = 0;
            for (DateTime date = first; date < last; date += subperiod)
            {
                if (position < results.Count && date == results[position].FromDateTime)
                {
                    result.Add(results[position]);
                    position++;
                    continue;
                }
                result.Add(new RatingResult(period.Name, date, TimeSpan.Zero, period.Subperiod,
                    double.NaN, double.NaN, double.NaN, double.NaN, markerFeatureCalculations));
            }
            return result;
        }

        /// <summary>
        /// Computes the window's level with each moment raised by the summed penalties of the
        /// markers active then. Marker starts add and ends subtract the type penalty, clamped to
        /// the window. Sweeping the sorted changes gives segments of constant penalty, each leveled
        /// and weighted by its length. Markers must be ascending by StartDate.
        /// </summary>
        private List<double?> MarkerPenalty(Dictionary<int, double> penaltyByType, DateTime from, DateTime to, IEnumerable<MarkerRow> markers)
        {
            DateTime alignedFrom = from < _start ? _start : from;
            DateTime alignedTo = to > _end ? _end : to;

            var changes = new Dictionary<DateTime, double>();
            foreach (MarkerRow marker in markers.Where(x => penaltyByType.ContainsKey(x.TypeId)))
            {
                if (marker.EndDate <= alignedFrom) continue;
                if (marker.StartDate >= alignedTo) break;

                double penalty = penaltyByType[marker.TypeId];

                DateTime aligned = marker.StartDate < alignedFrom ? alignedFrom : marker.StartDate;
                changes[aligned] = changes.ContainsKey(aligned) ? changes[aligned] + penalty : penalty;

                aligned = marker.EndDate > alignedTo ? alignedTo : marker.EndDate;
                changes[aligned] = changes.ContainsKey(aligned) ? changes[aligned] - penalty : -penalty;
            }

            double penaltyLevel = 0;
            var result = new INu.uNr(_mids);
            // Example: a window of 10:00–11:00 with penalty 3 on 10:20–10:40 and penalty 5 on
            // 10:30–11:30 gives segments 10:00–10:20 at 0, 10:20–10:30 at 3, 10:30–10:40 at 8 and
            // 10:40–11:00 at 5.
            foreach (KeyValuePair<DateTime, double> change in changes.OrderBy(x => x.Key))
            {
                // A change at the window start bounds no segment, so it only sets the starting
                // level.
                if (change.Key == alignedFrom)
                {
                    penaltyLevel += change.Value;
                }
                else
                {
                    result.ONe(MarkerPenalty(alignedFrom, change.Key, penaltyLevel), VNM.uNf.ANd(change.Key - alignedFrom));
                    penaltyLevel += change.Value;
                    alignedFrom = change.Key;
                }
            }
            if (alignedFrom < alignedTo)
            {
                result.ONe(MarkerPenalty(alignedFrom, alignedTo, penaltyLevel), VNM.uNf.ANd(alignedTo - alignedFrom));
            }
            return result.kN6();
        }

        /// <summary>
        /// Adds level to every value; a null value stays null.
        /// </summary>
        private List<double?> MarkerPenalty(DateTime from, DateTime to, double level)
        {
            List<double?> result = Mids(from, to);
            for (int i = 0; i < result.Count; i++)
            {
                result[i] = result[i] + level;
            }
            return result;
        }

        /// <summary>
        /// Builds a RatingResult: laeq comes from levels, laeqTp from penaltyLevels, and dLeq is
        /// their difference, with NaN where a value is null. The impulse bonus, from xQW's text
        /// split on '-', is added to laeqTp only after dLeq is taken. One part uses the column
        /// named through zDXx; two parts use the first named column minus the second. Missing
        /// columns or values leave the bonus at 0.
        /// </summary>
        private RatingResult RatingLResult(RatingPeriod period, DateTime from, INu.uNr levels, INu.uNr penaltyLevels, int index, ImpulsePenalty impulsePenalty, List<MarkersFeatureCalculation> markerFeatureCalculations)
        {
            TimeSpan amountOfTime = levels.oN5();
            List<double?> values = levels.kN6();
            double laeq = values[index].HasValue ? values[index].Value : double.NaN;
            List<double?> penaltyValues = penaltyLevels.kN6();
            double laeqTp = penaltyValues[index].HasValue ? penaltyValues[index].Value : double.NaN;
            double dLeq = laeqTp - laeq;
            double bonus = 0;

            if (impulsePenalty != ImpulsePenalty.Without)
            {
                string[] details = TQB.hQ6.xQW(impulsePenalty).Split('-');
                if (details.Length == 1)
                {
                    int fullIndex = _mids.FindIndex(x => x.Name == TDXX.UDXD.zDXx(unchecked(1161877100 - 908283771) ^ 253573869));
                    if (fullIndex != -1 && values[fullIndex].HasValue)
                    {
                        bonus = values[fullIndex].Value;
                        laeqTp += bonus;
                    }
                }
                if (details.Length == 2)
                {
                    int firstIndex = _mids.FindIndex(x => x.Name == details[0]);
                    int secondIndex = _mids.FindIndex(x => x.Name == details[1]);
                    if (firstIndex != -1 && secondIndex != -1 && values[firstIndex].HasValue && values[secondIndex].HasValue)
                    {
                        bonus = values[firstIndex].Value - values[secondIndex].Value;
                        laeqTp += bonus;
                    }
                }
            }

            // Each marker feature calculation takes its LAeq from its own accumulator at the same
            // column index.
            foreach (MarkersFeatureCalculation calculation in markerFeatureCalculations)
            {
                List<double?> calculationValues = calculation.zJY().kN6();
                calculation.LAeq = calculationValues[index].HasValue ? calculationValues[index].Value : double.NaN;
            }

            return new RatingResult(period.Name, from, amountOfTime, period.Subperiod, laeq, dLeq, bonus, laeqTp, markerFeatureCalculations);
        }

        /// <summary>
        /// Replays results for a sequence of ranges. GetMids walks the stored rows forward, reuses
        /// a row when start and end match exactly, otherwise calls the owner's Mids, and records
        /// every result for Commit. ClearCache must come first, since it creates the list GetMids
        /// appends to, and calls must come in ascending order of from.
        /// </summary>
        private class MidsListCacheManager
        {
            private readonly ResultsCalculator _owner;
            private readonly Nfx.kfc _db;
            private IList<CacheRow> _cache;
            private int _position;
            private IList<CacheRow> _newCache;

            internal MidsListCacheManager(ResultsCalculator owner, Nfx.kfc db)
            {
                _owner = owner;
                _db = db;
                // Without a database handle the cache starts empty; otherwise the stored rows come
                // from mDRi.
                _cache = _db == null ? new List<CacheRow>() : _db.mDRi();
            }

            internal void ClearCache()
            {
                _newCache = new List<CacheRow>();
                _position = 0;
            }

            internal List<double?> GetMids(DateTime from, DateTime to)
            {
                // _position only moves forward, so rows before an earlier from are never seen
                // again.
                while (_position < _cache.Count && _cache[_position].StartDate < from)
                {
                    _position++;
                }
                List<double?> result;
                if (_position < _cache.Count && _cache[_position].StartDate == from && _cache[_position].EndDate == to)
                {
                    result = _cache[_position].uJE();
                }
                else
                {
                    result = _owner.Mids(from, to);
                }
                _newCache.Add(new CacheRow(from, to, result));
                return result;
            }

            internal void Commit(bool save = false)
            {
                // The rows from this pass replace the stored list whether or not they are saved.
                // Saving calls RDRF and then DDRs, and happens only when there is a database
                // handle.
                _cache = _newCache;
                if (save && _db != null)
                {
                    _db.RDRF();
                    _db.DDRs(_cache);
                }
            }

            /// <summary>
            /// Empties both lists; with a database handle, RDRF is also called.
            /// </summary>
            internal void Reset()
            {
                _cache = new List<CacheRow>();
                _newCache = new List<CacheRow>();
                _position = 0;
                if (_db != null) _db.RDRF();
            }
        }
    }
}
