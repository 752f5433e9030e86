/*
 * Records that a tracker is assigned to an asset, with an optional assignment time, as a notifying
 * data-contract row keyed by TrackerAssetID. Static fields give its table name, column order and
 * key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table TrackerAsset; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class TrackerAsset : NotifyBase
	{
		public TrackerAsset()
		{
			// Only the key is set. TrackerID and AssetID start at 0, and AssignmentTime starts
			// without a value until a caller or loader fills them.
			_TrackerAssetID = -1;
		}

		public TrackerAsset(TrackerAsset o)
		{
			_TrackerAssetID = o._TrackerAssetID;
			_TrackerID = o._TrackerID;
			_AssetID = o._AssetID;
			_AssignmentTime = o._AssignmentTime;
		}

		private long _TrackerAssetID;
		private long _TrackerID;
		private long _AssetID;
		private DateTime? _AssignmentTime;

		public override int GetHashCode()
		{
			return _TrackerAssetID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			TrackerAsset other = obj as TrackerAsset;
			if (other == null)
				return false;
			// A link whose key is zero or less equals only itself via ==. For example, two new
			// links for tracker 5 and asset 9 are not equal until they carry the same stored key.
			if (_TrackerAssetID <= 0)
				return this == other;
			return _TrackerAssetID == other._TrackerAssetID;
		}

		[DataMember]
		public long TrackerAssetID
		{
			get { return _TrackerAssetID; }
			set { _TrackerAssetID = value; OnPropertyChanged("TrackerAssetID"); }
		}

		[DataMember]
		public long TrackerID
		{
			get { return _TrackerID; }
			set { _TrackerID = value; OnPropertyChanged("TrackerID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public DateTime? AssignmentTime
		{
			get { return _AssignmentTime; }
			set { _AssignmentTime = value; OnPropertyChanged("AssignmentTime"); }
		}

		public static string TableName = "TrackerAsset";

		public static List<string> Columns = new List<string>(new string[] {
			"TrackerAssetID",
			"TrackerID",
			"AssetID",
			"AssignmentTime"
		});

		public static string PrimaryKey = "TrackerAssetID";
	}
}
