/*
 * Models one span in which an employee is tied to a location, crew and work-time shift, with a UTC
 * start, an optional end and a reason code. It plugs into the EntityBase persistence scheme
 * through the table name, column list and primary key it reports. Times are stored in UTC. The
 * Local properties convert on each read and send writes back through the UTC setters, so both
 * change notifications fire. Navigation properties resolve their foreign keys through
 * Common.DatabaseHelper on each read and register a change notifier the first time they are read,
 * and the finalizer unregisters the employee, location and work-time-shift notifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
    [DataContract()]
    public class EmployeeLocationTimespan : EntityBase
    {
        /// <summary>
        /// A new instance gets ID -1, which Equals treats as unsaved and compares by reference;
        /// Comment starts empty rather than null.
        /// </summary>
        public EmployeeLocationTimespan()
        {
            _EmployeeLocationTimespanID = -1;
            _Comment = "";
        }

        /// <summary>
        /// Copies every field of the Member region but neither the notifiers nor the
        /// CrewLocationTimespans contents. The copy starts with null notifiers and an empty
        /// collection, and it registers its own notifiers on its first navigation read.
        /// </summary>
        public EmployeeLocationTimespan( EmployeeLocationTimespan t )
            : base( t )
        {
            _EmployeeLocationTimespanID = t._EmployeeLocationTimespanID;

            _Start = t._Start;
            _End = t._End;
            _EmployeeID = t._EmployeeID;

            _CrewID = t._CrewID;
            _WorkTimeShiftID = t._WorkTimeShiftID;
            _LocationID = t._LocationID;
            _Reason = t._Reason;
            _Comment = t._Comment;
            _StateBits = t._StateBits;
            _State = t._State;
        }

        #region Member

        private long _EmployeeLocationTimespanID;
        private DateTime _Start;
        private DateTime? _End;
        private long _EmployeeID;
        private long? _CrewID;
        private long? _WorkTimeShiftID;
        private long? _LocationID;
        private int _Reason;
        private string _Comment;
        private uint _StateBits;
        private int _State;
        #endregion

        #region Methods

        /// <summary>
        /// Runs on the finalizer thread when the object is collected; it unregisters the employee,
        /// location and work-time-shift notifiers and drops the references.
        /// </summary>
        ~EmployeeLocationTimespan()
        {
            if (_employeeNotifier != null)
                _employeeNotifier.Unregister();
            _employeeNotifier = null;

            if (_locationNotifier != null)
                _locationNotifier.Unregister();
            _locationNotifier = null;

            if (_workTimeShiftNotifier != null)
                _workTimeShiftNotifier.Unregister();
            _workTimeShiftNotifier = null;

        }

        /// <summary>
        /// Goes through the copy constructor, so the result holds no notifier of this instance.
        /// </summary>
        public override EntityBase Clone()
        {
            return new EmployeeLocationTimespan(this);
        }

        protected override long GetEntityID()
        {
            return _EmployeeLocationTimespanID;
        }

        protected override EntityTypes GetEntityType()
        {
            return EntityTypes.etEmployeeLocationTimespan;
        }

        /// <summary>
        /// The hash is the ID alone, which matches Equals for saved rows; all unsaved instances
        /// carry -1 and hash alike, and Equals then falls back to reference identity.
        /// </summary>
        public override int GetHashCode()
        {
            return _EmployeeLocationTimespanID.GetHashCode();
        }

        /// <summary>
        /// A null argument, or one of any other type, yields false.
        /// </summary>
        public override bool Equals( object obj )
        {
            if ( obj is EmployeeLocationTimespan )
                return Equals( (EmployeeLocationTimespan)obj );
            return false;
        }

        /// <summary>
        /// An ID of zero or below means the row is not saved yet, so two instances are equal only
        /// if they are the same object. Otherwise equal IDs mean equal rows, so two clones of row
        /// 42 compare equal.
        /// </summary>
        public bool Equals( EmployeeLocationTimespan other )
        {
            if ( _EmployeeLocationTimespanID <= 0 )
                return this == other;
            return _EmployeeLocationTimespanID == other._EmployeeLocationTimespanID;
        }

        /// <summary>
        /// With no End the nullable prints as an empty string, so an open span reads as the start
        /// text followed by " - ".
        /// </summary>
        protected override string GetName()
        {
            return _Start.ToString() + " - " + _End.ToString();
        }

        protected override string GetTableName()
        {
            return TableName;
        }

        /// <summary>
        /// Returns the shared static list itself, so a change a caller makes to it reaches every
        /// instance.
        /// </summary>
        protected override List<string> GetColumns()
        {
            return Columns;
        }

        /// <summary>
        /// There are no value-path fields, and each call returns a fresh empty list.
        /// </summary>
        protected override List<string> GetValuePathFields()
        {
            return new List<string>();
        }

        protected override string GetPrimaryKey()
        {
            return PrimaryKey;
        }
        #endregion
        
        #region Properties

        [DataMember]
        [XmlAttribute( "ID" )]
        public long EmployeeLocationTimespanID
        {
            get { return _EmployeeLocationTimespanID; }
            set { _EmployeeLocationTimespanID = value; OnPropertyChanged( "EmployeeLocationTimespanID" ); }
        }

        [DataMember]
        public DateTime Start
        {
            get { return _Start; }
            // Also raises StartLocal, because the local projection is derived from this field.
            set { _Start = value; OnPropertyChanged( "Start" ); OnPropertyChanged("StartLocal"); }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public DateTime StartLocal
        {
            // ToLocalTime treats an Unspecified-kind value as UTC, while the setter's
            // ToUniversalTime treats one as local; writing through Start raises both
            // notifications.
            get { return _Start.ToLocalTime(); }
            set { Start = value.ToUniversalTime(); }
        }

        [DataMember]
        public DateTime? End
        {
            get { return _End; }
            set { _End = value; OnPropertyChanged( "End" ); OnPropertyChanged("EndLocal"); }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public DateTime? EndLocal
        {
            // A null End stays null in both directions; a set value is converted to UTC and stored
            // through End.
            get
            {
                if (_End.HasValue)
                    return _End.Value.ToLocalTime();
                return null;
            }
            set 
            {
                if (value.HasValue)
                    End = value.Value.ToUniversalTime();
                else
                    End = null;
            }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public TimeSpan Length
        {
            // Measures from local start to local end, e.g. Start 06:00 UTC and End 14:30 UTC give
            // 8:30. An open span with no End reports TimeSpan.MaxValue instead of a partial
            // length.
            get 
            {
                if (EndLocal.HasValue)
                    return EndLocal.Value - StartLocal;
                return TimeSpan.MaxValue;
            }
        }


        [DataMember]
        public long EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; OnPropertyChanged( "EmployeeID" ); }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public Employee Employee
        {
            // The first read with a helper present registers a list notification bound to
            // EmployeeID and Employee; each read then fetches the employee by ID again.
            get
            {
                if ( Common.DatabaseHelper != null )
                {
                    if ( _employeeNotifier == null )
                        _employeeNotifier = Common.DatabaseHelper.RegisterListNotification( this, EntityTypes.etEmployee, "EmployeeID", "Employee" );
                    return Common.DatabaseHelper.GetEmployee( EmployeeID );
                }
                return null;
            }
            // Assignments are ignored while the notifier reports a cache update. Otherwise a null
            // value throws, because an employee is mandatory, and only the ID is stored.
            set
            {
                if (_employeeNotifier != null && _employeeNotifier.InCacheUpdate)
                    return;
                if (value == null)
                    throw new Exception("Employee is mandatory!");
                EmployeeID = value.EmployeeID;
            }
        }

        [DataMember]
        public long? CrewID
        {
            get { return _CrewID; }
            // Raises Crew as well, since the navigation property is derived from this ID.
            set { _CrewID = value; OnPropertyChanged( "CrewID" ); OnPropertyChanged( "Crew" ); }
        }

        [IgnoreDataMember]
        [XmlIgnore()]
        public Crew Crew
        {
            // Returns null when there is no helper or no CrewID; otherwise it registers the crew
            // notifier once and looks the crew up by ID.
            get
            {
                if ( Common.DatabaseHelper != null && _CrewID.HasValue )
                {
                    if ( _crewNotifier == null )
                        _crewNotifier = Common.DatabaseHelper.RegisterNotification( this, EntityTypes.etCrew, "CrewID", "Crew" );
                    return Common.DatabaseHelper.GetCrew( _CrewID.Value );
                }
                return null;
            }
            // Ignored during a cache update; null clears CrewID, so a crew is optional, unlike
            // Employee.
            set 
            {
                if (_crewNotifier != null && _crewNotifier.InCacheUpdate)
                    return;
                if (value != null)
                    CrewID = value.CrewID;
                else
                    CrewID = null;
            }
        }

        [DataMember]
        public long? WorkTimeShiftID
        {
            get { return _WorkTimeShiftID; }
            set { _WorkTimeShiftID = value; OnPropertyChanged( "WorkTimeShiftID" ); OnPropertyChanged( "WorkTimeShift" ); }
        }

        [IgnoreDataMember]
        [XmlIgnore()]
        public WorkTimeShift WorkTimeShift
        {
            get
            {
                if ( Common.DatabaseHelper != null && _WorkTimeShiftID.HasValue )
                {
                    if ( _workTimeShiftNotifier == null )
                        _workTimeShiftNotifier = Common.DatabaseHelper.RegisterNotification( this, EntityTypes.etWorkTimeShift, "WorkTimeShiftID", "WorkTimeShift" );
                    // The generic lookup is cast with as, so an entity of another type comes back
                    // as null.
                    return Common.DatabaseHelper.GetEntity( EntityTypes.etWorkTimeShift, _WorkTimeShiftID.Value ) as WorkTimeShift;
                }
                return null;
            }
            set 
            {
                if (_workTimeShiftNotifier != null && _workTimeShiftNotifier.InCacheUpdate)
                    return;
                if (value != null)
                    WorkTimeShiftID = value.WorkTimeShiftID;
                else
                    WorkTimeShiftID = null;
            }
        }

        [DataMember]
        public long? LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged( "LocationID" ); OnPropertyChanged( "Location" ); }
        }

        [IgnoreDataMember]
        [XmlIgnore()]
        public Location Location
        {
            get
            {
                if ( Common.DatabaseHelper != null && _LocationID.HasValue )
                {
                    if ( _locationNotifier == null )
                        _locationNotifier = Common.DatabaseHelper.RegisterNotification( this, EntityTypes.etLocation, "LocationID", "Location" );
                    return Common.DatabaseHelper.GetLocation( _LocationID.Value );
                }
                return null;
            }
            set 
            {
                if (_locationNotifier != null && _locationNotifier.InCacheUpdate)
                    return;
                if (value != null)
                    LocationID = value.LocationID;
                else
                    LocationID = null;
            }
        }

        [DataMember]
        public int Reason
        {
            get { return _Reason; }
            set { _Reason = value; OnPropertyChanged( "Reason" ); OnPropertyChanged( "ReasonEnum" ); }
        }

        [IgnoreDataMember]
        [XmlIgnore()]
        public Enumerations ReasonEnum
        {
            // Resolves the reason code against the EMPLOYEELOCATIONTIMESPAN_REASON enumeration
            // group, or returns null without a helper.
            get
            {
                if ( Common.DatabaseHelper != null )
                    return Common.DatabaseHelper.GetEnumeration( "EMPLOYEELOCATIONTIMESPAN_REASON", Reason, null );
                return null;
            }
            // A null value leaves Reason unchanged instead of clearing it.
            set
            {
                if ( value != null )
                    Reason = value.KeyValue;
            }
        }

        [DataMember]
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; OnPropertyChanged( "Comment" ); }
        }

        [DataMember]
        public uint StateBits
        {
            get { return _StateBits; }
            set { _StateBits = value; OnPropertyChanged( "StateBits" ); }
        }
 
        [DataMember]
        public int State
        {
            get { return _State; }
            set { _State = value; OnPropertyChanged( "State" ); }
        }


        /// <summary>
        /// Each notifier is created by its navigation getter and stays null until that getter is
        /// first read.
        /// </summary>
        private IEntityChangedNotifier _employeeNotifier = null;

        private IEntityChangedNotifier _locationNotifier = null;

        private IEntityChangedNotifier _crewNotifier = null;

        private IEntityChangedNotifier _workTimeShiftNotifier = null;


        private ObservableCollectionEx<CrewLocationTimespan> _crewLocationTimespans = new ObservableCollectionEx<CrewLocationTimespan>();

        [IgnoreDataMember]
        [XmlIgnore()]
        public ObservableCollectionEx<CrewLocationTimespan> CrewLocationTimespans
        {
            // DataContract deserialization skips field initializers, so the field can be null
            // afterwards; the getter recreates it. The collection is never serialized.
            get 
            {
                if (_crewLocationTimespans == null)
                    _crewLocationTimespans = new ObservableCollectionEx<CrewLocationTimespan>();
                return _crewLocationTimespans;
            }
        }

        public static string TableName = "employeelocationtimespan";
        
        /// <summary>
        /// A public, static and mutable list returned by GetColumns. The nine entries from
        /// ImportKey on have no backing field in this class.
        /// </summary>
        public static List<string> Columns = new List<string>( new string[] {
            "EmployeeLocationTimespanID",
            "Start",
            "End",
            "EmployeeID",
            "LocationID",
            "CrewID",
            "WorkTimeShiftID",
            "Reason",
            "Comment",
            "StateBits",
            "State",
            "ImportKey",
            "Status",
            "Version",
            "CreatedAt",
            "CreatedBy",
            "DeletedAt",
            "DeletedBy",
            "ModifiedAt",
            "ModifiedBy"
        } );

        public static string PrimaryKey = "EmployeeLocationTimespanID";


        #endregion

    }
}
