/*
 * Holds one row of the Crew table: name, description, crew type, cost center, and an optional
 * location with a flag for multiple locations. The protected overrides hand the table name, column
 * list and primary key to the data layer. Clone copies the row through the copy constructor, whose
 * base(o) call also brings over the shared columns, attributes and documents. Equality and hashing
 * follow CrewID once it is positive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Crew; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Crew : EntityBase
	{
		/// <summary>
		/// Starts with ID -1 and empty strings; by field defaults, CrewType is 0, LocationID is
		/// null and MultipleLocations is false.
		/// </summary>
		public Crew()
		{
			_CrewID = -1;
			_Name = _Description = _CostCenter = "";
		}

		public Crew(Crew o)
			: base(o)
		{
			_CrewID = o._CrewID;
			_Name = o._Name;
			_Description = o._Description;
			_CrewType = o._CrewType;
			_CostCenter = o._CostCenter;
			_LocationID = o._LocationID;
			_MultipleLocations = o._MultipleLocations;
		}

		private long _CrewID;
		private string _Name;
		private string _Description;
		private int _CrewType;
		private string _CostCenter;
		private long? _LocationID;
		private bool _MultipleLocations;

		public override EntityBase Clone()
		{
			return new Crew(this);
		}

		protected override long GetEntityID()
		{
			return _CrewID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etCrew;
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

		/// <summary>
		/// The hash follows CrewID, so a crew whose ID is assigned on saving gets a new hash; keep
		/// it out of hash-based sets while that happens.
		/// </summary>
		public override int GetHashCode()
		{
			return _CrewID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Crew other = obj as Crew;
			if (other == null)
				return false;
			if (_CrewID <= 0)
				return this == other;
			return _CrewID == other._CrewID;
		}

		[DataMember]
		public long CrewID
		{
			get { return _CrewID; }
			set { _CrewID = value; OnPropertyChanged("CrewID"); }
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
		public int CrewType
		{
			get { return _CrewType; }
			set { _CrewType = value; OnPropertyChanged("CrewType"); }
		}

		[DataMember]
		public string CostCenter
		{
			get { return _CostCenter; }
			set { _CostCenter = value; OnPropertyChanged("CostCenter"); }
		}

		[DataMember]
		public long? LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public bool MultipleLocations
		{
			get { return _MultipleLocations; }
			set { _MultipleLocations = value; OnPropertyChanged("MultipleLocations"); }
		}

		public static string TableName = "Crew";

		/// <summary>
		/// The Crew columns come first, then the nine columns shared through EntityBase. GetColumns
		/// returns this same list rather than a copy, so a change to it affects every Crew.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"CrewID",
			"Name",
			"Description",
			"CrewType",
			"CostCenter",
			"LocationID",
			"MultipleLocations",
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

		public static string PrimaryKey = "CrewID";
	}
}
