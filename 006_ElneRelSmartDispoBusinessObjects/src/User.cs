/*
 * Carries a login account row: credentials, name parts, contact data, comments, an int
 * AllowedClients value, an expert-inventory permission and an optional link to an employee. It
 * fills EntityBase's protected hooks with its ID, etUser, the ID text as its name and its static
 * layout. Clone duplicates it through the copy constructor. Every setter stores the value and then
 * calls OnPropertyChanged, and Equals and GetHashCode look only at UserID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table User; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class User : EntityBase
	{
		public User()
		{
			_UserID = -1;
			// All nine text fields start as empty strings, so readers need no null check on a
			// fresh user. AllowedClients starts at 0, AllowExpertInventory false and EmployeeID
			// without a value.
			_Username = _Password = _Firstname = _Surname = _Salutation = _EMail = _Mobile = _Title = _Comments = "";
		}

		public User(User o)
			: base(o)
		{
			// Fields are copied one by one after the base constructor has run. None of the setters
			// run, so no change notice fires for the new object.
			_UserID = o._UserID;
			_Username = o._Username;
			_Password = o._Password;
			_Firstname = o._Firstname;
			_Surname = o._Surname;
			_Salutation = o._Salutation;
			_EMail = o._EMail;
			_Mobile = o._Mobile;
			_Title = o._Title;
			_Comments = o._Comments;
			_AllowedClients = o._AllowedClients;
			_AllowExpertInventory = o._AllowExpertInventory;
			_EmployeeID = o._EmployeeID;
		}

		private long _UserID;
		private string _Username;
		private string _Password;
		private string _Firstname;
		private string _Surname;
		private string _Salutation;
		private string _EMail;
		private string _Mobile;
		private string _Title;
		private string _Comments;
		private int _AllowedClients;
		private bool _AllowExpertInventory;
		private long? _EmployeeID;

		public override EntityBase Clone()
		{
			return new User(this);
		}

		protected override long GetEntityID()
		{
			return _UserID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etUser;
		}

		protected override string GetName()
		{
			// The name is the ID as text, not Username: user 17 reports "17", and a new user
			// reports "-1".
			return _UserID.ToString();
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
			// Returns a new empty list on each call, so no path fields are reported and callers
			// may change the list freely.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _UserID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			User other = obj as User;
			if (other == null)
				return false;
			// New users with ID -1 are told apart only by ==, so two unsaved users with the same
			// Username are not equal.
			if (_UserID <= 0)
				return this == other;
			return _UserID == other._UserID;
		}

		[DataMember]
		public long UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		[DataMember]
		public string Username
		{
			get { return _Username; }
			set { _Username = value; OnPropertyChanged("Username"); }
		}

		[DataMember]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; OnPropertyChanged("Password"); }
		}

		[DataMember]
		public string Firstname
		{
			get { return _Firstname; }
			set { _Firstname = value; OnPropertyChanged("Firstname"); }
		}

		[DataMember]
		public string Surname
		{
			get { return _Surname; }
			set { _Surname = value; OnPropertyChanged("Surname"); }
		}

		[DataMember]
		public string Salutation
		{
			get { return _Salutation; }
			set { _Salutation = value; OnPropertyChanged("Salutation"); }
		}

		[DataMember]
		public string EMail
		{
			get { return _EMail; }
			set { _EMail = value; OnPropertyChanged("EMail"); }
		}

		[DataMember]
		public string Mobile
		{
			get { return _Mobile; }
			set { _Mobile = value; OnPropertyChanged("Mobile"); }
		}

		[DataMember]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; OnPropertyChanged("Title"); }
		}

		[DataMember]
		public string Comments
		{
			get { return _Comments; }
			set { _Comments = value; OnPropertyChanged("Comments"); }
		}

		[DataMember]
		public int AllowedClients
		{
			get { return _AllowedClients; }
			set { _AllowedClients = value; OnPropertyChanged("AllowedClients"); }
		}

		[DataMember]
		public bool AllowExpertInventory
		{
			get { return _AllowExpertInventory; }
			set { _AllowExpertInventory = value; OnPropertyChanged("AllowExpertInventory"); }
		}

		[DataMember]
		public long? EmployeeID
		{
			// Null when the account is not tied to an employee record.
			get { return _EmployeeID; }
			set { _EmployeeID = value; OnPropertyChanged("EmployeeID"); }
		}

		public static string TableName = "User";

		/// <summary>
		/// Thirteen columns mirror the declared properties in order. The nine from ImportKey to
		/// ModifiedBy have no property here, for 22 in all.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"UserID",
			"Username",
			"Password",
			"Firstname",
			"Surname",
			"Salutation",
			"EMail",
			"Mobile",
			"Title",
			"Comments",
			"AllowedClients",
			"AllowExpertInventory",
			"EmployeeID",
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

		public static string PrimaryKey = "UserID";
	}
}
