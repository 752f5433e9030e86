/*
 * Wraps one range object for the timeline in the same way ItemData wraps an entry. An IDataRange
 * supplies Start, End and Data itself, and its Start, End and Data notices are relayed. Any other
 * object is read and written by reflection through the RangeStartMember and RangeEndMember names
 * of the DataManager. Reflected values are cached, and the cache is cleared when the object raises
 * PropertyChanged for the matching member or when Item is replaced. Both members must be of type
 * DateTime.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
    internal class RangeData : PropertyNotifyBase
    {
        private object _item;
        public object Item
        {
            get
            {
                return _item;
            }
            set
            {
                // Unhooks the old object before storing the new one. An IDataRange is hooked only
                // as one, never also through INotifyPropertyChanged.
                IDataRange oldItem = _item as IDataRange;
                if (oldItem != null)
                {
                    oldItem.PropertyChanged -= Dr_PropertyChanged;
                }
                else
                    if (_item != null)
                    {
                        INotifyPropertyChanged np = _item as INotifyPropertyChanged;
                        if (np != null)
                        {
                            np.PropertyChanged -= _data_np_PropertyChanged;
                        }
                    }
                _item = value;
                // Only the cached values are reset. startPI and endPI are kept, so they still
                // refer to the type of the first object that was read.
                _start = null;
                _end = null;
                IDataRange newItem = _item as IDataRange;
                if (newItem != null)
                {
                    newItem.PropertyChanged += Dr_PropertyChanged;
                }
                else
                    if (_item != null)
                    {
                        INotifyPropertyChanged np = _item as INotifyPropertyChanged;
                        if (np != null)
                        {
                            np.PropertyChanged += _data_np_PropertyChanged;
                        }
                    }

                OnPropertyChanged("Item");
            }
        }

        /// <summary>
        /// For an IDataRange this is its Data payload; for any other object it is the object
        /// itself.
        /// </summary>
        public object Data
        {
            get
            {
                IDataRange @interface = _item as IDataRange;
                if (@interface != null)
                {
                    return @interface.Data;
                }
                else
                {
                    return _item;
                }
            }
        }

        /// <summary>
        /// Relays only Start, End and Data. The interface holds its own values, so no cache is
        /// cleared here.
        /// </summary>
        void Dr_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Start")
            {
                OnPropertyChanged("Start");
            }
            else
                if (e.PropertyName == "End")
                {
                    OnPropertyChanged("End");
                }
                else
                    if (e.PropertyName == "Data")
                    {
                        OnPropertyChanged("Data");
                    }
        }

        /// <summary>
        /// For plain objects, a change to the configured start or end member clears that cache, so
        /// the next read goes back to the object.
        /// </summary>
        void _data_np_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == _dataManager.RangeStartMember)
            {
                _start = null;
                OnPropertyChanged("Start");
            }
            else
                if (e.PropertyName == _dataManager.RangeEndMember)
                {
                    _end = null;
                    OnPropertyChanged("End");
                }
        }

        private DataManager _dataManager;

        /// <summary>
        /// _dataManager is set first because every reflection path reads its member names.
        /// </summary>
        public RangeData(DataManager dataManager, object data)
        {
            _dataManager = dataManager;
            Item = data;
        }

        /// <summary>
        /// Reads Value on both without a check, so Start and End must both be non-null; otherwise
        /// reading Length throws InvalidOperationException. For Start 09:00 and End 11:15 it
        /// returns 2:15.
        /// </summary>
        public TimeSpan Length
        {
            get
            {
                return this.End.Value - this.Start.Value;
            }
        }

        private PropertyInfo startPI = null;
        
        private DateTime? _start;
        public DateTime? Start
        {
            get
            {
                IDataRange @interface = Item as IDataRange;
                if (@interface != null)
                {
                    return @interface.Start;
                }
                else
                {
                    if (Item != null)
                    {
                        // A non-null cached start is returned as is. A start that cannot be read
                        // is looked up again on each read.
                        if (_start != null)
                        {
                            return _start;
                        }

                        //Get the start property
                        if (startPI == null)
                        {
                            // Only a DateTime property is accepted. Any other type, or a name that
                            // matches no property, makes Start return null.
                            startPI = Item.GetType().GetProperty(_dataManager.RangeStartMember);
                            if (startPI != null && startPI.PropertyType != typeof(DateTime))
                            {
                                startPI = null;
                            }
                        }
                        if (startPI != null)
                        {
                            _start = (DateTime)startPI.GetValue(Item);
                            return _start;
                        }
                    }
                    return null;
                }
            }
            // For an IDataRange a null value is ignored, and the interface raises its own notices.
            // For a plain object the value is written by reflection and cached, and Start and
            // Length are raised here, since a plain object is not required to notify.
            set
            {
                IDataRange @interface = Item as IDataRange;
                if (@interface != null)
                {
                    if (value != null)
                    {
                        @interface.Start = value.Value;
                    }
                }
                else
                {
                    if (Item != null)
                    {
                        //Get the start property
                        if (startPI == null)
                        {
                            startPI = Item.GetType().GetProperty(_dataManager.RangeStartMember);
                            if (startPI != null && startPI.PropertyType != typeof(DateTime))
                            {
                                startPI = null;
                            }
                        }
                        if (startPI != null)
                        {
                            startPI.SetValue(Item, value);
                            _start = value;
                            OnPropertyChanged("Start");
                            OnPropertyChanged("Length");
                        }
                    }
                }
            }
        }


        private PropertyInfo endPI = null;

        private DateTime? _end;
        public DateTime? End
        {

            get
            {
                IDataRange @interface = Item as IDataRange;
                if (@interface != null)
                {
                    return @interface.End;
                }
                else
                {
                    if (Item != null)
                    {
                        // Unlike in ItemData, the end is cached by a null test, and no open end is
                        // substituted for a missing value.
                        if (_end != null)
                        {
                            return _end;
                        }

                        //Get the End property
                        if (endPI == null)
                        {
                            // The end member must be exactly DateTime; a DateTime? property leaves
                            // endPI null, and End then returns null.
                            endPI = Item.GetType().GetProperty(_dataManager.RangeEndMember);
                            if (endPI != null && endPI.PropertyType != typeof(DateTime))
                            {
                                endPI = null;
                            }
                        }
                        if (endPI != null)
                        {
                            _end = (DateTime)endPI.GetValue(Item);
                            return _end;
                        }
                    }
                    return null;
                }
            }
            // Mirrors the Start setter. For an IDataRange a null value is ignored; for a plain
            // object the value is written through endPI and cached, and End and Length are raised.
            set
            {
                IDataRange @interface = Item as IDataRange;
                if (@interface != null)
                {
                    if (value != null)
                    {
                        @interface.End = value.Value;
                    }
                }
                else
                {
                    if (Item != null)
                    {
                        //Get the End property
                        if (endPI == null)
                        {
                            endPI = Item.GetType().GetProperty(_dataManager.RangeEndMember);
                            if (endPI != null && endPI.PropertyType != typeof(DateTime))
                            {
                                endPI = null;
                            }
                        }
                        if (endPI != null)
                        {
                            endPI.SetValue(Item, value);
                            _end = value;
                            OnPropertyChanged("End");
                            OnPropertyChanged("Length");
                        }
                    }
                }
            }
        }
    }
}
