/*
 * Holds one row of the Form table together with its pages, and binds a form to an entity for
 * display. Setting Entity walks every page's fields and lets each field, and recursively its
 * sub-fields, pick up the entity's attribute of its own type. GetAttachments walks the same tree
 * and gathers the file references those attributes carry. Pages must be loaded before Entity is
 * set, because fields added later get no attribute until Entity is set again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Form; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Form : EntityBase
	{
		public Form()
		{
			_FormID = -1;
			_Name = _Description = _Config = "";
		}

		public Form(Form o)
			: base(o)
		{
			_FormID = o._FormID;
			_Name = o._Name;
			_Description = o._Description;
			_FormEntityType = o._FormEntityType;
			_IsTemplate = o._IsTemplate;
			_Config = o._Config;
			// The new list holds the same FormPage objects. Adding or removing a page on the clone
			// leaves o alone, but editing a page shows in both.
			_Pages = new List<FormPage>(o._Pages);
		}

		private long _FormID;
		private string _Name;
		private string _Description;
		private EntityTypes _FormEntityType;
		private bool _IsTemplate;
		private string _Config;
		/// <summary>
		/// Starts as an empty list so that Entity and GetAttachments can iterate before any pages
		/// exist. Pages is not among Columns.
		/// </summary>
		private List<FormPage> _Pages = new List<FormPage>();

		public override EntityBase Clone()
		{
			return new Form(this);
		}

		protected override long GetEntityID()
		{
			return _FormID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etForm;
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
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _FormID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Form other = obj as Form;
			if (other == null)
				return false;
			if (_FormID <= 0)
				return this == other;
			return _FormID == other._FormID;
		}

		[DataMember]
		public long FormID
		{
			get { return _FormID; }
			set { _FormID = value; OnPropertyChanged("FormID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
		}

		[DataMember]
		public EntityTypes FormEntityType
		{
			get { return _FormEntityType; }
			set { _FormEntityType = value; OnPropertyChanged("FormEntityType"); }
		}

		[DataMember]
		public bool IsTemplate
		{
			get { return _IsTemplate; }
			set { _IsTemplate = value; OnPropertyChanged("IsTemplate"); }
		}

		[DataMember]
		public string Config
		{
			get { return _Config; }
			set { _Config = value; OnPropertyChanged("Config"); }
		}

		[DataMember]
		public List<FormPage> Pages
		{
			get { return _Pages; }
			set { _Pages = value; OnPropertyChanged("Pages"); }
		}

		private EntityBase _entity;

		/// <summary>
		/// The entity the form shows; setting it fills each field's Attribute.
		/// </summary>
		[IgnoreDataMember]
		[XmlIgnore()]
		public EntityBase Entity
		{
			get { return _entity; }
			set
			{
				// Setting null clears Attribute on every field, because SetEntity turns a null
				// entity into a null attribute.
				_entity = value;
				foreach (FormPage p in Pages)
					foreach (FormField f in p.Fields)
						f.SetEntity(value);
			}
		}

		/// <summary>
		/// The files that the entity's attributes on this form point to (and those of their
		/// sub-attributes).
		/// </summary>
		public List<FileReference> GetAttachments()
		{
			// Each top-level field is expanded with AllFields, so nested fields count too. For
			// each bound attribute, its own file and the files of its direct Attributes are taken,
			// one level deep only. The same file can appear more than once. The list is empty
			// while Entity is unset, since no field has an Attribute then.
			var result = new List<FileReference>();
			foreach (FormPage p in Pages)
				foreach (FormField top in p.Fields)
					foreach (FormField f in top.AllFields())
						if (f.Attribute != null) {
							if (f.Attribute.FileReference != null)
								result.Add(f.Attribute.FileReference);
							foreach (Attribute a in f.Attribute.Attributes)
								if (a.FileReference != null)
									result.Add(a.FileReference);
						}
			return result;
		}

		public static string TableName = "Form";

		/// <summary>
		/// Pages is not a column. ImportKey through ModifiedBy have no field in this class.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"FormID",
			"Name",
			"Description",
			"FormEntityType",
			"IsTemplate",
			"Config",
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

		public static string PrimaryKey = "FormID";
	}
}
