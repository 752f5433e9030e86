/*
 * Holds one OrganizationalUnit row with an optional ParentID, a Name, an OrgType number and a
 * Comment, plus a Children list of other units. It fits into EntityBase through the hooks for ID,
 * type etOrganizationalUnit, name, table, columns, value-path fields and primary key. Clone uses
 * the copy constructor, and Equals and GetHashCode rest on OrganizationalUnitID, which is -1 in a
 * new unit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table OrganizationalUnit; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class OrganizationalUnit : EntityBase
	{
		public OrganizationalUnit()
		{
			_OrganizationalUnitID = -1;
			// Name and Comment start empty, ParentID starts null, and Children starts as an empty
			// list from its field initializer.
			_Name = _Comment = "";
		}

		/// <summary>
		/// Children is copied into a new list, so the copy's list can change without touching the
		/// source's, but the child units are the same objects, not clones. If the source's Children
		/// is null, the List constructor throws ArgumentNullException.
		/// </summary>
		public OrganizationalUnit(OrganizationalUnit o)
			: base(o)
		{
			_OrganizationalUnitID = o._OrganizationalUnitID;
			_ParentID = o._ParentID;
			_Name = o._Name;
			_OrgType = o._OrgType;
			_Comment = o._Comment;
			_Children = new List<OrganizationalUnit>(o._Children);
		}

		private long _OrganizationalUnitID;
		private long? _ParentID;
		private string _Name;
		private int _OrgType;
		private string _Comment;
		private List<OrganizationalUnit> _Children = new List<OrganizationalUnit>();

		public override EntityBase Clone()
		{
			return new OrganizationalUnit(this);
		}

		protected override long GetEntityID()
		{
			return _OrganizationalUnitID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etOrganizationalUnit;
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
			return _OrganizationalUnitID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			OrganizationalUnit other = obj as OrganizationalUnit;
			if (other == null)
				return false;
			// An ID of zero or less means the unit is not stored, and then only the same instance
			// is equal. Otherwise units with equal IDs are equal whatever their children.
			if (_OrganizationalUnitID <= 0)
				return this == other;
			return _OrganizationalUnitID == other._OrganizationalUnitID;
		}

		[DataMember]
		public long OrganizationalUnitID
		{
			get { return _OrganizationalUnitID; }
			set { _OrganizationalUnitID = value; OnPropertyChanged("OrganizationalUnitID"); }
		}

		[DataMember]
		public long? ParentID
		{
			get { return _ParentID; }
			set { _ParentID = value; OnPropertyChanged("ParentID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public int OrgType
		{
			get { return _OrgType; }
			set { _OrgType = value; OnPropertyChanged("OrgType"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public List<OrganizationalUnit> Children
		{
			get { return _Children; }
			set { _Children = value; OnPropertyChanged("Children"); }
		}

		public static string TableName = "OrganizationalUnit";

		/// <summary>
		/// A shared static list of 14 names. Children has no entry, and ImportKey through
		/// ModifiedBy have no field in this class.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"OrganizationalUnitID",
			"ParentID",
			"Name",
			"OrgType",
			"Comment",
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

		public static string PrimaryKey = "OrganizationalUnitID";
	}
}
