/*
 * Holds the option values for automatic marker creation: level thresholds, pure-tone and impulse
 * criteria, a weekly time window, a weather file range and azimuth/elevation limits. The
 * constructor that takes a MidsList picks the pure-tone band orders and the impulse method from
 * the rows it is given, then fills the other defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.DAL
{
    public class AutomaticMarkersOptions
    {
        public int SelectedMethod { get; set; }
        public int LevelMidOrder { get; set; }
        public double LevelStart { get; set; }
        public double LevelStartFor { get; set; }
        public double LevelStop { get; set; }
        public double LevelStopFor { get; set; }
        public double LevelPreTrigger { get; set; }
        public double LevelPostTrigger { get; set; }
        public int PureToneMethod { get; set; }
        public int PureToneSubMethod { get; set; }
        public double PureToneDifference { get; set; }
        public double PureToneDifferenceFor { get; set; }
        public double PureToneDifferenceTo { get; set; }
        public int PureToneFirstBandMidOrder { get; set; }
        public int PureToneLastBandMidOrder { get; set; }
        public int ImpulseMethod { get; set; }
        public double ImpulseDifference { get; set; }
        public int SelectedMarkerTypeID { get; set; }
        public bool DeleteMarkersBeforeAdding { get; set; }
        public DayOfWeek TimeFromDay { get; set; }
        public DayOfWeek TimeToDay { get; set; }
        public TimeSpan TimeFromTime { get; set; }
        public TimeSpan TimeDuration { get; set; }
        public string WeatherFileName { get; set; }
        public int WeatherDataIndex { get; set; }
        public double WeatherFrom { get; set; }
        public double WeatherTo { get; set; }
        public int NlLevelMidOrder { get; set; }
        public int FromAzimuth { get; set; }
        public int ToAzimuth { get; set; }
        public int FromElevation { get; set; }
        public int ToElevation { get; set; }
        public double MaxDpi { get; set; }


        /// <summary>
        /// Leaves every property at its type default: 0, false, a null string, a zero TimeSpan and
        /// Sunday for both days.
        /// </summary>
        public AutomaticMarkersOptions() { }

        public AutomaticMarkersOptions(MidsList allMidRows)
        {
            // fetch Overall row mid orders
            var overallRow = allMidRows.Parents.FirstOrDefault(x => x.RtaNotMath);
            // Compares against null when there is no parent row flagged RtaNotMath, which gives
            // false. For example, an overall row at 6.3 makes the band search use 25 and 10000,
            // and any other case uses 31.5 and 8000.
            bool from25Hz = overallRow?.Frequency == 6.3;
            // Uses exact double equality on Frequency, so only rows with exactly these values
            // match.
            MidRow midRow = allMidRows.All.FirstOrDefault(x => x.Frequency == (from25Hz ? 25 : 31.5));
            // If no row matches, PureToneFirstBandMidOrder stays 0, and the same holds for the
            // last band below.
            if (midRow != null)
            {
                PureToneFirstBandMidOrder = midRow.Order;
            }
            midRow = allMidRows.All.FirstOrDefault(x => x.Frequency == (from25Hz ? 10000 : 8000));
            if (midRow != null)
            {
                PureToneLastBandMidOrder = midRow.Order;
            }


            List<ImpulseMethod> availableImpulseMethods = [];
            foreach (ImpulseMethod item in Enum.GetValues(typeof(ImpulseMethod)))
            {
                // A method counts as available only when its description splits on '-' into
                // exactly two names and rows with both names exist. For example, "X-Y" needs rows
                // named X and Y.
                string[] splitted = item.GetDescription().Split('-');
                if (splitted.Length == 2 && allMidRows.All.Any(x => x.Name == splitted[0]) && allMidRows.All.Any(x => x.Name == splitted[1]))
                {
                    availableImpulseMethods.Add(item);
                }
            }
            // Takes the first available method in enum value order. With none available,
            // ImpulseMethod stays 0.
            if (availableImpulseMethods.Count > 0)
            {
                ImpulseMethod = (int)availableImpulseMethods.First();
            }

            LevelStart = 80;
            LevelStop = 80;
            PureToneDifference = 5;
            PureToneDifferenceTo = 10;
            ImpulseDifference = 5;

            SelectedMarkerTypeID = 2;
            DeleteMarkersBeforeAdding = true;
            TimeFromDay = DayOfWeek.Monday;
            TimeToDay = DayOfWeek.Sunday;
            // Together these give a window from 07:00 lasting 16 hours, so it ends at 23:00.
            TimeFromTime = new TimeSpan(7, 0, 0);
            TimeDuration = new TimeSpan(16, 0, 0);
            WeatherFileName = string.Empty;
            WeatherDataIndex = 0;
            WeatherFrom = 0;
            WeatherTo = 100;
            NlLevelMidOrder = 0;
            FromAzimuth = 0;
            // Defaults cover the full azimuth range of 0 to 359 and elevation from -90 to 90.
            ToAzimuth = 359;
            FromElevation = -90;
            ToElevation = 90;
            MaxDpi = 5;
        }
    }
}
