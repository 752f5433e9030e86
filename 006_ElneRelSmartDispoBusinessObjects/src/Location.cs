/*
 * Holds one Location row and plugs it into EntityBase by answering that base class's hooks: entity
 * ID, type etLocation, name, table name, columns, value-path fields and primary key. Values are
 * read and written through properties that raise change notices. Clone goes through the copy
 * constructor, which also copies the base part. Equality and hashing both rest on LocationID,
 * which stays -1 until the record has a stored ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Location; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Location : EntityBase
	{
		/// <summary>
		/// Name, Description, Address, ContactPerson and CostCenter start as empty strings.
		/// Geofence, MapOverlay and AddressObject are left at their defaults, and StartDate,
		/// EndDate and GeofenceRadius start as null.
		/// </summary>
		public Location()
		{
			_LocationID = -1;
			_Name = _Description = _Address = _ContactPerson = _CostCenter = "";
		}

		/// <summary>
		/// base(o) copies the EntityBase part first. The fields are then assigned directly, so no
		/// notices fire, and AddressObject is assigned as is rather than built anew.
		/// </summary>
		public Location(Location o)
			: base(o)
		{
			_LocationID = o._LocationID;
			_Name = o._Name;
			_Description = o._Description;
			_Longitude = o._Longitude;
			_Latitude = o._Latitude;
			_Geofence = o._Geofence;
			_GeofenceRadius = o._GeofenceRadius;
			_MapOverlay = o._MapOverlay;
			_Address = o._Address;
			_StartDate = o._StartDate;
			_EndDate = o._EndDate;
			_LocationType = o._LocationType;
			_ContactPerson = o._ContactPerson;
			_CostCenter = o._CostCenter;
			_AddressObject = o._AddressObject;
		}

		private long _LocationID;
		private string _Name;
		private string _Description;
		private double _Longitude;
		private double _Latitude;
		private string _Geofence;
		private double? _GeofenceRadius;
		private string _MapOverlay;
		private string _Address;
		private DateTime? _StartDate;
		private DateTime? _EndDate;
		private int _LocationType;
		private string _ContactPerson;
		private string _CostCenter;
		private Address _AddressObject;

		/// <summary>
		/// Returns a full copy through the copy constructor, so a field survives Clone only if that
		/// constructor copies it.
		/// </summary>
		public override EntityBase Clone()
		{
			return new Location(this);
		}

		protected override long GetEntityID()
		{
			return _LocationID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etLocation;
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
			return Columns;
		}

		/// <summary>
		/// Builds a new empty list on each call, so a caller that adds to it changes nothing in
		/// this class.
		/// </summary>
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
			return _LocationID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Location other = obj as Location;
			if (other == null)
				return false;
			// A LocationID of zero or less means the record is not yet stored, and then only the
			// same instance is equal. Two new locations at -1 differ, while two loaded copies with
			// LocationID 12 are equal even if their names differ.
			if (_LocationID <= 0)
				return this == other;
			return _LocationID == other._LocationID;
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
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
		public string Geofence
		{
			get { return _Geofence; }
			set { _Geofence = value; OnPropertyChanged("Geofence"); }
		}

		[DataMember]
		public double? GeofenceRadius
		{
			get { return _GeofenceRadius; }
			set { _GeofenceRadius = value; OnPropertyChanged("GeofenceRadius"); }
		}

		[DataMember]
		public string MapOverlay
		{
			get { return _MapOverlay; }
			set { _MapOverlay = value; OnPropertyChanged("MapOverlay"); }
		}

		[DataMember]
		public string Address
		{
			get { return _Address; }
			set { _Address = value; OnPropertyChanged("Address"); }
		}

		[DataMember]
		public DateTime? StartDate
		{
			get { return _StartDate; }
			set { _StartDate = value; OnPropertyChanged("StartDate"); }
		}

		[DataMember]
		public DateTime? EndDate
		{
			get { return _EndDate; }
			set { _EndDate = value; OnPropertyChanged("EndDate"); }
		}

		[DataMember]
		public int LocationType
		{
			get { return _LocationType; }
			set { _LocationType = value; OnPropertyChanged("LocationType"); }
		}

		[DataMember]
		public string ContactPerson
		{
			get { return _ContactPerson; }
			set { _ContactPerson = value; OnPropertyChanged("ContactPerson"); }
		}

		[DataMember]
		public string CostCenter
		{
			get { return _CostCenter; }
			set { _CostCenter = value; OnPropertyChanged("CostCenter"); }
		}

		[DataMember]
		public Address AddressObject
		{
			get { return _AddressObject; }
			set { _AddressObject = value; OnPropertyChanged("AddressObject"); }
		}

		public static string TableName = "Location";

		/// <summary>
		/// All instances share this list. It holds 24 names: AddressID, ImportKey, Status, Version
		/// and the Created, Deleted and Modified names have no field in this class, and
		/// AddressObject has no entry.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"LocationID",
			"Name",
			"Description",
			"Longitude",
			"Latitude",
			"Geofence",
			"GeofenceRadius",
			"MapOverlay",
			"Address",
			"StartDate",
			"EndDate",
			"LocationType",
			"ContactPerson",
			"CostCenter",
			"ImportKey",
			"Status",
			"Version",
			"CreatedAt",
			"CreatedBy",
			"DeletedAt",
			"DeletedBy",
			"ModifiedAt",
			"ModifiedBy",
			"AddressID"
		});

		public static string PrimaryKey = "LocationID";
	}
}
