/*
 * Represents one tracking device row: its identifier, optional type, name, last reported time,
 * battery level and hardware numbers. As an EntityBase, it answers the base class's protected
 * hooks with its ID, the etTracker entity type, its name and its static table layout. Clone builds
 * an independent copy through the copy constructor. Setters store the value and then call
 * OnPropertyChanged, and Equals and GetHashCode use only TrackerID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Tracker; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Tracker : EntityBase
	{
		public Tracker()
		{
			_TrackerID = -1;
			// Chained assignment sets both strings to empty. MacAddress, Serialnumber and
			// IMEINumber stay null, and the nullable fields start without a value.
			_TrackerIdentifier = _Name = "";
		}

		public Tracker(Tracker o)
			: base(o)
		{
			// The base constructor runs first with the same source, then this class's own fields
			// are copied directly without raising change notices.
			_TrackerID = o._TrackerID;
			_TrackerIdentifier = o._TrackerIdentifier;
			_TrackerTypeID = o._TrackerTypeID;
			_Name = o._Name;
			_LastTimestamp = o._LastTimestamp;
			_BatteryLevel = o._BatteryLevel;
			_MacAddress = o._MacAddress;
			_Serialnumber = o._Serialnumber;
			_IMEINumber = o._IMEINumber;
		}

		private long _TrackerID;
		private string _TrackerIdentifier;
		private long? _TrackerTypeID;
		private string _Name;
		private DateTime? _LastTimestamp;
		private double? _BatteryLevel;
		private string _MacAddress;
		private string _Serialnumber;
		private string _IMEINumber;

		public override EntityBase Clone()
		{
			return new Tracker(this);
		}

		protected override long GetEntityID()
		{
			return _TrackerID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etTracker;
		}

		protected override string GetName()
		{
			return _Name;
		}

		protected override string GetTableName()
		{
			return TableName;
		}

		protected override List<string> GetColumns()
		{
			// Hands out the shared static list itself, so a change made by a caller applies to
			// every Tracker.
			return Columns;
		}

		protected override List<string> GetValuePathFields()
		{
			// Returns a fresh empty list on each call, so a caller that changes it affects no
			// other caller.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _TrackerID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Tracker other = obj as Tracker;
			if (other == null)
				return false;
			if (_TrackerID <= 0)
				return this == other;
			return _TrackerID == other._TrackerID;
		}

		[DataMember]
		public long TrackerID
		{
			get { return _TrackerID; }
			set { _TrackerID = value; OnPropertyChanged("TrackerID"); }
		}

		[DataMember]
		public string TrackerIdentifier
		{
			get { return _TrackerIdentifier; }
			set { _TrackerIdentifier = value; OnPropertyChanged("TrackerIdentifier"); }
		}

		[DataMember]
		public long? TrackerTypeID
		{
			get { return _TrackerTypeID; }
			set { _TrackerTypeID = value; OnPropertyChanged("TrackerTypeID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public DateTime? LastTimestamp
		{
			get { return _LastTimestamp; }
			set { _LastTimestamp = value; OnPropertyChanged("LastTimestamp"); }
		}

		[DataMember]
		public double? BatteryLevel
		{
			get { return _BatteryLevel; }
			set { _BatteryLevel = value; OnPropertyChanged("BatteryLevel"); }
		}

		[DataMember]
		public string MacAddress
		{
			get { return _MacAddress; }
			set { _MacAddress = value; OnPropertyChanged("MacAddress"); }
		}

		[DataMember]
		public string Serialnumber
		{
			get { return _Serialnumber; }
			set { _Serialnumber = value; OnPropertyChanged("Serialnumber"); }
		}

		[DataMember]
		public string IMEINumber
		{
			get { return _IMEINumber; }
			set { _IMEINumber = value; OnPropertyChanged("IMEINumber"); }
		}

		public static string TableName = "Tracker";

		/// <summary>
		/// The first nine names match this class's properties in order. The last nine, from
		/// ImportKey to ModifiedBy, have no property declared here, giving 18 columns in all.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"TrackerID",
			"TrackerIdentifier",
			"TrackerTypeID",
			"Name",
			"LastTimestamp",
			"BatteryLevel",
			"MacAddress",
			"Serialnumber",
			"IMEINumber",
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

		public static string PrimaryKey = "TrackerID";
	}
}
