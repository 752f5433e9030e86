/*
 * Holds one row linking a user ID to a user group ID, keyed by UserUserGroupID, with the table
 * name, column list and key name kept as static fields beside it. Equality and hashing both go by
 * that key once it is positive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table UserUserGroup; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class UserUserGroup : NotifyBase
	{
		public UserUserGroup()
		{
			// -1 marks a record not yet stored; Equals treats any ID of 0 or less this way.
			_UserUserGroupID = -1;
		}

		/// <summary>
		/// Copies the fields directly, so the copy makes no OnPropertyChanged calls.
		/// </summary>
		public UserUserGroup(UserUserGroup o)
		{
			_UserUserGroupID = o._UserUserGroupID;
			_UserID = o._UserID;
			_UserGroupID = o._UserGroupID;
		}

		private long _UserUserGroupID;
		private long _UserID;
		private long _UserGroupID;

		public override int GetHashCode()
		{
			return _UserUserGroupID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			UserUserGroup other = obj as UserUserGroup;
			if (other == null)
				return false;
			// Unstored records compare with == rather than by ID, so two new records that both
			// hold -1 are not taken as the same row.
			if (_UserUserGroupID <= 0)
				return this == other;
			return _UserUserGroupID == other._UserUserGroupID;
		}

		[DataMember]
		public long UserUserGroupID
		{
			get { return _UserUserGroupID; }
			set { _UserUserGroupID = value; OnPropertyChanged("UserUserGroupID"); }
		}

		[DataMember]
		public long UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		[DataMember]
		public long UserGroupID
		{
			get { return _UserGroupID; }
			set { _UserGroupID = value; OnPropertyChanged("UserGroupID"); }
		}

		public static string TableName = "UserUserGroup";

		public static List<string> Columns = new List<string>(new string[] {
			"UserUserGroupID",
			"UserID",
			"UserGroupID"
		});

		public static string PrimaryKey = "UserUserGroupID";
	}
}
