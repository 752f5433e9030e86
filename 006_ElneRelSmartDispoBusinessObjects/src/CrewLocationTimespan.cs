/*
 * Holds one stored span during which a crew is tied to an optional location, with a start, a fixed
 * or open end, a reason code, a comment and two state values. The static TableName, Columns and
 * PrimaryKey are what the protected Get* overrides return, and BOReader builds its SQL from the
 * same static fields. Every property setter raises OnPropertyChanged, even when the value is
 * unchanged. Once a row has an ID, identity and hashing rest on CrewLocationTimespanID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table CrewLocationTimespan; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class CrewLocationTimespan : EntityBase
	{
		/// <summary>
		/// -1 marks a record with no stored ID yet; outside the cache database
		/// InsertCrewLocationTimespan replaces it with the identity value after a successful
		/// insert.
		/// </summary>
		public CrewLocationTimespan()
		{
			_CrewLocationTimespanID = -1;
			_Comment = "";
		}

		/// <summary>
		/// Copies all nine of this class's own fields; the strings and nullable values copied here
		/// are immutable, so none of them can change through o afterwards.
		/// </summary>
		public CrewLocationTimespan(CrewLocationTimespan o)
			: base(o)
		{
			_CrewLocationTimespanID = o._CrewLocationTimespanID;
			_Start = o._Start;
			_End = o._End;
			_CrewID = o._CrewID;
			_LocationID = o._LocationID;
			_Reason = o._Reason;
			_Comment = o._Comment;
			_StateBits = o._StateBits;
			_State = o._State;
		}

		private long _CrewLocationTimespanID;
		private DateTime _Start;
		/// <summary>
		/// Null means the span has no end yet; the reader's date filter and the collision check
		/// both treat such a span as still running.
		/// </summary>
		private DateTime? _End;
		private long _CrewID;
		private long? _LocationID;
		private int _Reason;
		private string _Comment;
		private uint _StateBits;
		private int _State;

		public override EntityBase Clone()
		{
			return new CrewLocationTimespan(this);
		}

		protected override long GetEntityID()
		{
			return _CrewLocationTimespanID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etCrewLocationTimespan;
		}

		protected override string GetName()
		{
			return _CrewLocationTimespanID.ToString();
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
			return _CrewLocationTimespanID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			CrewLocationTimespan other = obj as CrewLocationTimespan;
			if (other == null)
				return false;
			// Unsaved records (ID zero or below, such as the -1 from the constructor) compare with
			// ==, so two new records are not equal merely because both carry -1.
			if (_CrewLocationTimespanID <= 0)
				return this == other;
			return _CrewLocationTimespanID == other._CrewLocationTimespanID;
		}

		[DataMember]
		public long CrewLocationTimespanID
		{
			get { return _CrewLocationTimespanID; }
			set { _CrewLocationTimespanID = value; OnPropertyChanged("CrewLocationTimespanID"); }
		}

		[DataMember]
		public DateTime Start
		{
			get { return _Start; }
			set { _Start = value; OnPropertyChanged("Start"); }
		}

		[DataMember]
		public DateTime? End
		{
			get { return _End; }
			set { _End = value; OnPropertyChanged("End"); }
		}

		[DataMember]
		public long CrewID
		{
			get { return _CrewID; }
			set { _CrewID = value; OnPropertyChanged("CrewID"); }
		}

		[DataMember]
		public long? LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; OnPropertyChanged("LocationID"); }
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
		public uint StateBits
		{
			get { return _StateBits; }
			set { _StateBits = value; OnPropertyChanged("StateBits"); }
		}

		[DataMember]
		public int State
		{
			get { return _State; }
			set { _State = value; OnPropertyChanged("State"); }
		}

		public static string TableName = "CrewLocationTimespan";

		/// <summary>
		/// The first nine names match this class's fields in declaration order; the last nine are
		/// the EntityBase columns: import key, status, version, and the create, delete and modify
		/// stamps.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"CrewLocationTimespanID",
			"Start",
			"End",
			"CrewID",
			"LocationID",
			"Reason",
			"Comment",
			"StateBits",
			"State",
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

		public static string PrimaryKey = "CrewLocationTimespanID";
	}
}
