/*
 * Holds private copies of the Day, Evening and Night definitions, keyed by Period, and keeps them
 * consistent as they are edited. A change to a start or an enabled flag revalidates the start
 * order, sets each end to the start of the next enabled period and marks the cached starts and
 * weights stale. The public start, weight and change-period getters recompute that cache on their
 * first read after a change. Every change notification from a copy also raises HasChanged. The
 * event handler and UpdateTo look up all three periods, so Day, Evening and Night must all be
 * present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DataExplorer.DAL
{
    public class PeriodSettings : IEnumerable<PeriodDefinition>
    {
        private readonly Dictionary<Period, PeriodDefinition> _periods;
        /// <summary>
        /// Set to false after edits; the getters call UpdateCash while it is false.
        /// </summary>
        private bool _cashValid;
        /// <summary>
        /// These cached values do not change while any definition has an error, because UpdateCash
        /// then returns without recomputing or marking the cache valid.
        /// </summary>
        public TimeSpan DayStart
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _dayStart;
            }
        }
        public TimeSpan EveningStart
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _eveningStart;
            }
        }
        public TimeSpan NightStart
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _nightStart;
            }
        }
        public Period ChangeDayPeriod
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _changeDayPeriod;
            }
        }
        public TimeSpan DayWeight
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _dayWeight;
            }
        }
        public TimeSpan EveningWeight
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _eveningWeight;
            }
        }
        public TimeSpan NightWeight
        {
            get
            {
                if (!_cashValid) UpdateCash();
                return _nightWeight;
            }
        }
        /// <summary>
        /// Weights are the durations computed in UpdateCash. Any value other than the three periods
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public TimeSpan Weight(Period period)
        {
            switch (period)
            {
                case Period.Day: return DayWeight;
                case Period.Evening: return EveningWeight;
                case Period.Night: return NightWeight;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Stores clones, so edits made through this object never touch the passed definitions, and
        /// later changes to those no longer affect it. A null source gives an empty object and
        /// skips UpdateTo; a Period that appears twice makes Dictionary.Add throw.
        /// </summary>
        public PeriodSettings(IEnumerable<PeriodDefinition> periods)
        {
            _periods = new Dictionary<Period, PeriodDefinition>();
            _cashValid = false;

            if (periods == null) return;

            foreach (PeriodDefinition period in periods)
            {
                PeriodDefinition clone = period.Clone();
                _periods.Add(clone.Period, clone);
                clone.PropertyChanged += clone_PropertyChanged;
            }
            UpdateTo();
        }

        /// <summary>
        /// The checks run only for From and Enabled: each enabled period must start under 24 hours
        /// and in Day, Evening, Night order. Day must be strictly before both later periods, while
        /// Evening and Night may share a start, since those tests use &gt; and &lt;. Example: Day
        /// 07:00, Evening 19:00, Night 23:00 clears all three messages; Day 20:00 with Evening
        /// 19:00 flags both Day and Evening.
        /// </summary>
        private void clone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PeriodDefinition day = _periods[Period.Day];
            PeriodDefinition evening = _periods[Period.Evening];
            PeriodDefinition night = _periods[Period.Night];

            if (e.PropertyName == "From" || e.PropertyName == "Enabled")
            {
                if (day.Enabled)
                {
                    if (day.From >= new TimeSpan(1, 0, 0, 0))
                    {
                        day.ErrorMessage = "Day From should be less then 24 hours.";
                    }
                    else if (day.From >= evening.From && evening.Enabled)
                    {
                        day.ErrorMessage = "Day should start before Evening.";
                    }
                    else if (day.From >= night.From && night.Enabled)
                    {
                        day.ErrorMessage = "Day should start before Night.";
                    }
                    else day.ErrorMessage = null;
                }
                else day.ErrorMessage = null;

                if (evening.Enabled)
                {
                    if (evening.From >= new TimeSpan(1, 0, 0, 0))
                    {
                        evening.ErrorMessage = "Evening From should be less then 24 hours.";
                    }
                    else if(evening.From < day.From && day.Enabled)
                    {
                        evening.ErrorMessage = "Evening should start after Day.";
                    }
                    else if (evening.From > night.From && night.Enabled)
                    {
                        evening.ErrorMessage = "Evening should start before Night.";
                    }
                    else evening.ErrorMessage = null;
                }
                else evening.ErrorMessage = null;

                if (night.Enabled)
                {
                    if (night.From >= new TimeSpan(1, 0, 0, 0))
                    {
                        night.ErrorMessage = "Night From should be less then 24 hours.";
                    }
                    else if (night.From < day.From && day.Enabled)
                    {
                        night.ErrorMessage = "Night should start after Day.";
                    }
                    else if (night.From < evening.From && evening.Enabled)
                    {
                        night.ErrorMessage = "Night should start after Evening.";
                    }
                    else night.ErrorMessage = null;
                }
                else night.ErrorMessage = null;

                // Setting each To raises a To notification that re-enters this handler. That pass
                // skips validation and leaves the cache flag alone, but it still raises
                // HasChanged.
                UpdateTo();
            }

            // Penalty, ErrorMessage and HasError changes also mark the cache stale here, not only
            // starts and flags.
            if (e.PropertyName != "To")
            {
                _cashValid = false;
            }

            // Evening cannot stay enabled while Night is off. After any Enabled change, an enabled
            // Evening is switched off, which re-enters this handler and revalidates with Evening
            // disabled.
            if (e.PropertyName == "Enabled" && !night.Enabled && evening.Enabled)
            {
                evening.Enabled = false;
            }

            OnHasChanged();
        }

        /// <summary>
        /// Each enabled period ends where the next enabled one starts, wrapping from the last back
        /// to Day. With Day alone, Day ends at its own start, a full cycle. Ends of disabled
        /// periods are left as they were.
        /// </summary>
        private void UpdateTo()
        {
            PeriodDefinition day = _periods[Period.Day];
            PeriodDefinition evening = _periods[Period.Evening];
            PeriodDefinition night = _periods[Period.Night];
            if (evening.Enabled && night.Enabled)
            {
                day.To = evening.From;
                evening.To = night.From;
                night.To = day.From;
            }
            else if (!evening.Enabled && night.Enabled)
            {
                day.To = night.From;
                night.To = day.From;
            }
            else if (evening.Enabled && !night.Enabled)
            {
                day.To = evening.From;
                evening.To = day.From;
            }
            else day.To = day.From;
        }

        /// <summary>
        /// A disabled period gets zero length by sharing the start of the period after it; with Day
        /// alone, both later starts move 24 hours past Day. Example with all enabled at Day 07:00,
        /// Evening 19:00, Night 23:00: day weight 12 h, evening 4 h, night 24 h − 23 h + 7 h = 8 h.
        /// With Day alone at 07:00, the weights are 24 h, 0 and 0.
        /// </summary>
        private void UpdateCash()
        {
            if (_periods.Values.Any(x => x.HasError)) return;
            PeriodDefinition day = _periods[Period.Day];
            PeriodDefinition evening = _periods[Period.Evening];
            PeriodDefinition night = _periods[Period.Night];

            if (evening.Enabled && night.Enabled)
            {
                _dayStart = day.From;
                _eveningStart = evening.From;
                _nightStart = night.From;
                // The change period is the last enabled one in Day, Evening, Night order: Night in
                // this case and when only Evening is off, Evening when only Night is off, and Day
                // when both are off.
                _changeDayPeriod = Period.Night;
            }
            else if (!evening.Enabled && night.Enabled)
            {
                _dayStart = day.From;
                _eveningStart = night.From;
                _nightStart = night.From;
                _changeDayPeriod = Period.Night;
            }
            else if (evening.Enabled && !night.Enabled)
            {
                _dayStart = day.From;
                _eveningStart = evening.From;
                _nightStart = day.From;
                _changeDayPeriod = Period.Evening;
            }
            else
            {
                _dayStart = day.From;
                _eveningStart = day.From + new TimeSpan(24, 0, 0);
                _nightStart = day.From + new TimeSpan(24, 0, 0);
                _changeDayPeriod = Period.Day;
            }

            _dayWeight = _eveningStart - _dayStart;
            _eveningWeight = _nightStart - _eveningStart;
            _nightWeight = new TimeSpan(24, 0, 0) - _nightStart + _dayStart;

            _cashValid = true;
        }

        private TimeSpan _dayStart;
        private TimeSpan _eveningStart;
        private TimeSpan _nightStart;
        private Period _changeDayPeriod;
        private TimeSpan _dayWeight;
        private TimeSpan _eveningWeight;
        private TimeSpan _nightWeight;

        public PeriodDefinition this[Period period]
        {
            get { return _periods[period]; }
        }

        public IEnumerator<PeriodDefinition> GetEnumerator()
        {
            return _periods.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event EventHandler HasChanged;

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnHasChanged()
        {
            var handler = HasChanged;
            if (handler != null) handler(this, new EventArgs());
        }

        /// <summary>
        /// Looks up the other object's definition by each local Period key and compares with
        /// PeriodDefinition.Equals, so To and error messages are ignored.
        /// </summary>
        public bool Equals(PeriodSettings periodWeights)
        {
            if (periodWeights == null) return false;
            if (_periods.Count != periodWeights._periods.Count) return false;

            foreach (PeriodDefinition period in _periods.Values)
            {
                if (!period.Equals(periodWeights._periods[period.Period])) return false;
            }

            return true;
        }

        /// <summary>
        /// The constructor clones again, so the copy shares no definition with this object and
        /// carries over no HasChanged subscribers.
        /// </summary>
        public PeriodSettings Clone()
        {
            return new PeriodSettings(_periods.Values);
        }

        public void SetValues(PeriodSettings ps)
        {
            // Night is copied before Evening so that Evening's Enabled flag is not switched off by
            // the Night-off rule while Night still holds its old disabled value. Each assignment
            // goes through the setters, so validation, UpdateTo and HasChanged run several times
            // during one call.
            foreach (Period p in new Period[] { Period.Day, Period.Night, Period.Evening })
            {
                _periods[p].Enabled = ps[p].Enabled;
                _periods[p].From = ps[p].From;
                _periods[p].Penalty = ps[p].Penalty;
            }
        }
    }
}
