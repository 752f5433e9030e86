/*
 * Holds one Location_Contact row linking a UserID to a LocationID with a Position, a UserFunction
 * number, a UserRole text and an ImportKey; every setter raises a NotifyBase change notice. Equals
 * and GetHashCode both rest on Location_ContactID, which starts at -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Location_Contact; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Location_Contact : NotifyBase
	{
		/// <summary>
		/// Only the ID is set here. ImportKey and UserRole stay null rather than empty, so callers
		/// that read them must allow for null.
		/// </summary>
		public Location_Contact()
		{
			_Location_ContactID = -1;
		}

		/// <summary>
		/// Copies the fields directly without notices. The copy keeps the source ID, so it equals
		/// the source once that ID is positive.
		/// </summary>
		public Location_Contact(Location_Contact o)
		{
			_Location_ContactID = o._Location_ContactID;
			_LocationID = o._LocationID;
			_Position = o._Position;
			_UserID = o._UserID;
			_UserFunction = o._UserFunction;
			_ImportKey = o._ImportKey;
			_UserRole = o._UserRole;
		}

		private long _Location_ContactID;
		private long _LocationID;
		private int _Position;
		private long _UserID;
		private int _UserFunction;
		private string _ImportKey;
		private string _UserRole;

		public override int GetHashCode()
		{
			return _Location_ContactID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Location_Contact other = obj as Location_Contact;
			if (other == null)
				return false;
			// With an ID of zero or less only the same instance is equal. With a positive ID, any
			// object of this type with that ID is equal, for example two contacts with ID 8 but a
			// different UserRole.
			if (_Location_ContactID <= 0)
				return this == other;
			return _Location_ContactID == other._Location_ContactID;
		}

		[DataMember]
		public long Location_ContactID
		{
			get { return _Location_ContactID; }
			set { _Location_ContactID = value; OnPropertyChanged("Location_ContactID"); }
		}

		[DataMember]
		public long LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public int Position
		{
			get { return _Position; }
			set { _Position = value; OnPropertyChanged("Position"); }
		}

		[DataMember]
		public long UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		[DataMember]
		public int UserFunction
		{
			get { return _UserFunction; }
			set { _UserFunction = value; OnPropertyChanged("UserFunction"); }
		}

		[DataMember]
		public string ImportKey
		{
			get { return _ImportKey; }
			set { _ImportKey = value; OnPropertyChanged("ImportKey"); }
		}

		[DataMember]
		public string UserRole
		{
			get { return _UserRole; }
			set { _UserRole = value; OnPropertyChanged("UserRole"); }
		}

		public static string TableName = "Location_Contact";

		/// <summary>
		/// Shared by all instances; the seven names follow the order in which the fields are
		/// declared.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"Location_ContactID",
			"LocationID",
			"Position",
			"UserID",
			"UserFunction",
			"ImportKey",
			"UserRole"
		});

		public static string PrimaryKey = "Location_ContactID";
	}
}
