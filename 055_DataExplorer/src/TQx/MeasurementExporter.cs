/*
 * Exports the measurement data between two dates into a target store (tfJ). ExportData must run
 * first: it copies the view settings, creates a table per resolution and clips markers and file
 * markers to the range. It then streams raw rows through ProcessRow and ends with Finish.
 * ProcessRow keeps running state in fields: open markers, the current period per resolution, the
 * current audit period, and min and max per channel. Finish writes whatever is still open.
 * ExportAudio reuses the same start and end dates and the same progress counter, so it depends on
 * ExportData having set them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.IO;
using System.Threading;
using DataExplorer;
using DataExplorer.DAL;
using TordeZo.Media;
using INu;
using VNM;
using Sis;
using DataExplorer.Properties;
using XP1;
using xfA;
using wNH;
using TDXX;

namespace TQx
{
    class MeasurementExporter  
    {
        private readonly tfJ database;
        private List<Resolution> resolutions;
        private MidsList mids;
        private TimeSpan interval;
        private TimeSpan auditInterval;
        private DateTime startDate;
        private DateTime endDate;

        private IList<MarkerRow> markersByStart;
        private IList<MarkerRow> markersByEnd;
        private IList<MarkerTypeRow> markerTypes;

        /// <summary>
        /// Running sums for marker reporting. StartDate holds, for each marker type that is open,
        /// the row date at which it opened. Current sums that open occurrence and Totals sums every
        /// occurrence of the type. All sums every row, Result only rows not under an excluding
        /// marker, and FileMarker the file marker in progress.
        /// </summary>
        private class MarkerStatistics
        {
            public readonly Dictionary<MarkerTypeRow, DateTime> StartDate;
            public readonly Dictionary<MarkerTypeRow, uNr> Current;
            public readonly Dictionary<MarkerTypeRow, uNr> Totals;
            public readonly uNr All;
            public readonly uNr Result; 
            public uNr FileMarker;

            internal MarkerStatistics(List<MidRow> channels)
            {
                StartDate = new Dictionary<MarkerTypeRow, DateTime>();
                Current = new Dictionary<MarkerTypeRow, uNr>();
                Totals = new Dictionary<MarkerTypeRow, uNr>();
                All = new uNr(channels); 
                Result = new uNr(channels);
            } 
        }

        private MarkerStatistics markerStats;

        private List<MarkerRow> fileMarkers;

        /// <summary>
        /// For each aggregated resolution, these hold the start of the period being filled
        /// (DateTime.MinValue until its first row) and that period's weighted values.
        /// </summary>
        private Dictionary<Resolution, DateTime> periodStarts;
        private Dictionary<Resolution, uNr> periodValues;

        /// <summary>
        /// expectedRows and processedRows drive progress. percent is the last value reported and is
        /// shared with ExportAudio.
        /// </summary>
        private long expectedRows;
        private long processedRows;
        private int percent;

        private DateTime currentAuditStart;
        private uNr auditValues;

        private readonly IProgress<int> progressReporter;
        private readonly CancellationToken cancellation;

        internal MeasurementExporter(tfJ target, IProgress<int> reporter, CancellationToken token)
        {
            database = target;
            periodStarts = new Dictionary<Resolution, DateTime>();
            periodValues = new Dictionary<Resolution, uNr>();
            progressReporter = reporter; cancellation = token;

            // firstDates, lastDates and rowCounts are declared further down but must exist before
            // ExportData fills them per resolution.
            firstDates = new Dictionary<Resolution, DateTime>();
            lastDates = new Dictionary<Resolution, DateTime>();
            rowCounts = new Dictionary<Resolution, int>();
        }

        internal XldbInfo ExportData(MainViewDataContext context, tiF source, DateTime from, DateTime to)
        {
            mids = context.MidsList;
            interval = context.Interval;
            resolutions = new QNT(interval).nNI(); 
            auditInterval = new TimeSpan(context.AuditInterval);
            startDate = from; endDate = to;

            // Reading begins at startDate plus 10 ms, so a row stamped exactly at startDate is
            // left out. The count is that span divided by the interval, truncated, plus one.
            // Example: a one-minute range at 1 s gives (60000 − 10) / 1000 = 59.99, truncated to
            // 59, plus one = 60 rows.
            expectedRows = (long)((endDate - startDate.AddMilliseconds(10)).TotalMilliseconds / interval.TotalMilliseconds) + 1;
            // Ranges giving fewer than two rows are refused before anything is written.
            if (expectedRows < 2) throw new ArgumentException(Resources.Error_MinimumMeasurementDuration);

            processedRows = 0; percent = 0;

            database.tDRd();

            var header = XP3.iPy(context.HeaderProperties);

            // When present, two header nodes get the export's start and end date as text. Missing
            // nodes are left alone.
            var node = header.SelectSingleNode(UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965720135));
            if (node != null) node.InnerText = startDate.ToString(UDXD.zDXx(-1116673827 ^ -1116709465));
            node = header.SelectSingleNode(UDXD.zDXx(~-2129275265 ^ 2129304614));
            if (node != null) node.InnerText = endDate.ToString(UDXD.zDXx(unchecked(1398401786 - 963052231) ^ 435313993));

            database.eDRv(context.DeviceType, context.DeviceSN, context.DeviceFirmware, interval, context.HasSpectral, context.SpectralLayout, context.ShowAudio, context.K1, context.K2, header.InnerXml,
                source.Oiv(), context.YAuto, context.YManualMin, context.YManualMax, context.RtaAuto, context.RtaManualMin, context.RtaManualMax, context.ConversionRequired, context.ShowNotes, context.NotesWidth,
                context.ShowTones, context.ShowHearingThreshold, context.RtaPrefixList.IndexOf(context.RtaPrefix), context.RtaWeighting, context.RtaResolution, context.FftPostWeighting, context.ToneAnalysisStandard, context.ToneSeekCriterion, context.ShowLegend, context.ShowLegendSpectrum,
                context.Agc, context.GainLog, context.ResultDateTimeFormat, context.ChartsRatio);
            database.lDRZ(context.Properties);
            database.gDRY(new StatsRow(context.StatsMid.Order, context.Ln, context.StatsAuto, context.StatsXManualMin, context.StatsXManualMax, context.StatsYManualMax));
            database.rDRz(context.PeriodSettings); database.rDhE(context.SplitNight);
            database.YDhD(context.RatingPenalties); database.bDhX(context.ImpulsePenalty, context.MarkersFeature);
            database.pDhp(context.RatingPeriods); 
            database.VDR3(); database.CDRy(context.MarkerTypes);

            var childNames = mids.Children.Select(mid => mid.Name).ToList();
       
            database.dDRH(childNames); database.YDR0(childNames); database.bDRo(childNames); database.bDhR(childNames);
            database.nDhm((long) context.AuditInterval);  database.aDhG();
            database.oDh9(); database.ODht(); database.JDhr(context.AutomaticMarkersOptions); database.DDhu(childNames); database.zDhO(); database.XDhe();

            foreach (var math in context.RtaMathOnDb) 
            {
                database.nDh8(math.Name, math.RtaWeighting, math.FromFrequency, math.ToFrequency);
            }

            var parentNames = mids.Parents.Select(mid => mid.Name).ToList();
        
            // Each resolution gets its own table with one column per parent channel. MinValue
            // marks that no period has been started yet, and the row counter starts at zero.
            foreach (var resolution in resolutions) 
            {
                database.xDRn(uNf.HNN(resolution), parentNames); periodStarts[resolution] = DateTime.MinValue;
                rowCounts[resolution] = 0;
            }
            // MinValue likewise means that no audit period is open yet.
            currentAuditStart = DateTime.MinValue;
            database.SDRV(); database.pDRk();

            var markers = new List<MarkerRow>();
            foreach (var marker in context.Markers) 
            {
                // Markers wholly outside the range are dropped; one ending exactly at startDate or
                // starting exactly at endDate counts as outside. The rest are clipped to the range
                // and their duration is set to zero.
                if (marker.StartDate >= endDate || marker.EndDate <= startDate) continue;
                var markerStart = marker.StartDate < startDate ? startDate : marker.StartDate;
                var markerEnd = marker.EndDate > endDate ? endDate : marker.EndDate;
                var clipped = new MarkerRow(marker.ID, markerStart, markerEnd, TimeSpan.Zero, marker.TypeId, marker.Notes, marker.Values) { Type = marker.Type };
                markers.Add(clipped);
            }
            // Two orderings of the same clipped markers let ProcessRow pop starts and ends off the
            // front as the row dates reach them.
            markersByStart = (from item in markers orderby item.StartDate select item).ToList();
            markersByEnd = (from item in markers orderby item.EndDate select item).ToList();  
            markerTypes = context.MarkerTypes;
            markerStats = new MarkerStatistics(mids.Children);

            fileMarkers = new List<MarkerRow>();
            // File markers are clipped the same way but keep their given order, since ProcessRow
            // only ever looks at the first one.
            foreach (var fileMarker in context.FileMarkers) 
            {
                if (fileMarker.StartDate >= endDate || fileMarker.EndDate <= startDate) continue;
                var markerStart = fileMarker.StartDate < startDate ? startDate : fileMarker.StartDate;
                var markerEnd = fileMarker.EndDate > endDate ? endDate : fileMarker.EndDate;
                var clipped = new MarkerRow(markerStart, markerEnd, TimeSpan.Zero, fileMarker.Notes, fileMarker.Values); 
                fileMarkers.Add(clipped);
            }
            
            var reader = source.IDRU(startDate.AddMilliseconds(10), endDate, Resolution.Raw); 
            var parentCount = mids.Parents.Count();
            // Reading stops early on cancellation, and Finish then returns without writing
            // anything further.
            while (reader.Read() && !cancellation.IsCancellationRequested) 
            {
                var values = new List<float?>();
                for (var index = 0; index < parentCount; index++) 
                {
                    // Columns 1 to parentCount hold the parent channel values in parent order, and
                    // DBNull becomes null. The date is read from a named column.
                    values.Add(reader[index + 1] is DBNull ? null : (float?) reader[index + 1]); 
                }
                var row = new LogDataRow((DateTime)reader[UDXD.zDXx(1934109035 >> 4 ^ 120888476)], values);
                ProcessRow(row);
            }
            reader.Close();
            Finish();

            progressReporter.Report(100);
            return new XldbInfo(context.DeviceSN, context.HeaderProperties);
        }

        /// <summary>
        /// Handles one raw row whose date marks the end of its interval. It opens and closes
        /// markers, adds to the marker, file-marker, period and audit sums, writes the raw row and
        /// reports progress. Rows must arrive in date order, because every boundary test is an
        /// exact comparison against the row date minus one interval.
        /// </summary>
        private void ProcessRow(LogDataRow row) 
        {
            var date = row.Date;
            var values = row.Values;

            var started = new List<MarkerRow>();  
            // A marker starting at date − interval starts with this row. One ending at date −
            // interval had its last row before this one. A marker only leaves the front of a list
            // on an exact match.
            while (markersByStart.Count > 0 && markersByStart[0].StartDate == date.Add(-interval)) 
            {
                started.Add(markersByStart[0]); markersByStart.RemoveAt(0);  
            }
            var ended = new List<MarkerRow>();  
            while (markersByEnd.Count > 0 && markersByEnd[0].EndDate == date.Add(-interval))
            {          
                ended.Add(markersByEnd[0]); markersByEnd.RemoveAt(0);    
            }

            // The row is excluded when some Exclude type either starts here or is already open and
            // does not end here. Example: an Exclude marker whose end equals this row's start no
            // longer excludes this row.
            var excluded = markerTypes.Any(t => t.Exclude && (started.Any(marker => marker.Type == t) || (markerStats.StartDate.ContainsKey(t) && ended.All(marker => marker.Type != t)))); 
			
            foreach (var type in markerTypes)
            {
                if (started.Any(marker => marker.Type == type)) 
                {
                    // The stored open date is this row's date, not the marker's start. Current
                    // restarts for each occurrence, while Totals keeps summing across occurrences.
                    markerStats.StartDate[type] = row.Date;
                    markerStats.Current[type] = new uNr(mids.Children);
                    if (!markerStats.Totals.ContainsKey(type)) { markerStats.Totals[type] = new uNr(mids.Children); }
                }
                if (markerStats.StartDate.ContainsKey(type) && ended.All(marker => marker.Type != type))
                {
                    // On an excluded row only the excluding types keep accumulating. A type that
                    // ends at this row gets nothing from it.
                    if (!excluded || type.Exclude) 
                    {
                        markerStats.Current[type].mNb(values); markerStats.Totals[type].mNb(values); 
                    }  
                }
                if (ended.Any(marker => marker.Type == type))
                {
                    // Subtracting one interval from the stored open date recovers the marker's
                    // clipped start. Example: at 1 s, a marker from 10:00:00 opens at row
                    // 10:00:01, so its start is written as 10:00:00. Its end is this row's date
                    // minus 1 s, which is the clipped EndDate.
                    var markerStart = markerStats.StartDate[type].Add(-interval);
                    var markerEnd = row.Date.Add(-interval);
                    var duration = markerStats.Current[type].ONC(interval);
                    var markerValues = markerStats.Current[type].mNJ();
                    // Notes come from the first marker of this type that ended here. The open
                    // state is then dropped so the type can start again.
                    database.cDRI(markerStart, markerEnd, duration, type.ID, ended.First(marker => marker.Type == type).Notes, markerValues);
                    markerStats.StartDate.Remove(type); markerStats.Current.Remove(type);
                }
            }

            // Unlike markers, a file marker includes the row stamped at its EndDate and closes on
            // that row. The next file marker in the list then becomes current.
            if (fileMarkers.Count > 0)
            {
                var fileMarker = fileMarkers[0];
                if (fileMarker.StartDate == date.Add(-interval)) { markerStats.FileMarker = new uNr(mids.Children); }
                if (fileMarker.StartDate < date && date <= fileMarker.EndDate) { markerStats.FileMarker.mNb(values); }
                if (fileMarker.EndDate == date) 
                {
                    var duration = markerStats.FileMarker.ONC(interval);
                    var markerValues = markerStats.FileMarker.mNJ(); 
                    database.dDhL(fileMarker.Notes, fileMarker.StartDate, fileMarker.EndDate, duration, markerValues);
                    fileMarkers.Remove(fileMarker);
                }
            }

            // All sums every row; Result skips excluded rows.
            markerStats.All.mNb(values); if (!excluded) { markerStats.Result.mNb(values); }              
            foreach (var resolution in resolutions)
            {
                if (resolution == Resolution.Raw) 
                {
                    // Raw rows are written as they come. Their first and last dates feed the
                    // summary written in Finish.
                    if (rowCounts[resolution] == 0)
                    {
                        firstDates[resolution] = date;
                    }
                    database.lDRw(uNf.HNN(resolution), date, values); rowCounts[resolution]++;
                    lastDates[resolution] = date;

                    // Min and max per parent channel are kept on the channel objects and saved by
                    // Finish. A null value is stored only while no min or max exists yet, since
                    // comparisons with null are false.
                    for (var index = 0; index < values.Count; index++)
                    {
                        var mid = mids.Parents[index];
                        var value = values[index];
                        if (!mid.MinValue.HasValue || value < mid.MinValue) mid.MinValue = value;
                        if (!mid.MaxValue.HasValue || value > mid.MaxValue) mid.MaxValue = value;
                    }
                }
                else 
                {
                    // For coarser resolutions each row adds its values with a weight capped at one
                    // interval. When the row falls in a new period, the finished period first
                    // receives the rest of the interval (interval weight minus weight), so a row
                    // straddling a boundary is split between the two periods. The finished period
                    // is then written under its start, and the same accumulator is reset with iNL
                    // and reused.
                    var periodStart = uNf.yNi(date, resolution);
                    var weight = Math.Min(uNf.ANd(date - periodStart + uNf.tN4(resolution)), uNf.ANd(interval));

                    if (periodStarts[resolution] == DateTime.MinValue) 
                    {
                        // The first row sets the period and the firstDates entry; later rows never
                        // change that first date.
                        firstDates[resolution] = periodStart; periodStarts[resolution] = periodStart; periodValues[resolution] = new uNr(mids.Parents);
                        periodValues[resolution].vNc(values, weight);
                    }
                    else if (periodStarts[resolution] == periodStart) 
                    {
                        periodValues[resolution].vNc(values, weight);
                    }
                    else 
                    {
                        periodValues[resolution].vNc(values, uNf.ANd(interval) - weight);
                        database.lDRw(uNf.HNN(resolution), periodStarts[resolution], periodValues[resolution].dNx()); rowCounts[resolution]++;
                        periodStarts[resolution] = periodStart; periodValues[resolution].iNL(); periodValues[resolution].vNc(values, weight);
                    }
                }
            }

            // A zero audit interval turns off audit rows. Otherwise audit periods use the same
            // split weighting, excluded rows add nothing, and each finished period is written with
            // start currentAuditStart minus auditInterval.
            if (auditInterval != TimeSpan.Zero) 
            {
                var auditPeriod = uNf.RN2(date, auditInterval);
                var auditWeight = Math.Min(uNf.ANd(date - auditPeriod + auditInterval), uNf.ANd(interval));
                if (currentAuditStart == DateTime.MinValue) 
                {
                    currentAuditStart = auditPeriod; auditValues = new uNr(mids.Parents); if (!excluded) auditValues.vNc(values, auditWeight);
                }
                else if (currentAuditStart == auditPeriod) 
                {if (!excluded) auditValues.vNc(values, auditWeight);}
                else 
                {
                    if (!excluded) auditValues.vNc(values, uNf.ANd(interval) - auditWeight);
                    database.LDhh(currentAuditStart - auditInterval, auditInterval, auditValues.oN5(), auditValues.mNJ());
                    currentAuditStart = auditPeriod; auditValues.iNL();  if (!excluded) auditValues.vNc(values, auditWeight);
                }
            }

            processedRows++;
            // Progress is reported only once the share passes the last reported percent plus one.
            // Example: with 1000 expected rows, the first report comes at row 11 (1.1 > 1) and
            // sends 1; the next comes at row 21 and sends 2.
            if (processedRows * 100.0 / expectedRows > percent + 1)
            {
                percent = (int)(processedRows * 100 / expectedRows);
                progressReporter.Report(percent);
            }
        }

        private Dictionary<Resolution, DateTime> firstDates;
        private Dictionary<Resolution, DateTime> lastDates;
        private readonly Dictionary<Resolution, int> rowCounts;

        /// <summary>
        /// Writes the state left open after the last row. Nothing is written when the export was
        /// cancelled.
        /// </summary>
        private void Finish()
        {
            if (cancellation.IsCancellationRequested) return;

            // periodValues only holds resolutions that received at least one row. For each of them
            // this writes the last, possibly partial, period and sets the last date to that
            // period's start.
            foreach (var resolution in periodValues.Keys) 
            {
                lastDates[resolution] = periodStarts[resolution]; database.lDRw(uNf.HNN(resolution), periodStarts[resolution], periodValues[resolution].dNx()); rowCounts[resolution]++;
                
            }
            // First dates, last dates and row counts per resolution are written once all rows,
            // including these final periods, are counted.
            database.BDRT(firstDates, lastDates, rowCounts);

            if (auditInterval != TimeSpan.Zero) 
            {
                // The audit period still open is written the same way as in ProcessRow.
                database.LDhh(currentAuditStart - auditInterval, auditInterval, auditValues.oN5(), auditValues.mNJ());
            }

            // Channels are saved after all rows so that the min and max gathered in ProcessRow are
            // included.
            foreach (var mid in mids.All.OrderBy(x => x.Order)) { database.mDRq(mid); }

            // Markers still open at the end are closed at the last raw row date and written
            // without notes.
            foreach (var type in markerStats.StartDate.Keys) 
            {
                var markerStart = markerStats.StartDate[type].Add(-interval);
                var markerEnd = lastDates[Resolution.Raw];
                var duration = markerStats.Current[type].ONC(interval);
                var markerValues = markerStats.Current[type].mNJ();
                database.cDRI(markerStart, markerEnd, duration, type.ID, null, markerValues);
            }
            // Summaries are written under id 0 for all rows, under each type's ID for that type's
            // totals, and under id 1000 for rows not excluded.
            var totalDuration = markerStats.All.ONC(interval); 
            var totalValues = markerStats.All.mNJ(); 
            database.RDRg(0, totalDuration, false, totalValues);
            foreach (var type in markerStats.Totals.Keys) 
            {
                totalDuration = markerStats.Totals[type].ONC(interval);
                totalValues = markerStats.Totals[type].mNJ();
                database.RDRg(type.ID, totalDuration, false, totalValues);
            }
            totalDuration = markerStats.Result.ONC(interval);
            totalValues = markerStats.Result.mNJ();
            database.RDRg(1000, totalDuration, false, totalValues);
        }

        /// <summary>
        /// Copies the audio recordings that overlap the export range into targetFolder, clipped to
        /// the range, as files numbered from 1, and records each one in the store. It relies on
        /// startDate and endDate from ExportData and shares its percent counter.
        /// </summary>
        internal void ExportAudio(IList<AudioRow> audioRows, string sourceFolder, string targetFolder)
        {
            // Progress runs over the range plus one second. step is about one percent of that in
            // milliseconds, plus one so it is never zero. Example: a 59 s range gives 60000 ms and
            // a step of 601 ms.
            var totalMilliseconds = (endDate.AddSeconds(1) - startDate).TotalMilliseconds;
            var step = totalMilliseconds / 100 + 1;
            audioPosition = 0;
            percent = 0;
            
            int fileNumber = 1;
            foreach (var audio in audioRows) 
            {
                if (cancellation.IsCancellationRequested) return;

                // File numbers are used only by recordings that pass this check, so they stay
                // consecutive.
                if (audio.StartDate >= endDate || audio.EndDate <= startDate) continue;

                var sourcePath = Path.Combine(sourceFolder, audio.ID + UDXD.zDXx(unchecked(-(-540347130)) ^ 540363494));
                var targetPath = Path.Combine(targetFolder, (fileNumber++).ToString() + UDXD.zDXx(-603997829 ^ -603981465)); 
                var clipStart = audio.StartDate < startDate ? startDate : audio.StartDate;
                var clipEnd = audio.EndDate > endDate ? endDate : audio.EndDate;

                // A recording fully inside the range is copied byte for byte, in chunks that each
                // cover about one step of playing time. Progress comes from the byte position
                // scaled to the clip's duration. Example: a 60000 ms clip of 6,000,000 bytes with
                // step 601 gives chunks of 60,101 bytes.
                if (audio.StartDate >= startDate && audio.EndDate <= endDate)
                {
                    using (var reader = new BinaryReader(File.Open(sourcePath, FileMode.Open, FileAccess.Read)))
                    {
                        using (var writer = new BinaryWriter(File.Open(targetPath, FileMode.Create)))
                        {
                            var stream = reader.BaseStream;
                            var clipMilliseconds = (clipEnd - clipStart).TotalMilliseconds; 
                            var chunkSize = ((double)stream.Length) * step / clipMilliseconds + 1;
                            while (stream.Position < stream.Length)
                            {
                                var offset = stream.Position * clipMilliseconds / stream.Length;
                                audioPosition = (clipStart - startDate).TotalMilliseconds + offset;
                                ReportProgress(audioPosition, totalMilliseconds);
                                if (cancellation.IsCancellationRequested) return;
                                // count is a double here and is truncated when cast to int.
                                var count = Math.Min(chunkSize, stream.Length - stream.Position);
                                writer.Write(reader.ReadBytes((int)count));
                            }
                        }
                    }
                }
                else 
                {
                    // A recording that crosses either edge of the range is cut by WaveExporter.
                    // Its percent events are turned into a position within the whole range, and
                    // cancellation is passed on through AbortExport.
                    var exporter = new WaveExporter();
                    exporter.ProgressChanged += delegate (object sender, ProgressChangedEventArgs args)
                    {
                        if (cancellation.IsCancellationRequested) exporter.AbortExport = true;
                        audioPosition = args.ProgressPercentage < 100 ? (clipStart - startDate).TotalMilliseconds + step * args.ProgressPercentage : (clipEnd - startDate).TotalMilliseconds;
                        ReportProgress(audioPosition, totalMilliseconds);
                    };
                    exporter.Export(sourcePath, clipStart, clipEnd, targetPath, step);
                }

                // The stored row takes the clipped bounds and the source recording's format
                // fields.
                database.ADR1(clipStart, clipEnd, audio.Channels, audio.SampleRate, audio.BitsPerSample, audio.BlockAlign, audio.AverageBytesPerSecond, audio.WaveFormat, audio.FullScalePeakLevel, audio.Originator, audio.Version, audio.CodingHistory, audio.DataPosition);
            }
            // A cancelled export returns earlier and never sends this final 100.
            progressReporter.Report(100);
        }

        private double audioPosition;

        /// <summary>
        /// Uses the same throttle as the row progress in ProcessRow: a report is sent only once the
        /// share passes the last reported percent plus one.
        /// </summary>
        private void ReportProgress(double position, double total)
        {   
            if (position * 100.0 / total > percent + 1) 
            {
                percent = (int)((position * 100.0) / total);
                progressReporter.Report(percent);
            }
        }
    }
}
