/*
 * Holds one attribute value attached to an entity, which it names by entity ID plus entity type.
 * It has one nullable slot per value kind (text, double, date, int, entity reference, crypted
 * text) and a nested list of child attributes. It derives from NotifyBase and carries no
 * EntityBase overrides; Columns names the stored fields and leaves out FileReference and
 * Attributes. DateTimeAttributeLocal gives a read-only local-time view of the stored date.
 * Equality and hashing key on AttributeID, and zero or below means unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Attribute; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Attribute : NotifyBase
	{
		public Attribute()
		{
			// -1 marks an unsaved attribute, and every value slot stays null until it is set.
			_AttributeID = -1;
		}

		public Attribute(Attribute o)
		{
			_AttributeID = o._AttributeID;
			_EntityID = o._EntityID;
			_EntityType = o._EntityType;
			_AttributeTypeID = o._AttributeTypeID;
			_ModifiedAt = o._ModifiedAt;
			_TextAttribute = o._TextAttribute;
			_DoubleAttribute = o._DoubleAttribute;
			_DateTimeAttribute = o._DateTimeAttribute;
			_IntAttribute = o._IntAttribute;
			_EntityIDAttribute = o._EntityIDAttribute;
			_EntityTypeAttribute = o._EntityTypeAttribute;
			_CryptedAttribute = o._CryptedAttribute;
			_FileReference = o._FileReference;
			// The copy gets its own list but shares the child Attribute objects, so editing a
			// child shows in both; List's constructor throws ArgumentNullException if the source
			// list is null, which the setter allows.
			_Attributes = new List<Attribute>(o._Attributes);
		}

		private long _AttributeID;
		private long _EntityID;
		private EntityTypes _EntityType;
		private long _AttributeTypeID;
		private DateTime? _ModifiedAt;
		private string _TextAttribute;
		private double? _DoubleAttribute;
		private DateTime? _DateTimeAttribute;
		private int? _IntAttribute;
		private long? _EntityIDAttribute;
		private EntityTypes? _EntityTypeAttribute;
		private string _CryptedAttribute;
		private FileReference _FileReference;
		/// <summary>
		/// Starts empty so children can be added at once, but DataContractSerializer skips field
		/// initializers, so after deserialization this list exists only if the data carried it.
		/// </summary>
		private List<Attribute> _Attributes = new List<Attribute>();

		public override int GetHashCode()
		{
			return _AttributeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Attribute other = obj as Attribute;
			if (other == null)
				return false;
			// With ID -1, an attribute equals only itself under ==.
			if (_AttributeID <= 0)
				return this == other;
			return _AttributeID == other._AttributeID;
		}

		[DataMember]
		public long AttributeID
		{
			get { return _AttributeID; }
			set { _AttributeID = value; OnPropertyChanged("AttributeID"); }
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
		public long AttributeTypeID
		{
			get { return _AttributeTypeID; }
			set { _AttributeTypeID = value; OnPropertyChanged("AttributeTypeID"); }
		}

		[DataMember]
		public DateTime? ModifiedAt
		{
			get { return _ModifiedAt; }
			set { _ModifiedAt = value; OnPropertyChanged("ModifiedAt"); }
		}

		[DataMember]
		public string TextAttribute
		{
			get { return _TextAttribute; }
			set { _TextAttribute = value; OnPropertyChanged("TextAttribute"); }
		}

		[DataMember]
		public double? DoubleAttribute
		{
			get { return _DoubleAttribute; }
			set { _DoubleAttribute = value; OnPropertyChanged("DoubleAttribute"); }
		}

		[DataMember]
		public DateTime? DateTimeAttribute
		{
			get { return _DateTimeAttribute; }
			set { _DateTimeAttribute = value; OnPropertyChanged("DateTimeAttribute"); }
		}

		[DataMember]
		public int? IntAttribute
		{
			get { return _IntAttribute; }
			set { _IntAttribute = value; OnPropertyChanged("IntAttribute"); }
		}

		[DataMember]
		public long? EntityIDAttribute
		{
			get { return _EntityIDAttribute; }
			set { _EntityIDAttribute = value; OnPropertyChanged("EntityIDAttribute"); }
		}

		[DataMember]
		public EntityTypes? EntityTypeAttribute
		{
			get { return _EntityTypeAttribute; }
			set { _EntityTypeAttribute = value; OnPropertyChanged("EntityTypeAttribute"); }
		}

		[DataMember]
		public string CryptedAttribute
		{
			get { return _CryptedAttribute; }
			set { _CryptedAttribute = value; OnPropertyChanged("CryptedAttribute"); }
		}

		[DataMember]
		public FileReference FileReference
		{
			get { return _FileReference; }
			set { _FileReference = value; OnPropertyChanged("FileReference"); }
		}

		[DataMember]
		public List<Attribute> Attributes
		{
			get { return _Attributes; }
			set { _Attributes = value; OnPropertyChanged("Attributes"); }
		}

		[IgnoreDataMember]
		[XmlIgnore()]
		public DateTime? DateTimeAttributeLocal
		{
			// ToLocalTime converts a UTC value, leaves a Local one unchanged and treats an
			// Unspecified one as UTC, and null stays null; with no setter and both serializers
			// ignoring it, this value is never stored or sent.
			get { return _DateTimeAttribute?.ToLocalTime(); }
		}

		public static string TableName = "Attribute";

		public static List<string> Columns = new List<string>(new string[] {
			"AttributeID",
			"EntityID",
			"EntityType",
			"AttributeTypeID",
			"ModifiedAt",
			"TextAttribute",
			"DoubleAttribute",
			"DateTimeAttribute",
			"IntAttribute",
			"EntityIDAttribute",
			"EntityTypeAttribute",
			"CryptedAttribute"
		});

		public static string PrimaryKey = "AttributeID";
	}
}
