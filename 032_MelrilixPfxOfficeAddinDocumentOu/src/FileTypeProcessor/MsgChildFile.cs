/*
 * Describes one Outlook attachment as a child file. Position and Index are copied from the
 * attachment, and Index is later used to find it again in the message.
 */
using System;
using System.Runtime.Serialization;
using MELRILIX.Pfx.Document.Services.FileService;
using MELRILIX.Document.UI.DocumentCentral.Interface;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor
{
	[DataContract]
	class MsgChildFile : ChildFile
	{
		public const FileTypeProcessorFormat FileFormat = FileTypeProcessorFormat.MSG;
		public override string GetLayoutKey()
		{
			return "OutlookMessage";
		}
		public int Position { get; set; }
		public int Index { get; set; }
	}
}
