/*
 * Holds one LocationRights row tying a UserID to a LocationID with an Access value; each setter
 * raises a NotifyBase change notice. Equals and GetHashCode both read LocationRightsID, which a
 * new object sets to -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table LocationRights; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class LocationRights : NotifyBase
	{
		public LocationRights()
		{
			_LocationRightsID = -1;
		}

		public LocationRights(LocationRights o)
		{
			_LocationRightsID = o._LocationRightsID;
			_LocationID = o._LocationID;
			_Access = o._Access;
			_UserID = o._UserID;
		}

		private long _LocationRightsID;
		private long _LocationID;
		/// <summary>
		/// Access is unsigned, so it holds 0 to 4294967295 and cannot carry a negative value.
		/// </summary>
		private uint _Access;
		private long _UserID;

		public override int GetHashCode()
		{
			return _LocationRightsID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			LocationRights other = obj as LocationRights;
			if (other == null)
				return false;
			// An ID of zero or less means the record is unsaved, and then only the same instance
			// is equal. Otherwise two objects with the same positive ID are equal whatever their
			// Access or UserID.
			if (_LocationRightsID <= 0)
				return this == other;
			return _LocationRightsID == other._LocationRightsID;
		}

		[DataMember]
		public long LocationRightsID
		{
			get { return _LocationRightsID; }
			set { _LocationRightsID = value; OnPropertyChanged("LocationRightsID"); }
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public uint Access
		{
			get { return _Access; }
			set { _Access = value; OnPropertyChanged("Access"); }
		}

		[DataMember]
		public long UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		public static string TableName = "LocationRights";

		/// <summary>
		/// A shared static list whose names follow the order of the four fields.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"LocationRightsID",
			"LocationID",
			"Access",
			"UserID"
		});

		public static string PrimaryKey = "LocationRightsID";
	}
}
