/*
 * Holds one row of the History table: a logged message with its type and time, an optional author
 * and an optional resource it concerns, plus the operation, message text and stack trace. Unlike
 * the entity classes, it derives from NotifyBase only. It therefore has no Clone and no status or
 * version columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table History; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class History : NotifyBase
	{
		public History()
		{
			// Only the ID is set; the string fields stay null, not empty.
			_HistoryID = -1;
		}

		public History(History o)
		{
			_HistoryID = o._HistoryID;
			_CreatedAt = o._CreatedAt;
			_CreatedBy = o._CreatedBy;
			_MessageType = o._MessageType;
			_ResourceType = o._ResourceType;
			_ResourceID = o._ResourceID;
			_Operation = o._Operation;
			_Message = o._Message;
			_StackTrace = o._StackTrace;
		}

		private long _HistoryID;
		private DateTime _CreatedAt;
		private long? _CreatedBy;
		private HistoryMessageTypes _MessageType;
		/// <summary>
		/// ResourceType and ResourceID are nullable, so an entry need not point at any resource.
		/// </summary>
		private ResourceTypes? _ResourceType;
		private long? _ResourceID;
		private string _Operation;
		private string _Message;
		private string _StackTrace;

		public override int GetHashCode()
		{
			return _HistoryID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			History other = obj as History;
			if (other == null)
				return false;
			// Unsaved entries, with an ID of zero or below, compare with ==. Stored ones compare
			// by HistoryID alone.
			if (_HistoryID <= 0)
				return this == other;
			return _HistoryID == other._HistoryID;
		}

		[DataMember]
		public long HistoryID
		{
			get { return _HistoryID; }
			set { _HistoryID = value; OnPropertyChanged("HistoryID"); }
		}

		[DataMember]
		public DateTime CreatedAt
		{
			get { return _CreatedAt; }
			set { _CreatedAt = value; OnPropertyChanged("CreatedAt"); }
		}

		[DataMember]
		public long? CreatedBy
		{
			get { return _CreatedBy; }
			set { _CreatedBy = value; OnPropertyChanged("CreatedBy"); }
		}

		[DataMember]
		public HistoryMessageTypes MessageType
		{
			get { return _MessageType; }
			set { _MessageType = value; OnPropertyChanged("MessageType"); }
		}

		[DataMember]
		public ResourceTypes? ResourceType
		{
			get { return _ResourceType; }
			set { _ResourceType = value; OnPropertyChanged("ResourceType"); }
		}

		[DataMember]
		public long? ResourceID
		{
			get { return _ResourceID; }
			set { _ResourceID = value; OnPropertyChanged("ResourceID"); }
		}

		[DataMember]
		public string Operation
		{
			get { return _Operation; }
			set { _Operation = value; OnPropertyChanged("Operation"); }
		}

		[DataMember]
		public string Message
		{
			get { return _Message; }
			set { _Message = value; OnPropertyChanged("Message"); }
		}

		[DataMember]
		public string StackTrace
		{
			get { return _StackTrace; }
			set { _StackTrace = value; OnPropertyChanged("StackTrace"); }
		}

		public static string TableName = "History";

		/// <summary>
		/// Lists exactly the nine fields of this class, in the order rows are read.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"HistoryID",
			"CreatedAt",
			"CreatedBy",
			"MessageType",
			"ResourceType",
			"ResourceID",
			"Operation",
			"Message",
			"StackTrace"
		});

		public static string PrimaryKey = "HistoryID";
	}
}
