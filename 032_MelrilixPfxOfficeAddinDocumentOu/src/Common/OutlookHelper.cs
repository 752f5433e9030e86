namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Common
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using Melrilix.Pfx.OfficeAddin.Types;
    using Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// OutlookHelper class
    /// </summary>
    internal static class OutlookHelper
    {
        /// <summary>
        /// The following line formatted the email style uied in email Resources
        /// </summary>
        public static string ContentStyle = "border-bottom:1px solid #444444;border-top:1px solid #444444; background-color:#ecece6;font: 9pt normal 'Segoe UI', 'Verdana',  'Microsoft Sans Serif',  sans-serif; font-weight: normal; font-style: normal;";

        /// <summary>
        /// The property name of has attachment flag in the email.
        /// </summary>
        public static string HasDocumentAttachmentsProperty = "HasAttachments";

        /// <summary>
        /// The property name of document metadata existance flag in the email.
        /// </summary>
        public static string DocumentMetadataProperty = "DocumentMetadata";

        /// <summary>
        /// The property name of encrypted files flag in the email.
        /// </summary>
        public static string EncryptedFilesProperty = "EncryptedFiles";

        /// <summary>
        /// The property name of save to document flag in the email.
        /// </summary>
        public static string SaveToDocumentProperty = "SaveToDocument";

        /// <summary>
        /// The property name of who calls the function.
        /// </summary>
        public static string SourceOperationProperty = "SourceOperation";

        /// <summary>
        /// The name of drag drop object format
        /// </summary>
        public static string OutlookDataObjectFormat = "Object Descriptor"; 

        /// <summary>
        /// Find email item.
        /// </summary>
        /// <param name="EntryID">The EntryID</param>
        /// <param name="ParentStoreID">The folder's EntryID.</param>
        /// <returns>The found MailItem object.</returns>
        public static MailItem FindOutlookMessageByID(string EntryID, string ParentStoreID)
        {
            // The namespace wrapper releases its COM reference on leaving the block, but the
            // returned mail item is not released here.
            using (ComItem<NameSpace> nameSpace = new ComItem<NameSpace>(DocumentOutlookPfxOfficeModule.Instance.Application.GetNamespace("MAPI")))
            {
                if (nameSpace.Value == null)
                {
                    return null;
                }

                // The entry ID and the store ID are both passed, and the cast throws when the item
                // is not a mail item.
                return (MailItem)nameSpace.Value.GetItemFromID(EntryID, ParentStoreID);
            }
        }

        /// <summary>
        /// Serialize the attachment metadata into string.
        /// </summary>
        /// <typeparam name="T">The type of the attachment list.</typeparam>
        /// <param name="metadata">The metadata object.</param>
        /// <returns>The XML string</returns>
        public static string Serialize<T>(T metadata)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(memoryStream, metadata);
                // The stream is rewound before reading, otherwise ReadToEnd would start at the end
                // and give an empty string.
                memoryStream.Position = 0;
                // The XML is written as UTF-8, which the reader picks up by its default encoding.
                StreamReader reader = new StreamReader(memoryStream);
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// DeSerialize method.
        /// </summary>
        /// <typeparam name="T">The type of the attachment list.</typeparam>
        /// <param name="value">The input string.</param>
        /// <returns>The attachment metadata list.</returns>
        public static T DeSerialize<T>(string value)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The writer is flushed before rewinding so all text reaches the stream; it is not
                // disposed, because disposing it would also close the stream.
                StreamWriter writer = new StreamWriter(memoryStream);
                writer.Write(value);
                writer.Flush();
                memoryStream.Position = 0;
                var serializer = new DataContractSerializer(typeof(T));
                // Input that is not valid XML for T makes ReadObject throw; nothing is caught
                // here.
                return (T)serializer.ReadObject(memoryStream);
            }
        }
    }
}
