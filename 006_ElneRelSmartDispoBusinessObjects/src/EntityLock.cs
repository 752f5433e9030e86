/*
 * Holds one row of the EntityLock table: an entity named by ID and numeric type, the session that
 * holds the lock, who created it and when, and until when it is valid. It derives from NotifyBase
 * rather than EntityBase, so it carries no shared audit columns and has no Clone override. A copy
 * is made with the copy constructor, and equality and hashing follow LockID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table EntityLock; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class EntityLock : NotifyBase
	{
		/// <summary>
		/// Only LockID is set; SessionID stays null, and the two dates keep default(DateTime) until
		/// assigned.
		/// </summary>
		public EntityLock()
		{
			_LockID = -1;
		}

		public EntityLock(EntityLock o)
		{
			_LockID = o._LockID;
			_EntityID = o._EntityID;
			_EntityType = o._EntityType;
			_SessionID = o._SessionID;
			_CreatedAt = o._CreatedAt;
			_CreatedBy = o._CreatedBy;
			_ValidUntil = o._ValidUntil;
		}

		private long _LockID;
		private long _EntityID;
		/// <summary>
		/// The entity type is stored as a plain int here, while Document keeps an EntityTypes
		/// value.
		/// </summary>
		private int _EntityType;
		private string _SessionID;
		private DateTime _CreatedAt;
		private long _CreatedBy;
		private DateTime _ValidUntil;

		public override int GetHashCode()
		{
			return _LockID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			EntityLock other = obj as EntityLock;
			if (other == null)
				return false;
			// A lock with ID 0 or less is equal to another only when this == other holds; the IDs
			// are not compared.
			if (_LockID <= 0)
				return this == other;
			return _LockID == other._LockID;
		}

		[DataMember]
		public long LockID
		{
			get { return _LockID; }
			set { _LockID = value; OnPropertyChanged("LockID"); }
		}

		[DataMember]
		public long EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; OnPropertyChanged("EntityID"); }
		}

		[DataMember]
		public int EntityType
		{
			get { return _EntityType; }
			set { _EntityType = value; OnPropertyChanged("EntityType"); }
		}

		[DataMember]
		public string SessionID
		{
			get { return _SessionID; }
			set { _SessionID = value; OnPropertyChanged("SessionID"); }
		}

		[DataMember]
		public DateTime CreatedAt
		{
			get { return _CreatedAt; }
			set { _CreatedAt = value; OnPropertyChanged("CreatedAt"); }
		}

		[DataMember]
		public long CreatedBy
		{
			get { return _CreatedBy; }
			set { _CreatedBy = value; OnPropertyChanged("CreatedBy"); }
		}

		[DataMember]
		public DateTime ValidUntil
		{
			get { return _ValidUntil; }
			set { _ValidUntil = value; OnPropertyChanged("ValidUntil"); }
		}

		public static string TableName = "EntityLock";

		public static List<string> Columns = new List<string>(new string[] {
			"LockID",
			"EntityID",
			"EntityType",
			"SessionID",
			"CreatedAt",
			"CreatedBy",
			"ValidUntil"
		});

		public static string PrimaryKey = "LockID";
	}
}
