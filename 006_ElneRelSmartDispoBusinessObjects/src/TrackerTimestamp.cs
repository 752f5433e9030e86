/*
 * Holds one position reading of a tracker: time, coordinates, elevation, an optional asset,
 * location and user, a status code, two optional counts and a bit field. It plugs into EntityBase
 * through the protected hooks (ID, etTrackerTimestamp, a name built from the ID, and the table
 * layout), and Clone copies it via the copy constructor. Each stored property calls
 * OnPropertyChanged on set. TrackerStatusEnum is a typed view over the stored int and is left out
 * of serialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table TrackerTimestamp; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class TrackerTimestamp : EntityBase
	{
		public TrackerTimestamp()
		{
			// Only the key is set, so Timestamp starts at DateTime.MinValue and the coordinates at
			// 0 until the reading is loaded.
			_TrackerTimestampID = -1;
		}

		public TrackerTimestamp(TrackerTimestamp o)
			: base(o)
		{
			_TrackerTimestampID = o._TrackerTimestampID;
			_Timestamp = o._Timestamp;
			_AssetID = o._AssetID;
			_TrackerID = o._TrackerID;
			_Longitude = o._Longitude;
			_Latitude = o._Latitude;
			_Elevation = o._Elevation;
			_LocationID = o._LocationID;
			// The status is copied as the raw int; the enum view reads from that int and needs no
			// copy of its own.
			_TrackerStatus = o._TrackerStatus;
			_UserID = o._UserID;
			_Relation = o._Relation;
			_Amount = o._Amount;
			_StateBits = o._StateBits;
		}

		private long _TrackerTimestampID;
		private DateTime _Timestamp;
		private long? _AssetID;
		private long _TrackerID;
		private double _Longitude;
		private double _Latitude;
		private double _Elevation;
		private long? _LocationID;
		private int _TrackerStatus;
		private long? _UserID;
		private int? _Relation;
		private int? _Amount;
		/// <summary>
		/// StateBits is a plain int; this class gives no meaning to its individual bits.
		/// </summary>
		private int _StateBits;

		public override EntityBase Clone()
		{
			return new TrackerTimestamp(this);
		}

		protected override long GetEntityID()
		{
			return _TrackerTimestampID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etTrackerTimestamp;
		}

		protected override string GetName()
		{
			// With no name column, the ID text serves as the name, so an unsaved reading reports
			// "-1".
			return _TrackerTimestampID.ToString();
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

		public override int GetHashCode()
		{
			return _TrackerTimestampID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			TrackerTimestamp other = obj as TrackerTimestamp;
			if (other == null)
				return false;
			if (_TrackerTimestampID <= 0)
				return this == other;
			return _TrackerTimestampID == other._TrackerTimestampID;
		}

		[DataMember]
		public long TrackerTimestampID
		{
			get { return _TrackerTimestampID; }
			set { _TrackerTimestampID = value; OnPropertyChanged("TrackerTimestampID"); }
		}

		[DataMember]
		public DateTime Timestamp
		{
			get { return _Timestamp; }
			set { _Timestamp = value; OnPropertyChanged("Timestamp"); }
		}

		[DataMember]
		public long? AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public long TrackerID
		{
			get { return _TrackerID; }
			set { _TrackerID = value; OnPropertyChanged("TrackerID"); }
		}

		[DataMember]
		public double Longitude
		{
			get { return _Longitude; }
			set { _Longitude = value; OnPropertyChanged("Longitude"); }
		}

		[DataMember]
		public double Latitude
		{
			get { return _Latitude; }
			set { _Latitude = value; OnPropertyChanged("Latitude"); }
		}

		[DataMember]
		public double Elevation
		{
			get { return _Elevation; }
			set { _Elevation = value; OnPropertyChanged("Elevation"); }
		}

		[DataMember]
		public long? LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public int TrackerStatus
		{
			get { return _TrackerStatus; }
			set { _TrackerStatus = value; OnPropertyChanged("TrackerStatus"); }
		}

		[DataMember]
		public long? UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		[DataMember]
		public int? Relation
		{
			get { return _Relation; }
			set { _Relation = value; OnPropertyChanged("Relation"); }
		}

		[DataMember]
		public int? Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public int StateBits
		{
			get { return _StateBits; }
			set { _StateBits = value; OnPropertyChanged("StateBits"); }
		}

		/// <summary>
		/// Kept out of both the data contract and XML output, so only the int TrackerStatus travels
		/// and the enum is rebuilt from it on read.
		/// </summary>
		[IgnoreDataMember]
		[XmlIgnore()]
		public TrackerStatus TrackerStatusEnum
		{
			// The cast does not check the value: an int with no matching enum member comes back as
			// that same number typed as TrackerStatus.
			get { return (TrackerStatus)_TrackerStatus; }
			// Setting goes through the TrackerStatus property, so OnPropertyChanged receives
			// "TrackerStatus" rather than this property's name.
			set { TrackerStatus = (int)value; }
		}

		public static string TableName = "TrackerTimestamp";

		/// <summary>
		/// Thirteen names match the declared properties in order. ImportKey through ModifiedBy,
		/// nine more, have no property here, for 22 columns in all.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"TrackerTimestampID",
			"Timestamp",
			"AssetID",
			"TrackerID",
			"Longitude",
			"Latitude",
			"Elevation",
			"LocationID",
			"TrackerStatus",
			"UserID",
			"Relation",
			"Amount",
			"StateBits",
			"ImportKey",
			"Status",
			"Version",
			"CreatedAt",
			"CreatedBy",
			"DeletedAt",
			"DeletedBy",
			"ModifiedAt",
			"ModifiedBy"
		});

		public static string PrimaryKey = "TrackerTimestampID";
	}
}
