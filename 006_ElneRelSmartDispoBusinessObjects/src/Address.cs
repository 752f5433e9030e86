/*
 * Holds one Address row as a change-notifying object: each property setter stores its field and
 * raises OnPropertyChanged with the property's name, and the static TableName, Columns and
 * PrimaryKey describe the table for the code that reads or writes it. Identity rests on AddressID:
 * a new record starts at -1 and counts as unsaved until it gets a positive ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Address; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Address : NotifyBase
	{
		public Address()
		{
			_AddressID = -1;
		}

		/// <summary>
		/// Copies each field directly, so no change notifications fire for the new object.
		/// </summary>
		public Address(Address o)
		{
			_AddressID = o._AddressID;
			_Company = o._Company;
			_Title = o._Title;
			_Salutation = o._Salutation;
			_Firstname = o._Firstname;
			_Lastname = o._Lastname;
			_Street = o._Street;
			_Zip = o._Zip;
			_City = o._City;
			_Country = o._Country;
			_Comment = o._Comment;
		}

		private long _AddressID;
		private string _Company;
		private string _Title;
		private string _Salutation;
		private string _Firstname;
		private string _Lastname;
		private string _Street;
		private string _Zip;
		private string _City;
		private string _Country;
		private string _Comment;

		/// <summary>
		/// The hash follows AddressID, so changing the ID while the record is a key in a HashSet or
		/// Dictionary leaves it filed under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return _AddressID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Address other = obj as Address;
			if (other == null)
				return false;
			// Unsaved records (ID at most 0) fall back to ==, so two new addresses that both hold
			// -1 are not treated as equal by ID; from a positive ID on, any two instances with
			// that ID are equal.
			if (_AddressID <= 0)
				return this == other;
			return _AddressID == other._AddressID;
		}

		[DataMember]
		public long AddressID
		{
			get { return _AddressID; }
			set { _AddressID = value; OnPropertyChanged("AddressID"); }
		}

		[DataMember]
		public string Company
		{
			get { return _Company; }
			set { _Company = value; OnPropertyChanged("Company"); }
		}

		[DataMember]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; OnPropertyChanged("Title"); }
		}

		[DataMember]
		public string Salutation
		{
			get { return _Salutation; }
			set { _Salutation = value; OnPropertyChanged("Salutation"); }
		}

		[DataMember]
		public string Firstname
		{
			get { return _Firstname; }
			set { _Firstname = value; OnPropertyChanged("Firstname"); }
		}

		[DataMember]
		public string Lastname
		{
			get { return _Lastname; }
			set { _Lastname = value; OnPropertyChanged("Lastname"); }
		}

		[DataMember]
		public string Street
		{
			get { return _Street; }
			set { _Street = value; OnPropertyChanged("Street"); }
		}

		[DataMember]
		public string Zip
		{
			get { return _Zip; }
			set { _Zip = value; OnPropertyChanged("Zip"); }
		}

		[DataMember]
		public string City
		{
			get { return _City; }
			set { _City = value; OnPropertyChanged("City"); }
		}

		[DataMember]
		public string Country
		{
			get { return _Country; }
			set { _Country = value; OnPropertyChanged("Country"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		public static string TableName = "Address";

		/// <summary>
		/// Unlike the EntityBase tables, this list holds only this class's own columns, in field
		/// order.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"AddressID",
			"Company",
			"Title",
			"Salutation",
			"Firstname",
			"Lastname",
			"Street",
			"Zip",
			"City",
			"Country",
			"Comment"
		});

		public static string PrimaryKey = "AddressID";
	}
}
