/*
 * Holds one Order row together with its OrderItems and an Address object. It fits into EntityBase
 * by answering the hooks for ID, type etOrder, name, table, columns, value-path fields and primary
 * key. Clone runs the copy constructor, which copies the base part first and then the fields, and
 * builds a new item collection. Equality and hashing rest on OrderID, which stays -1 until the
 * order has a stored ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Order; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Order : EntityBase
	{
		public Order()
		{
			// Name and Comment start empty. OrderItems starts as an empty collection from its
			// field initializer, and Address is left at its default.
			_OrderID = -1;
			_Name = _Comment = "";
		}

		/// <summary>
		/// The item collection is new, so adding or removing items on the copy leaves the source's
		/// list alone, but the OrderItem objects inside are the same ones. If the source's
		/// OrderItems was set to null, the ObservableCollection constructor throws
		/// ArgumentNullException.
		/// </summary>
		public Order(Order o)
			: base(o)
		{
			_OrderID = o._OrderID;
			_Name = o._Name;
			_Type = o._Type;
			_IsTemplate = o._IsTemplate;
			_LocationID = o._LocationID;
			_OrdererID = o._OrdererID;
			_StartDate = o._StartDate;
			_EndDate = o._EndDate;
			_Comment = o._Comment;
			_CancelledAt = o._CancelledAt;
			_CancelledBy = o._CancelledBy;
			_CompletedAt = o._CompletedAt;
			_Immutable = o._Immutable;
			_Address = o._Address;
			_OrderItems = new ObservableCollection<OrderItem>(o._OrderItems);
		}

		private long _OrderID;
		private string _Name;
		private int _Type;
		private bool _IsTemplate;
		private long _LocationID;
		private long _OrdererID;
		private DateTime? _StartDate;
		private DateTime? _EndDate;
		private string _Comment;
		private DateTime? _CancelledAt;
		private long? _CancelledBy;
		private DateTime? _CompletedAt;
		private bool _Immutable;
		private Address _Address;
		/// <summary>
		/// Initialized here so that both constructors start with a collection; the property setter
		/// can still replace it, including with null.
		/// </summary>
		private ObservableCollection<OrderItem> _OrderItems = new ObservableCollection<OrderItem>();

		public override EntityBase Clone()
		{
			return new Order(this);
		}

		protected override long GetEntityID()
		{
			return _OrderID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etOrder;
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
			// Returns a new empty list on each call.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _OrderID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Order other = obj as Order;
			if (other == null)
				return false;
			// An OrderID of zero or less means the order is unsaved, and then only the same
			// instance equals it. Two orders loaded with OrderID 40 are equal even when their
			// items differ.
			if (_OrderID <= 0)
				return this == other;
			return _OrderID == other._OrderID;
		}

		[DataMember]
		public long OrderID
		{
			get { return _OrderID; }
			set { _OrderID = value; OnPropertyChanged("OrderID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; OnPropertyChanged("Type"); }
		}

		[DataMember]
		public bool IsTemplate
		{
			get { return _IsTemplate; }
			set { _IsTemplate = value; OnPropertyChanged("IsTemplate"); }
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public long OrdererID
		{
			get { return _OrdererID; }
			set { _OrdererID = value; OnPropertyChanged("OrdererID"); }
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
		public DateTime? CancelledAt
		{
			get { return _CancelledAt; }
			set { _CancelledAt = value; OnPropertyChanged("CancelledAt"); }
		}

		[DataMember]
		public long? CancelledBy
		{
			get { return _CancelledBy; }
			set { _CancelledBy = value; OnPropertyChanged("CancelledBy"); }
		}

		[DataMember]
		public DateTime? CompletedAt
		{
			get { return _CompletedAt; }
			set { _CompletedAt = value; OnPropertyChanged("CompletedAt"); }
		}

		[DataMember]
		public bool Immutable
		{
			get { return _Immutable; }
			set { _Immutable = value; OnPropertyChanged("Immutable"); }
		}

		[DataMember]
		public Address Address
		{
			get { return _Address; }
			set { _Address = value; OnPropertyChanged("Address"); }
		}

		/// <summary>
		/// Replacing the whole collection raises a notice for OrderItems. Adding or removing items
		/// raises only the collection's own events.
		/// </summary>
		[DataMember]
		public ObservableCollection<OrderItem> OrderItems
		{
			get { return _OrderItems; }
			set { _OrderItems = value; OnPropertyChanged("OrderItems"); }
		}

		public static string TableName = "Order";

		/// <summary>
		/// Shared by all instances; it holds 23 names. AddressID appears although the class holds
		/// an Address object rather than an ID, ImportKey through ModifiedBy have no field in this
		/// class, and OrderItems has no entry.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"OrderID",
			"Name",
			"Type",
			"IsTemplate",
			"LocationID",
			"AddressID",
			"OrdererID",
			"StartDate",
			"EndDate",
			"Comment",
			"CancelledAt",
			"CancelledBy",
			"CompletedAt",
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

		public static string PrimaryKey = "OrderID";
	}
}
