/*
 * Holds one row of the Configuration table as a name/value pair with an optional user ID, set up
 * for data-contract serialization and change notification. The data layer gets the table name,
 * column list and primary key through the protected overrides. Clone copies the row through the
 * copy constructor, whose base(o) call also copies the columns shared through EntityBase. Equality
 * and hashing follow ConfigurationID once it is positive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Configuration; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Configuration : EntityBase
	{
		/// <summary>
		/// A new row starts with ID -1, which Equals treats as unsaved, and with empty rather than
		/// null Name and Value; UserID stays null.
		/// </summary>
		public Configuration()
		{
			_ConfigurationID = -1;
			_Name = _Value = "";
		}

		public Configuration(Configuration o)
			: base(o)
		{
			_ConfigurationID = o._ConfigurationID;
			_UserID = o._UserID;
			_Name = o._Name;
			_Value = o._Value;
		}

		private long _ConfigurationID;
		private long? _UserID;
		private string _Name;
		private string _Value;

		public override EntityBase Clone()
		{
			return new Configuration(this);
		}

		protected override long GetEntityID()
		{
			return _ConfigurationID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etConfiguration;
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
			return _ConfigurationID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Configuration other = obj as Configuration;
			if (other == null)
				return false;
			// An ID of 0 or less, such as the -1 of a new row, falls back to this == other instead
			// of comparing IDs, so two unsaved rows that both carry -1 are not equal by ID.
			if (_ConfigurationID <= 0)
				return this == other;
			return _ConfigurationID == other._ConfigurationID;
		}

		[DataMember]
		public long ConfigurationID
		{
			get { return _ConfigurationID; }
			set { _ConfigurationID = value; OnPropertyChanged("ConfigurationID"); }
		}

		[DataMember]
		public long? UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Value
		{
			get { return _Value; }
			set { _Value = value; OnPropertyChanged("Value"); }
		}

		public static string TableName = "Configuration";

		public static List<string> Columns = new List<string>(new string[] {
			"ConfigurationID",
			"UserID",
			"Name",
			"Value",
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

		public static string PrimaryKey = "ConfigurationID";
	}
}
