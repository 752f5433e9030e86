/*
 * Copies one time range of a measurement from a source into a database object. ExportData writes
 * the settings and clips the markers to the range, then streams raw rows through ProcessRow, and
 * Finish writes out whatever is still open. ProcessRow and Finish share state through fields: the
 * sorted marker queues, per-marker-type accumulators, per-resolution period accumulators with
 * their first dates, last dates and row counts, and the audit accumulator. All written dates are
 * shifted by the caller's offset, and markers are shifted the same way so that their dates line up
 * with row dates. ExportAudio runs after ExportData, since it reads the range bounds that
 * ExportData stores, and progress and cancellation are checked inside every long loop.
 */
namespace tAh
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml;
    using DataExplorer;
    using DataExplorer.DAL;
    using DataExplorer.Properties;
    using feq;
    using TordeZo.Media;
    using u34;
    using uOn;
    using yIY;
    using zQa;

    /// <summary>
    /// Copies a time range of a measurement into the database held here: settings, clipped markers,
    /// rows at every resolution, audit periods and summaries. One instance per export, since the
    /// fields carry state between ExportData, ProcessRow, Finish and ExportAudio.
    /// </summary>
    internal class RegionExporter
    {
        private readonly aen database;
        private List<Resolution> resolutions;
        private MidsList midsList;
        private TimeSpan interval;
        private TimeSpan auditInterval;
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// Clipped markers sorted by start date. ProcessRow removes entries from the front as their
        /// start boundary is reached, so the list shrinks during the export.
        /// </summary>
        private IList<MarkerRow> markersByStart;
        /// <summary>
        /// The same clipped markers sorted by end date, consumed from the front when their end
        /// boundary is reached.
        /// </summary>
        private IList<MarkerRow> markersByEnd;
        private IList<MarkerTypeRow> markerTypes;
        private MarkerAccumulators accumulators;
        /// <summary>
        /// File markers clipped to the range and kept in source order. ProcessRow looks only at the
        /// first entry and removes it once its end date is reached.
        /// </summary>
        private List<MarkerRow> fileMarkers;
        /// <summary>
        /// Expected row count, computed in ExportData and used as the denominator for progress
        /// percentages.
        /// </summary>
        private long totalCycles;
        private long processedCycles;
        /// <summary>
        /// Last percentage reported, shared by ProcessRow and ReportProgress. ExportData and
        /// ExportAudio each reset it to zero.
        /// </summary>
        private int reportedProgress;
        private readonly IProgress<int> progress;
        private readonly CancellationToken cancellationToken;
        /// <summary>
        /// Start of the period currently being accumulated for each non-raw resolution.
        /// DateTime.MinValue means no row has reached that resolution yet.
        /// </summary>
        private readonly Dictionary<Resolution, DateTime> periodStarts;
        /// <summary>
        /// One accumulator per non-raw resolution, reused across periods: after each written row it
        /// is reset with QOq instead of being replaced.
        /// </summary>
        private readonly Dictionary<Resolution, PO4> periodAccumulators;
        /// <summary>
        /// Uses the same DateTime.MinValue sentinel as periodStarts, for the single audit period.
        /// </summary>
        private DateTime auditPeriodStart;
        private PO4 auditAccumulator;
        /// <summary>
        /// firstDates, lastDates and rowCounts are handed to dP8X in Finish. For Raw they hold row
        /// dates; for other resolutions they hold period starts.
        /// </summary>
        private readonly Dictionary<Resolution, DateTime> firstDates;
        private readonly Dictionary<Resolution, DateTime> lastDates;
        private readonly Dictionary<Resolution, int> rowCounts;

        internal RegionExporter(aen database, IProgress<int> progress, CancellationToken cancellationToken)
        {
            this.database = database;
            this.periodStarts = new Dictionary<Resolution, DateTime>();
            this.periodAccumulators = new Dictionary<Resolution, PO4>();
            this.firstDates = new Dictionary<Resolution, DateTime>();
            this.lastDates = new Dictionary<Resolution, DateTime>();
            this.rowCounts = new Dictionary<Resolution, int>();
            this.progress = progress;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Writes the settings, clipped markers and every row between start and end, and returns
        /// the device serial number with the header properties. Throws ArgumentException when the
        /// range holds fewer than two cycles. If cancelled while reading, Finish writes nothing,
        /// but the method still reports 100 and returns.
        /// </summary>
        internal XldbInfo ExportData(MainViewDataContext context, T3i source, DateTime start, DateTime end, double offsetMilliseconds)
        {
            this.midsList = context.MidsList;
            this.interval = context.Interval;
            // Each resolution returned here gets a table through pP8W below, and each row is fed
            // to it in ProcessRow.
            this.resolutions = new qI9(this.interval).wIt();
            // The single-argument TimeSpan constructor reads AuditInterval as ticks. A zero
            // interval turns off audit periods in ProcessRow and Finish.
            this.auditInterval = new TimeSpan(context.AuditInterval);
            this.startDate = start;
            this.endDate = end;
            // Example: start 10:00:00, end 10:01:00, interval 1 s gives 59.99 s, which is 59.99
            // cycles. The cast truncates this to 59, and adding 1 gives 60.
            TimeSpan duration = this.endDate - this.startDate.AddMilliseconds(10);
            this.totalCycles = (long)(duration.TotalMilliseconds / this.interval.TotalMilliseconds) + 1L;

            if (this.totalCycles < 2)
            {
                throw new ArgumentException(Resources.Error_MinimumMeasurementDuration);
            }

            this.processedCycles = 0;
            this.reportedProgress = 0;

            this.database.cP8c();
            // The header properties are parsed into XML, and only Start and End nodes that exist
            // are overwritten with the shifted range bounds. Missing nodes are left absent.
            XmlDocument header = fQx.MQX(context.HeaderProperties);
            XmlNode node;
            node = header.SelectSingleNode("/Properties/Start");
            if (node != null)
            {
                node.InnerText = this.startDate.AddMilliseconds(offsetMilliseconds).ToString("yyyy-MM-dd, HH:mm:ss");
            }

            node = header.SelectSingleNode("/Properties/End");
            if (node != null)
            {
                node.InnerText = this.endDate.AddMilliseconds(offsetMilliseconds).ToString("yyyy-MM-dd, HH:mm:ss");
            }

            this.database.UP8G(context.DeviceType, context.DeviceSN, context.DeviceFirmware, this.interval, context.HasSpectral, context.SpectralLayout, context.ShowAudio, context.K1, context.K2, header.InnerXml, source.RlE(), context.YAuto, context.YManualMin, context.YManualMax, context.RtaAuto, context.RtaManualMin, context.RtaManualMax, context.ConversionRequired, context.ShowNotes, context.NotesWidth, context.ShowTones, context.ShowHearingThreshold, context.RtaPrefixList.IndexOf(context.RtaPrefix), context.RtaWeighting, context.RtaResolution, context.FftPostWeighting, context.ToneAnalysisStandard, context.ToneSeekCriterion, context.ShowLegend, context.ShowLegendSpectrum, context.Agc, context.GainLog, context.ResultDateTimeFormat, context.ChartsRatio);
            this.database.LP8E(context.Properties);
            this.database.dP8t(new StatsRow(context.StatsMid.Order, context.Ln, context.StatsAuto, context.StatsXManualMin, context.StatsXManualMax, context.StatsYManualMax, context.StatsSingleMarker, context.ShowStatsInChart, context.ShowStatsInResult, context.ShowRtaStatsInResult, context.RtaStatsFromFrequency, context.RtaStatsToFrequency));
            this.database.OP8R(context.PeriodSettings);
            this.database.oP8J(context.SplitNight);
            this.database.kP8p(context.RatingPenalties);
            this.database.dP8U(context.ImpulsePenalty, context.MarkersFeature);
            this.database.lP8O(context.RatingPeriods);
            this.database.IP8B();
            this.database.pP8F(context.MarkerTypes);
            // The child names are computed once and passed to the five calls below that take them.
            List<string> childNames = this.midsList.Children.Select(mid => mid.Name).ToList();
            this.database.DP87(childNames);
            this.database.PP85(childNames);
            this.database.AP82(childNames);
            this.database.IP8v(childNames);
            this.database.IP8s(context.AuditInterval);
            this.database.BP8b();
            this.database.zP8e(new CalculatedStatsRow());
            this.database.lP8H(context.AutomaticMarkersOptions);
            this.database.QP8h(childNames);
            this.database.yP8D();
            foreach (MidsValuesOnDbRow midsValues in context.MidsValuesOnDb)
            {
                this.database.sP86(midsValues);
            }

            // Each resolution gets a table keyed by EIc(resolution) with the parent names as
            // columns. Its sentinel period start and zero row count prepare ProcessRow's first-row
            // branches.
            List<string> parentNames = this.midsList.Parents.Select(mid => mid.Name).ToList();
            foreach (Resolution resolution in this.resolutions)
            {
                this.database.pP8W(mIW.AAz.EIc(resolution), parentNames);
                this.periodStarts[resolution] = DateTime.MinValue;
                this.rowCounts[resolution] = 0;
            }

            this.auditPeriodStart = DateTime.MinValue;
            this.database.sP8Z(context.ConstantLines);
            this.database.dP8a();
            this.database.qP89();

            List<MarkerRow> markers = new List<MarkerRow>();
            foreach (MarkerRow marker in context.Markers)
            {
                // A marker that only touches the range is skipped. For example, with the range
                // 10:00 to 11:00, a marker ending exactly at 10:00 is dropped, while 09:50 to
                // 10:10 is clipped to 10:00 to 10:10 and then shifted by the offset.
                if (marker.StartDate >= this.endDate || marker.EndDate <= this.startDate)
                {
                    continue;
                }

                DateTime clippedStart = marker.StartDate < this.startDate ? this.startDate : marker.StartDate;
                DateTime clippedEnd = marker.EndDate > this.endDate ? this.endDate : marker.EndDate;
                var clippedMarker = new MarkerRow(marker.ID, clippedStart.AddMilliseconds(offsetMilliseconds), clippedEnd.AddMilliseconds(offsetMilliseconds), TimeSpan.Zero, marker.TypeId, marker.Notes, marker.Values)
                {
                    Type = marker.Type
                };
                markers.Add(clippedMarker);
            }

            // Two sorted copies let ProcessRow find the markers starting or ending at a boundary
            // by looking only at the head of each list.
            this.markersByStart = markers.OrderBy(marker => marker.StartDate).ToList();
            this.markersByEnd = markers.OrderBy(marker => marker.EndDate).ToList();

            this.markerTypes = context.MarkerTypes;
            this.accumulators = new MarkerAccumulators(this.midsList.Children);
            this.fileMarkers = new List<MarkerRow>();
            // File markers are skipped and clipped like regular markers, but are built with the
            // constructor that takes no ID and no type.
            foreach (var fileMarker in context.FileMarkers)
            {
                if (fileMarker.StartDate >= this.endDate || fileMarker.EndDate <= this.startDate)
                {
                    continue;
                }

                DateTime clippedStart = fileMarker.StartDate < this.startDate ? this.startDate : fileMarker.StartDate;
                DateTime clippedEnd = fileMarker.EndDate > this.endDate ? this.endDate : fileMarker.EndDate;
                MarkerRow clippedFileMarker = new MarkerRow(clippedStart.AddMilliseconds(offsetMilliseconds), clippedEnd.AddMilliseconds(offsetMilliseconds), TimeSpan.Zero, fileMarker.Notes, fileMarker.Values);
                this.fileMarkers.Add(clippedFileMarker);
            }

            // The read begins 10 ms after startDate, the same shift used when computing
            // totalCycles.
            var reader = source.zP7r(this.startDate.AddMilliseconds(10), this.endDate, Resolution.Raw);
            int parentCount = this.midsList.Parents.Count;
            while (reader.Read() && !this.cancellationToken.IsCancellationRequested)
            {
                // Column 0 is skipped. Columns 1 to parentCount map in order onto the parent mids,
                // and DBNull becomes a null value rather than a number.
                List<float?> values = new List<float?>();
                for (int index = 0; index < parentCount; index++)
                {
                    values.Add(reader[index + 1] is DBNull ? null : (float?)reader[index + 1]);
                }

                // The row date is shifted by the same offset as the markers, so the equality tests
                // in ProcessRow compare like with like.
                DateTime date = (DateTime)reader["DateTime"];
                ProcessRow(new LogDataRow(date.AddMilliseconds(offsetMilliseconds), values));
            }

            reader.Close();

            // Finish runs even after cancellation, but then returns at once.
            this.Finish();

            this.progress.Report(100);

            return new XldbInfo(context.DeviceSN, context.HeaderProperties);
        }

        /// <summary>
        /// A row dated D stands for the cycle ending at D, so a boundary at time T is reached on
        /// the row dated T plus interval. For example, with a 1 s interval, a marker starting at
        /// 10:00:05 is picked up by the row at 10:00:06.
        /// </summary>
        private void ProcessRow(LogDataRow row)
        {
            DateTime date = row.Date;
            List<float?> values = row.Values;

            List<MarkerRow> startedMarkers = new List<MarkerRow>();
            // Only exact equality matches. Because both lists are sorted, all markers sharing the
            // same boundary are taken together in one pass.
            while (this.markersByStart.Count > 0 && this.markersByStart[0].StartDate == date.Add(-this.interval))
            {
                startedMarkers.Add(this.markersByStart[0]);
                this.markersByStart.RemoveAt(0);
            }

            List<MarkerRow> endedMarkers = new List<MarkerRow>();
            while (this.markersByEnd.Count > 0 && this.markersByEnd[0].EndDate == date.Add(-this.interval))
            {
                endedMarkers.Add(this.markersByEnd[0]);
                this.markersByEnd.RemoveAt(0);
            }

            // A row is excluded when a marker of an Exclude type starts on it, or is already open
            // and does not end on it.
            bool excluded = this.markerTypes.Any(type => type.Exclude && (startedMarkers.Any(marker => marker.Type == type) || (this.accumulators.StartDate.ContainsKey(type) && endedMarkers.All(marker => marker.Type != type))));

            bool insideMarker = false;
            foreach (MarkerTypeRow markerType in this.markerTypes)
            {
                // A new start resets Current and StartDate for that type. Total is created only
                // once and keeps summing over every marker of the type.
                if (startedMarkers.Any(marker => marker.Type == markerType))
                {
                    // StartDate stores the row date, one interval after the marker start; the
                    // interval is subtracted again when the marker is written.
                    this.accumulators.StartDate[markerType] = row.Date;
                    this.accumulators.Current[markerType] = new PO4(this.midsList.Children);
                    if (!this.accumulators.Total.ContainsKey(markerType))
                    {
                        this.accumulators.Total[markerType] = new PO4(this.midsList.Children);
                    }

                }

                // A type counts this row while it is open, unless the row ends it, since the row
                // dated end plus interval lies after the marker. On excluded rows only the Exclude
                // types' accumulators take the row, so an exclusion marker still gets its own
                // values.
                if (this.accumulators.StartDate.ContainsKey(markerType) && endedMarkers.All(marker => marker.Type != markerType))
                {
                    insideMarker = true;
                    if (!excluded || markerType.Exclude)
                    {
                        this.accumulators.Current[markerType].Wvx(values);
                        this.accumulators.Total[markerType].Wvx(values);
                    } // else cycle does not count for attributed value
                }

                if (!endedMarkers.Any(marker => marker.Type == markerType))
                {
                    continue;
                }

                // The start and end are rebuilt by subtracting the interval, and the notes come
                // from the first ended marker of this type. Removing StartDate and Current
                // afterwards leaves only still-open markers for Finish, while Total stays.
                var markerStart = this.accumulators.StartDate[markerType].Add(-this.interval);
                var markerEnd = row.Date.Add(-this.interval);
                TimeSpan markerDuration = this.accumulators.Current[markerType].pvc(this.interval);
                List<float?> markerValues = this.accumulators.Current[markerType].Tv7();
                this.database.rP88(markerStart, markerEnd, markerDuration, markerType.ID, endedMarkers.First(marker => marker.Type == markerType).Notes, markerValues);

                this.accumulators.StartDate.Remove(markerType);
                this.accumulators.Current.Remove(markerType);
            }

            // A file marker takes rows with start < D <= end and is written on the row dated end.
            // For example, start 10:00:00 and end 10:00:03 with a 1 s interval creates the
            // accumulator at 10:00:01, adds 10:00:01, 10:00:02 and 10:00:03, then writes.
            if (this.fileMarkers.Count > 0)
            {
                var fileMarker = this.fileMarkers[0];
                if (fileMarker.StartDate == date.Add(-this.interval))
                {
                    this.accumulators.FileMarker = new PO4(this.midsList.Children);
                }

                if (fileMarker.StartDate < date && date <= fileMarker.EndDate)
                {
                    this.accumulators.FileMarker.Wvx(values);
                }

                if (fileMarker.EndDate == date)
                {
                    TimeSpan fileMarkerDuration = this.accumulators.FileMarker.pvc(this.interval);
                    List<float?> fileMarkerValues = this.accumulators.FileMarker.Tv7();
                    this.database.SP8w(fileMarker.Notes, fileMarker.StartDate, fileMarker.EndDate, fileMarkerDuration, fileMarkerValues);
                    this.fileMarkers.Remove(fileMarker);
                }
            }

            // All takes every row, Result skips excluded rows, and Unmarked takes only rows
            // outside every open marker type.
            this.accumulators.All.Wvx(values);

            if (!excluded)
            {
                this.accumulators.Result.Wvx(values);
            } // else cycle does not count for attributed value
            if (!insideMarker)
            {
                this.accumulators.Unmarked.Wvx(values);
            }

            foreach (Resolution resolution in this.resolutions)
            {
                if (resolution == Resolution.Raw)
                {
                    // Raw rows are written as they are. The first date is stored while the count
                    // is still zero, and the last date is updated on every row.
                    if (this.rowCounts[resolution] == 0)
                    {
                        this.firstDates[resolution] = date;
                    }

                    this.database.kP8P(mIW.AAz.EIc(resolution), date, values);
                    ++this.rowCounts[resolution];
                    this.lastDates[resolution] = date;

                    // Min and max are tracked on each parent mid in place and written in Finish
                    // through XP8Y. A null current value takes the new value even when that value
                    // is null. For example, a min of 3 with value 2 becomes 2, and with a null
                    // value it stays 3.
                    for (int index = 0; index < values.Count; ++index)
                    {
                        MidRow mid = this.midsList.Parents[index];
                        float? value = values[index];
                        float? current = mid.MinValue;
                        if (!current.HasValue)
                        {
                            mid.MinValue = value;
                        }
                        else
                        {
                            if (value.HasValue)
                            {
                                float candidate = value.Value;
                                current = mid.MinValue;
                                if (candidate < current.GetValueOrDefault() & current.HasValue)
                                {
                                    mid.MinValue = value;
                                }
                            }
                        }

                        current = mid.MaxValue;
                        if (!current.HasValue)
                        {
                            mid.MaxValue = value;
                        }
                        else
                        {
                            if (value.HasValue)
                            {
                                float candidate = value.Value;
                                current = mid.MaxValue;
                                if (candidate > current.GetValueOrDefault() & current.HasValue)
                                {
                                    mid.MaxValue = value;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When a row straddles a period boundary, the previous period gets
                    // vIf(interval) minus the weight and the new one gets the weight, so the two
                    // shares sum to vIf(interval). The previous period is then written under its
                    // start and its accumulator is reset for reuse.
                    DateTime periodStart = mIW.AAz.jIX(date, resolution);
                    double weight = Math.Min(mIW.AAz.vIf(date - periodStart + mIW.AAz.pIG(resolution)), mIW.AAz.vIf(this.interval));
                    if (this.periodStarts[resolution] == DateTime.MinValue)
                    {
                        // The first row at this resolution fixes its first date as the period
                        // start, not the row date.
                        this.firstDates[resolution] = periodStart;
                        this.periodStarts[resolution] = periodStart;
                        this.periodAccumulators[resolution] = new PO4(this.midsList.Parents);
                        this.periodAccumulators[resolution].Bva(values, weight);
                    }
                    else if (this.periodStarts[resolution] == periodStart)
                    {
                        this.periodAccumulators[resolution].Bva(values, weight);

                    }
                    else
                    {
                        this.periodAccumulators[resolution].Bva(values, mIW.AAz.vIf(this.interval) - weight);
                        this.database.kP8P(mIW.AAz.EIc(resolution), this.periodStarts[resolution], this.periodAccumulators[resolution].tvX());
                        ++this.rowCounts[resolution];
                        this.periodStarts[resolution] = periodStart;
                        this.periodAccumulators[resolution].QOq();
                        this.periodAccumulators[resolution].Bva(values, weight);
                    }
                }
            }

            // Audit periods follow the same splitting scheme, but excluded rows add nothing.
            // Boundaries are still detected, and periods are still written and reset. A period is
            // stored one auditInterval before the key that kIa returns.
            if (this.auditInterval != TimeSpan.Zero)
            {
                DateTime auditStart = mIW.AAz.kIa(date, this.auditInterval);
                double auditWeight = Math.Min(mIW.AAz.vIf(date - auditStart + this.auditInterval), mIW.AAz.vIf(this.interval));
                if (this.auditPeriodStart == DateTime.MinValue)
                {
                    this.auditPeriodStart = auditStart;
                    this.auditAccumulator = new PO4(this.midsList.Parents);
                    if (!excluded)
                    {
                        this.auditAccumulator.Bva(values, auditWeight);
                    } // else cycle does not count for attributed value
                }
                else if (this.auditPeriodStart == auditStart)
                {
                    if (!excluded)
                    {
                        this.auditAccumulator.Bva(values, auditWeight);
                    }
                }
                else
                {
                    if (!excluded)
                    {
                        this.auditAccumulator.Bva(values, mIW.AAz.vIf(this.interval) - auditWeight);
                    }
                    this.database.XP8K(this.auditPeriodStart - this.auditInterval, this.auditInterval, this.auditAccumulator.UvG(), this.auditAccumulator.Tv7());
                    this.auditPeriodStart = auditStart;
                    this.auditAccumulator.QOq();
                    if (!excluded)
                    {
                        this.auditAccumulator.Bva(values, auditWeight);
                    } // else cycle does not count for attributed value
                }
            }

            ++this.processedCycles;
            // Example: with 1000 total cycles and 10 reported, cycle 110 gives 11.0, which is not
            // above 11, so nothing is reported. Cycle 111 gives 11.1 and reports 11.
            if (this.processedCycles * 100.0 / this.totalCycles <= this.reportedProgress + 1)
            {
                return;
            }

            this.reportedProgress = (int)(this.processedCycles * 100L / this.totalCycles);
            this.progress.Report(this.reportedProgress);
        }

        /// <summary>
        /// After a cancellation this writes nothing further, leaving open periods, markers and
        /// summaries unwritten.
        /// </summary>
        private void Finish()
        {
            if (this.cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Only resolutions that received at least one row have an accumulator. Their final
            // partial period is written, and its start becomes the last date and is included in
            // the count.
            foreach (Resolution resolution in this.periodAccumulators.Keys)
            {
                this.lastDates[resolution] = this.periodStarts[resolution];
                this.database.kP8P(mIW.AAz.EIc(resolution), this.periodStarts[resolution], this.periodAccumulators[resolution].tvX());
                ++this.rowCounts[resolution];
            }
            // This runs after the final flush, so the counts and last dates include those rows.
            this.database.dP8X(this.firstDates, this.lastDates, this.rowCounts);

            // The audit accumulator exists only if some row reached the audit code, which the
            // sentinel check confirms.
            if (this.auditInterval != TimeSpan.Zero && this.auditPeriodStart != DateTime.MinValue)
            {
                this.database.XP8K(this.auditPeriodStart - this.auditInterval, this.auditInterval, this.auditAccumulator.UvG(), this.auditAccumulator.Tv7());
            }

            // Mids are written in Order, and the parents carry the min and max values set by
            // ProcessRow.
            foreach (MidRow mid in this.midsList.All.OrderBy(item => item.Order))
            {
                this.database.XP8Y(mid);
            }

            // Markers still open after the last row, such as those clipped at the range end, are
            // written with the last raw row date as their end and no notes.
            foreach (MarkerTypeRow markerType in this.accumulators.StartDate.Keys)
            {
                DateTime markerStart = this.accumulators.StartDate[markerType].Add(-this.interval);
                DateTime markerEnd = this.lastDates[Resolution.Raw];
                TimeSpan markerDuration = this.accumulators.Current[markerType].pvc(this.interval);
                List<float?> markerValues = this.accumulators.Current[markerType].Tv7();
                this.database.rP88(markerStart, markerEnd, markerDuration, markerType.ID, null, markerValues);
            }

            // Summaries are written under fixed IDs: All under 0, each type's Total under its type
            // ID, Result under 1000 and Unmarked under 1003.
            TimeSpan summaryDuration = this.accumulators.All.pvc(this.interval);
            List<float?> summaryValues = this.accumulators.All.Tv7();
            this.database.VP8g(0, summaryDuration, false, summaryValues);

            foreach (MarkerTypeRow markerType in this.accumulators.Total.Keys)
            {
                summaryDuration = this.accumulators.Total[markerType].pvc(this.interval);
                summaryValues = this.accumulators.Total[markerType].Tv7();
                this.database.VP8g(markerType.ID, summaryDuration, false, summaryValues);
            }

            summaryDuration = this.accumulators.Result.pvc(this.interval);
            summaryValues = this.accumulators.Result.Tv7();
            this.database.VP8g(1000, summaryDuration, false, summaryValues);

            summaryDuration = this.accumulators.Unmarked.pvc(this.interval);
            summaryValues = this.accumulators.Unmarked.Tv7();
            this.database.VP8g(1003, summaryDuration, false, summaryValues);
        }

        /// <summary>
        /// Cuts or copies the audio files that overlap the range, numbering the targets 1.wav,
        /// 2.wav and so on in the order they are written. It relies on ExportData having set startDate and
        /// endDate.
        /// </summary>
        internal void ExportAudio(IList<AudioRow> audioRows, string sourceFolder, string targetFolder, double offsetMilliseconds)
        {
            // Example: a 10-minute range plus 1 s gives 601000 ms, so millisecondsPerPercent is
            // 6010 + 1 = 6011.
            double totalMilliseconds = (this.endDate.AddSeconds(1) - this.startDate).TotalMilliseconds;
            double millisecondsPerPercent = totalMilliseconds / 100.0 + 1.0;
            double position = 0.0;
            this.reportedProgress = 0;
            int fileNumber = 1;

            foreach (AudioRow audio in audioRows)
            {
                if (this.cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // The overlap test matches the marker test. fileNumber advances only for
                // overlapping files, so the target names have no gaps.
                if (audio.StartDate >= this.endDate || audio.EndDate <= this.startDate)
                {
                    continue;
                }

                string sourcePath = Path.Combine(sourceFolder, audio.ID + ".wav");
                string folder = targetFolder;
                string targetPath;
                var number = fileNumber++;
                targetPath = Path.Combine(folder, number + ".wav");

                DateTime clippedStart = audio.StartDate < this.startDate ? this.startDate : audio.StartDate;
                DateTime clippedEnd = audio.EndDate > this.endDate ? this.endDate : audio.EndDate;

                // A plain byte copy is used only when the file lies wholly inside the range and
                // there is no offset. Otherwise WaveExporter cuts the file to the clipped bounds.
                if (audio.StartDate >= this.startDate && audio.EndDate <= this.endDate && offsetMilliseconds == 0.0)
                {
                    using (BinaryReader reader = new BinaryReader(File.Open(sourcePath, FileMode.Open, FileAccess.Read)))
                    {
                        using (BinaryWriter writer = new BinaryWriter(File.Open(targetPath, FileMode.Create)))
                        {
                            Stream stream = reader.BaseStream;
                            double durationMilliseconds = (clippedEnd - clippedStart).TotalMilliseconds;
                            // Example: a 60,000,000-byte file lasting 600000 ms holds 100 bytes
                            // per ms. Times 6011 plus 1, that gives 601101-byte chunks, about one
                            // progress percent each.
                            double chunkSize = stream.Length * millisecondsPerPercent / durationMilliseconds + 1.0;
                            while (stream.Position < stream.Length)
                            {
                                // The byte position is mapped to milliseconds within the range so
                                // that progress covers all files together.
                                double elapsed = stream.Position * durationMilliseconds / stream.Length;
                                position = (clippedStart - this.startDate).TotalMilliseconds + elapsed;
                                this.ReportProgress(position, totalMilliseconds);
                                if (this.cancellationToken.IsCancellationRequested)
                                {
                                    return;
                                }

                                // The cast to int truncates the chunk size. The Math.Min keeps the
                                // last read inside the file.
                                double count = Math.Min(chunkSize, stream.Length - stream.Position);
                                writer.Write(reader.ReadBytes((int)count));
                            }
                        }
                    }
                }
                else
                {
                    // The handler sets AbortExport on cancellation. Percentages below 100 map to
                    // the clipped start plus millisecondsPerPercent times the percentage, and 100
                    // maps to the clipped end.
                    WaveExporter exporter = new WaveExporter();
                    exporter.ProgressChanged += (sender, args) =>
                    {
                        if (this.cancellationToken.IsCancellationRequested)
                        {
                            exporter.AbortExport = true;
                        }

                        position = args.ProgressPercentage < 100 ? (clippedStart - this.startDate).TotalMilliseconds + millisecondsPerPercent * args.ProgressPercentage : (clippedEnd - this.startDate).TotalMilliseconds;
                        this.ReportProgress(position, totalMilliseconds);
                    };
                    exporter.Export(sourcePath, clippedStart, clippedEnd, offsetMilliseconds, targetPath, millisecondsPerPercent);
                }

                // Each written file is recorded with its shifted clipped bounds and the source
                // row's format fields.
                this.database.iP8f(clippedStart.AddMilliseconds(offsetMilliseconds), clippedEnd.AddMilliseconds(offsetMilliseconds), audio.Channels, audio.SampleRate, audio.BitsPerSample, audio.BlockAlign, audio.AverageBytesPerSecond, audio.WaveFormat, audio.FullScalePeakLevel, audio.Originator, audio.Version, audio.CodingHistory, audio.DataPosition);
            }

            // This is reached only when no cancellation caused an early return.
            this.progress.Report(100);
        }

        /// <summary>
        /// Applies the same rule as ProcessRow: it reports only when the new percentage exceeds the
        /// last one by more than one point. done and total are both in milliseconds.
        /// </summary>
        private void ReportProgress(double done, double total)
        {
            if (done * 100.0 / total <= this.reportedProgress + 1)
            {
                return;
            }

            this.reportedProgress = (int)((done * 100.0) / total);
            this.progress.Report(this.reportedProgress);
        }

        /// <summary>
        /// StartDate and Current hold only marker types that are open now, and Total holds every
        /// type started so far. FileMarker is not created here; it stays null until ProcessRow
        /// meets a file marker's start.
        /// </summary>
        private class MarkerAccumulators
        {
            public readonly Dictionary<MarkerTypeRow, DateTime> StartDate;
            public readonly Dictionary<MarkerTypeRow, PO4> Current;
            public readonly Dictionary<MarkerTypeRow, PO4> Total;
            public readonly PO4 All;
            public readonly PO4 Result;
            public PO4 FileMarker;
            public readonly PO4 Unmarked;

            internal MarkerAccumulators(List<MidRow> mids)
            {
                this.StartDate = new Dictionary<MarkerTypeRow, DateTime>();
                this.Current = new Dictionary<MarkerTypeRow, PO4>();
                this.Total = new Dictionary<MarkerTypeRow, PO4>();
                this.All = new PO4(mids);
                this.Result = new PO4(mids);
                this.Unmarked = new PO4(mids);
            }
        }
    }
}
