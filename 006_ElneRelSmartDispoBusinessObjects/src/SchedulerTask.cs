/*
 * Holds one row of the SchedulerTask table: a named task with Active and Repeat flags, a
 * StartTime, an Interval, an int Action with Command and Parameter strings, creator and modifier
 * stamps, and LastRun, ResultCode and ResultMessage. Every property setter writes its field and
 * raises OnPropertyChanged with the property's name, whether or not the value changed. The copy
 * constructor copies all sixteen fields. The static Columns lists the same sixteen names in field
 * order, and TaskID serves as both the primary key and the basis of equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table SchedulerTask; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class SchedulerTask : NotifyBase
	{
		public SchedulerTask()
		{
			// -1 marks a task with no stored ID. GetHashCode and Equals key on this value, so set
			// the real ID before the object is used as a dictionary or hash-set key.
			_TaskID = -1;
			// The four strings start empty rather than null. The DateTime fields start at
			// DateTime.MinValue and the ints and longs at 0 until they are set.
			_Name = _Command = _Parameter = _ResultMessage = "";
		}

		public SchedulerTask(SchedulerTask o)
		{
			_TaskID = o._TaskID;
			_Active = o._Active;
			_Name = o._Name;
			_StartTime = o._StartTime;
			_Repeat = o._Repeat;
			_Interval = o._Interval;
			_Action = o._Action;
			_Command = o._Command;
			_Parameter = o._Parameter;
			_CreatedBy = o._CreatedBy;
			_CreatedAt = o._CreatedAt;
			_ModifiedBy = o._ModifiedBy;
			_ModifiedAt = o._ModifiedAt;
			_LastRun = o._LastRun;
			_ResultCode = o._ResultCode;
			_ResultMessage = o._ResultMessage;
		}

		private long _TaskID;
		private bool _Active;
		private string _Name;
		private DateTime _StartTime;
		private bool _Repeat;
		private int _Interval;
		private int _Action;
		private string _Command;
		private string _Parameter;
		private long _CreatedBy;
		private DateTime _CreatedAt;
		private long _ModifiedBy;
		private DateTime _ModifiedAt;
		/// <summary>
		/// LastRun and ResultCode are nullable, unlike the other dates and numbers here, so they
		/// can hold no value at all.
		/// </summary>
		private DateTime? _LastRun;
		private int? _ResultCode;
		private string _ResultMessage;

		public override int GetHashCode()
		{
			return _TaskID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			SchedulerTask other = obj as SchedulerTask;
			if (other == null)
				return false;
			// At or below 0 the == operator decides. Above 0 the IDs decide, so two separately
			// built objects with TaskID 7 are equal, and one with 7 and one with 8 are not.
			if (_TaskID <= 0)
				return this == other;
			return _TaskID == other._TaskID;
		}

		[DataMember]
		public long TaskID
		{
			get { return _TaskID; }
			set { _TaskID = value; OnPropertyChanged("TaskID"); }
		}

		[DataMember]
		public bool Active
		{
			get { return _Active; }
			set { _Active = value; OnPropertyChanged("Active"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public DateTime StartTime
		{
			get { return _StartTime; }
			set { _StartTime = value; OnPropertyChanged("StartTime"); }
		}

		[DataMember]
		public bool Repeat
		{
			get { return _Repeat; }
			set { _Repeat = value; OnPropertyChanged("Repeat"); }
		}

		[DataMember]
		public int Interval
		{
			get { return _Interval; }
			set { _Interval = value; OnPropertyChanged("Interval"); }
		}

		[DataMember]
		public int Action
		{
			get { return _Action; }
			set { _Action = value; OnPropertyChanged("Action"); }
		}

		[DataMember]
		public string Command
		{
			get { return _Command; }
			set { _Command = value; OnPropertyChanged("Command"); }
		}

		[DataMember]
		public string Parameter
		{
			get { return _Parameter; }
			set { _Parameter = value; OnPropertyChanged("Parameter"); }
		}

		[DataMember]
		public long CreatedBy
		{
			get { return _CreatedBy; }
			set { _CreatedBy = value; OnPropertyChanged("CreatedBy"); }
		}

		[DataMember]
		public DateTime CreatedAt
		{
			get { return _CreatedAt; }
			set { _CreatedAt = value; OnPropertyChanged("CreatedAt"); }
		}

		[DataMember]
		public long ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; OnPropertyChanged("ModifiedBy"); }
		}

		[DataMember]
		public DateTime ModifiedAt
		{
			get { return _ModifiedAt; }
			set { _ModifiedAt = value; OnPropertyChanged("ModifiedAt"); }
		}

		[DataMember]
		public DateTime? LastRun
		{
			get { return _LastRun; }
			set { _LastRun = value; OnPropertyChanged("LastRun"); }
		}

		[DataMember]
		public int? ResultCode
		{
			get { return _ResultCode; }
			set { _ResultCode = value; OnPropertyChanged("ResultCode"); }
		}

		[DataMember]
		public string ResultMessage
		{
			get { return _ResultMessage; }
			set { _ResultMessage = value; OnPropertyChanged("ResultMessage"); }
		}

		public static string TableName = "SchedulerTask";

		/// <summary>
		/// The columns are read in this order, so adding or moving a name shifts every later
		/// column. Keep this list in step with the table and with the fields.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"TaskID",
			"Active",
			"Name",
			"StartTime",
			"Repeat",
			"Interval",
			"Action",
			"Command",
			"Parameter",
			"CreatedBy",
			"CreatedAt",
			"ModifiedBy",
			"ModifiedAt",
			"LastRun",
			"ResultCode",
			"ResultMessage"
		});

		public static string PrimaryKey = "TaskID";
	}
}
