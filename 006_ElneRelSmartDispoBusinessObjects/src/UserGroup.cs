/*
 * Stores a named user group with an admin flag as an EntityBase row keyed by UserGroupID. It
 * returns its ID, etUserGroup, its name and its static layout to the base class's hooks, copies
 * itself for Clone, and calls OnPropertyChanged from each setter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table UserGroup; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class UserGroup : EntityBase
	{
		public UserGroup()
		{
			_UserGroupID = -1;
			// Name starts empty rather than null, and IsAdmin starts false.
			_Name = "";
		}

		public UserGroup(UserGroup o)
			: base(o)
		{
			_UserGroupID = o._UserGroupID;
			_Name = o._Name;
			_IsAdmin = o._IsAdmin;
		}

		private long _UserGroupID;
		private string _Name;
		private bool _IsAdmin;

		public override EntityBase Clone()
		{
			return new UserGroup(this);
		}

		protected override long GetEntityID()
		{
			return _UserGroupID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etUserGroup;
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
			// Hashing on the key alone keeps equal groups in one bucket. The hash moves when
			// UserGroupID changes, for example from -1 to a stored value, so set the ID before
			// adding the group to a hash-based collection.
			return _UserGroupID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			UserGroup other = obj as UserGroup;
			if (other == null)
				return false;
			if (_UserGroupID <= 0)
				return this == other;
			return _UserGroupID == other._UserGroupID;
		}

		[DataMember]
		public long UserGroupID
		{
			get { return _UserGroupID; }
			set { _UserGroupID = value; OnPropertyChanged("UserGroupID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public bool IsAdmin
		{
			get { return _IsAdmin; }
			set { _IsAdmin = value; OnPropertyChanged("IsAdmin"); }
		}

		public static string TableName = "UserGroup";

		/// <summary>
		/// Three own columns plus nine with no property here make twelve.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"UserGroupID",
			"Name",
			"IsAdmin",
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

		public static string PrimaryKey = "UserGroupID";
	}
}
