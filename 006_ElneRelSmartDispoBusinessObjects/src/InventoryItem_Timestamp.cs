/*
 * Holds one row of the InventoryItem_Timestamp table, linking an inventory item to a tracker
 * timestamp. It records the time, the author, an optional amount, an optional location and a
 * comment. Besides TrackerTimestampID it can carry the TrackerTimestamp object itself, which is
 * not a column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table InventoryItem_Timestamp; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class InventoryItem_Timestamp : NotifyBase
	{
		public InventoryItem_Timestamp()
		{
			_InventoryItem_TimestampID = -1;
		}

		public InventoryItem_Timestamp(InventoryItem_Timestamp o)
		{
			_InventoryItem_TimestampID = o._InventoryItem_TimestampID;
			_InventoryItemID = o._InventoryItemID;
			_TrackerTimestampID = o._TrackerTimestampID;
			_Timestamp = o._Timestamp;
			_CreatedBy = o._CreatedBy;
			_Amount = o._Amount;
			_LocationID = o._LocationID;
			_Comment = o._Comment;
			// TrackerTimestamp is shared with o, not copied.
			_TrackerTimestamp = o._TrackerTimestamp;
		}

		private long _InventoryItem_TimestampID;
		private long _InventoryItemID;
		/// <summary>
		/// Setting TrackerTimestamp does not update TrackerTimestampID, nor the other way round.
		/// Both must be set for them to agree.
		/// </summary>
		private long _TrackerTimestampID;
		private DateTime _Timestamp;
		/// <summary>
		/// Not nullable, unlike History.CreatedBy, and the default constructor leaves it at 0.
		/// </summary>
		private long _CreatedBy;
		/// <summary>
		/// Amount and LocationID are nullable, so a record may hold neither an amount nor a
		/// location.
		/// </summary>
		private int? _Amount;
		private long? _LocationID;
		private string _Comment;
		private TrackerTimestamp _TrackerTimestamp;

		public override int GetHashCode()
		{
			return _InventoryItem_TimestampID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			InventoryItem_Timestamp other = obj as InventoryItem_Timestamp;
			if (other == null)
				return false;
			// Unsaved records, with an ID of zero or below, compare with ==. Stored ones compare
			// by ID alone.
			if (_InventoryItem_TimestampID <= 0)
				return this == other;
			return _InventoryItem_TimestampID == other._InventoryItem_TimestampID;
		}

		[DataMember]
		public long InventoryItem_TimestampID
		{
			get { return _InventoryItem_TimestampID; }
			set { _InventoryItem_TimestampID = value; OnPropertyChanged("InventoryItem_TimestampID"); }
		}

		[DataMember]
		public long InventoryItemID
		{
			get { return _InventoryItemID; }
			set { _InventoryItemID = value; OnPropertyChanged("InventoryItemID"); }
		}

		[DataMember]
		public long TrackerTimestampID
		{
			get { return _TrackerTimestampID; }
			set { _TrackerTimestampID = value; OnPropertyChanged("TrackerTimestampID"); }
		}

		[DataMember]
		public DateTime Timestamp
		{
			get { return _Timestamp; }
			set { _Timestamp = value; OnPropertyChanged("Timestamp"); }
		}

		[DataMember]
		public long CreatedBy
		{
			get { return _CreatedBy; }
			set { _CreatedBy = value; OnPropertyChanged("CreatedBy"); }
		}

		[DataMember]
		public int? Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public long? LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public TrackerTimestamp TrackerTimestamp
		{
			get { return _TrackerTimestamp; }
			set { _TrackerTimestamp = value; OnPropertyChanged("TrackerTimestamp"); }
		}

		public static string TableName = "InventoryItem_Timestamp";

		/// <summary>
		/// Rows are read in this order; TrackerTimestamp has no column.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"InventoryItem_TimestampID",
			"InventoryItemID",
			"TrackerTimestampID",
			"Timestamp",
			"CreatedBy",
			"Amount",
			"LocationID",
			"Comment"
		});

		public static string PrimaryKey = "InventoryItem_TimestampID";
	}
}
