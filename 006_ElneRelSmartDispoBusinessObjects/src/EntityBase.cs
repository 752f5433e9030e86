using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Base of every stored entity: the columns that each table shares (ImportKey, Status,
	/// Version, Created*, Deleted*, Modified*) and what the data layer asks of each type (ID,
	/// type, table, columns, primary key).
	/// </summary>
	[DataContract]
	public abstract class EntityBase : NotifyBase
	{
		public EntityBase()
		{
			_ImportKey = "";
			_Status = (int)StatusValues.svNormal;
		}

		public EntityBase(EntityBase e)
		{
			_ImportKey = e._ImportKey;
			_Status = e._Status;
			_Version = e._Version;
			_CreatedAt = e._CreatedAt;
			_CreatedBy = e._CreatedBy;
			_DeletedAt = e._DeletedAt;
			_DeletedBy = e._DeletedBy;
			_ModifiedAt = e._ModifiedAt;
			_ModifiedBy = e._ModifiedBy;
			_Attributes = e._Attributes == null ? null : new List<Attribute>(e._Attributes.Select(a => new Attribute(a)));
			_Documents = e._Documents == null ? null : new ObservableCollection<Document>(e._Documents);
		}

		private string _ImportKey;
		private int _Status;
		private long _Version;
		private DateTime _CreatedAt;
		private long _CreatedBy;
		private DateTime? _DeletedAt;
		private long? _DeletedBy;
		private DateTime _ModifiedAt;
		private long _ModifiedBy;
		private List<Attribute> _Attributes = new List<Attribute>();
		private ObservableCollection<Document> _Documents = new ObservableCollection<Document>();

		public abstract EntityBase Clone();

		protected abstract long GetEntityID();

		protected abstract EntityTypes GetEntityType();

		protected abstract string GetName();

		protected abstract string GetTableName();

		protected abstract List<string> GetColumns();

		protected abstract List<string> GetValuePathFields();

		protected abstract string GetPrimaryKey();

		/// <summary>
		/// Called by name through reflection by the change notifiers of the data layer.
		/// </summary>
		protected void RaiseOnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Value of the public property of that name; null when there is none.
		/// </summary>
		public object GetFieldValue(string name)
		{
			var pi = GetType().GetProperty(name);
			return pi == null ? null : pi.GetValue(this, null);
		}

		/// <summary>
		/// The entity's custom attribute of that type; null when it has none.
		/// </summary>
		public Attribute GetAttributeLow(long attributeTypeID)
		{
			return Attributes.FirstOrDefault(a => a.AttributeTypeID == attributeTypeID);
		}

		/// <summary>
		/// Each attribute together with its type (resolved through the data helper), for display.
		/// </summary>
		public List<AttributeContainer> GetAttributeContainers()
		{
			return Attributes.Select(a => new AttributeContainer {
				Attribute = a,
				AttributeType = Common.DatabaseHelper == null ? null : Common.DatabaseHelper.GetAttributeType(a.AttributeTypeID)
			}).ToList();
		}

		[DataMember]
		public List<Attribute> Attributes
		{
			get { return _Attributes ?? (_Attributes = new List<Attribute>()); }
			set { _Attributes = value; OnPropertyChanged("Attributes"); }
		}

		[DataMember]
		public ObservableCollection<Document> Documents
		{
			get { return _Documents ?? (_Documents = new ObservableCollection<Document>()); }
			set { _Documents = value; OnPropertyChanged("Documents"); }
		}

		public bool HasAttribute(long attributeID)
		{
			return Attributes.Any(a => a.AttributeID == attributeID);
		}

		public bool HasDocument(long documentID)
		{
			return Documents.Any(d => d.DocumentID == documentID);
		}

		[XmlIgnore]
		[IgnoreDataMember]
		public long EntityID { get { return GetEntityID(); } }

		[XmlIgnore]
		[IgnoreDataMember]
		public EntityTypes InheritEntityType { get { return GetEntityType(); } }

		[XmlIgnore]
		[IgnoreDataMember]
		public string EntityName { get { return GetName(); } }

		[DataMember]
		public string ImportKey
		{
			get { return _ImportKey; }
			set { _ImportKey = value; OnPropertyChanged("ImportKey"); }
		}

		/// <summary>
		/// One of StatusValues, stored as a byte.
		/// </summary>
		[DataMember]
		public int Status
		{
			get { return _Status; }
			set { _Status = value; OnPropertyChanged("Status"); OnPropertyChanged("StatusEnum"); }
		}

		[XmlIgnore]
		[IgnoreDataMember]
		public StatusValues StatusEnum
		{
			get { return (StatusValues)_Status; }
			set { Status = (int)value; }
		}

		[DataMember]
		public long Version
		{
			get { return _Version; }
			set { _Version = value; OnPropertyChanged("Version"); }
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
		public DateTime? DeletedAt
		{
			get { return _DeletedAt; }
			set { _DeletedAt = value; OnPropertyChanged("DeletedAt"); }
		}

		[DataMember]
		public long? DeletedBy
		{
			get { return _DeletedBy; }
			set { _DeletedBy = value; OnPropertyChanged("DeletedBy"); }
		}

		[DataMember]
		public DateTime ModifiedAt
		{
			get { return _ModifiedAt; }
			set { _ModifiedAt = value; OnPropertyChanged("ModifiedAt"); }
		}

		[DataMember]
		public long ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; OnPropertyChanged("ModifiedBy"); }
		}
	}

	/// <summary>
	/// An attribute with its type.
	/// </summary>
	public class AttributeContainer
	{
		public Attribute Attribute { get; set; }

		public AttributeType AttributeType { get; set; }
	}
}
