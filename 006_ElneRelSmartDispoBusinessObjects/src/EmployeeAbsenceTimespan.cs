/*
 * Holds one row of the EmployeeAbsenceTimespan table: a span from Start to End for one employee,
 * with a reason code, a comment and a set of state bits. It plugs into the data layer through the
 * same protected overrides as the other entities. It copies itself for Clone through the copy
 * constructor and base(o), and compares and hashes by its own ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table EmployeeAbsenceTimespan; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class EmployeeAbsenceTimespan : EntityBase
	{
		/// <summary>
		/// Only the ID (-1) and the comment (empty) are set. Start and End keep default(DateTime),
		/// the year-1 minimum, until assigned, and EmployeeID, Reason and StateBits stay 0.
		/// </summary>
		public EmployeeAbsenceTimespan()
		{
			_EmployeeAbsenceTimespanID = -1;
			_Comment = "";
		}

		public EmployeeAbsenceTimespan(EmployeeAbsenceTimespan o)
			: base(o)
		{
			_EmployeeAbsenceTimespanID = o._EmployeeAbsenceTimespanID;
			_Start = o._Start;
			_End = o._End;
			_EmployeeID = o._EmployeeID;
			_Reason = o._Reason;
			_Comment = o._Comment;
			_StateBits = o._StateBits;
		}

		private long _EmployeeAbsenceTimespanID;
		private DateTime _Start;
		private DateTime _End;
		private long _EmployeeID;
		private int _Reason;
		private string _Comment;
		/// <summary>
		/// The bits are held as an unsigned 32-bit value; this class gives no meaning to single
		/// bits, and the setter replaces the whole value at once.
		/// </summary>
		private UInt32 _StateBits;

		public override EntityBase Clone()
		{
			return new EmployeeAbsenceTimespan(this);
		}

		protected override long GetEntityID()
		{
			return _EmployeeAbsenceTimespanID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etEmployeeAbsenceTimespan;
		}

		/// <summary>
		/// Named by its ID as text, for example "-1" before it is saved.
		/// </summary>
		protected override string GetName()
		{
			return _EmployeeAbsenceTimespanID.ToString();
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
			return _EmployeeAbsenceTimespanID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			EmployeeAbsenceTimespan other = obj as EmployeeAbsenceTimespan;
			if (other == null)
				return false;
			if (_EmployeeAbsenceTimespanID <= 0)
				return this == other;
			return _EmployeeAbsenceTimespanID == other._EmployeeAbsenceTimespanID;
		}

		[DataMember]
		public long EmployeeAbsenceTimespanID
		{
			get { return _EmployeeAbsenceTimespanID; }
			set { _EmployeeAbsenceTimespanID = value; OnPropertyChanged("EmployeeAbsenceTimespanID"); }
		}

		/// <summary>
		/// The setters store any value; no ordering between Start and End is checked in this class.
		/// </summary>
		[DataMember]
		public DateTime Start
		{
			get { return _Start; }
			set { _Start = value; OnPropertyChanged("Start"); }
		}

		[DataMember]
		public DateTime End
		{
			get { return _End; }
			set { _End = value; OnPropertyChanged("End"); }
		}

		[DataMember]
		public long EmployeeID
		{
			get { return _EmployeeID; }
			set { _EmployeeID = value; OnPropertyChanged("EmployeeID"); }
		}

		[DataMember]
		public int Reason
		{
			get { return _Reason; }
			set { _Reason = value; OnPropertyChanged("Reason"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public UInt32 StateBits
		{
			get { return _StateBits; }
			set { _StateBits = value; OnPropertyChanged("StateBits"); }
		}

		public static string TableName = "EmployeeAbsenceTimespan";

		/// <summary>
		/// Seven own columns, then the nine shared EntityBase columns, in the order the rows are
		/// read.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"EmployeeAbsenceTimespanID",
			"Start",
			"End",
			"EmployeeID",
			"Reason",
			"Comment",
			"StateBits",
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

		public static string PrimaryKey = "EmployeeAbsenceTimespanID";
	}
}
