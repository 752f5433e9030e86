/*
 * Holds one row of the Enumerations table: for an enumeration type key, one key value with its
 * caption in one language and two colour values. It follows the shared entity pattern: protected
 * overrides supply the table, columns and primary key to the data layer, and Clone goes through
 * the copy constructor and base(o). Equals and GetHashCode use EnumerationID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Enumerations; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Enumerations : EntityBase
	{
		public Enumerations()
		{
			// The three strings start empty; KeyValue and both colours start at 0.
			_EnumerationID = -1;
			_EnumTypeKey = _LanguageKey = _Caption = "";
		}

		public Enumerations(Enumerations o)
			: base(o)
		{
			_EnumerationID = o._EnumerationID;
			_EnumTypeKey = o._EnumTypeKey;
			_KeyValue = o._KeyValue;
			_LanguageKey = o._LanguageKey;
			_Caption = o._Caption;
			_Color = o._Color;
			_ForegroundColor = o._ForegroundColor;
		}

		private long _EnumerationID;
		private string _EnumTypeKey;
		/// <summary>
		/// KeyValue is a plain int; nothing here ties it to a defined enum type or checks its
		/// range.
		/// </summary>
		private int _KeyValue;
		private string _LanguageKey;
		private string _Caption;
		/// <summary>
		/// Both colours are unsigned 32-bit values stored as given; this class does not split or
		/// convert them.
		/// </summary>
		private uint _Color;
		private uint _ForegroundColor;

		public override EntityBase Clone()
		{
			return new Enumerations(this);
		}

		protected override long GetEntityID()
		{
			return _EnumerationID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etEnumerations;
		}

		/// <summary>
		/// Named by the ID as text, not by Caption, so a row with ID 3 is named "3".
		/// </summary>
		protected override string GetName()
		{
			return _EnumerationID.ToString();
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
			return _EnumerationID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Enumerations other = obj as Enumerations;
			if (other == null)
				return false;
			// An ID of 0 or less falls back to this == other instead of comparing IDs.
			if (_EnumerationID <= 0)
				return this == other;
			return _EnumerationID == other._EnumerationID;
		}

		[DataMember]
		public long EnumerationID
		{
			get { return _EnumerationID; }
			set { _EnumerationID = value; OnPropertyChanged("EnumerationID"); }
		}

		[DataMember]
		public string EnumTypeKey
		{
			get { return _EnumTypeKey; }
			set { _EnumTypeKey = value; OnPropertyChanged("EnumTypeKey"); }
		}

		[DataMember]
		public int KeyValue
		{
			get { return _KeyValue; }
			set { _KeyValue = value; OnPropertyChanged("KeyValue"); }
		}

		[DataMember]
		public string LanguageKey
		{
			get { return _LanguageKey; }
			set { _LanguageKey = value; OnPropertyChanged("LanguageKey"); }
		}

		[DataMember]
		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; OnPropertyChanged("Caption"); }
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

		public static string TableName = "Enumerations";

		/// <summary>
		/// Seven own columns, then the nine shared EntityBase columns, in the order the rows are
		/// read.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"EnumerationID",
			"EnumTypeKey",
			"KeyValue",
			"LanguageKey",
			"Caption",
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

		public static string PrimaryKey = "EnumerationID";
	}
}
