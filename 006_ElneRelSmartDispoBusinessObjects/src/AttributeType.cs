/*
 * Holds one attribute type definition: name, data type, an optional entity type for the data, the
 * entity type it belongs to, an optional linked attribute type, value format, key, anonymity,
 * confidentiality level, and read-only and info flags. Overrides give EntityBase the ID, entity
 * type, name, table, columns and primary key. The copy constructor passes base state through
 * base(o) and then copies its own twelve fields. Every setter stores the value and raises a change
 * notification whether or not the value changed. Equality and hashing key on the type ID, with
 * zero or below meaning unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AttributeType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AttributeType : EntityBase
	{
		public AttributeType()
		{
			_AttributeTypeID = -1;
			// Only Name is set to ""; Key stays null and DataType and ValueFormat take their
			// enums' zero value, so any code that reads Key must allow for null.
			_Name = "";
		}

		public AttributeType(AttributeType o)
			: base(o)
		{
			_AttributeTypeID = o._AttributeTypeID;
			_Name = o._Name;
			_DataType = o._DataType;
			_DataEntityType = o._DataEntityType;
			_EntityType = o._EntityType;
			_LinkedAttributeTypeID = o._LinkedAttributeTypeID;
			_ValueFormat = o._ValueFormat;
			_Key = o._Key;
			_IsAnonym = o._IsAnonym;
			_ConfidentialityLevel = o._ConfidentialityLevel;
			_IsReadOnly = o._IsReadOnly;
			_ShowInInfo = o._ShowInInfo;
		}

		private long _AttributeTypeID;
		private string _Name;
		private AttributeDataTypes _DataType;
		/// <summary>
		/// Unlike _EntityType this is nullable, so a type may carry no entity type for its data.
		/// </summary>
		private EntityTypes? _DataEntityType;
		private EntityTypes _EntityType;
		private long? _LinkedAttributeTypeID;
		private AttributeValueFormats _ValueFormat;
		private string _Key;
		private bool _IsAnonym;
		private int _ConfidentialityLevel;
		private bool _IsReadOnly;
		private bool _ShowInInfo;

		public override EntityBase Clone()
		{
			return new AttributeType(this);
		}

		protected override long GetEntityID()
		{
			return _AttributeTypeID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAttributeType;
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
			// Keep the ID fixed while the object is a hashed key, since the hash follows it.
			return _AttributeTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AttributeType other = obj as AttributeType;
			if (other == null)
				return false;
			// A new type (ID -1) equals only itself under ==; once it is stored, for example at ID
			// 12, any instance with ID 12 is equal, so a Clone result matches its source.
			if (_AttributeTypeID <= 0)
				return this == other;
			return _AttributeTypeID == other._AttributeTypeID;
		}

		[DataMember]
		public long AttributeTypeID
		{
			get { return _AttributeTypeID; }
			set { _AttributeTypeID = value; OnPropertyChanged("AttributeTypeID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public AttributeDataTypes DataType
		{
			get { return _DataType; }
			set { _DataType = value; OnPropertyChanged("DataType"); }
		}

		[DataMember]
		public EntityTypes? DataEntityType
		{
			get { return _DataEntityType; }
			set { _DataEntityType = value; OnPropertyChanged("DataEntityType"); }
		}

		[DataMember]
		public EntityTypes EntityType
		{
			get { return _EntityType; }
			set { _EntityType = value; OnPropertyChanged("EntityType"); }
		}

		[DataMember]
		public long? LinkedAttributeTypeID
		{
			get { return _LinkedAttributeTypeID; }
			set { _LinkedAttributeTypeID = value; OnPropertyChanged("LinkedAttributeTypeID"); }
		}

		[DataMember]
		public AttributeValueFormats ValueFormat
		{
			get { return _ValueFormat; }
			set { _ValueFormat = value; OnPropertyChanged("ValueFormat"); }
		}

		[DataMember]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; OnPropertyChanged("Key"); }
		}

		[DataMember]
		public bool IsAnonym
		{
			get { return _IsAnonym; }
			set { _IsAnonym = value; OnPropertyChanged("IsAnonym"); }
		}

		[DataMember]
		public int ConfidentialityLevel
		{
			get { return _ConfidentialityLevel; }
			set { _ConfidentialityLevel = value; OnPropertyChanged("ConfidentialityLevel"); }
		}

		[DataMember]
		public bool IsReadOnly
		{
			get { return _IsReadOnly; }
			set { _IsReadOnly = value; OnPropertyChanged("IsReadOnly"); }
		}

		[DataMember]
		public bool ShowInInfo
		{
			get { return _ShowInInfo; }
			set { _ShowInInfo = value; OnPropertyChanged("ShowInInfo"); }
		}

		public static string TableName = "AttributeType";

		/// <summary>
		/// The first twelve names match this class's fields in order; the rest are audit and status
		/// columns with no field here.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AttributeTypeID",
			"Name",
			"DataType",
			"DataEntityType",
			"EntityType",
			"LinkedAttributeTypeID",
			"ValueFormat",
			"Key",
			"IsAnonym",
			"ConfidentialityLevel",
			"IsReadOnly",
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

		public static string PrimaryKey = "AttributeTypeID";
	}
}
