/*
 * Holds one row of the Inventory table: a named counting period with start and end dates, a
 * comment, user and rental-equipment flags, and collections of items, assigned users and tracker
 * types. The EntityBase overrides give the base class this row's ID, type, name, table, columns
 * and key. StartDateLocal and EndDateLocal convert the stored dates for display. IsReadonly
 * derives the closed state from the base class's status.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Inventory; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Inventory : EntityBase
	{
		public Inventory()
		{
			_InventoryID = -1;
			_Name = _Comment = "";
		}

		public Inventory(Inventory o)
			: base(o)
		{
			// base(o) copies the shared part. Each of the three collections becomes a new
			// ObservableCollection over the same element objects. Adding to the clone's Items
			// leaves o's collection alone, while editing an item shows in both.
			_InventoryID = o._InventoryID;
			_Name = o._Name;
			_StartDate = o._StartDate;
			_EndDate = o._EndDate;
			_Comment = o._Comment;
			_AllUsers = o._AllUsers;
			_IncludeRentalEquipment = o._IncludeRentalEquipment;
			_Items = new ObservableCollection<InventoryItem>(o._Items);
			_Users = new ObservableCollection<Inventory_Users>(o._Users);
			_TrackerTypes = new ObservableCollection<InventoryTrackerType>(o._TrackerTypes);
		}

		private long _InventoryID;
		private string _Name;
		private DateTime _StartDate;
		private DateTime _EndDate;
		private string _Comment;
		private bool _AllUsers;
		private bool _IncludeRentalEquipment;
		/// <summary>
		/// Items, Users and TrackerTypes are not among Columns.
		/// </summary>
		private ObservableCollection<InventoryItem> _Items = new ObservableCollection<InventoryItem>();
		private ObservableCollection<Inventory_Users> _Users = new ObservableCollection<Inventory_Users>();
		private ObservableCollection<InventoryTrackerType> _TrackerTypes = new ObservableCollection<InventoryTrackerType>();

		public override EntityBase Clone()
		{
			return new Inventory(this);
		}

		protected override long GetEntityID()
		{
			return _InventoryID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etInventory;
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
			return _InventoryID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Inventory other = obj as Inventory;
			if (other == null)
				return false;
			// Unsaved inventories, with an ID of zero or below, compare with ==. Stored ones
			// compare by InventoryID alone.
			if (_InventoryID <= 0)
				return this == other;
			return _InventoryID == other._InventoryID;
		}

		[DataMember]
		public long InventoryID
		{
			get { return _InventoryID; }
			set { _InventoryID = value; OnPropertyChanged("InventoryID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public DateTime StartDate
		{
			get { return _StartDate; }
			set { _StartDate = value; OnPropertyChanged("StartDate"); }
		}

		[DataMember]
		public DateTime EndDate
		{
			get { return _EndDate; }
			set { _EndDate = value; OnPropertyChanged("EndDate"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public bool AllUsers
		{
			get { return _AllUsers; }
			set { _AllUsers = value; OnPropertyChanged("AllUsers"); }
		}

		[DataMember]
		public bool IncludeRentalEquipment
		{
			get { return _IncludeRentalEquipment; }
			set { _IncludeRentalEquipment = value; OnPropertyChanged("IncludeRentalEquipment"); }
		}

		[DataMember]
		public ObservableCollection<InventoryItem> Items
		{
			get { return _Items; }
			set { _Items = value; OnPropertyChanged("Items"); }
		}

		[DataMember]
		public ObservableCollection<Inventory_Users> Users
		{
			get { return _Users; }
			set { _Users = value; OnPropertyChanged("Users"); }
		}

		[DataMember]
		public ObservableCollection<InventoryTrackerType> TrackerTypes
		{
			get { return _TrackerTypes; }
			set { _TrackerTypes = value; OnPropertyChanged("TrackerTypes"); }
		}

		[IgnoreDataMember]
		[XmlIgnore()]
		public DateTime StartDateLocal
		{
			// ToLocalTime treats a value of Unspecified kind as UTC and returns a Local value
			// unchanged. For example, a UTC start of 08:00 reads as 10:00 in a zone at UTC+2.
			get { return _StartDate.ToLocalTime(); }
		}

		[IgnoreDataMember]
		[XmlIgnore()]
		public DateTime EndDateLocal
		{
			get { return _EndDate.ToLocalTime(); }
		}

		/// <summary>
		/// A closed inventory takes no more counts.
		/// </summary>
		[IgnoreDataMember]
		[XmlIgnore()]
		public bool IsReadonly
		{
			// True only when StatusEnum is svClosed. Every other status gives false.
			get { return StatusEnum == StatusValues.svClosed; }
		}

		public static string TableName = "Inventory";

		/// <summary>
		/// ImportKey through ModifiedBy have no field in this class, and the collections have no
		/// column.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"InventoryID",
			"Name",
			"StartDate",
			"EndDate",
			"Comment",
			"AllUsers",
			"IncludeRentalEquipment",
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

		public static string PrimaryKey = "InventoryID";
	}
}
