/*
 * Describes a named weekly period by start and end weekdays, a start time of day and a duration,
 * with an attached Audit subperiod. The end time is derived from start plus duration, and only the
 * start and the duration are stored. Changing the start keeps the end fixed by recomputing the
 * duration, while setting the end changes only the duration. The TimeSpan properties are excluded
 * from XML serialization, so they are serialized through the tick properties.
 */
using System;

namespace DataExplorer.DAL
{
    public class RatingPeriod : ObservableModel
    {
        private string _name;
        public string Name
        {
            get { return this._name; }
            set
            {
                _name = value;
                this.OnPropertyChanged("Name");
            }
        }

        private DayOfWeek _fromDay;
        public DayOfWeek FromDay
        {
            get { return this._fromDay; }
            set
            {
                _fromDay = value;
                this.OnPropertyChanged("FromDay");
            }
        }
        private DayOfWeek _toDay;
        public DayOfWeek ToDay
        {
            get { return this._toDay; }
            set
            {
                _toDay = value;
                this.OnPropertyChanged("ToDay");
            }
        }
        private TimeSpan _fromTime;
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan FromTime
        {
            get { return this._fromTime; }
            set
            {
                // The current end is captured before the start moves and then reassigned, so the
                // duration is recomputed and the end stays put. For example, a 22:00 start with a
                // 4h duration ends at 02:00; moving the start to 23:00 yields a 3h duration.
                var to = this.ToTime;

                _fromTime = GetTimeOfDay(value);

                this.ToTime = to;
                this.OnPropertyChanged("FromTime");
            }
        }

        /// <summary>
        /// Возвращает в формате "без даты и меньше 24 часов"
        /// </summary>
        private static TimeSpan GetTimeOfDay(TimeSpan time)
        {
            // Only whole days are subtracted, so 1.06:00 becomes 06:00. A negative span keeps its
            // sign: -02:00 has zero Days and stays -02:00.
            return time.Add(-new TimeSpan(time.Days, hours: 0, minutes: 0, seconds: 0));
        }

        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan ToTime
        {
            get
            {
                return GetTimeOfDay(this._fromTime + this._duration);
            }
            set
            {
                var from = FromTime;
                value = GetTimeOfDay(value);
                // An end equal to the start yields a full 24h, not zero. An end earlier than the
                // start wraps past midnight: from 22:00 to 02:00 gives 4h.
                var duration = value > from
                    ? value - from
                    : value.Add(new TimeSpan(1, 0, 0, 0)) - from;

                this.Duration = duration;
            }
        }

        private TimeSpan _duration;
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan Duration
        {
            get { return this._duration; }
            set
            {
                this._duration = value;
                this.OnPropertyChanged("Duration");
                this.OnPropertyChanged(nameof(ToTime));
            }
        }

        private Audit _subperiod;
        public Audit Subperiod
        {
            get { return this._subperiod; }
            set
            {
                _subperiod = value;
                this.OnPropertyChanged("Subperiod");
            }
        }


        public RatingPeriod(string name, DayOfWeek fromDay, DayOfWeek toDay, TimeSpan fromTime, TimeSpan duration, Audit subperiod)
        {
            this.Name = name;
            this.FromDay = fromDay;
            this.ToDay = toDay;
            // FromTime must be assigned before Duration. Its setter derives an interim duration
            // from the previous end, and the next assignment then overwrites that duration.
            this.FromTime = fromTime;
            this.Duration = duration;
            this.Subperiod = subperiod;
        }
        public RatingPeriod() { }

        public RatingPeriod Clone()
        {
            return new RatingPeriod(Name, FromDay, ToDay, FromTime, Duration, Subperiod);
        }

        public override string ToString()
        {
            return this.Name ?? string.Empty;
        }

        /// <summary>
        /// The tick setters write the fields directly, with no time-of-day normalization and no
        /// change notifications.
        /// </summary>
        public long FromTicks { get => FromTime.Ticks; set => _fromTime = new TimeSpan(value); }
        public long DurationTicks { get => Duration.Ticks; set => _duration = new TimeSpan(value); }
    }
}
