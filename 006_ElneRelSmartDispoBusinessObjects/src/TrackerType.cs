/*
 * Describes a kind of tracker by name, type text and a passive flag, as an EntityBase row keyed by
 * TrackerTypeID. Tracker rows can point to it through their optional TrackerTypeID. Its hooks
 * return its ID, etTrackerType, its name and the static layout. Clone copies it, and every setter
 * calls OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table TrackerType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class TrackerType : EntityBase
	{
		public TrackerType()
		{
			_TrackerTypeID = -1;
			// Both strings start empty rather than null, and IsPassive starts false.
			_Name = _Type = "";
		}

		public TrackerType(TrackerType o)
			: base(o)
		{
			_TrackerTypeID = o._TrackerTypeID;
			_Name = o._Name;
			_Type = o._Type;
			_IsPassive = o._IsPassive;
		}

		private long _TrackerTypeID;
		private string _Name;
		private string _Type;
		private bool _IsPassive;

		public override EntityBase Clone()
		{
			return new TrackerType(this);
		}

		protected override long GetEntityID()
		{
			return _TrackerTypeID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etTrackerType;
		}

		protected override string GetName()
		{
			// The name is returned as stored, so a new type reports an empty string.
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
			return _TrackerTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			TrackerType other = obj as TrackerType;
			if (other == null)
				return false;
			// Any ID of zero or less, including the constructor's -1, turns off ID matching and
			// leaves only ==. A stored type with ID 3 equals every other instance with ID 3.
			if (_TrackerTypeID <= 0)
				return this == other;
			return _TrackerTypeID == other._TrackerTypeID;
		}

		[DataMember]
		public long TrackerTypeID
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
		public string Type
		{
			get { return _Type; }
			set { _Type = value; OnPropertyChanged("Type"); }
		}

		[DataMember]
		public bool IsPassive
		{
			get { return _IsPassive; }
			set { _IsPassive = value; OnPropertyChanged("IsPassive"); }
		}

		public static string TableName = "TrackerType";

		/// <summary>
		/// Four own columns, then nine with no property here, make thirteen in all.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"TrackerTypeID",
			"Name",
			"Type",
			"IsPassive",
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

		public static string PrimaryKey = "TrackerTypeID";
	}
}
