/*
 * Holds one row of the DeliveryItem table: an amount of an optional item within a delivery, an
 * optional link back to an order item, a comment, and who ordered it and when. Like the other
 * entity classes, it gives the data layer its table name, columns and primary key through
 * protected overrides. It copies itself through the copy constructor for Clone, and compares and
 * hashes by DeliveryItemID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table DeliveryItem; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class DeliveryItem : EntityBase
	{
		/// <summary>
		/// New items start at ID -1 with an empty comment; DeliveryID and Amount are 0, and every
		/// nullable field is null until set.
		/// </summary>
		public DeliveryItem()
		{
			_DeliveryItemID = -1;
			_Comment = "";
		}

		public DeliveryItem(DeliveryItem o)
			: base(o)
		{
			_DeliveryItemID = o._DeliveryItemID;
			_DeliveryID = o._DeliveryID;
			_Amount = o._Amount;
			_ItemID = o._ItemID;
			_RefOrderItemID = o._RefOrderItemID;
			_Comment = o._Comment;
			_OrderedAt = o._OrderedAt;
			_OrderedBy = o._OrderedBy;
		}

		private long _DeliveryItemID;
		private long _DeliveryID;
		private int _Amount;
		private long? _ItemID;
		private int? _RefOrderItemID;
		private string _Comment;
		private DateTime? _OrderedAt;
		private long? _OrderedBy;

		public override EntityBase Clone()
		{
			return new DeliveryItem(this);
		}

		protected override long GetEntityID()
		{
			return _DeliveryItemID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etDeliveryItem;
		}

		/// <summary>
		/// There is no name column, so the ID as text serves as the name: a new item yields "-1",
		/// and an item with ID 17 yields "17".
		/// </summary>
		protected override string GetName()
		{
			return _DeliveryItemID.ToString();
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
			return _DeliveryItemID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			DeliveryItem other = obj as DeliveryItem;
			if (other == null)
				return false;
			// Only this object's ID is checked. For an unsaved item (ID 0 or less), this == other
			// decides; otherwise the IDs are compared, so a saved item with ID 5 and an unsaved
			// one with -1 compare unequal.
			if (_DeliveryItemID <= 0)
				return this == other;
			return _DeliveryItemID == other._DeliveryItemID;
		}

		[DataMember]
		public long DeliveryItemID
		{
			get { return _DeliveryItemID; }
			set { _DeliveryItemID = value; OnPropertyChanged("DeliveryItemID"); }
		}

		[DataMember]
		public long DeliveryID
		{
			get { return _DeliveryID; }
			set { _DeliveryID = value; OnPropertyChanged("DeliveryID"); }
		}

		[DataMember]
		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public long? ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; OnPropertyChanged("ItemID"); }
		}

		[DataMember]
		public int? RefOrderItemID
		{
			get { return _RefOrderItemID; }
			set { _RefOrderItemID = value; OnPropertyChanged("RefOrderItemID"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public DateTime? OrderedAt
		{
			get { return _OrderedAt; }
			set { _OrderedAt = value; OnPropertyChanged("OrderedAt"); }
		}

		[DataMember]
		public long? OrderedBy
		{
			get { return _OrderedBy; }
			set { _OrderedBy = value; OnPropertyChanged("OrderedBy"); }
		}

		public static string TableName = "DeliveryItem";

		/// <summary>
		/// Eight DeliveryItem columns, then the nine shared EntityBase columns, in the order the
		/// data layer reads them.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"DeliveryItemID",
			"DeliveryID",
			"Amount",
			"ItemID",
			"RefOrderItemID",
			"Comment",
			"OrderedAt",
			"OrderedBy",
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

		public static string PrimaryKey = "DeliveryItemID";
	}
}
