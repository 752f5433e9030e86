/*
 * Holds one row of the ServiceType table as an EntityBase: a Name and Description, a ServiceKinds
 * value, an optional SuccessorID, CreatePDF and LockAsset flags, and a DocumentVirtualPath string.
 * The protected Get* overrides supply the base class with the ID, entity type, Name, table name,
 * columns, an empty value-path list and primary key. Clone runs the copy constructor, which copies
 * the base part and then the eight fields of this class. Equality and hashing go by ServiceTypeID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ServiceType; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ServiceType : EntityBase
	{
		public ServiceType()
		{
			_ServiceTypeID = -1;
			// The three strings start empty rather than null. SuccessorID starts null, and both
			// flags start false.
			_Name = _Description = _DocumentVirtualPath = "";
		}

		public ServiceType(ServiceType o)
			: base(o)
		{
			_ServiceTypeID = o._ServiceTypeID;
			_Name = o._Name;
			_Description = o._Description;
			_ServiceKind = o._ServiceKind;
			_SuccessorID = o._SuccessorID;
			_CreatePDF = o._CreatePDF;
			_DocumentVirtualPath = o._DocumentVirtualPath;
			// All the copied fields are value types or strings, so no mutable object is shared
			// with the source.
			_LockAsset = o._LockAsset;
		}

		private long _ServiceTypeID;
		private string _Name;
		private string _Description;
		private ServiceKinds _ServiceKind;
		private long? _SuccessorID;
		private bool _CreatePDF;
		private string _DocumentVirtualPath;
		private bool _LockAsset;

		public override EntityBase Clone()
		{
			return new ServiceType(this);
		}

		protected override long GetEntityID()
		{
			return _ServiceTypeID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etServiceType;
		}

		protected override string GetName()
		{
			// The entity name is Name, which is "" for a type built with the default constructor.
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
			// A new empty list is built on every call, so no single list is shared between records
			// or calls.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _ServiceTypeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ServiceType other = obj as ServiceType;
			if (other == null)
				return false;
			// At or below 0, == decides. Above 0 the IDs decide, so a clone of ServiceType 4
			// equals its source.
			if (_ServiceTypeID <= 0)
				return this == other;
			return _ServiceTypeID == other._ServiceTypeID;
		}

		[DataMember]
		public long ServiceTypeID
		{
			get { return _ServiceTypeID; }
			set { _ServiceTypeID = value; OnPropertyChanged("ServiceTypeID"); }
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
		public ServiceKinds ServiceKind
		{
			get { return _ServiceKind; }
			set { _ServiceKind = value; OnPropertyChanged("ServiceKind"); }
		}

		[DataMember]
		public long? SuccessorID
		{
			get { return _SuccessorID; }
			set { _SuccessorID = value; OnPropertyChanged("SuccessorID"); }
		}

		[DataMember]
		public bool CreatePDF
		{
			get { return _CreatePDF; }
			set { _CreatePDF = value; OnPropertyChanged("CreatePDF"); }
		}

		[DataMember]
		public string DocumentVirtualPath
		{
			get { return _DocumentVirtualPath; }
			set { _DocumentVirtualPath = value; OnPropertyChanged("DocumentVirtualPath"); }
		}

		[DataMember]
		public bool LockAsset
		{
			get { return _LockAsset; }
			set { _LockAsset = value; OnPropertyChanged("LockAsset"); }
		}

		public static string TableName = "ServiceType";

		/// <summary>
		/// The columns are read in this order, so inserting, removing or moving a name shifts every
		/// later column. Change it only together with the table.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"ServiceTypeID",
			"Name",
			"Description",
			"ServiceKind",
			"FormTemplateID",
			"SuccessorID",
			"CreatePDF",
			"DocumentVirtualPath",
			"LockAsset",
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

		public static string PrimaryKey = "ServiceTypeID";
	}
}
