/*
 * Holds one queued background job: the user who queued it, an action, the target entity by ID and
 * entity type, and three free string parameters. It derives from NotifyBase, so setters raise
 * change notifications but there are no EntityBase overrides, and Columns names exactly its eight
 * fields. Equality and hashing key on the queue ID, and zero or below is treated as unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table BackgroundQueue; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class BackgroundQueue : NotifyBase
	{
		public BackgroundQueue()
		{
			// -1 marks a job not yet stored; the three parameters stay null, not empty, until they
			// are set.
			_BackgroundQueueID = -1;
		}

		/// <summary>
		/// Copies all eight fields, including the ID, so the copy equals its source once the ID is
		/// positive.
		/// </summary>
		public BackgroundQueue(BackgroundQueue o)
		{
			_BackgroundQueueID = o._BackgroundQueueID;
			_UserID = o._UserID;
			_Action = o._Action;
			_EntityID = o._EntityID;
			_EntityType = o._EntityType;
			_Param1 = o._Param1;
			_Param2 = o._Param2;
			_Param3 = o._Param3;
		}

		private long _BackgroundQueueID;
		private long _UserID;
		private BackgroundQueueActions _Action;
		private long _EntityID;
		private EntityTypes _EntityType;
		private string _Param1;
		private string _Param2;
		private string _Param3;

		public override int GetHashCode()
		{
			return _BackgroundQueueID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			BackgroundQueue other = obj as BackgroundQueue;
			if (other == null)
				return false;
			// An unsaved job equals only itself under ==, so two new jobs with the same action and
			// entity are kept apart.
			if (_BackgroundQueueID <= 0)
				return this == other;
			return _BackgroundQueueID == other._BackgroundQueueID;
		}

		[DataMember]
		public long BackgroundQueueID
		{
			get { return _BackgroundQueueID; }
			set { _BackgroundQueueID = value; OnPropertyChanged("BackgroundQueueID"); }
		}

		[DataMember]
		public long UserID
		{
			get { return _UserID; }
			set { _UserID = value; OnPropertyChanged("UserID"); }
		}

		[DataMember]
		public BackgroundQueueActions Action
		{
			get { return _Action; }
			set { _Action = value; OnPropertyChanged("Action"); }
		}

		[DataMember]
		public long EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; OnPropertyChanged("EntityID"); }
		}

		[DataMember]
		public EntityTypes EntityType
		{
			get { return _EntityType; }
			set { _EntityType = value; OnPropertyChanged("EntityType"); }
		}

		[DataMember]
		public string Param1
		{
			get { return _Param1; }
			set { _Param1 = value; OnPropertyChanged("Param1"); }
		}

		[DataMember]
		public string Param2
		{
			get { return _Param2; }
			set { _Param2 = value; OnPropertyChanged("Param2"); }
		}

		[DataMember]
		public string Param3
		{
			get { return _Param3; }
			set { _Param3 = value; OnPropertyChanged("Param3"); }
		}

		public static string TableName = "BackgroundQueue";

		public static List<string> Columns = new List<string>(new string[] {
			"BackgroundQueueID",
			"UserID",
			"Action",
			"EntityID",
			"EntityType",
			"Param1",
			"Param2",
			"Param3"
		});

		public static string PrimaryKey = "BackgroundQueueID";
	}
}
