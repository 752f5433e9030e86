/*
 * Holds one AssetCosts row, a dated cost per hour for an asset with a calculation method stored as
 * an int, as a change-notifying NotifyBase without the EntityBase overrides or Clone. Identity
 * rests on AssetCostsID, which is -1 until saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetCosts; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetCosts : NotifyBase
	{
		public AssetCosts()
		{
			_AssetCostsID = -1;
		}

		/// <summary>
		/// Copies fields directly, so the copy raises no change notifications.
		/// </summary>
		public AssetCosts(AssetCosts o)
		{
			_AssetCostsID = o._AssetCostsID;
			_AssetID = o._AssetID;
			_Date = o._Date;
			_CostPerHour = o._CostPerHour;
			_CalculationMethodInt = o._CalculationMethodInt;
		}

		private long _AssetCostsID;
		private long _AssetID;
		private DateTime _Date;
		private double _CostPerHour;
		private int _CalculationMethodInt;

		public override int GetHashCode()
		{
			return _AssetCostsID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetCosts other = obj as AssetCosts;
			if (other == null)
				return false;
			// New records (ID at most 0) fall back to ==, so two fresh cost entries holding -1
			// stay apart; Asset.HasCosts matches on this same ID.
			if (_AssetCostsID <= 0)
				return this == other;
			return _AssetCostsID == other._AssetCostsID;
		}

		[DataMember]
		public long AssetCostsID
		{
			get { return _AssetCostsID; }
			set { _AssetCostsID = value; OnPropertyChanged("AssetCostsID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public DateTime Date
		{
			get { return _Date; }
			set { _Date = value; OnPropertyChanged("Date"); }
		}

		[DataMember]
		public double CostPerHour
		{
			get { return _CostPerHour; }
			set { _CostPerHour = value; OnPropertyChanged("CostPerHour"); }
		}

		[DataMember]
		public int CalculationMethodInt
		{
			get { return _CalculationMethodInt; }
			set { _CalculationMethodInt = value; OnPropertyChanged("CalculationMethodInt"); }
		}

		public static string TableName = "AssetCosts";

		/// <summary>
		/// The last column is named CalculationMethod, while the field and property are named
		/// CalculationMethodInt.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AssetCostsID",
			"AssetID",
			"Date",
			"CostPerHour",
			"CalculationMethod"
		});

		public static string PrimaryKey = "AssetCostsID";
	}
}
