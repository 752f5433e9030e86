/*
 * Holds one row of the ServiceTask table as an EntityBase. A task is tied to an AssetID and a
 * ServiceTypeID and carries a ServiceStates value, optional dates and user IDs for the service
 * date, start, finish and final step, free texts, an optional Form, Result and Cost, and a list of
 * ServiceTask_Condition entries. The protected Get* overrides supply the base class with the ID,
 * entity type, Name, table name, columns, an empty value-path list and primary key. Clone runs the
 * copy constructor, which copies the base part first, then every field, and gives the copy a list
 * of its own for Conditions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ServiceTask; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ServiceTask : EntityBase
	{
		public ServiceTask()
		{
			_ServiceTaskID = -1;
			// The five strings start empty rather than null, and the nullable IDs and dates start
			// null. _Conditions already holds an empty list from its initializer.
			_Name = _Description = _WhereText = _Ticketnumber = _FreeText = "";
		}

		public ServiceTask(ServiceTask o)
			: base(o)
		{
			_ServiceTaskID = o._ServiceTaskID;
			_ServiceTypeID = o._ServiceTypeID;
			_AssetID = o._AssetID;
			_Name = o._Name;
			_Description = o._Description;
			_Form = o._Form;
			_State = o._State;
			_ServiceDate = o._ServiceDate;
			_Result = o._Result;
			_ResponsibleUserID = o._ResponsibleUserID;
			_FinishedUserID = o._FinishedUserID;
			_FinishedDate = o._FinishedDate;
			_FinalUserID = o._FinalUserID;
			_FinalDate = o._FinalDate;
			_WhereText = o._WhereText;
			_Ticketnumber = o._Ticketnumber;
			_FreeText = o._FreeText;
			_ServiceStarted = o._ServiceStarted;
			_StartedBy = o._StartedBy;
			_EstimatedEnd = o._EstimatedEnd;
			_Cost = o._Cost;
			// The clone gets a new list holding the same ServiceTask_Condition objects. Adding or
			// removing conditions on the clone leaves the source's list untouched, but editing a
			// shared condition shows in both. If the source's Conditions was set to null, the List
			// constructor throws ArgumentNullException.
			_Conditions = new List<ServiceTask_Condition>(o._Conditions);
		}

		private long _ServiceTaskID;
		private long _ServiceTypeID;
		private long _AssetID;
		private string _Name;
		private string _Description;
		private long? _Form;
		private ServiceStates _State;
		private DateTime? _ServiceDate;
		private int? _Result;
		private long? _ResponsibleUserID;
		private long? _FinishedUserID;
		private DateTime? _FinishedDate;
		private long? _FinalUserID;
		private DateTime? _FinalDate;
		private string _WhereText;
		private string _Ticketnumber;
		private string _FreeText;
		private DateTime? _ServiceStarted;
		private long? _StartedBy;
		private DateTime? _EstimatedEnd;
		private double? _Cost;
		/// <summary>
		/// The initializer gives a constructed task an empty list. The Conditions setter takes any
		/// list, null included, and replaces this one.
		/// </summary>
		private List<ServiceTask_Condition> _Conditions = new List<ServiceTask_Condition>();

		public override EntityBase Clone()
		{
			return new ServiceTask(this);
		}

		protected override long GetEntityID()
		{
			return _ServiceTaskID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etServiceTask;
		}

		protected override string GetName()
		{
			// The entity name is the task's Name, which is "" for a task built with the default
			// constructor.
			return _Name;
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

		public override int GetHashCode()
		{
			// Uses the ID alone, so every unsaved task (ID -1) has the same hash; set the real ID
			// before the task goes into a hash-based collection.
			return _ServiceTaskID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ServiceTask other = obj as ServiceTask;
			if (other == null)
				return false;
			// At or below 0, == decides. Above 0 the IDs decide, so a task with ServiceTaskID 15
			// equals any other task object with 15.
			if (_ServiceTaskID <= 0)
				return this == other;
			return _ServiceTaskID == other._ServiceTaskID;
		}

		[DataMember]
		public long ServiceTaskID
		{
			get { return _ServiceTaskID; }
			set { _ServiceTaskID = value; OnPropertyChanged("ServiceTaskID"); }
		}

		[DataMember]
		public long ServiceTypeID
		{
			get { return _ServiceTypeID; }
			set { _ServiceTypeID = value; OnPropertyChanged("ServiceTypeID"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
		}

		[DataMember]
		public long? Form
		{
			get { return _Form; }
			set { _Form = value; OnPropertyChanged("Form"); }
		}

		[DataMember]
		public ServiceStates State
		{
			get { return _State; }
			set { _State = value; OnPropertyChanged("State"); }
		}

		[DataMember]
		public DateTime? ServiceDate
		{
			get { return _ServiceDate; }
			set { _ServiceDate = value; OnPropertyChanged("ServiceDate"); }
		}

		[DataMember]
		public int? Result
		{
			get { return _Result; }
			set { _Result = value; OnPropertyChanged("Result"); }
		}

		[DataMember]
		public long? ResponsibleUserID
		{
			get { return _ResponsibleUserID; }
			set { _ResponsibleUserID = value; OnPropertyChanged("ResponsibleUserID"); }
		}

		[DataMember]
		public long? FinishedUserID
		{
			get { return _FinishedUserID; }
			set { _FinishedUserID = value; OnPropertyChanged("FinishedUserID"); }
		}

		[DataMember]
		public DateTime? FinishedDate
		{
			get { return _FinishedDate; }
			set { _FinishedDate = value; OnPropertyChanged("FinishedDate"); }
		}

		[DataMember]
		public long? FinalUserID
		{
			get { return _FinalUserID; }
			set { _FinalUserID = value; OnPropertyChanged("FinalUserID"); }
		}

		[DataMember]
		public DateTime? FinalDate
		{
			get { return _FinalDate; }
			set { _FinalDate = value; OnPropertyChanged("FinalDate"); }
		}

		[DataMember]
		public string WhereText
		{
			get { return _WhereText; }
			set { _WhereText = value; OnPropertyChanged("WhereText"); }
		}

		[DataMember]
		public string Ticketnumber
		{
			get { return _Ticketnumber; }
			set { _Ticketnumber = value; OnPropertyChanged("Ticketnumber"); }
		}

		[DataMember]
		public string FreeText
		{
			get { return _FreeText; }
			set { _FreeText = value; OnPropertyChanged("FreeText"); }
		}

		[DataMember]
		public DateTime? ServiceStarted
		{
			get { return _ServiceStarted; }
			set { _ServiceStarted = value; OnPropertyChanged("ServiceStarted"); }
		}

		[DataMember]
		public long? StartedBy
		{
			get { return _StartedBy; }
			set { _StartedBy = value; OnPropertyChanged("StartedBy"); }
		}

		[DataMember]
		public DateTime? EstimatedEnd
		{
			get { return _EstimatedEnd; }
			set { _EstimatedEnd = value; OnPropertyChanged("EstimatedEnd"); }
		}

		[DataMember]
		public double? Cost
		{
			get { return _Cost; }
			set { _Cost = value; OnPropertyChanged("Cost"); }
		}

		/// <summary>
		/// Conditions is sent as a data member but has no entry in Columns, so the list is not read
		/// as a column of this table.
		/// </summary>
		[DataMember]
		public List<ServiceTask_Condition> Conditions
		{
			get { return _Conditions; }
			set { _Conditions = value; OnPropertyChanged("Conditions"); }
		}

		public static string TableName = "ServiceTask";

		/// <summary>
		/// The first twenty-one names follow the fields in declaration order. The names from
		/// ImportKey on are not fields declared in this class. Columns are read in this order, so
		/// inserting or moving a name shifts every later column.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"ServiceTaskID",
			"ServiceTypeID",
			"AssetID",
			"Name",
			"Description",
			"Form",
			"State",
			"ServiceDate",
			"Result",
			"ResponsibleUserID",
			"FinishedUserID",
			"FinishedDate",
			"FinalUserID",
			"FinalDate",
			"WhereText",
			"Ticketnumber",
			"FreeText",
			"ServiceStarted",
			"StartedBy",
			"EstimatedEnd",
			"Cost",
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

		public static string PrimaryKey = "ServiceTaskID";
	}
}
