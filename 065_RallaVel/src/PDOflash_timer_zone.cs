/*
 * Serializes a flash record made of a header followed by a variable-length array of timer zone
 * option structs, and wraps one option struct for data-bound editing. PDOflash_timer_zone sets up
 * its header in the constructor; WriteStruct recomputes the header length from the array count
 * before writing the header and then each element in order, and ReadStruct reverses this by
 * deriving the element count from the stored length. TimerZoneOptionsWrapper exposes fields of one
 * timer_zone_opts as properties, mapping flag bits to booleans and stored hour/minute pairs to
 * DateTime values. Only the end-time flag and the frequency raise change notifications, since
 * changing the frequency can clear that flag.
 */
using System;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RallaVel
{
    public class PDOflash_timer_zone : PDOflash_item<flash_timer_zone>, System.ComponentModel.INotifyPropertyChanged
    {
        public new event PropertyChangedEventHandler PropertyChanged = null;

        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        

        #region Constructor

        public PDOflash_timer_zone()
            : base()
        {
            // The length set here covers the whole struct, but WriteStruct overwrites it with the
            // header size plus the actual array size before anything is written.
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_TIMER_ZONE_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(this.it);
            // An empty array means WriteStruct emits nothing until zones are added.
            it.timer_zone = new timer_zone_opts[0];
        }

        #endregion Constructor



        #region Methods

        public override void WriteStruct(MemoryStream stream)
        {
            // With no zones, not even the header is written, so the record is omitted from the
            // stream entirely.
            if (!it.timer_zone.Any())
                return;

            it.flash_header.length = (ushort)Marshal.SizeOf(typeof(flash_header));
            // For example, with a header of H bytes and an option struct of T bytes, three zones
            // give a length of H + 3T; ReadStruct depends on this value to size its array.
            it.flash_header.length += (ushort)(it.timer_zone.Length * (Marshal.SizeOf(typeof(timer_zone_opts)))); //don't forget the correct length that is written in the header

            // The header is written through a temporary single-struct item so it uses the same
            // struct serialization as other records.
            new PDOflash_item<flash_header>() { it = it.flash_header }.WriteStruct(stream);

            //must write an array so do this manually
            for (int i = 0; i < it.timer_zone.Length; i++)
            {
                PDOPanel.WriteStruct(it.timer_zone[i], stream, typeof(timer_zone_opts));
            }
        }

        public override void ReadStruct(MemoryStream stream)
        {
            it.flash_header = (flash_header)PDOPanel.ReadStruct(stream, typeof(flash_header));

            //allocating the correct size array is a little tricky so let's do this manually
            int lenth = (it.flash_header.length - Marshal.SizeOf(typeof(flash_header))) / (Marshal.SizeOf(typeof(timer_zone_opts)));

            it.timer_zone = new timer_zone_opts[lenth];

            for (int i = 0; i < lenth; i++)
                it.timer_zone[i] = (timer_zone_opts)PDOPanel.ReadStruct(stream, typeof(timer_zone_opts));
           
        }
        

        #endregion Methods
    }

   
    public class TimerZoneOptionsWrapper : System.ComponentModel.IDataErrorInfo, System.ComponentModel.INotifyPropertyChanged
    {
        public new event PropertyChangedEventHandler PropertyChanged = null;

        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Every property reads and writes this struct directly, so the wrapper holds no separate
        /// copy of the values.
        /// </summary>
        public timer_zone_opts it = new timer_zone_opts();

        public TimerZoneOptionsWrapper()
            : base()
        {
            it.timer_duration = 90;
            it.schedule.day_of_month = 1;
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Always returns null, so no property is ever reported as invalid through this interface.
        /// </summary>
        public virtual string this[string name]
        {
            get
            {
                string result = null;

                return result;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Setting ORs the bit in and clearing ANDs with its complement, leaving all other flag
        /// bits unchanged.
        /// </summary>
        void SetFlagHelper(bool value, timer_zone_opts.Enum_flags flag)
        {
            if (value == true) //set
            {
                this.it.flags |= flag;
            }
            else //unset
            {
                this.it.flags &= ~flag;
            }
        }

        bool GetFlagHelper(timer_zone_opts.Enum_flags flag)
        {
            // True only when every bit of the given flag is set.
            return (this.it.flags & flag) == flag;
        }

        #endregion Helpers

        #region Properties

        public bool TZONE_RESET_STOPS_TIMER_FLAG
        {
            get { return GetFlagHelper(timer_zone_opts.Enum_flags.TZONE_RESET_STOPS_TIMER_FLAG); }
            set { SetFlagHelper(value, timer_zone_opts.Enum_flags.TZONE_RESET_STOPS_TIMER_FLAG); }
        }

        public bool TZONE_USE_END_TIME_FLAG
        {
            get { return GetFlagHelper(timer_zone_opts.Enum_flags.TZONE_USE_END_TIME_FLAG); }
            set 
            {
                SetFlagHelper(value, timer_zone_opts.Enum_flags.TZONE_USE_END_TIME_FLAG);
                NotifyPropertyChanged("TZONE_USE_END_TIME_FLAG");
            }
        }

        public UInt16 timer_duration
        {
            get { return it.timer_duration; }
            set 
			{
               // Zero is rejected with an ArgumentException and the stored duration is left
               // unchanged.
               if (value < 1 || value > UInt16.MaxValue)
               {
                  string message = String.Format("Timer Duration must be between {0} and {1}", (UInt16)1, UInt16.MaxValue);
                  throw new System.ArgumentException(message);
               }
               else
               {
                  it.timer_duration = value;			 
               }
            }
            
        }

        public timer_schedule.Enum_timer_zone_frequency timer_zone_frequency
        {
            get { return it.schedule.timer_zone_frequency; }

            set 
            {
                // Assigning the current value does nothing and raises no notification.
                if (it.schedule.timer_zone_frequency != value)
                {
                    it.schedule.timer_zone_frequency = value;
                    // Manual frequency and an end time are not kept together; clearing the flag
                    // through its property raises that flag's notification before the frequency's.
                    if (it.schedule.timer_zone_frequency == timer_schedule.Enum_timer_zone_frequency.TIMERZONE_FREQUENCY_MANUAL && this.TZONE_USE_END_TIME_FLAG)
                    {
                        this.TZONE_USE_END_TIME_FLAG = false;
                    }
                    NotifyPropertyChanged("timer_zone_frequency");
                }
                
            }
        }

        public DateTime timer_zone_start_time
        {
            // The date part is a fixed constant; only the hour and minute are stored. If the
            // stored bytes are outside 0-23 or 0-59, the DateTime constructor throws.
            get { return new DateTime(2009, 1, 1, it.schedule.timer_zone_start_time.hour, it.schedule.timer_zone_start_time.minutes, 0); }
            set
            {
                // Seconds and the date of the assigned value are discarded.
                it.schedule.timer_zone_start_time.hour = (byte)value.Hour;
				it.schedule.timer_zone_start_time.minutes = (byte)value.Minute;
            }
            
        }

        public DateTime timer_zone_end_time
        {
            get { return new DateTime(2009, 1, 1, it.schedule.timer_zone_end_time.hour, it.schedule.timer_zone_end_time.minutes, 0); }
            set
            {
                it.schedule.timer_zone_end_time.hour = (byte)value.Hour;
				it.schedule.timer_zone_end_time.minutes = (byte)value.Minute;
            }

        }

        public byte day_of_month
        {
            get { return it.schedule.day_of_month; }
            // No range check is applied; the byte is stored as given.
            set { it.schedule.day_of_month = value; }
        }
        
        public timer_schedule.Enum_timer_zone_month_of_year_mask month_of_year_mask
        {
            get { return it.schedule.month_of_year_mask; }
            set { it.schedule.month_of_year_mask = value; }
        }
        
        public enum_DOWBits day_of_week_mask
        {
            get { return it.schedule.day_of_week_mask; }
            set { it.schedule.day_of_week_mask = value; }
        }

        #endregion Properties
    }
}
