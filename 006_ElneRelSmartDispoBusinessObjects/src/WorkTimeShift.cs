/*
 * Holds one work time shift row and answers EntityBase's protected hooks with its ID, entity type,
 * name, table name, columns and primary key, the last three taken from the static fields at the
 * end of the class. Clone goes through the copy constructor, which also hands the object to
 * base(o). Equality and hashing go by WorkTimeShiftID once it is positive; at or below 0 a record
 * is equal only by ==.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table WorkTimeShift; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class WorkTimeShift : EntityBase
	{
		public WorkTimeShift()
		{
			_WorkTimeShiftID = -1;
			// The three texts start empty rather than null, so GetName returns "" for a new shift;
			// both colours start at 0.
			_Name = _Comment = _ShortName = "";
		}

		public WorkTimeShift(WorkTimeShift o)
			: base(o)
		{
			// Fields are copied directly, so the copy makes no OnPropertyChanged calls.
			_WorkTimeShiftID = o._WorkTimeShiftID;
			_Name = o._Name;
			_Comment = o._Comment;
			_ShortName = o._ShortName;
			_Color = o._Color;
			_ForegroundColor = o._ForegroundColor;
		}

		private long _WorkTimeShiftID;
		private string _Name;
		private string _Comment;
		private string _ShortName;
		private uint _Color;
		private uint _ForegroundColor;

		public override EntityBase Clone()
		{
			return new WorkTimeShift(this);
		}

		protected override long GetEntityID()
		{
			return _WorkTimeShiftID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etWorkTimeShift;
		}

		protected override string GetName()
		{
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
			// A new empty list is built on each call, so a caller that adds to it does not change
			// later results.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		/// <summary>
		/// The hash comes from the ID alone and changes whenever WorkTimeShiftID is set.
		/// </summary>
		public override int GetHashCode()
		{
			return _WorkTimeShiftID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			WorkTimeShift other = obj as WorkTimeShift;
			if (other == null)
				return false;
			if (_WorkTimeShiftID <= 0)
				return this == other;
			return _WorkTimeShiftID == other._WorkTimeShiftID;
		}

		[DataMember]
		public long WorkTimeShiftID
		{
			get { return _WorkTimeShiftID; }
			set { _WorkTimeShiftID = value; OnPropertyChanged("WorkTimeShiftID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public string ShortName
		{
			get { return _ShortName; }
			set { _ShortName = value; OnPropertyChanged("ShortName"); }
		}

		[DataMember]
		public uint Color
		{
			get { return _Color; }
			set { _Color = value; OnPropertyChanged("Color"); }
		}

		[DataMember]
		public uint ForegroundColor
		{
			get { return _ForegroundColor; }
			set { _ForegroundColor = value; OnPropertyChanged("ForegroundColor"); }
		}

		public static string TableName = "WorkTimeShift";

		/// <summary>
		/// Of these fifteen names, the first six match this class's fields; the nine from ImportKey
		/// on have no field in this class.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"WorkTimeShiftID",
			"Name",
			"Comment",
			"ShortName",
			"Color",
			"ForegroundColor",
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

		public static string PrimaryKey = "WorkTimeShiftID";
	}
}
