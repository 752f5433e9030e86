/*
 * Holds one link row between an asset type and a service type, keyed by its own plan ID. It
 * derives from NotifyBase rather than EntityBase, so it has no Clone or table overrides, and
 * Columns lists exactly its three fields. Equality and hashing key on the plan ID, and zero or
 * below is treated as unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetType_Serviceplan; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetType_Serviceplan : NotifyBase
	{
		public AssetType_Serviceplan()
		{
			_AssetTypeServicePlanID = -1;
		}

		/// <summary>
		/// Copies the three IDs and hands nothing to the base class.
		/// </summary>
		public AssetType_Serviceplan(AssetType_Serviceplan o)
		{
			_AssetTypeServicePlanID = o._AssetTypeServicePlanID;
			_AssetTypeID = o._AssetTypeID;
			_ServiceTypeID = o._ServiceTypeID;
		}

		private long _AssetTypeServicePlanID;
		private long _AssetTypeID;
		private long _ServiceTypeID;

		public override int GetHashCode()
		{
			return _AssetTypeServicePlanID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetType_Serviceplan other = obj as AssetType_Serviceplan;
			if (other == null)
				return false;
			// A plan not yet stored (ID -1) equals only itself under ==, so two new links for the
			// same asset type and service type stay distinct.
			if (_AssetTypeServicePlanID <= 0)
				return this == other;
			return _AssetTypeServicePlanID == other._AssetTypeServicePlanID;
		}

		[DataMember]
		public long AssetTypeServicePlanID
		{
			get { return _AssetTypeServicePlanID; }
			set { _AssetTypeServicePlanID = value; OnPropertyChanged("AssetTypeServicePlanID"); }
		}

		[DataMember]
		public long AssetTypeID
		{
			get { return _AssetTypeID; }
			set { _AssetTypeID = value; OnPropertyChanged("AssetTypeID"); }
		}

		[DataMember]
		public long ServiceTypeID
		{
			get { return _ServiceTypeID; }
			set { _ServiceTypeID = value; OnPropertyChanged("ServiceTypeID"); }
		}

		public static string TableName = "AssetType_Serviceplan";

		public static List<string> Columns = new List<string>(new string[] {
			"AssetTypeServicePlanID",
			"AssetTypeID",
			"ServiceTypeID"
		});

		public static string PrimaryKey = "AssetTypeServicePlanID";
	}
}
