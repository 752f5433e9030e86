/*
 * Holds one Location_NavPoint row: a named point with Longitude and Latitude that belongs to a
 * LocationID and is ordered by Sort. Each setter raises a NotifyBase change notice. Identity rests
 * on Location_NavPointID, which is -1 in a new object and is read by both Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Location_NavPoint; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Location_NavPoint : NotifyBase
	{
		public Location_NavPoint()
		{
			_Location_NavPointID = -1;
			// Name and ShortName start as empty strings rather than null, and the coordinates
			// start at 0.0.
			_Name = _ShortName = "";
		}

		/// <summary>
		/// Copies every field directly, so no notices fire and the copy keeps the source ID.
		/// </summary>
		public Location_NavPoint(Location_NavPoint o)
		{
			_Location_NavPointID = o._Location_NavPointID;
			_LocationID = o._LocationID;
			_Sort = o._Sort;
			_Name = o._Name;
			_ShortName = o._ShortName;
			_Longitude = o._Longitude;
			_Latitude = o._Latitude;
		}

		private long _Location_NavPointID;
		private long _LocationID;
		private int _Sort;
		private string _Name;
		private string _ShortName;
		private double _Longitude;
		private double _Latitude;

		/// <summary>
		/// The hash follows the ID, so every unsaved point hashes alike. Changing the ID of a point
		/// held in a hashed collection leaves it under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return _Location_NavPointID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Location_NavPoint other = obj as Location_NavPoint;
			if (other == null)
				return false;
			// With an ID of zero or less a point is equal only to itself. With a positive ID it
			// equals any point with the same ID, whatever the coordinates.
			if (_Location_NavPointID <= 0)
				return this == other;
			return _Location_NavPointID == other._Location_NavPointID;
		}

		[DataMember]
		public long Location_NavPointID
		{
			get { return _Location_NavPointID; }
			set { _Location_NavPointID = value; OnPropertyChanged("Location_NavPointID"); }
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public int Sort
		{
			get { return _Sort; }
			set { _Sort = value; OnPropertyChanged("Sort"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string ShortName
		{
			get { return _ShortName; }
			set { _ShortName = value; OnPropertyChanged("ShortName"); }
		}

		[DataMember]
		public double Longitude
		{
			get { return _Longitude; }
			set { _Longitude = value; OnPropertyChanged("Longitude"); }
		}

		[DataMember]
		public double Latitude
		{
			get { return _Latitude; }
			set { _Latitude = value; OnPropertyChanged("Latitude"); }
		}

		public static string TableName = "Location_NavPoint";

		/// <summary>
		/// A shared static list of seven names in field order.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"Location_NavPointID",
			"LocationID",
			"Sort",
			"Name",
			"ShortName",
			"Longitude",
			"Latitude"
		});

		public static string PrimaryKey = "Location_NavPointID";
	}
}
