/*
 * Holds one attribute group with a name and a nullable parent group ID. It serves EntityBase
 * through overrides that return its ID, type, name, table, columns and key. The audit columns
 * after Name are left to the base class, which the copy constructor feeds through base(o).
 * Equality and hashing key on the group ID, and zero or below is treated as unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AttributeGroup; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AttributeGroup : EntityBase
	{
		public AttributeGroup()
		{
			_AttributeGroupID = -1;
			_Name = "";
		}

		public AttributeGroup(AttributeGroup o)
			: base(o)
		{
			_AttributeGroupID = o._AttributeGroupID;
			_ParentGroupID = o._ParentGroupID;
			_Name = o._Name;
		}

		private long _AttributeGroupID;
		private long? _ParentGroupID;
		private string _Name;

		public override EntityBase Clone()
		{
			return new AttributeGroup(this);
		}

		protected override long GetEntityID()
		{
			return _AttributeGroupID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAttributeGroup;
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
			// Returns a fresh empty list on each call, so a caller may change it without affecting
			// other calls.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _AttributeGroupID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AttributeGroup other = obj as AttributeGroup;
			if (other == null)
				return false;
			// A new group (ID -1) equals only itself under ==, while two separate objects loaded
			// with ID 3 are equal.
			if (_AttributeGroupID <= 0)
				return this == other;
			return _AttributeGroupID == other._AttributeGroupID;
		}

		[DataMember]
		public long AttributeGroupID
		{
			get { return _AttributeGroupID; }
			set { _AttributeGroupID = value; OnPropertyChanged("AttributeGroupID"); }
		}

		[DataMember]
		public long? ParentGroupID
		{
			get { return _ParentGroupID; }
			set { _ParentGroupID = value; OnPropertyChanged("ParentGroupID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		public static string TableName = "AttributeGroup";

		public static List<string> Columns = new List<string>(new string[] {
			"AttributeGroupID",
			"ParentGroupID",
			"Name",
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

		public static string PrimaryKey = "AttributeGroupID";
	}
}
