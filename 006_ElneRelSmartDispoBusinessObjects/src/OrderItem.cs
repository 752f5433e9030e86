/*
 * Holds one OrderItem row that belongs to an order through OrderID. It carries optional links as
 * nullable IDs, an Amount, a start and end date, and at/by pairs for scheduling, completion and
 * cancelling. It fits into EntityBase through the hooks for ID, type etOrderItem, name, table,
 * columns, value-path fields and primary key, and Clone goes through the copy constructor.
 * Equality and hashing rest on OrderItemID, which is -1 for a new item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table OrderItem; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class OrderItem : EntityBase
	{
		public OrderItem()
		{
			// Position and Comment start empty. Every nullable field starts null, Amount starts at
			// 0 and Immutable starts false.
			_OrderItemID = -1;
			_Position = _Comment = "";
		}

		/// <summary>
		/// base(o) copies the EntityBase part, and then all eighteen fields are assigned directly,
		/// so no notices fire.
		/// </summary>
		public OrderItem(OrderItem o)
			: base(o)
		{
			_OrderItemID = o._OrderItemID;
			_OrderID = o._OrderID;
			_Position = o._Position;
			_ItemID = o._ItemID;
			_ItemType = o._ItemType;
			_AssetID = o._AssetID;
			_SchedulerID = o._SchedulerID;
			_Amount = o._Amount;
			_StartDate = o._StartDate;
			_EndDate = o._EndDate;
			_Comment = o._Comment;
			_ScheduledAt = o._ScheduledAt;
			_CompletedAt = o._CompletedAt;
			_CancelledAt = o._CancelledAt;
			_ScheduledBy = o._ScheduledBy;
			_CancelledBy = o._CancelledBy;
			_CompletedBy = o._CompletedBy;
			_Immutable = o._Immutable;
		}

		private long _OrderItemID;
		private long _OrderID;
		/// <summary>
		/// Position is text, not a number, so comparing two positions compares strings: "10" sorts
		/// before "9".
		/// </summary>
		private string _Position;
		private long? _ItemID;
		private int? _ItemType;
		private long? _AssetID;
		private long? _SchedulerID;
		private int _Amount;
		private DateTime? _StartDate;
		private DateTime? _EndDate;
		private string _Comment;
		private DateTime? _ScheduledAt;
		private DateTime? _CompletedAt;
		private DateTime? _CancelledAt;
		private long? _ScheduledBy;
		private long? _CancelledBy;
		private long? _CompletedBy;
		private bool _Immutable;

		public override EntityBase Clone()
		{
			return new OrderItem(this);
		}

		protected override long GetEntityID()
		{
			return _OrderItemID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etOrderItem;
		}

		/// <summary>
		/// There is no name field, so the ID is used as the name. A new item reports "-1", and a
		/// stored one with ID 57 reports "57".
		/// </summary>
		protected override string GetName()
		{
			return _OrderItemID.ToString();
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
			// Returns a new empty list on each call.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			// The hash follows the ID, so all unsaved items share the hash of -1. Changing
			// OrderItemID while the item is in a hashed collection leaves it under the old hash.
			return _OrderItemID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			OrderItem other = obj as OrderItem;
			if (other == null)
				return false;
			// With an ID of zero or less only the same instance is equal. With a positive ID an
			// item equals any item with the same ID, for example two copies of item 57 with
			// different Amount values.
			if (_OrderItemID <= 0)
				return this == other;
			return _OrderItemID == other._OrderItemID;
		}

		[DataMember]
		public long OrderItemID
		{
			get { return _OrderItemID; }
			set { _OrderItemID = value; OnPropertyChanged("OrderItemID"); }
		}

		[DataMember]
		public long OrderID
		{
			get { return _OrderID; }
			set { _OrderID = value; OnPropertyChanged("OrderID"); }
		}

		[DataMember]
		public string Position
		{
			get { return _Position; }
			set { _Position = value; OnPropertyChanged("Position"); }
		}

		[DataMember]
		public long? ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; OnPropertyChanged("ItemID"); }
		}

		[DataMember]
		public int? ItemType
		{
			get { return _ItemType; }
			set { _ItemType = value; OnPropertyChanged("ItemType"); }
		}

		[DataMember]
		public long? AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public long? SchedulerID
		{
			get { return _SchedulerID; }
			set { _SchedulerID = value; OnPropertyChanged("SchedulerID"); }
		}

		[DataMember]
		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public DateTime? StartDate
		{
			get { return _StartDate; }
			set { _StartDate = value; OnPropertyChanged("StartDate"); }
		}

		[DataMember]
		public DateTime? EndDate
		{
			get { return _EndDate; }
			set { _EndDate = value; OnPropertyChanged("EndDate"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public DateTime? ScheduledAt
		{
			get { return _ScheduledAt; }
			set { _ScheduledAt = value; OnPropertyChanged("ScheduledAt"); }
		}

		[DataMember]
		public DateTime? CompletedAt
		{
			get { return _CompletedAt; }
			set { _CompletedAt = value; OnPropertyChanged("CompletedAt"); }
		}

		[DataMember]
		public DateTime? CancelledAt
		{
			get { return _CancelledAt; }
			set { _CancelledAt = value; OnPropertyChanged("CancelledAt"); }
		}

		[DataMember]
		public long? ScheduledBy
		{
			get { return _ScheduledBy; }
			set { _ScheduledBy = value; OnPropertyChanged("ScheduledBy"); }
		}

		[DataMember]
		public long? CancelledBy
		{
			get { return _CancelledBy; }
			set { _CancelledBy = value; OnPropertyChanged("CancelledBy"); }
		}

		[DataMember]
		public long? CompletedBy
		{
			get { return _CompletedBy; }
			set { _CompletedBy = value; OnPropertyChanged("CompletedBy"); }
		}

		[DataMember]
		public bool Immutable
		{
			get { return _Immutable; }
			set { _Immutable = value; OnPropertyChanged("Immutable"); }
		}

		public static string TableName = "OrderItem";

		/// <summary>
		/// Shared by all instances; it holds 27 names. The first 18 are the fields in declaration
		/// order, and ImportKey through ModifiedBy have no field in this class.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"OrderItemID",
			"OrderID",
			"Position",
			"ItemID",
			"ItemType",
			"AssetID",
			"SchedulerID",
			"Amount",
			"StartDate",
			"EndDate",
			"Comment",
			"ScheduledAt",
			"CompletedAt",
			"CancelledAt",
			"ScheduledBy",
			"CancelledBy",
			"CompletedBy",
			"Immutable",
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

		public static string PrimaryKey = "OrderItemID";
	}
}
