/*
 * Links a stored file to an entity of a given type, with a document type and virtual folder, as a
 * plain notifying data-contract object. Unlike the EntityBase classes, it has no Clone, no
 * ID-based equality and none of the shared audit columns. EntityBase keeps these objects in its
 * Documents collection, and its copy constructor puts the same Document instances into the clone's
 * new collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Links a stored file (FileReferenceID) to an entity, with its document type and virtual
	/// folder.
	/// </summary>
	[DataContract()]
	public class Document : NotifyBase
	{
		/// <summary>
		/// -1 marks a document not yet stored; the two string fields start empty rather than null.
		/// </summary>
		private long _DocumentID = -1;
		private long _EntityID;
		private EntityTypes _EntityType;
		private string _DocumentType = "";
		private long _FileReferenceID;
		private string _VirtualFolder = "";

		[DataMember]
		public long DocumentID
		{
			get { return _DocumentID; }
			set { _DocumentID = value; OnPropertyChanged("DocumentID"); }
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
		public string DocumentType
		{
			get { return _DocumentType; }
			set { _DocumentType = value; OnPropertyChanged("DocumentType"); }
		}

		[DataMember]
		public long FileReferenceID
		{
			get { return _FileReferenceID; }
			set { _FileReferenceID = value; OnPropertyChanged("FileReferenceID"); }
		}

		[DataMember]
		public string VirtualFolder
		{
			get { return _VirtualFolder; }
			set { _VirtualFolder = value; OnPropertyChanged("VirtualFolder"); }
		}

		private FileReference _FileReference;

		/// <summary>
		/// The stored file, when the reader loaded it with the document.
		/// </summary>
		[DataMember]
		public FileReference FileReference
		{
			get { return _FileReference; }
			set { _FileReference = value; OnPropertyChanged("FileReference"); }
		}

		public static string TableName = "Document";

		/// <summary>
		/// Only these six columns are listed; the FileReference object is not among them.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"DocumentID",
			"EntityID",
			"EntityType",
			"DocumentType",
			"FileReferenceID",
			"VirtualFolder"
		});

		public static string PrimaryKey = "DocumentID";
	}
}
