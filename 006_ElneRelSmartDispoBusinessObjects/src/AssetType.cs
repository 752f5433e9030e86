/*
 * Holds one asset type record: name, manufacturer, symbol, maintenance interval, an optional
 * attribute group link and an info flag. It reaches EntityBase through overrides that return its
 * ID, entity type, name, table, columns and key. Each setter stores the value and raises a change
 * notification on every assignment, even when the value is unchanged. The audit and status columns
 * at the end of Columns have no field here, so the copy constructor leaves them to base(o). Clone
 * uses the copy constructor, so a clone keeps the ID and compares equal to its source once that ID
 * is positive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetType : EntityBase
	{
		public AssetType()
		{
			_AssetTypeID = -1;
			// Strings start empty rather than null, so GetName returns "" for a fresh type;
			// DataContractSerializer does not run this constructor, so a deserialized instance
			// gets only what the data carries.
			_Name = _Manufacturer = _Symbol = "";
		}

		public AssetType(AssetType o)
			: base(o)
		{
			_AssetTypeID = o._AssetTypeID;
			_Name = o._Name;
			_Manufacturer = o._Manufacturer;
			_Symbol = o._Symbol;
			_MaintenanceIntervall = o._MaintenanceIntervall;
			_AttributeGroupID = o._AttributeGroupID;
			_ShowInInfo = o._ShowInInfo;
		}

		private long _AssetTypeID;
		private string _Name;
		private string _Manufacturer;
		private string _Symbol;
		private int _MaintenanceIntervall;
		private long? _AttributeGroupID;
		private bool _ShowInInfo;

		public override EntityBase Clone()
		{
			return new AssetType(this);
		}

		protected override long GetEntityID()
		{
			return _AssetTypeID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAssetType;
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
			// The hash follows the ID, so keep the ID fixed while the object is a key in a hashed
			// collection.
			return _AssetTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetType other = obj as AssetType;
			if (other == null)
				return false;
			// Unsaved types (ID -1) equal only themselves under ==, so two new types are not
			// equal, while two types loaded with ID 7 are.
			if (_AssetTypeID <= 0)
				return this == other;
			return _AssetTypeID == other._AssetTypeID;
		}

		[DataMember]
		public long AssetTypeID
		{
			get { return _AssetTypeID; }
			set { _AssetTypeID = value; OnPropertyChanged("AssetTypeID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; OnPropertyChanged("Manufacturer"); }
		}

		[DataMember]
		public string Symbol
		{
			get { return _Symbol; }
			set { _Symbol = value; OnPropertyChanged("Symbol"); }
		}

		[DataMember]
		public int MaintenanceIntervall
		{
			get { return _MaintenanceIntervall; }
			set { _MaintenanceIntervall = value; OnPropertyChanged("MaintenanceIntervall"); }
		}

		[DataMember]
		public long? AttributeGroupID
		{
			get { return _AttributeGroupID; }
			set { _AttributeGroupID = value; OnPropertyChanged("AttributeGroupID"); }
		}

		[DataMember]
		public bool ShowInInfo
		{
			get { return _ShowInInfo; }
			set { _ShowInInfo = value; OnPropertyChanged("ShowInInfo"); }
		}

		public static string TableName = "AssetType";

		public static List<string> Columns = new List<string>(new string[] {
			"AssetTypeID",
			"Name",
			"Manufacturer",
			"Symbol",
			"MaintenanceIntervall",
			"AttributeGroupID",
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

		public static string PrimaryKey = "AssetTypeID";
	}
}
