/*
 * Holds one row of the Employee table: personnel number, name parts, contact data, cost center,
 * group, org unit, function key and role. It also holds the current and planned location, the last
 * recorded timestamp with its ID and author, a state value and a reason for absence. The protected
 * overrides give the data layer the table name, the column list and the primary key. Clone builds
 * a copy through the copy constructor, which first copies the shared EntityBase columns,
 * attributes and documents via base(o). Equality and hashing follow EmployeeID once it is
 * positive, and the entity name is the ID as text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Employee; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Employee : EntityBase
	{
		/// <summary>
		/// The chained assignment sets all ten string fields to the empty string, so none of them
		/// is null on a new employee. The ID starts at -1, every nullable field is null, the int
		/// fields are 0 and MultipleLocations is false.
		/// </summary>
		public Employee()
		{
			_EmployeeID = -1;
			_PersonnelNumber = _Salutation = _Title = _FirstName = _LastName = _EMail = _Phone = _CostCenter = _Role = _ReasonForAbsence = "";
		}

		/// <summary>
		/// Copies each of the 21 Employee fields one by one. A field added to the class must also
		/// be added here, or Clone will not carry it over; its column name belongs in Columns, and
		/// it needs a start value in the default constructor if it should not stay null.
		/// </summary>
		public Employee(Employee o)
			: base(o)
		{
			_EmployeeID = o._EmployeeID;
			_PersonnelNumber = o._PersonnelNumber;
			_Salutation = o._Salutation;
			_Title = o._Title;
			_FirstName = o._FirstName;
			_LastName = o._LastName;
			_EMail = o._EMail;
			_Phone = o._Phone;
			_CostCenter = o._CostCenter;
			_GroupKey = o._GroupKey;
			_OrgUnitID = o._OrgUnitID;
			_EmployeeFunctionKey = o._EmployeeFunctionKey;
			_Role = o._Role;
			_LocationID = o._LocationID;
			_LastTimestampID = o._LastTimestampID;
			_LastTimestamp = o._LastTimestamp;
			_LastTimestampBy = o._LastTimestampBy;
			_PlannedLocationID = o._PlannedLocationID;
			_MultipleLocations = o._MultipleLocations;
			_State = o._State;
			_ReasonForAbsence = o._ReasonForAbsence;
		}

		private long _EmployeeID;
		private string _PersonnelNumber;
		private string _Salutation;
		private string _Title;
		private string _FirstName;
		private string _LastName;
		private string _EMail;
		private string _Phone;
		private string _CostCenter;
		private int _GroupKey;
		private long? _OrgUnitID;
		private int _EmployeeFunctionKey;
		private string _Role;
		private long? _LocationID;
		private long? _LastTimestampID;
		private DateTime? _LastTimestamp;
		private long? _LastTimestampBy;
		private long? _PlannedLocationID;
		private bool _MultipleLocations;
		private int _State;
		private string _ReasonForAbsence;

		public override EntityBase Clone()
		{
			return new Employee(this);
		}

		protected override long GetEntityID()
		{
			return _EmployeeID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etEmployee;
		}

		/// <summary>
		/// Returns the ID as text rather than any name field, so employee 42 is named "42" and a
		/// new one "-1".
		/// </summary>
		protected override string GetName()
		{
			return _EmployeeID.ToString();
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

		/// <summary>
		/// The hash follows EmployeeID; setting the ID after the employee is put in a hash-based
		/// collection leaves it under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return _EmployeeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Employee other = obj as Employee;
			if (other == null)
				return false;
			// For an ID of 0 or less, only this == other decides, so two new employees with ID -1
			// are not equal by ID. Otherwise the IDs alone are compared, and all other fields are
			// ignored.
			if (_EmployeeID <= 0)
				return this == other;
			return _EmployeeID == other._EmployeeID;
		}

		[DataMember]
		public long EmployeeID
		{
			get { return _EmployeeID; }
			set { _EmployeeID = value; OnPropertyChanged("EmployeeID"); }
		}

		[DataMember]
		public string PersonnelNumber
		{
			get { return _PersonnelNumber; }
			set { _PersonnelNumber = value; OnPropertyChanged("PersonnelNumber"); }
		}

		[DataMember]
		public string Salutation
		{
			get { return _Salutation; }
			set { _Salutation = value; OnPropertyChanged("Salutation"); }
		}

		[DataMember]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; OnPropertyChanged("Title"); }
		}

		[DataMember]
		public string FirstName
		{
			get { return _FirstName; }
			set { _FirstName = value; OnPropertyChanged("FirstName"); }
		}

		[DataMember]
		public string LastName
		{
			get { return _LastName; }
			set { _LastName = value; OnPropertyChanged("LastName"); }
		}

		[DataMember]
		public string EMail
		{
			get { return _EMail; }
			set { _EMail = value; OnPropertyChanged("EMail"); }
		}

		[DataMember]
		public string Phone
		{
			get { return _Phone; }
			set { _Phone = value; OnPropertyChanged("Phone"); }
		}

		[DataMember]
		public string CostCenter
		{
			get { return _CostCenter; }
			set { _CostCenter = value; OnPropertyChanged("CostCenter"); }
		}

		[DataMember]
		public int GroupKey
		{
			get { return _GroupKey; }
			set { _GroupKey = value; OnPropertyChanged("GroupKey"); }
		}

		[DataMember]
		public long? OrgUnitID
		{
			get { return _OrgUnitID; }
			set { _OrgUnitID = value; OnPropertyChanged("OrgUnitID"); }
		}

		[DataMember]
		public int EmployeeFunctionKey
		{
			get { return _EmployeeFunctionKey; }
			set { _EmployeeFunctionKey = value; OnPropertyChanged("EmployeeFunctionKey"); }
		}

		[DataMember]
		public string Role
		{
			get { return _Role; }
			set { _Role = value; OnPropertyChanged("Role"); }
		}

		[DataMember]
		public long? LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
		}

		[DataMember]
		public long? LastTimestampID
		{
			get { return _LastTimestampID; }
			set { _LastTimestampID = value; OnPropertyChanged("LastTimestampID"); }
		}

		[DataMember]
		public DateTime? LastTimestamp
		{
			get { return _LastTimestamp; }
			set { _LastTimestamp = value; OnPropertyChanged("LastTimestamp"); }
		}

		[DataMember]
		public long? LastTimestampBy
		{
			get { return _LastTimestampBy; }
			set { _LastTimestampBy = value; OnPropertyChanged("LastTimestampBy"); }
		}

		[DataMember]
		public long? PlannedLocationID
		{
			get { return _PlannedLocationID; }
			set { _PlannedLocationID = value; OnPropertyChanged("PlannedLocationID"); }
		}

		[DataMember]
		public bool MultipleLocations
		{
			get { return _MultipleLocations; }
			set { _MultipleLocations = value; OnPropertyChanged("MultipleLocations"); }
		}

		/// <summary>
		/// State is a plain int with no mapping in this class; it is separate from the inherited
		/// Status.
		/// </summary>
		[DataMember]
		public int State
		{
			get { return _State; }
			set { _State = value; OnPropertyChanged("State"); }
		}

		[DataMember]
		public string ReasonForAbsence
		{
			get { return _ReasonForAbsence; }
			set { _ReasonForAbsence = value; OnPropertyChanged("ReasonForAbsence"); }
		}

		public static string TableName = "Employee";

		/// <summary>
		/// The 21 Employee columns in field order, followed by the nine shared EntityBase columns,
		/// 30 in all; rows are read in this order.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"EmployeeID",
			"PersonnelNumber",
			"Salutation",
			"Title",
			"FirstName",
			"LastName",
			"EMail",
			"Phone",
			"CostCenter",
			"GroupKey",
			"OrgUnitID",
			"EmployeeFunctionKey",
			"Role",
			"LocationID",
			"LastTimestampID",
			"LastTimestamp",
			"LastTimestampBy",
			"PlannedLocationID",
			"MultipleLocations",
			"State",
			"ReasonForAbsence",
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

		public static string PrimaryKey = "EmployeeID";
	}
}
