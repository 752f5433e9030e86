/*
 * Holds one AssetTimestamp row, an asset's amount, state and processing state at a moment, with
 * optional location, owner and order item IDs, as a change-notifying EntityBase. The protected Get
 * overrides give the base class this type's ID, entity type, name, table, columns and key; each
 * setter raises OnPropertyChanged; and Clone goes through the copy constructor, which copies base
 * state and then each field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetTimestamp; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetTimestamp : EntityBase
	{
		public AssetTimestamp()
		{
			// Only the ID is set; Timestamp stays DateTime.MinValue and the ints stay 0 until
			// assigned.
			_AssetTimestampID = -1;
		}

		public AssetTimestamp(AssetTimestamp o)
			: base(o)
		{
			_AssetTimestampID = o._AssetTimestampID;
			_AssetID = o._AssetID;
			_LocationID = o._LocationID;
			_Timestamp = o._Timestamp;
			_Amount = o._Amount;
			_State = o._State;
			_OwnerID = o._OwnerID;
			_ProcessingState = o._ProcessingState;
			_OrderItemID = o._OrderItemID;
		}

		private long _AssetTimestampID;
		private long _AssetID;
		/// <summary>
		/// LocationID, OwnerID and OrderItemID are nullable, unlike AssetID, so a timestamp can
		/// exist with none of them set.
		/// </summary>
		private long? _LocationID;
		private DateTime _Timestamp;
		private int _Amount;
		private int _State;
		private long? _OwnerID;
		private int _ProcessingState;
		private long? _OrderItemID;

		public override EntityBase Clone()
		{
			return new AssetTimestamp(this);
		}

		protected override long GetEntityID()
		{
			return _AssetTimestampID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAssetTimestamp;
		}

		/// <summary>
		/// With no name column the ID text serves as the name, so a new record is named "-1".
		/// </summary>
		protected override string GetName()
		{
			return _AssetTimestampID.ToString();
		}

		protected override string GetTableName()
		{
			return TableName;
		}

		protected override List<string> GetColumns()
		{
			return Columns;
		}

		/// <summary>
		/// A new empty list on every call: this entity has no value path fields.
		/// </summary>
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
			return _AssetTimestampID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetTimestamp other = obj as AssetTimestamp;
			if (other == null)
				return false;
			// An ID of at most 0 falls back to ==; with a positive ID an instance equals its
			// Clone, and GetHashCode, based on the ID alone, agrees.
			if (_AssetTimestampID <= 0)
				return this == other;
			return _AssetTimestampID == other._AssetTimestampID;
		}

		[DataMember]
		public long AssetTimestampID
		{
			get { return _AssetTimestampID; }
			set { _AssetTimestampID = value; OnPropertyChanged("AssetTimestampID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public long? LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public DateTime Timestamp
		{
			get { return _Timestamp; }
			set { _Timestamp = value; OnPropertyChanged("Timestamp"); }
		}

		[DataMember]
		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public int State
		{
			get { return _State; }
			set { _State = value; OnPropertyChanged("State"); }
		}

		[DataMember]
		public long? OwnerID
		{
			get { return _OwnerID; }
			set { _OwnerID = value; OnPropertyChanged("OwnerID"); }
		}

		[DataMember]
		public int ProcessingState
		{
			get { return _ProcessingState; }
			set { _ProcessingState = value; OnPropertyChanged("ProcessingState"); }
		}

		[DataMember]
		public long? OrderItemID
		{
			get { return _OrderItemID; }
			set { _OrderItemID = value; OnPropertyChanged("OrderItemID"); }
		}

		public static string TableName = "AssetTimestamp";

		/// <summary>
		/// OrderItemID comes last, after the nine columns ImportKey to ModifiedBy, so the column
		/// order here differs from the field order, where OrderItemID follows ProcessingState.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AssetTimestampID",
			"AssetID",
			"LocationID",
			"Timestamp",
			"Amount",
			"State",
			"OwnerID",
			"ProcessingState",
			"ImportKey",
			"Status",
			"Version",
			"CreatedAt",
			"CreatedBy",
			"DeletedAt",
			"DeletedBy",
			"ModifiedAt",
			"ModifiedBy",
			"OrderItemID"
		});

		public static string PrimaryKey = "AssetTimestampID";
	}
}
