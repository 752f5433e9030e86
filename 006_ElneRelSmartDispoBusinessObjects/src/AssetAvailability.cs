/*
 * Holds one AssetAvailability row, made of an asset ID, a location ID, a description, a start and
 * end date and an optional GroupID, as a change-notifying EntityBase. The protected Get overrides
 * supply the base class with ID, entity type, name, table, columns and key, each setter raises
 * OnPropertyChanged, and Clone copies through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetAvailability; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetAvailability : EntityBase
	{
		public AssetAvailability()
		{
			// Unsaved at -1 with an empty description; AssetID, LocationID and both dates stay at
			// 0 and DateTime.MinValue until set.
			_AssetAvailabilityID = -1;
			_Description = "";
		}

		public AssetAvailability(AssetAvailability o)
			: base(o)
		{
			_AssetAvailabilityID = o._AssetAvailabilityID;
			_AssetID = o._AssetID;
			_LocationID = o._LocationID;
			_Description = o._Description;
			_StartDate = o._StartDate;
			_EndDate = o._EndDate;
			_GroupID = o._GroupID;
		}

		private long _AssetAvailabilityID;
		private long _AssetID;
		private long _LocationID;
		private string _Description;
		/// <summary>
		/// Non-nullable, so an unset start or end reads as DateTime.MinValue rather than null.
		/// </summary>
		private DateTime _StartDate;
		private DateTime _EndDate;
		private long? _GroupID;

		public override EntityBase Clone()
		{
			return new AssetAvailability(this);
		}

		protected override long GetEntityID()
		{
			return _AssetAvailabilityID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAssetAvailability;
		}

		/// <summary>
		/// With no name column the ID text serves as the name, so a new record is named "-1".
		/// </summary>
		protected override string GetName()
		{
			return _AssetAvailabilityID.ToString();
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
			return _AssetAvailabilityID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetAvailability other = obj as AssetAvailability;
			if (other == null)
				return false;
			// An ID of at most 0 falls back to ==; two instances with the same positive ID are
			// equal, and GetHashCode agrees by hashing the ID alone.
			if (_AssetAvailabilityID <= 0)
				return this == other;
			return _AssetAvailabilityID == other._AssetAvailabilityID;
		}

		[DataMember]
		public long AssetAvailabilityID
		{
			get { return _AssetAvailabilityID; }
			set { _AssetAvailabilityID = value; OnPropertyChanged("AssetAvailabilityID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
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
		public long? GroupID
		{
			get { return _GroupID; }
			set { _GroupID = value; OnPropertyChanged("GroupID"); }
		}

		public static string TableName = "AssetAvailability";

		/// <summary>
		/// This class's seven columns in field order, then the nine columns ImportKey to
		/// ModifiedBy, which have no field here.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AssetAvailabilityID",
			"AssetID",
			"LocationID",
			"Description",
			"StartDate",
			"EndDate",
			"GroupID",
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

		public static string PrimaryKey = "AssetAvailabilityID";
	}
}
