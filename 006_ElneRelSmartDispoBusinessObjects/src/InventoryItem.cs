/*
 * Holds one row of the InventoryItem table: one asset within an inventory. It carries a state, a
 * start amount, an optional manual count with who made it and when, a comment, and the list of
 * timestamp records attached to the item. Equality and hashing go by InventoryItemID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table InventoryItem; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class InventoryItem : NotifyBase
	{
		public InventoryItem()
		{
			_InventoryItemID = -1;
		}

		public InventoryItem(InventoryItem o)
		{
			_InventoryItemID = o._InventoryItemID;
			_InventoryID = o._InventoryID;
			_AssetID = o._AssetID;
			_ItemState = o._ItemState;
			_StartAmount = o._StartAmount;
			_ManualCount = o._ManualCount;
			_ManualCountBy = o._ManualCountBy;
			_ManualCountAt = o._ManualCountAt;
			_Comment = o._Comment;
			// Timestamps becomes a new list over the same InventoryItem_Timestamp objects, so
			// editing a timestamp shows in both items.
			_Timestamps = new List<InventoryItem_Timestamp>(o._Timestamps);
		}

		private long _InventoryItemID;
		private long _InventoryID;
		private long _AssetID;
		/// <summary>
		/// ItemState is a plain int, and no enum is applied to it here.
		/// </summary>
		private int _ItemState;
		private int _StartAmount;
		/// <summary>
		/// ManualCount, ManualCountBy and ManualCountAt are nullable and set independently. Each
		/// setter raises only its own notification, and nothing here keeps the three consistent.
		/// </summary>
		private int? _ManualCount;
		private long? _ManualCountBy;
		private DateTime? _ManualCountAt;
		private string _Comment;
		/// <summary>
		/// Empty by default; Timestamps is not among Columns.
		/// </summary>
		private List<InventoryItem_Timestamp> _Timestamps = new List<InventoryItem_Timestamp>();

		public override int GetHashCode()
		{
			return _InventoryItemID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			InventoryItem other = obj as InventoryItem;
			if (other == null)
				return false;
			// Unsaved items, with an ID of zero or below, compare with ==. Stored ones compare by
			// InventoryItemID alone.
			if (_InventoryItemID <= 0)
				return this == other;
			return _InventoryItemID == other._InventoryItemID;
		}

		[DataMember]
		public long InventoryItemID
		{
			get { return _InventoryItemID; }
			set { _InventoryItemID = value; OnPropertyChanged("InventoryItemID"); }
		}

		[DataMember]
		public long InventoryID
		{
			get { return _InventoryID; }
			set { _InventoryID = value; OnPropertyChanged("InventoryID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public int ItemState
		{
			get { return _ItemState; }
			set { _ItemState = value; OnPropertyChanged("ItemState"); }
		}

		[DataMember]
		public int StartAmount
		{
			get { return _StartAmount; }
			set { _StartAmount = value; OnPropertyChanged("StartAmount"); }
		}

		[DataMember]
		public int? ManualCount
		{
			get { return _ManualCount; }
			set { _ManualCount = value; OnPropertyChanged("ManualCount"); }
		}

		[DataMember]
		public long? ManualCountBy
		{
			get { return _ManualCountBy; }
			set { _ManualCountBy = value; OnPropertyChanged("ManualCountBy"); }
		}

		[DataMember]
		public DateTime? ManualCountAt
		{
			get { return _ManualCountAt; }
			set { _ManualCountAt = value; OnPropertyChanged("ManualCountAt"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public List<InventoryItem_Timestamp> Timestamps
		{
			get { return _Timestamps; }
			set { _Timestamps = value; OnPropertyChanged("Timestamps"); }
		}

		public static string TableName = "InventoryItem";

		/// <summary>
		/// Rows are read in this column order.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"InventoryItemID",
			"InventoryID",
			"AssetID",
			"ItemState",
			"StartAmount",
			"ManualCount",
			"ManualCountBy",
			"ManualCountAt",
			"Comment"
		});

		public static string PrimaryKey = "InventoryItemID";
	}
}
