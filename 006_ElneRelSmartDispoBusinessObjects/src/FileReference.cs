/*
 * Holds one row of the FileReference table: a named file with its path, name parts, size, creation
 * and write times, hash and a confidentiality level. Each field is exposed as a property that
 * raises a change notification and is serialized by data contract. The EntityBase overrides give
 * the base class this row's ID, entity type, name, table name, column list and primary key, so
 * code there can read and write the row without knowing its fields. Equality and hashing both go
 * by FileReferenceID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table FileReference; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class FileReference : EntityBase
	{
		/// <summary>
		/// -1 marks a record not yet stored, and the strings start empty rather than null.
		/// </summary>
		public FileReference()
		{
			_FileReferenceID = -1;
			_Name = _FullFilePath = _FileName = _FileExtension = _FileHash = "";
		}

		/// <summary>
		/// After base(o) copies the shared part, this copies each field of this class. All of them
		/// are value types or strings, so changing the copy leaves o unchanged.
		/// </summary>
		public FileReference(FileReference o)
			: base(o)
		{
			_FileReferenceID = o._FileReferenceID;
			_Name = o._Name;
			_ConfidentialityLevel = o._ConfidentialityLevel;
			_FullFilePath = o._FullFilePath;
			_FileName = o._FileName;
			_FileExtension = o._FileExtension;
			_FileLength = o._FileLength;
			_FileCreationTime = o._FileCreationTime;
			_FileLastWriteTime = o._FileLastWriteTime;
			_FileHash = o._FileHash;
		}

		private long _FileReferenceID;
		private string _Name;
		private int _ConfidentialityLevel;
		private string _FullFilePath;
		private string _FileName;
		private string _FileExtension;
		private long _FileLength;
		private DateTime _FileCreationTime;
		private DateTime _FileLastWriteTime;
		private string _FileHash;

		/// <summary>
		/// Clone goes through the copy constructor, so a field added to this class must also be
		/// copied there or clones will lose it.
		/// </summary>
		public override EntityBase Clone()
		{
			return new FileReference(this);
		}

		protected override long GetEntityID()
		{
			return _FileReferenceID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etFileReference;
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
			// Returns a new empty list on every call, because this entity declares no value-path
			// fields.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			// Hashes the ID only, which matches Equals for stored records.
			return _FileReferenceID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			FileReference other = obj as FileReference;
			if (other == null)
				return false;
			// An ID of zero or below, such as the -1 of a new record, means the record is not
			// stored yet, and such records compare with ==. Stored records compare by ID alone, so
			// two instances loaded for ID 7 are equal even if their other fields differ.
			if (_FileReferenceID <= 0)
				return this == other;
			return _FileReferenceID == other._FileReferenceID;
		}

		[DataMember]
		public long FileReferenceID
		{
			get { return _FileReferenceID; }
			set { _FileReferenceID = value; OnPropertyChanged("FileReferenceID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public int ConfidentialityLevel
		{
			get { return _ConfidentialityLevel; }
			set { _ConfidentialityLevel = value; OnPropertyChanged("ConfidentialityLevel"); }
		}

		[DataMember]
		public string FullFilePath
		{
			get { return _FullFilePath; }
			set { _FullFilePath = value; OnPropertyChanged("FullFilePath"); }
		}

		[DataMember]
		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; OnPropertyChanged("FileName"); }
		}

		[DataMember]
		public string FileExtension
		{
			get { return _FileExtension; }
			set { _FileExtension = value; OnPropertyChanged("FileExtension"); }
		}

		[DataMember]
		public long FileLength
		{
			get { return _FileLength; }
			set { _FileLength = value; OnPropertyChanged("FileLength"); }
		}

		[DataMember]
		public DateTime FileCreationTime
		{
			get { return _FileCreationTime; }
			set { _FileCreationTime = value; OnPropertyChanged("FileCreationTime"); }
		}

		[DataMember]
		public DateTime FileLastWriteTime
		{
			get { return _FileLastWriteTime; }
			set { _FileLastWriteTime = value; OnPropertyChanged("FileLastWriteTime"); }
		}

		[DataMember]
		public string FileHash
		{
			get { return _FileHash; }
			set { _FileHash = value; OnPropertyChanged("FileHash"); }
		}

		public static string TableName = "FileReference";

		/// <summary>
		/// Rows are read in this order, so it must match the read order. ImportKey through
		/// ModifiedBy have no field in this class.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"FileReferenceID",
			"Name",
			"ConfidentialityLevel",
			"FullFilePath",
			"FileName",
			"FileExtension",
			"FileLength",
			"FileCreationTime",
			"FileLastWriteTime",
			"FileHash",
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

		public static string PrimaryKey = "FileReferenceID";
	}
}
