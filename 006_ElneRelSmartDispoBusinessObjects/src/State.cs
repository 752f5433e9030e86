/*
 * A named setting row that carries an optional number, an optional text, or both. Each setter
 * raises a change notice, and identity comes from ID alone. TableName, Columns and PrimaryKey give
 * the row layout as static fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table State; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class State : NotifyBase
	{
		public State()
		{
			// Only ID is set here. Name and StringValue stay null, unlike the empty strings the
			// entity classes use, and IntValue starts without a value.
			_ID = -1;
		}

		public State(State o)
		{
			_ID = o._ID;
			_Name = o._Name;
			_IntValue = o._IntValue;
			_StringValue = o._StringValue;
		}

		private long _ID;
		private string _Name;
		private long? _IntValue;
		private string _StringValue;

		/// <summary>
		/// The hash follows ID, so changing ID while the object sits in a hash set or as a
		/// dictionary key loses it.
		/// </summary>
		public override int GetHashCode()
		{
			return _ID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			State other = obj as State;
			if (other == null)
				return false;
			if (_ID <= 0)
				return this == other;
			return _ID == other._ID;
		}

		[DataMember]
		public long ID
		{
			get { return _ID; }
			set { _ID = value; OnPropertyChanged("ID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public long? IntValue
		{
			get { return _IntValue; }
			set { _IntValue = value; OnPropertyChanged("IntValue"); }
		}

		[DataMember]
		public string StringValue
		{
			get { return _StringValue; }
			set { _StringValue = value; OnPropertyChanged("StringValue"); }
		}

		public static string TableName = "State";

		public static List<string> Columns = new List<string>(new string[] {
			"ID",
			"Name",
			"IntValue",
			"StringValue"
		});

		public static string PrimaryKey = "ID";
	}
}
