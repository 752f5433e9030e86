/*
 * Holds one Location_AttributeType row pairing a LocationID with an AttributeTypeID, plus a Sort
 * position and a Mandatory flag; every setter raises a NotifyBase change notice. Identity rests on
 * Location_AttributeTypeID, which is -1 in a new object and is read by both Equals and
 * GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Location_AttributeType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Location_AttributeType : NotifyBase
	{
		public Location_AttributeType()
		{
			_Location_AttributeTypeID = -1;
		}

		/// <summary>
		/// Copies the fields directly, so no notices fire and the copy keeps the source ID.
		/// </summary>
		public Location_AttributeType(Location_AttributeType o)
		{
			_Location_AttributeTypeID = o._Location_AttributeTypeID;
			_LocationID = o._LocationID;
			_Sort = o._Sort;
			_AttributeTypeID = o._AttributeTypeID;
			_Mandatory = o._Mandatory;
		}

		private long _Location_AttributeTypeID;
		private long _LocationID;
		private int _Sort;
		private long _AttributeTypeID;
		/// <summary>
		/// A new object leaves this false, and leaves Sort, LocationID and AttributeTypeID at zero.
		/// </summary>
		private bool _Mandatory;

		public override int GetHashCode()
		{
			return _Location_AttributeTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Location_AttributeType other = obj as Location_AttributeType;
			if (other == null)
				return false;
			// An unsaved record, with an ID of zero or less, equals only itself. Saved records
			// compare by ID, so ID 3 equals any other object of this type with ID 3.
			if (_Location_AttributeTypeID <= 0)
				return this == other;
			return _Location_AttributeTypeID == other._Location_AttributeTypeID;
		}

		[DataMember]
		public long Location_AttributeTypeID
		{
			get { return _Location_AttributeTypeID; }
			set { _Location_AttributeTypeID = value; OnPropertyChanged("Location_AttributeTypeID"); }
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
		public long AttributeTypeID
		{
			get { return _AttributeTypeID; }
			set { _AttributeTypeID = value; OnPropertyChanged("AttributeTypeID"); }
		}

		[DataMember]
		public bool Mandatory
		{
			get { return _Mandatory; }
			set { _Mandatory = value; OnPropertyChanged("Mandatory"); }
		}

		public static string TableName = "Location_AttributeType";

		/// <summary>
		/// Static and shared by every instance; the five names follow the field order.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"Location_AttributeTypeID",
			"LocationID",
			"Sort",
			"AttributeTypeID",
			"Mandatory"
		});

		public static string PrimaryKey = "Location_AttributeTypeID";
	}
}
