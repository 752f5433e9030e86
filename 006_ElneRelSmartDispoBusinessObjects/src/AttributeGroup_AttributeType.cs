/*
 * Holds one link row that places an attribute type in an attribute group, with a ShouldBeSet flag
 * and a Position number. It derives from NotifyBase, so each setter raises a change notification
 * but there are no EntityBase overrides. Columns lists exactly its five fields. Equality and
 * hashing key on the link ID, and zero or below is treated as unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table AttributeGroup_AttributeType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class AttributeGroup_AttributeType : NotifyBase
	{
		public AttributeGroup_AttributeType()
		{
			// -1 marks an unsaved link; ShouldBeSet starts false and Position starts at 0 until
			// they are assigned.
			_AttributeGroup_AttributeTypeID = -1;
		}

		public AttributeGroup_AttributeType(AttributeGroup_AttributeType o)
		{
			_AttributeGroup_AttributeTypeID = o._AttributeGroup_AttributeTypeID;
			_AttributeGroupID = o._AttributeGroupID;
			_AttributeTypeID = o._AttributeTypeID;
			_ShouldBeSet = o._ShouldBeSet;
			_Position = o._Position;
		}

		private long _AttributeGroup_AttributeTypeID;
		private long _AttributeGroupID;
		private long _AttributeTypeID;
		private bool _ShouldBeSet;
		private int _Position;

		public override int GetHashCode()
		{
			// The hash follows the link ID, so assign the ID before using the object as a hashed
			// key and keep it fixed afterwards.
			return _AttributeGroup_AttributeTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AttributeGroup_AttributeType other = obj as AttributeGroup_AttributeType;
			if (other == null)
				return false;
			// Unsaved links compare by == alone, so two new links for the same group and type stay
			// distinct.
			if (_AttributeGroup_AttributeTypeID <= 0)
				return this == other;
			return _AttributeGroup_AttributeTypeID == other._AttributeGroup_AttributeTypeID;
		}

		[DataMember]
		public long AttributeGroup_AttributeTypeID
		{
			get { return _AttributeGroup_AttributeTypeID; }
			set { _AttributeGroup_AttributeTypeID = value; OnPropertyChanged("AttributeGroup_AttributeTypeID"); }
		}

		[DataMember]
		public long AttributeGroupID
		{
			get { return _AttributeGroupID; }
			set { _AttributeGroupID = value; OnPropertyChanged("AttributeGroupID"); }
		}

		[DataMember]
		public long AttributeTypeID
		{
			get { return _AttributeTypeID; }
			set { _AttributeTypeID = value; OnPropertyChanged("AttributeTypeID"); }
		}

		[DataMember]
		public bool ShouldBeSet
		{
			get { return _ShouldBeSet; }
			set { _ShouldBeSet = value; OnPropertyChanged("ShouldBeSet"); }
		}

		[DataMember]
		public int Position
		{
			get { return _Position; }
			set { _Position = value; OnPropertyChanged("Position"); }
		}

		public static string TableName = "AttributeGroup_AttributeType";

		public static List<string> Columns = new List<string>(new string[] {
			"AttributeGroup_AttributeTypeID",
			"AttributeGroupID",
			"AttributeTypeID",
			"ShouldBeSet",
			"Position"
		});

		public static string PrimaryKey = "AttributeGroup_AttributeTypeID";
	}
}
