/*
 * Holds one InventoryTrackerType row as three long fields, each setter raising a change notice
 * through NotifyBase, with static TableName, Columns and PrimaryKey describing its table. Identity
 * rests on InventoryTrackerTypeID: a new object gets -1, and both Equals and GetHashCode read that
 * value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table InventoryTrackerType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class InventoryTrackerType : NotifyBase
	{
		public InventoryTrackerType()
		{
			_InventoryTrackerTypeID = -1;
		}

		/// <summary>
		/// Copies the three fields directly and bypasses the setters, so the copy raises no change
		/// notice.
		/// </summary>
		public InventoryTrackerType(InventoryTrackerType o)
		{
			_InventoryTrackerTypeID = o._InventoryTrackerTypeID;
			_InventoryID = o._InventoryID;
			_TrackerTypeID = o._TrackerTypeID;
		}

		private long _InventoryTrackerTypeID;
		private long _InventoryID;
		private long _TrackerTypeID;

		public override int GetHashCode()
		{
			return _InventoryTrackerTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			InventoryTrackerType other = obj as InventoryTrackerType;
			if (other == null)
				return false;
			// An ID of zero or less marks an unsaved record, and such a record equals only the
			// same instance. Two new objects both at -1 stay distinct, while two loaded objects
			// with ID 7 compare equal.
			if (_InventoryTrackerTypeID <= 0)
				return this == other;
			return _InventoryTrackerTypeID == other._InventoryTrackerTypeID;
		}

		[DataMember]
		public long InventoryTrackerTypeID
		{
			get { return _InventoryTrackerTypeID; }
			set { _InventoryTrackerTypeID = value; OnPropertyChanged("InventoryTrackerTypeID"); }
		}

		[DataMember]
		public long InventoryID
		{
			get { return _InventoryID; }
			set { _InventoryID = value; OnPropertyChanged("InventoryID"); }
		}

		[DataMember]
		public long TrackerTypeID
		{
			get { return _TrackerTypeID; }
			set { _TrackerTypeID = value; OnPropertyChanged("TrackerTypeID"); }
		}

		public static string TableName = "InventoryTrackerType";

		public static List<string> Columns = new List<string>(new string[] {
			"InventoryTrackerTypeID",
			"InventoryID",
			"TrackerTypeID"
		});

		public static string PrimaryKey = "InventoryTrackerTypeID";
	}
}
