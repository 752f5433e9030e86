/*
 * Serializable pair of Outlook entry and store IDs used to find a message again.
 */
using System.Runtime.Serialization;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor
{
	[DataContract]
	class MsgProperties
	{
		[DataMember]
		public string EmailEntryID { get; set; }
		[DataMember]
		public string EmailStoreID { get; set; }
	}
}
