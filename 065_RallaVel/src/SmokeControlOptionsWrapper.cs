/*
 * Wraps smoke control zone options for binding, with a default timer duration of 60 and a default
 * schedule day of month of 1. Each boolean flag property sets or clears one bit in the flags field
 * through two helpers. Range checks happen in setters, which throw. The IDataErrorInfo members
 * always report no error. Changing the frequency to NONE also clears ALLOW_MULTIPLE_ACTIVATIONS.
 * The start time is stored only as an hour and a minute.
 */
namespace RallaVel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    internal class SmokeControlOptionsWrapper : INotifyPropertyChanged, IDataErrorInfo
    {
        public smk_ctrl_zone_opts it;
        
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public SmokeControlOptionsWrapper()
        {
            this.it.timer_duration=60;
            this.it.schedule.day_of_month = 1;
        }

        public string Error { get { return null; } }

        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", MessageId = "0#")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Want dynamic properties to look like they are just being pulled off the struct.")]
        public virtual string this[string name]
        {
            get
            {
                return null;
            }
        }


        private void SetFlagHelper(bool value, smk_ctrl_zone_opts.Enum_flags flag)
        {
            if (value)
            {
                this.it.flags |= flag;
            }
            else
            {
                // Clears only the given bits and keeps the others; for example, flags 0b101 with
                // flag 0b001 leave 0b100.
                this.it.flags &= ~flag;
            }
        }
        private bool GetFlagHelper(smk_ctrl_zone_opts.Enum_flags flag)
        {
            // For a flag with several bits, this is true only when every one of those bits is set.
            return (this.it.flags & flag) == flag;
        }
        public bool ENABLE_STATUS_LED_TRACKING
        {
            get { return this.GetFlagHelper(smk_ctrl_zone_opts.Enum_flags.ENABLE_STATUS_LED_TRACKING); }
            // Unlike ALLOW_MULTIPLE_ACTIVATIONS, this setter raises no change notification.
            set { this.SetFlagHelper(value, smk_ctrl_zone_opts.Enum_flags.ENABLE_STATUS_LED_TRACKING); }
        }
        public bool ALLOW_MULTIPLE_ACTIVATIONS
        {
            get { return this.GetFlagHelper(smk_ctrl_zone_opts.Enum_flags.ALLOW_MULTIPLE_ACTIVATIONS); }
            set { this.SetFlagHelper(value, smk_ctrl_zone_opts.Enum_flags.ALLOW_MULTIPLE_ACTIVATIONS); this.NotifyPropertyChanged("ALLOW_MULTIPLE_ACTIVATIONS"); }
        }
        public ushort timer_duration
        {
            get { return this.it.timer_duration; }
            set 
            {
                // The upper bound always holds for a ushort, so the only value rejected is 0.
                if (value >= 1 && value <= ushort.MaxValue)
                {
                    this.it.timer_duration = value;
                }
                else
                {
                    throw new ArgumentException(string.Format("Timer Duration must be between {0} and {1}", (ushort) 1, ushort.MaxValue));
                }
            }
        }
        public timer_schedule.Enum_smk_ctrl_zone_frequency smk_ctrl_zone_frequency
        {
            get{ return this.it.schedule.smk_ctrl_zone_frequency;}
            set 
            {
                // Setting the same value is a no-op and raises no notification.
                if (this.it.schedule.smk_ctrl_zone_frequency != value)
                {
                    this.it.schedule.smk_ctrl_zone_frequency = value;
                    // Runs after the store, and clears the flag through its property so that
                    // change is also notified.
                    if (this.it.schedule.smk_ctrl_zone_frequency == timer_schedule.Enum_smk_ctrl_zone_frequency.NONE && this.ALLOW_MULTIPLE_ACTIVATIONS)
                    {
                        this.ALLOW_MULTIPLE_ACTIVATIONS = false;
                    }
                    this.NotifyPropertyChanged("smk_ctrl_zone_frequency");
                }
            }
        }
        public DateTime smk_ctrl_zone_start_time
        {
            // The date part is a fixed placeholder and seconds are 0; a stored hour above 23 or
            // minute above 59 makes the DateTime constructor throw ArgumentOutOfRangeException.
            get { return new DateTime(2009,01,01,this.it.schedule.smk_ctrl_zone_start_time.hour, this.it.schedule.smk_ctrl_zone_start_time.minutes,0);}
            set
            {
                // Hour (0–23) and Minute (0–59) always fit in a byte; the date and the seconds are
                // discarded.
                this.it.schedule.smk_ctrl_zone_start_time.hour = (byte)value.Hour;
                this.it.schedule.smk_ctrl_zone_start_time.minutes = (byte) value.Minute;
            }
        }
        public byte day_of_month
        {
            get
            {
                return this.it.schedule.day_of_month;
            }
            set
            {
                // Stored without a range check, unlike timer_duration.
                this.it.schedule.day_of_month = value;
            }
        }
        public timer_schedule.Enum_smk_ctrl_zone_month_of_year_mask month_of_year_mask {
            get{ return this.it.schedule.month_of_year_mask;}
            set { this.it.schedule.month_of_year_mask = value; }
        }
        public enum_DOWBits day_of_week_mask
        {
            get{ return this.it.schedule.day_of_week_mask;}
            set { this.it.schedule.day_of_week_mask = value; }
        }
    }
}
