/*
 * Wraps one timeline entry and gives it a uniform Start, End, Length and selection state. When the
 * entry implements IDataItem, values are read from and written to that interface, and its change
 * notices are relayed under the same names. Any other object is read by reflection through the
 * start and end member names held by the IDataManager. Reflected values and PropertyInfo lookups
 * are cached per wrapper and cleared when the entry raises PropertyChanged for the configured
 * member or when Item is replaced. The manager must be set before Start or End are read, as every
 * reflection path reads its member names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
    internal class ItemData : PropertyNotifyBase
    {
        /// <summary>
        /// The wrapped entry. It is an IDataItem, a plain object read by reflection, or null, in
        /// which case Start and End return null.
        /// </summary>
        private object _item;
        public object Item
        {
            get
            {
                return _item;
            }
            set
            {
                // The old entry is unhooked before the new one is stored, so a replaced entry no
                // longer raises notices on this wrapper. An entry that implements IDataItem is
                // hooked only as one, never also as a plain INotifyPropertyChanged.
                IDataItem oldItem = _item as IDataItem;
                if (oldItem != null)
                {
                    oldItem.PropertyChanged -= Di_PropertyChanged;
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
                // The cached PropertyInfo objects belong to the old entry's type and the cached
                // values to its data, so all are dropped. The next read of Start or End looks them
                // up again on the new entry.
                startPI = null;
                endPI = null;
                _start = null;
                _end = null;
                _endSet = false;
                IDataItem newItem = _item as IDataItem;
                if (newItem != null)
                {
                    newItem.PropertyChanged += Di_PropertyChanged;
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
        /// For an IDataItem this is its Data payload; for any other object it is the entry itself.
        /// </summary>
        public object Data
        {
            get
            {
                IDataItem @interface = Item as IDataItem;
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
        /// Relays only the Start, End, Data and IsLocked notices of an IDataItem and ignores other
        /// names. The interface holds its own values, so no cache has to be cleared here.
        /// </summary>
        void Di_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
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
                    else if (e.PropertyName == "IsLocked")
                    {
                        OnPropertyChanged("IsLocked");
                    }
        }

        /// <summary>
        /// For plain entries, a change to the configured start or end member clears the matching
        /// cache, so the next read goes back to the entry. The member names are taken from the
        /// manager at the time of the notice.
        /// </summary>
        void _data_np_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == _dataManager.ItemStartMember)
            {
                _start = null;
                OnPropertyChanged("Start");
            }
            else
                if (e.PropertyName == _dataManager.ItemEndMember)
                {
                    _end = null;
                    _endSet = false;
                    OnPropertyChanged("End");
                }
        }

        private int _lineNumber;
        public int LineNumber
        {
            get { return _lineNumber; }
            set { _lineNumber = value; OnPropertyChanged("LineNumber"); }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Returns End minus Start, or zero when either is null. For example, Start 10:00 and End
        /// 12:30 give 2:30. An entry whose end member holds null reads as End = DateTime.MaxValue,
        /// which gives a very long span.
        /// </summary>
        public TimeSpan Length
        {
            get
            { 
                
                if (this.End != null)
                {
                    if (this.Start != null)
                    {
                        return End.Value - Start.Value;
                    }
                }
                return TimeSpan.Zero;
            }
        }

        private IDataManager _dataManager;

        /// <summary>
        /// _dataManager is assigned first because Start and End look up their member names on it.
        /// </summary>
        public ItemData(IDataManager manager, object data)
        {
            _dataManager = manager;
            Item = data;
        }

        /// <summary>
        /// Copies the state field by field without going through the Item setter, so the copy does
        /// not subscribe to the entry's change notices. _endSet is not copied, so the first End
        /// read on the copy goes through endPI again.
        /// </summary>
        public ItemData(ItemData o)
        {
            _dataManager = o._dataManager;
            _item = o._item;
            _lineNumber = o._lineNumber;
            _isSelected = o._isSelected;

            startPI = o.startPI;
            endPI = o.endPI;
            _start = o._start;
            _end = o._end;
        }

        /// <summary>
        /// Plain objects are never locked; only an IDataItem reports IsLocked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                IDataItem @interface = Item as IDataItem;
                if (@interface != null)
                {
                    return @interface.IsLocked;
                }

                return false;
            }
        }

        /// <summary>
        /// Plain objects report 0; only an IDataItem supplies its own order.
        /// </summary>
        public long LineNumberOrder
        {
            get
            {
                IDataItem @interface = Item as IDataItem;
                if (@interface != null)
                {
                    return @interface.LineNumberOrder;
                }

                return 0;
            }
        }

        private PropertyInfo startPI = null;

        private DateTime? _start;

        public DateTime? Start
        {
            get
            {
                IDataItem @interface = Item as IDataItem;
                if (@interface != null)
                {
                    return @interface.Start;
                }
                else
                {
                    if (Item != null)
                    {
                        // A start is cached once it has been read. It is cleared when the entry
                        // raises a change for the configured start member or Item is replaced.
                        if (_start != null)
                        {
                            return _start;
                        }

                        //Get the start property
                        if (startPI == null)
                        {
                            // The PropertyInfo is looked up once, on the type of the entry held at
                            // that time. It is reset when Item changes, but not when
                            // ItemStartMember changes.
                            startPI = _dataManager.ItemStartMember == null ? null : Item.GetType().GetProperty(_dataManager.ItemStartMember);
                            // Only a property of exact type DateTime is accepted. A DateTime? or
                            // any other type leaves startPI null, and Start then returns null.
                            if (startPI != null && startPI.PropertyType != typeof(DateTime))
                            {
                                startPI = null;
                            }
                        }
                        if (startPI != null)
                        {
                            // The cast relies on the type check above. Only a value that was read
                            // is cached, so while startPI stays null the lookup is retried on
                            // every read.
                            _start = (DateTime)startPI.GetValue(Item);
                            return _start;
                        }
                    }
                    return null;
                }
            }
            // For an IDataItem a null value is ignored; otherwise the value goes to the interface,
            // which raises its own notices. For a plain entry the value is written through
            // reflection and cached, and Start and Length are raised here, since a plain entry is
            // not required to notify.
            set
            {
                IDataItem @interface = Item as IDataItem;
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
                            startPI = Item.GetType().GetProperty(_dataManager.ItemStartMember);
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

        private bool _endSet = false;
        private DateTime? _end;
        public DateTime? End
        {
            
            get
            {
                IDataItem @interface = Item as IDataItem;
                if (@interface != null)
                {
                    return @interface.End;
                }
                else
                {
                    if (Item != null)
                    {
                        // A flag, not a null test, marks a cached read. It is cleared when Item
                        // changes or when the end member raises a change.
                        if (_endSet)
                        {
                            return _end;
                        }

                        //Get the end property
                        if (endPI == null)
                        {
                            endPI = _dataManager.ItemEndMember == null ? null : Item.GetType().GetProperty(_dataManager.ItemEndMember);
                            // The end member may be DateTime or DateTime?. Any other type leaves
                            // endPI null, and End then returns null.
                            if (endPI != null && endPI.PropertyType != typeof(DateTime) && endPI.PropertyType != typeof(DateTime?))
                            {
                                endPI = null;
                            }
                        }
                        if (endPI != null)
                        {
                            object d = endPI.GetValue(Item);
                            // A null end value is read as DateTime.MaxValue, an open end.
                            // NestedTimeline then shows such an entry if it started before its
                            // window, because End >= EndDate holds.
                            if (d != null)
                            {
                                if (endPI.PropertyType == typeof(DateTime?))
                                {
                                    _end = (DateTime?)d;
                                }
                                else
                                {
                                    _end = (DateTime)d;
                                }
                                
                            }
                            else
                            {
                                _end = DateTime.MaxValue;
                            }
                            _endSet = true;
                            return _end;
                            
                        }
                    }
                    return null;
                }
            }
            // For an IDataItem a null value is ignored. For a plain entry the value, null
            // included, is written through reflection and cached, and End and Length are raised.
            // _endSet is left as it is, so unless an earlier read set it, the next read goes back
            // through endPI.
            set
            {
                IDataItem @interface = Item as IDataItem;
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
                        //Get the end property
                        if (endPI == null)
                        {
                            endPI = Item.GetType().GetProperty(_dataManager.ItemEndMember);
                            if (endPI != null && endPI.PropertyType != typeof(DateTime) && endPI.PropertyType != typeof(DateTime?))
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

        /// <summary>
        /// Only an IDataItem supplies inner spans. Null is returned for plain objects and for a
        /// null or empty list, so callers need only test for null.
        /// </summary>
        public List<IInnerSpan> InnerSpans
        {
            get
            {
                IDataItem dataItem = Item as IDataItem;
                if (dataItem != null)
                {
                    var spans = dataItem.GetInnerSpans();
                    if (spans != null)
                    {
                        if (spans.Count > 0)
                        {
                            return spans;
                        }
                    }
                }
                return null;
            }
        }
    }
}
