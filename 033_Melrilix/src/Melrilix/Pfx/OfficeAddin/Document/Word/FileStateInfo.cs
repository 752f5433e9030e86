/*
 * Holds the per-document state that the Word ribbon keeps in _stateInfo, which SaveToDocument
 * reads and updates to choose between first-time capture and re-save.
 */
using MELRILIX.Pfx.Document.Services.FileService;
using System;

namespace Melrilix.Pfx.OfficeAddin.Document.Word
{
	public class FileStateInfo
	{
		public Guid FileGuid {get;set;}
		public bool FromDocument {get;set;}
		public Metadata Metadata { get; set; }
		public bool MarkedForUpload {get;set;}
		public string SavedFilePath { get; set; }
		public string SavedFileName { get; set; }
	}
}
