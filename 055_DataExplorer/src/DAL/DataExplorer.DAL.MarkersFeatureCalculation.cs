/*
 * Totals, for one marker type, what its markers contribute over the time ranges given to Add. The
 * MarkersFeature chosen at construction sets what is kept. CounterDuration keeps a count of
 * distinct markers plus their overlap time, and LAeqDuration keeps the overlap time and merges the
 * broadband data for each overlap into the LAeqMerger. None keeps nothing. Ranges are not checked
 * against each other, so time given twice is counted twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeZo;

namespace DataExplorer.DAL
{
    public class MarkersFeatureCalculation
    {
        private MarkersFeature markersFeature;
        private MarkerTypeRow markerType;
        private readonly IList<MarkerRow> input;
        /// <summary>
        /// Markers already counted, so one marker crossing several ranges adds 1 to MarkerCounter
        /// only once; Contains compares references.
        /// </summary>
        private readonly IList<MarkerRow> countedMarkers;
        private int markerCounter;
        private TimeSpan markerDuration;

        public MarkersFeature MarkersFeature
        {
            get { return markersFeature; }
            private set { markersFeature = value; }
        }

        public MarkerTypeRow MarkerType
        {
            get { return markerType; }
            private set { markerType = value; }
        }

        public int MarkerCounter
        {
            get { return markerCounter; }
            private set { markerCounter = value; }
        }

        public TimeSpan MarkerDuration
        {
            get { return markerDuration; }
            private set { markerDuration = value; }
        }

        private LAeqMerger merger;

        internal LAeqMerger GetMerger()
        {
            return merger;
        }

        private void SetMerger(LAeqMerger value)
        {
            merger = value;
        }

        private readonly BroadbandSetOperations ops;
        private double lAeq;


        public double LAeq
        {
            get { return lAeq; }
            set { lAeq = value; }
        }

        internal MarkersFeatureCalculation(MarkersFeature markersFeature, MarkerTypeRow markerTypeRow, IList<MarkerRow> markers, LAeqMerger merger, BroadbandSetOperations ops)
        {
            this.MarkersFeature = markersFeature;
            MarkerType = markerTypeRow;
            // Only markers of this type are kept.
            input = markers.Where(m => m.TypeId == MarkerType.ID).ToList();
            countedMarkers = new List<MarkerRow>();
            MarkerDuration = TimeSpan.Zero;
            SetMerger(merger);
            this.ops = ops;
        }

        public void Add(DateTime from, DateTime to)
        {
            if (markersFeature == MarkersFeature.None)
                return;
            // Strict overlap: a marker touching the range only at an end point is skipped.
            foreach (MarkerRow marker in input.Where(m => m.EndDate > from).Where(m => m.StartDate < to))
            {
                if (MarkersFeature == MarkersFeature.CounterDuration && !countedMarkers.Contains(marker))
                {
                    MarkerCounter++;
                    countedMarkers.Add(marker);
                }
                // Each marker is clipped to the range: marker 10:00 to 10:30 with range 10:20 to
                // 11:00 gives 10:20 to 10:30, so 10 minutes are added.
                DateTime start = marker.StartDate > from ? marker.StartDate : from;
                DateTime end = marker.EndDate < to ? marker.EndDate : to;
                if (MarkersFeature == MarkersFeature.CounterDuration || MarkersFeature == MarkersFeature.LAeqDuration)
                    MarkerDuration += end - start;
                if (MarkersFeature == MarkersFeature.LAeqDuration)
                    GetMerger().Merge(ops.Select(start, end), DateTimeCalculations.FromTicks(end - start));
            }
        }
    }
}
