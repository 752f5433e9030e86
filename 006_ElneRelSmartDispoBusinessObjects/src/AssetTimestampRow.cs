/*
 * Holds one stored row that ties a timestamp row ID to an asset ID. It plugs into EntityBase
 * through protected overrides that return its ID, entity type, table name, column list and primary
 * key. Only the first two entries of Columns have a field here, and the copy constructor passes
 * the rest of the state to base(o). Equality and hashing both key on the row ID, and an ID of zero
 * or below means an unsaved instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetTimestampRow; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetTimestampRow : EntityBase
	{
		public AssetTimestampRow()
		{
			// -1 marks a row not yet stored, and Equals relies on any ID of zero or below to fall
			// back to instance comparison.
			_AssetTimestampRowID = -1;
		}

		public AssetTimestampRow(AssetTimestampRow o)
			: base(o)
		{
			_AssetTimestampRowID = o._AssetTimestampRowID;
			_AssetID = o._AssetID;
		}

		private long _AssetTimestampRowID;
		private long _AssetID;

		public override EntityBase Clone()
		{
			return new AssetTimestampRow(this);
		}

		protected override long GetEntityID()
		{
			return _AssetTimestampRowID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etAssetTimestampRow;
		}

		protected override string GetName()
		{
			// Gives the ID as text, so a new row names itself "-1".
			return _AssetTimestampRowID.ToString();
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
			return _AssetTimestampRowID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetTimestampRow other = obj as AssetTimestampRow;
			if (other == null)
				return false;
			if (_AssetTimestampRowID <= 0)
				return this == other;
			return _AssetTimestampRowID == other._AssetTimestampRowID;
		}

		[DataMember]
		public long AssetTimestampRowID
		{
			get { return _AssetTimestampRowID; }
			set { _AssetTimestampRowID = value; OnPropertyChanged("AssetTimestampRowID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		public static string TableName = "AssetTimestampRow";

		public static List<string> Columns = new List<string>(new string[] {
			"AssetTimestampRowID",
			"AssetID",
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

		public static string PrimaryKey = "AssetTimestampRowID";
	}
}
