/*
 * Models one delivery: a type, a scheduled time, a name, a source and a destination given both as
 * optional location IDs and as Address objects, completion and confirmation stamps, a comment and
 * its DeliveryItems. The static TableName, Columns and PrimaryKey back the Get* overrides. Columns
 * names the address foreign keys while the class holds whole Address objects, so BOReader maps
 * between the two when it reads and inserts. Property setters raise OnPropertyChanged on every
 * assignment, and Equals and GetHashCode go by DeliveryID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Delivery; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Delivery : EntityBase
	{
		public Delivery()
		{
			_DeliveryID = -1;
			// Name and Comment start empty rather than null, which matches InsertDelivery writing
			// an empty string wherever either is null.
			_Name = _Comment = "";
		}

		public Delivery(Delivery o)
			: base(o)
		{
			_DeliveryID = o._DeliveryID;
			_DeliveryType = o._DeliveryType;
			_DeliveryTime = o._DeliveryTime;
			_Name = o._Name;
			_SourceLocationID = o._SourceLocationID;
			_DestinationLocationID = o._DestinationLocationID;
			_SourceAddress = o._SourceAddress;
			_DestinationAddress = o._DestinationAddress;
			_CompletedOn = o._CompletedOn;
			_CompletedBy = o._CompletedBy;
			_ConfirmedOn = o._ConfirmedOn;
			_ConfirmedBy = o._ConfirmedBy;
			_Comment = o._Comment;
			// The new collection holds the same DeliveryItem objects. Adding or removing items on
			// the copy leaves the original's list alone, but editing an item shows in both.
			// SourceAddress and DestinationAddress are likewise shared references.
			_DeliveryItems = new ObservableCollection<DeliveryItem>(o._DeliveryItems);
		}

		private long _DeliveryID;
		private DeliveryType _DeliveryType;
		private DateTime _DeliveryTime;
		private string _Name;
		private long? _SourceLocationID;
		private long? _DestinationLocationID;
		private Address _SourceAddress;
		private Address _DestinationAddress;
		private DateTime? _CompletedOn;
		private long? _CompletedBy;
		private DateTime? _ConfirmedOn;
		private long? _ConfirmedBy;
		private string _Comment;
		/// <summary>
		/// Starts as an empty collection; loadDelivery never touches it, so a delivery read from
		/// the database has an empty item list here.
		/// </summary>
		private ObservableCollection<DeliveryItem> _DeliveryItems = new ObservableCollection<DeliveryItem>();

		public override EntityBase Clone()
		{
			return new Delivery(this);
		}

		protected override long GetEntityID()
		{
			return _DeliveryID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etDelivery;
		}

		/// <summary>
		/// Unlike CrewLocationTimespan, the display name is the Name field, so it is an empty
		/// string for a new record until Name is set.
		/// </summary>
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
			return _DeliveryID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Delivery other = obj as Delivery;
			if (other == null)
				return false;
			// Records not yet stored (ID zero or below) are equal only under ==, so two new
			// deliveries both holding -1 don't match.
			if (_DeliveryID <= 0)
				return this == other;
			return _DeliveryID == other._DeliveryID;
		}

		[DataMember]
		public long DeliveryID
		{
			get { return _DeliveryID; }
			set { _DeliveryID = value; OnPropertyChanged("DeliveryID"); }
		}

		[DataMember]
		public DeliveryType DeliveryType
		{
			get { return _DeliveryType; }
			set { _DeliveryType = value; OnPropertyChanged("DeliveryType"); }
		}

		[DataMember]
		public DateTime DeliveryTime
		{
			get { return _DeliveryTime; }
			set { _DeliveryTime = value; OnPropertyChanged("DeliveryTime"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public long? SourceLocationID
		{
			get { return _SourceLocationID; }
			set { _SourceLocationID = value; OnPropertyChanged("SourceLocationID"); }
		}

		[DataMember]
		public long? DestinationLocationID
		{
			get { return _DestinationLocationID; }
			set { _DestinationLocationID = value; OnPropertyChanged("DestinationLocationID"); }
		}

		[DataMember]
		public Address SourceAddress
		{
			get { return _SourceAddress; }
			set { _SourceAddress = value; OnPropertyChanged("SourceAddress"); }
		}

		[DataMember]
		public Address DestinationAddress
		{
			get { return _DestinationAddress; }
			set { _DestinationAddress = value; OnPropertyChanged("DestinationAddress"); }
		}

		[DataMember]
		public DateTime? CompletedOn
		{
			get { return _CompletedOn; }
			set { _CompletedOn = value; OnPropertyChanged("CompletedOn"); }
		}

		[DataMember]
		public long? CompletedBy
		{
			get { return _CompletedBy; }
			set { _CompletedBy = value; OnPropertyChanged("CompletedBy"); }
		}

		[DataMember]
		public DateTime? ConfirmedOn
		{
			get { return _ConfirmedOn; }
			set { _ConfirmedOn = value; OnPropertyChanged("ConfirmedOn"); }
		}

		[DataMember]
		public long? ConfirmedBy
		{
			get { return _ConfirmedBy; }
			set { _ConfirmedBy = value; OnPropertyChanged("ConfirmedBy"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public ObservableCollection<DeliveryItem> DeliveryItems
		{
			get { return _DeliveryItems; }
			// Only replacing the whole collection raises DeliveryItems here; adding or removing
			// items is reported by ObservableCollection itself, not by this setter.
			set { _DeliveryItems = value; OnPropertyChanged("DeliveryItems"); }
		}

		public static string TableName = "Delivery";

		/// <summary>
		/// Has 22 names, in the order GetDeliveries selects them. loadDelivery depends on this
		/// count when it reads the two joined addresses from positions 22 and 33.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"DeliveryID",
			"DeliveryType",
			"DeliveryTime",
			"Name",
			"SourceLocationID",
			"DestinationLocationID",
			"SourceAddressID",
			"DestinationAddressID",
			"CompletedOn",
			"CompletedBy",
			"ConfirmedOn",
			"ConfirmedBy",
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

		public static string PrimaryKey = "DeliveryID";
	}
}
