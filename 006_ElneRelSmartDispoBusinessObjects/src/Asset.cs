/*
 * Holds one Asset row as a change-notifying EntityBase: the protected Get overrides hand the base
 * class this type's ID, entity type, name, table, column list and primary key, and each setter
 * raises OnPropertyChanged with the property's name. Besides the stored columns it carries three
 * child lists (tracker entries, cost entries and locations) that the Has methods search by ID, and
 * a computed Location fetched through Common.DatabaseHelper. Clone goes through the copy
 * constructor, which copies base state first and then this class's fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Asset; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Asset : EntityBase
	{
		public Asset()
		{
			// A new asset starts unsaved with ID -1; the six listed strings start as "" rather
			// than null, while Notes stays null.
			_AssetID = -1;
			_ErpID = _Name = _State = _Identifier = _Origin = _CostCenter = "";
		}

		public Asset(Asset o)
			: base(o)
		{
			_AssetID = o._AssetID;
			_ErpID = o._ErpID;
			_Name = o._Name;
			_Amount = o._Amount;
			_AssetTypeID = o._AssetTypeID;
			_CategoryID = o._CategoryID;
			_OrgUnitID = o._OrgUnitID;
			_State = o._State;
			_Identifier = o._Identifier;
			_Origin = o._Origin;
			_LastMaintenance = o._LastMaintenance;
			_Notes = o._Notes;
			_LastPositionLongitude = o._LastPositionLongitude;
			_LastPositionLatitude = o._LastPositionLatitude;
			_LastPositionID = o._LastPositionID;
			_LastPositionAt = o._LastPositionAt;
			_LastPositionBy = o._LastPositionBy;
			_LastTimestampID = o._LastTimestampID;
			_LastTimestamp = o._LastTimestamp;
			_LastTimestampBy = o._LastTimestampBy;
			_NotPlanable = o._NotPlanable;
			_EnableAutoLocationMode = o._EnableAutoLocationMode;
			_ServiceState = o._ServiceState;
			_CostCenter = o._CostCenter;
			_DefaultLocationID = o._DefaultLocationID;
			_RentalEquipment = o._RentalEquipment;
			_RentalPeriodStart = o._RentalPeriodStart;
			_RentalPeriodEnd = o._RentalPeriodEnd;
			_ShowInInfo = o._ShowInInfo;
			// Each list is a new List holding the same element objects, so adding to or removing
			// from the clone's list leaves o's list untouched, but editing an element shows in
			// both; if one of o's lists was set to null, this throws.
			_Tracker = new List<TrackerAsset>(o._Tracker);
			_AssetCosts = new List<AssetCosts>(o._AssetCosts);
			_Locations = new List<AssetLocations>(o._Locations);
		}

		private long _AssetID;
		private string _ErpID;
		private string _Name;
		private int _Amount;
		private long? _AssetTypeID;
		private long? _CategoryID;
		private long? _OrgUnitID;
		private string _State;
		private string _Identifier;
		private string _Origin;
		private DateTime? _LastMaintenance;
		private string _Notes;
		private double _LastPositionLongitude;
		private double _LastPositionLatitude;
		private long? _LastPositionID;
		private DateTime? _LastPositionAt;
		private long? _LastPositionBy;
		private long? _LastTimestampID;
		private DateTime? _LastTimestamp;
		private long? _LastTimestampBy;
		/// <summary>
		/// Nullable, so an unset value reads as null instead of false.
		/// </summary>
		private bool? _NotPlanable;
		private bool _EnableAutoLocationMode;
		private ServiceStates _ServiceState;
		private string _CostCenter;
		private long? _DefaultLocationID;
		private bool _RentalEquipment;
		private DateTime? _RentalPeriodStart;
		private DateTime? _RentalPeriodEnd;
		private bool _ShowInInfo;
		/// <summary>
		/// The three lists start empty, so the Has methods and the copy constructor work on a fresh
		/// asset; their setters accept any list, null included.
		/// </summary>
		private List<TrackerAsset> _Tracker = new List<TrackerAsset>();
		private List<AssetCosts> _AssetCosts = new List<AssetCosts>();
		private List<AssetLocations> _Locations = new List<AssetLocations>();

		/// <summary>
		/// Returns a new Asset through the copy constructor, typed as EntityBase.
		/// </summary>
		public override EntityBase Clone()
		{
			return new Asset(this);
		}

		/// <summary>
		/// The base class reads the ID through this; for a new asset it is -1.
		/// </summary>
		protected override long GetEntityID()
		{
			return _AssetID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAsset;
		}

		/// <summary>
		/// The entity name is the Name column, which is "" on a new asset.
		/// </summary>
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
		/// A new empty list on every call: this entity has no value path fields.
		/// </summary>
		protected override List<string> GetValuePathFields()
		{
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		/// <summary>
		/// Hashes AssetID only, so an asset whose ID changes while it sits in a hash-based
		/// collection stays under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return _AssetID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Asset other = obj as Asset;
			if (other == null)
				return false;
			// While the ID is at most 0 (new assets hold -1) equality falls back to ==; with a
			// positive ID, two separate instances, for example an asset and its Clone, are equal.
			if (_AssetID <= 0)
				return this == other;
			return _AssetID == other._AssetID;
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public string ErpID
		{
			get { return _ErpID; }
			set { _ErpID = value; OnPropertyChanged("ErpID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public long? AssetTypeID
		{
			get { return _AssetTypeID; }
			set { _AssetTypeID = value; OnPropertyChanged("AssetTypeID"); }
		}

		[DataMember]
		public long? CategoryID
		{
			get { return _CategoryID; }
			set { _CategoryID = value; OnPropertyChanged("CategoryID"); }
		}

		[DataMember]
		public long? OrgUnitID
		{
			get { return _OrgUnitID; }
			set { _OrgUnitID = value; OnPropertyChanged("OrgUnitID"); }
		}

		[DataMember]
		public string State
		{
			get { return _State; }
			set { _State = value; OnPropertyChanged("State"); }
		}

		[DataMember]
		public string Identifier
		{
			get { return _Identifier; }
			set { _Identifier = value; OnPropertyChanged("Identifier"); }
		}

		[DataMember]
		public string Origin
		{
			get { return _Origin; }
			set { _Origin = value; OnPropertyChanged("Origin"); }
		}

		[DataMember]
		public DateTime? LastMaintenance
		{
			get { return _LastMaintenance; }
			set { _LastMaintenance = value; OnPropertyChanged("LastMaintenance"); }
		}

		[DataMember]
		public string Notes
		{
			get { return _Notes; }
			set { _Notes = value; OnPropertyChanged("Notes"); }
		}

		/// <summary>
		/// A plain double, so until set both coordinates read 0 rather than null.
		/// </summary>
		[DataMember]
		public double LastPositionLongitude
		{
			get { return _LastPositionLongitude; }
			set { _LastPositionLongitude = value; OnPropertyChanged("LastPositionLongitude"); }
		}

		[DataMember]
		public double LastPositionLatitude
		{
			get { return _LastPositionLatitude; }
			set { _LastPositionLatitude = value; OnPropertyChanged("LastPositionLatitude"); }
		}

		[DataMember]
		public long? LastPositionID
		{
			get { return _LastPositionID; }
			set { _LastPositionID = value; OnPropertyChanged("LastPositionID"); }
		}

		[DataMember]
		public DateTime? LastPositionAt
		{
			get { return _LastPositionAt; }
			set { _LastPositionAt = value; OnPropertyChanged("LastPositionAt"); }
		}

		[DataMember]
		public long? LastPositionBy
		{
			get { return _LastPositionBy; }
			set { _LastPositionBy = value; OnPropertyChanged("LastPositionBy"); }
		}

		[DataMember]
		public long? LastTimestampID
		{
			get { return _LastTimestampID; }
			set { _LastTimestampID = value; OnPropertyChanged("LastTimestampID"); }
		}

		[DataMember]
		public DateTime? LastTimestamp
		{
			get { return _LastTimestamp; }
			set { _LastTimestamp = value; OnPropertyChanged("LastTimestamp"); }
		}

		[DataMember]
		public long? LastTimestampBy
		{
			get { return _LastTimestampBy; }
			set { _LastTimestampBy = value; OnPropertyChanged("LastTimestampBy"); }
		}

		[DataMember]
		public bool? NotPlanable
		{
			get { return _NotPlanable; }
			set { _NotPlanable = value; OnPropertyChanged("NotPlanable"); }
		}

		[DataMember]
		public bool EnableAutoLocationMode
		{
			get { return _EnableAutoLocationMode; }
			set { _EnableAutoLocationMode = value; OnPropertyChanged("EnableAutoLocationMode"); }
		}

		[DataMember]
		public ServiceStates ServiceState
		{
			get { return _ServiceState; }
			set { _ServiceState = value; OnPropertyChanged("ServiceState"); }
		}

		[DataMember]
		public string CostCenter
		{
			get { return _CostCenter; }
			set { _CostCenter = value; OnPropertyChanged("CostCenter"); }
		}

		[DataMember]
		public long? DefaultLocationID
		{
			get { return _DefaultLocationID; }
			set { _DefaultLocationID = value; OnPropertyChanged("DefaultLocationID"); }
		}

		[DataMember]
		public bool RentalEquipment
		{
			get { return _RentalEquipment; }
			set { _RentalEquipment = value; OnPropertyChanged("RentalEquipment"); }
		}

		[DataMember]
		public DateTime? RentalPeriodStart
		{
			get { return _RentalPeriodStart; }
			set { _RentalPeriodStart = value; OnPropertyChanged("RentalPeriodStart"); }
		}

		[DataMember]
		public DateTime? RentalPeriodEnd
		{
			get { return _RentalPeriodEnd; }
			set { _RentalPeriodEnd = value; OnPropertyChanged("RentalPeriodEnd"); }
		}

		[DataMember]
		public bool ShowInInfo
		{
			get { return _ShowInInfo; }
			set { _ShowInInfo = value; OnPropertyChanged("ShowInInfo"); }
		}

		/// <summary>
		/// Replacing the list raises the Tracker notice, but adding to or removing from the
		/// returned List raises none.
		/// </summary>
		[DataMember]
		public List<TrackerAsset> Tracker
		{
			get { return _Tracker; }
			set { _Tracker = value; OnPropertyChanged("Tracker"); }
		}

		[DataMember]
		public List<AssetCosts> AssetCosts
		{
			get { return _AssetCosts; }
			set { _AssetCosts = value; OnPropertyChanged("AssetCosts"); }
		}

		[DataMember]
		public List<AssetLocations> Locations
		{
			get { return _Locations; }
			set { _Locations = value; OnPropertyChanged("Locations"); }
		}

		/// <summary>
		/// List.Exists stops at the first entry whose TrackerAssetID matches; an empty list gives
		/// false.
		/// </summary>
		public bool HasTracker(long trackerAssetID)
		{
			return Tracker.Exists(t => t.TrackerAssetID == trackerAssetID);
		}

		public bool HasCosts(long assetCostsID)
		{
			return AssetCosts.Exists(c => c.AssetCostsID == assetCostsID);
		}

		/// <summary>
		/// Matches the entries' LocationID, not their AssetLocationsID, so HasLocation(5) is true
		/// when any entry points at location 5.
		/// </summary>
		public bool HasLocation(long locationID)
		{
			return Locations.Exists(l => l.LocationID == locationID);
		}

		/// <summary>
		/// The location of the asset's last position, through the data helper.
		/// </summary>
		[IgnoreDataMember]
		[XmlIgnore()]
		public Location Location
		{
			// Null when no last position ID is set or no DatabaseHelper is registered; otherwise
			// each read makes a fresh GetLocation call, with nothing cached here.
			get { return _LastPositionID.HasValue && Common.DatabaseHelper != null ? Common.DatabaseHelper.GetLocation(_LastPositionID.Value) : null; }
		}

		public static string TableName = "Asset";

		/// <summary>
		/// The first 29 names match this class's fields in order; the last nine, ImportKey to
		/// ModifiedBy, have no field here, and the three lists have no column at all.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AssetID",
			"ErpID",
			"Name",
			"Amount",
			"AssetTypeID",
			"CategoryID",
			"OrgUnitID",
			"State",
			"Identifier",
			"Origin",
			"LastMaintenance",
			"Notes",
			"LastPositionLongitude",
			"LastPositionLatitude",
			"LastPositionID",
			"LastPositionAt",
			"LastPositionBy",
			"LastTimestampID",
			"LastTimestamp",
			"LastTimestampBy",
			"NotPlanable",
			"EnableAutoLocationMode",
			"ServiceState",
			"CostCenter",
			"DefaultLocationID",
			"RentalEquipment",
			"RentalPeriodStart",
			"RentalPeriodEnd",
			"ShowInInfo",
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

		public static string PrimaryKey = "AssetID";
	}
}
