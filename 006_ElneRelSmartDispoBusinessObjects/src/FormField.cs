/*
 * Holds one row of the FormField table, a node in a form's field tree. SubFields nests fields
 * under it, and Attribute carries the bound entity's value for the field's attribute type. Form
 * sets Attribute through SetEntity, which recurses down SubFields, and reads the tree back with
 * AllFields. Config is XML that is parsed lazily into ConfigObject. AttributeType is looked up
 * through Common.DatabaseHelper on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table FormField; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class FormField : NotifyBase
	{
		public FormField()
		{
			_FormFieldID = -1;
		}

		public FormField(FormField o)
		{
			// Copies each stored field. SubFields becomes a new collection holding the same child
			// objects, and Attribute and EditPictureDocument are shared with o. The parsed config
			// cache is not copied, so the copy parses Config again on first use.
			_FormFieldID = o._FormFieldID;
			_ParentID = o._ParentID;
			_ParentIsField = o._ParentIsField;
			_IsContainer = o._IsContainer;
			_Name = o._Name;
			_AttributeTypeID = o._AttributeTypeID;
			_Position = o._Position;
			_Config = o._Config;
			_SubFields = new ObservableCollection<FormField>(o._SubFields);
			_Attribute = o._Attribute;
			_EditPictureDocument = o._EditPictureDocument;
		}

		private long _FormFieldID;
		private long _ParentID;
		private bool _ParentIsField;
		private bool _IsContainer;
		private string _Name;
		/// <summary>
		/// Null when the field has no attribute type; such a field never gets an Attribute from
		/// SetEntity.
		/// </summary>
		private long? _AttributeTypeID;
		private int _Position;
		private string _Config;
		private ObservableCollection<FormField> _SubFields = new ObservableCollection<FormField>();
		private Attribute _Attribute;
		private Document _EditPictureDocument;

		public override int GetHashCode()
		{
			return _FormFieldID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			FormField other = obj as FormField;
			if (other == null)
				return false;
			if (_FormFieldID <= 0)
				return this == other;
			return _FormFieldID == other._FormFieldID;
		}

		[DataMember]
		public long FormFieldID
		{
			get { return _FormFieldID; }
			set { _FormFieldID = value; OnPropertyChanged("FormFieldID"); }
		}

		[DataMember]
		public long ParentID
		{
			get { return _ParentID; }
			set { _ParentID = value; OnPropertyChanged("ParentID"); }
		}

		[DataMember]
		public bool ParentIsField
		{
			get { return _ParentIsField; }
			set { _ParentIsField = value; OnPropertyChanged("ParentIsField"); }
		}

		[DataMember]
		public bool IsContainer
		{
			get { return _IsContainer; }
			set { _IsContainer = value; OnPropertyChanged("IsContainer"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public long? AttributeTypeID
		{
			get { return _AttributeTypeID; }
			set { _AttributeTypeID = value; OnPropertyChanged("AttributeTypeID"); }
		}

		[DataMember]
		public int Position
		{
			get { return _Position; }
			set { _Position = value; OnPropertyChanged("Position"); }
		}

		[DataMember]
		public string Config
		{
			get { return _Config; }
			set { _Config = value; OnPropertyChanged("Config"); }
		}

		[DataMember]
		public ObservableCollection<FormField> SubFields
		{
			get { return _SubFields; }
			set { _SubFields = value; OnPropertyChanged("SubFields"); }
		}

		[DataMember]
		public Attribute Attribute
		{
			get { return _Attribute; }
			set { _Attribute = value; OnPropertyChanged("Attribute"); }
		}

		[DataMember]
		public Document EditPictureDocument
		{
			get { return _EditPictureDocument; }
			set { _EditPictureDocument = value; OnPropertyChanged("EditPictureDocument"); }
		}

		/// <summary>
		/// Filled on the first read of ConfigObject and kept from then on; assigning Config does
		/// not reset it.
		/// </summary>
		private FormFieldConfig _configObject;

		/// <summary>
		/// Config read as a FormFieldConfig (XML); an empty or unreadable Config gives the defaults.
		/// </summary>
		[IgnoreDataMember]
		[XmlIgnore()]
		public FormFieldConfig ConfigObject
		{
			get { return _configObject ?? (_configObject = FormFieldConfig.Load(_Config)); }
		}

		[IgnoreDataMember]
		[XmlIgnore()]
		public AttributeType AttributeType
		{
			// Null when no type ID is set or no DatabaseHelper is available. Otherwise the helper
			// is asked on every read, with no caching here.
			get { return _AttributeTypeID.HasValue && Common.DatabaseHelper != null ? Common.DatabaseHelper.GetAttributeType(_AttributeTypeID.Value) : null; }
		}

		/// <summary>
		/// Sets Attribute of this field and its sub-fields to the entity's attribute of their type.
		/// </summary>
		internal void SetEntity(EntityBase entity)
		{
			// With a null entity or no attribute type, Attribute becomes null, which clears a
			// binding left over from an earlier entity. Going through the property raises a change
			// notification for each field.
			Attribute = entity != null && _AttributeTypeID.HasValue ? entity.GetAttributeLow(_AttributeTypeID.Value) : null;
			foreach (FormField f in SubFields)
				f.SetEntity(entity);
		}

		internal IEnumerable<FormField> AllFields()
		{
			// Yields lazily, depth first, in pre-order. For a field A with sub-fields B (which
			// holds C) and D, the order is A, B, C, D.
			yield return this;
			foreach (FormField f in SubFields)
				foreach (FormField g in f.AllFields())
					yield return g;
		}

		public static string TableName = "FormField";

		/// <summary>
		/// SubFields, Attribute and EditPictureDocument are not columns.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"FormFieldID",
			"ParentID",
			"ParentIsField",
			"IsContainer",
			"Name",
			"AttributeTypeID",
			"Position",
			"Config"
		});

		public static string PrimaryKey = "FormFieldID";
	}
}
