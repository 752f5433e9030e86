/*
 * Holds one AssetLocations row linking an asset to a location with an amount, together with
 * TrackerTimestampID and a set of TTS fields, as a change-notifying NotifyBase. Each setter stores
 * its field and raises OnPropertyChanged with the property's name, and the static TableName,
 * Columns and PrimaryKey describe the table. Identity rests on AssetLocationsID, -1 until saved,
 * and Asset keeps a list of these records that HasLocation searches by LocationID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AssetLocations; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AssetLocations : NotifyBase
	{
		public AssetLocations()
		{
			_AssetLocationsID = -1;
		}

		/// <summary>
		/// Copies each field directly, raising no change notifications; Asset's copy constructor
		/// puts the same instances into its new list rather than copies made here.
		/// </summary>
		public AssetLocations(AssetLocations o)
		{
			_AssetLocationsID = o._AssetLocationsID;
			_AssetID = o._AssetID;
			_LocationID = o._LocationID;
			_Amount = o._Amount;
			_TrackerTimestampID = o._TrackerTimestampID;
			_TTSTimestamp = o._TTSTimestamp;
			_TTSTrackerID = o._TTSTrackerID;
			_TTSLongitude = o._TTSLongitude;
			_TTSLatitude = o._TTSLatitude;
			_TTSElevation = o._TTSElevation;
			_TTSCreatedAt = o._TTSCreatedAt;
			_TTSCreatedBy = o._TTSCreatedBy;
			_TTSModifiedAt = o._TTSModifiedAt;
			_TTSModifiedBy = o._TTSModifiedBy;
		}

		private long _AssetLocationsID;
		private long _AssetID;
		private long _LocationID;
		private int _Amount;
		/// <summary>
		/// TrackerTimestampID is nullable while every TTS field below is a plain value, so an unset
		/// TTS field reads 0 or DateTime.MinValue instead of null.
		/// </summary>
		private long? _TrackerTimestampID;
		private DateTime _TTSTimestamp;
		private long _TTSTrackerID;
		private double _TTSLongitude;
		private double _TTSLatitude;
		private double _TTSElevation;
		private DateTime _TTSCreatedAt;
		private long _TTSCreatedBy;
		private DateTime _TTSModifiedAt;
		private long _TTSModifiedBy;

		public override int GetHashCode()
		{
			// Hashes the ID alone, so all unsaved records share the hash of -1, and a record whose
			// ID changes inside a hash-based collection stays under its old hash.
			return _AssetLocationsID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AssetLocations other = obj as AssetLocations;
			if (other == null)
				return false;
			// At an ID of at most 0 the comparison falls back to ==; from a positive ID on,
			// separate instances with one ID are equal.
			if (_AssetLocationsID <= 0)
				return this == other;
			return _AssetLocationsID == other._AssetLocationsID;
		}

		[DataMember]
		public long AssetLocationsID
		{
			get { return _AssetLocationsID; }
			set { _AssetLocationsID = value; OnPropertyChanged("AssetLocationsID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public int Amount
		{
			get { return _Amount; }
			set { _Amount = value; OnPropertyChanged("Amount"); }
		}

		[DataMember]
		public long? TrackerTimestampID
		{
			get { return _TrackerTimestampID; }
			set { _TrackerTimestampID = value; OnPropertyChanged("TrackerTimestampID"); }
		}

		[DataMember]
		public DateTime TTSTimestamp
		{
			get { return _TTSTimestamp; }
			set { _TTSTimestamp = value; OnPropertyChanged("TTSTimestamp"); }
		}

		[DataMember]
		public long TTSTrackerID
		{
			get { return _TTSTrackerID; }
			set { _TTSTrackerID = value; OnPropertyChanged("TTSTrackerID"); }
		}

		[DataMember]
		public double TTSLongitude
		{
			get { return _TTSLongitude; }
			set { _TTSLongitude = value; OnPropertyChanged("TTSLongitude"); }
		}

		[DataMember]
		public double TTSLatitude
		{
			get { return _TTSLatitude; }
			set { _TTSLatitude = value; OnPropertyChanged("TTSLatitude"); }
		}

		[DataMember]
		public double TTSElevation
		{
			get { return _TTSElevation; }
			set { _TTSElevation = value; OnPropertyChanged("TTSElevation"); }
		}

		[DataMember]
		public DateTime TTSCreatedAt
		{
			get { return _TTSCreatedAt; }
			set { _TTSCreatedAt = value; OnPropertyChanged("TTSCreatedAt"); }
		}

		[DataMember]
		public long TTSCreatedBy
		{
			get { return _TTSCreatedBy; }
			set { _TTSCreatedBy = value; OnPropertyChanged("TTSCreatedBy"); }
		}

		[DataMember]
		public DateTime TTSModifiedAt
		{
			get { return _TTSModifiedAt; }
			set { _TTSModifiedAt = value; OnPropertyChanged("TTSModifiedAt"); }
		}

		[DataMember]
		public long TTSModifiedBy
		{
			get { return _TTSModifiedBy; }
			set { _TTSModifiedBy = value; OnPropertyChanged("TTSModifiedBy"); }
		}

		public static string TableName = "AssetLocations";

		/// <summary>
		/// Only this class's own fields, in declaration order; unlike the EntityBase tables there
		/// are no ImportKey to ModifiedBy columns.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AssetLocationsID",
			"AssetID",
			"LocationID",
			"Amount",
			"TrackerTimestampID",
			"TTSTimestamp",
			"TTSTrackerID",
			"TTSLongitude",
			"TTSLatitude",
			"TTSElevation",
			"TTSCreatedAt",
			"TTSCreatedBy",
			"TTSModifiedAt",
			"TTSModifiedBy"
		});

		public static string PrimaryKey = "AssetLocationsID";
	}
}
