/*
 * Records one time stamp for an employee: a UTC moment, a state code, a comment, an optional GPS
 * position and an optional location, persisted through EntityBase via the table, columns and
 * primary key it reports. TimestampLocal converts to and from local time and writes through
 * Timestamp, so both notifications fire. StateEnum and Location resolve their code and foreign key
 * through Common.DatabaseHelper on each read, without registering notifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
    [DataContract()]
    public class EmployeeTimestamp : EntityBase
    {
        public EmployeeTimestamp()
        {
            // ID -1 marks an unsaved stamp, for which Equals uses reference identity.
            _EmployeeTimestampID = -1;
            _Comment = "";
        }

        /// <summary>
        /// Copies all nine fields, and Clone depends on this.
        /// </summary>
        public EmployeeTimestamp(EmployeeTimestamp t)
            : base(t)
        {
            _EmployeeTimestampID = t._EmployeeTimestampID;
            _Timestamp = t._Timestamp;
            _EmployeeID = t._EmployeeID;
            _State = t._State;
            _Comment = t._Comment;
            _Longitude = t._Longitude;
            _Latitude = t._Latitude;
            _Elevation = t._Elevation;
            _LocationID = t._LocationID;
        }

        #region Member

        private long _EmployeeTimestampID;
        private DateTime _Timestamp;
        private long _EmployeeID;
        private int _State;
        private string _Comment;
        /// <summary>
        /// The coordinates are nullable, so a stamp without a position keeps them null rather than
        /// zero.
        /// </summary>
        private double? _Longitude;
        private double? _Latitude;
        private double? _Elevation;
        private long? _LocationID;
        #endregion


        #region Methods

        public override EntityBase Clone()
        {
            return new EmployeeTimestamp(this);
        }

        protected override long GetEntityID()
        {
            return _EmployeeTimestampID;
        }

        protected override EntityTypes GetEntityType()
        {
            return EntityTypes.etEmployeeTimestamp;
        }

        /// <summary>
        /// The hash uses the ID alone, which agrees with Equals once the stamp is saved.
        /// </summary>
        public override int GetHashCode()
        {
            return _EmployeeTimestampID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is EmployeeTimestamp)
                return Equals((EmployeeTimestamp)obj);
            return false;
        }

        public bool Equals(EmployeeTimestamp other)
        {
            // A stamp with ID zero or below equals only itself; saved stamps compare by ID.
            if (_EmployeeTimestampID <= 0)
                return this == other;
            return _EmployeeTimestampID == other._EmployeeTimestampID;
        }

        protected override string GetName()
        {
            // Prints the stored UTC value, not the local one.
            return _Timestamp.ToString();
        }

        protected override string GetTableName()
        {
            return TableName;
        }

        protected override List<string> GetColumns()
        {
            return Columns;
        }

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
        public long EmployeeTimestampID
        {
            get { return _EmployeeTimestampID; }
            set 
            {
                _EmployeeTimestampID = value; 
                OnPropertyChanged( "EmployeeTimestampID" );
            }
        }

        [DataMember]
        public DateTime Timestamp
        {
            get { return _Timestamp; }
            set 
            {
                _Timestamp = value; 
                OnPropertyChanged( "Timestamp" );
                // TimestampLocal is derived from this field, so it is notified too.
                OnPropertyChanged("TimestampLocal");
            }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public DateTime TimestampLocal
        {
            // Unspecified-kind values count as UTC when read and as local when written back.
            get { return _Timestamp.ToLocalTime(); }
            set { Timestamp = value.ToUniversalTime(); }
        }


        [DataMember]
        public long EmployeeID
        {
            get { return _EmployeeID; }
            set 
            {
                _EmployeeID = value; 
                OnPropertyChanged( "EmployeeID" );
            }
        }


        [DataMember]
        public int State
        {
            get { return _State; }
            set 
            {
                _State = value; 
                OnPropertyChanged( "State" );
            }
        }

        [IgnoreDataMember]
        [XmlIgnore()]
        public Enumerations StateEnum
        {
            // Looks the State code up in the EMPLOYEETIMESTAMP_STATE enumeration group, or returns
            // null without a helper.
            get
            {
                if ( Common.DatabaseHelper != null )
                    return Common.DatabaseHelper.GetEnumeration( "EMPLOYEETIMESTAMP_STATE", State, null );
                return null;
            }
            // Null is ignored, leaving State as it was.
            set
            {
                if ( value != null )
                    State = value.KeyValue;
            }
        }

        [DataMember]
        public string Comment
        {
            get { return _Comment; }
            set 
            {
                _Comment = value; 
                OnPropertyChanged( "Comment" );
            }
        }


        [DataMember]
        public double? Longitude
        {
            get { return _Longitude; }
            set 
            {
                _Longitude = value; 
                OnPropertyChanged( "Longitude" );
            }
        }

        [DataMember]
        public double? Latitude
        {
            get { return _Latitude; }
            set 
            {
                _Latitude = value; 
                OnPropertyChanged( "Latitude" );
            }
        }

        [DataMember]
        public double? Elevation
        {
            get { return _Elevation; }
            set 
            {
                _Elevation = value; 
                OnPropertyChanged( "Elevation" );
            }
        }

        [DataMember]
        public long? LocationID
        {
            get { return _LocationID; }
            set 
            {
                _LocationID = value; 
                OnPropertyChanged( "LocationID" );
            }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public Location Location
        {
            get
            {
                // Fetched by ID on every read; returns null if there is no LocationID or no
                // helper.
                if (_LocationID.HasValue && Common.DatabaseHelper != null)
                    return Common.DatabaseHelper.GetLocation(_LocationID.Value);
                return null;
            }
            set 
            {
                // A location whose ID is zero or below clears LocationID, just as null does.
                if (value != null && value.LocationID > 0)
                    LocationID = value.LocationID;
                else
                    LocationID = null;
            }
        }

        public static string TableName = "employeetimestamp";
        
        /// <summary>
        /// The shared mutable list returned by GetColumns. The entries from ImportKey on have no
        /// field in this class.
        /// </summary>
        public static List<string> Columns = new List<string>( new string[] {
            "EmployeeTimestampID",
            "Timestamp",
            "EmployeeID",
            "State",
            "Comment",
            "Longitude",
            "Latitude",
            "Elevation",
            "LocationID",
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

        public static string PrimaryKey = "EmployeeTimestampID";


        #endregion

    }
}
