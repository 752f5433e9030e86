/*
 * Holds one span row: a WorkTimeShiftID value, a day-of-week number, and start and end times kept
 * as text, keyed by WorkTimeShift_SpanID. Nothing here checks the day number or the time format,
 * and EndTime is not compared with StartTime. Equality and hashing go by the key once it is
 * positive, otherwise by ==.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table WorkTimeShift_Span; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class WorkTimeShift_Span : NotifyBase
	{
		public WorkTimeShift_Span()
		{
			// Only the key is set; DayOfWeek starts at 0 and both time texts at null, unlike
			// WorkTimeShift, whose texts start empty.
			_WorkTimeShift_SpanID = -1;
		}

		public WorkTimeShift_Span(WorkTimeShift_Span o)
		{
			// A field-by-field copy that makes no change notifications.
			_WorkTimeShift_SpanID = o._WorkTimeShift_SpanID;
			_WorkTimeShiftID = o._WorkTimeShiftID;
			_DayOfWeek = o._DayOfWeek;
			_StartTime = o._StartTime;
			_EndTime = o._EndTime;
		}

		private long _WorkTimeShift_SpanID;
		private long _WorkTimeShiftID;
		private int _DayOfWeek;
		private string _StartTime;
		private string _EndTime;

		public override int GetHashCode()
		{
			return _WorkTimeShift_SpanID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			WorkTimeShift_Span other = obj as WorkTimeShift_Span;
			if (other == null)
				return false;
			// Keys of 0 or less mean an unstored row, e.g. the -1 from the default constructor.
			if (_WorkTimeShift_SpanID <= 0)
				return this == other;
			return _WorkTimeShift_SpanID == other._WorkTimeShift_SpanID;
		}

		[DataMember]
		public long WorkTimeShift_SpanID
		{
			get { return _WorkTimeShift_SpanID; }
			set { _WorkTimeShift_SpanID = value; OnPropertyChanged("WorkTimeShift_SpanID"); }
		}

		[DataMember]
		public long WorkTimeShiftID
		{
			get { return _WorkTimeShiftID; }
			set { _WorkTimeShiftID = value; OnPropertyChanged("WorkTimeShiftID"); }
		}

		[DataMember]
		public int DayOfWeek
		{
			get { return _DayOfWeek; }
			set { _DayOfWeek = value; OnPropertyChanged("DayOfWeek"); }
		}

		[DataMember]
		public string StartTime
		{
			get { return _StartTime; }
			set { _StartTime = value; OnPropertyChanged("StartTime"); }
		}

		[DataMember]
		public string EndTime
		{
			get { return _EndTime; }
			set { _EndTime = value; OnPropertyChanged("EndTime"); }
		}

		public static string TableName = "WorkTimeShift_Span";

		public static List<string> Columns = new List<string>(new string[] {
			"WorkTimeShift_SpanID",
			"WorkTimeShiftID",
			"DayOfWeek",
			"StartTime",
			"EndTime"
		});

		public static string PrimaryKey = "WorkTimeShift_SpanID";
	}
}
