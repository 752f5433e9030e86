/*
 * Keeps four email-handling settings in an XML file in the user's isolated storage for this
 * assembly, and holds the last loaded or saved copy in a static field. Readers go through
 * DocumentOutlookConfig, which loads from the file only while nothing is cached.
 * UpdateDocumentAddInConfig overwrites the file and replaces the cache, so later reads see the new
 * values without touching storage.
 */
namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    internal static class ConfigurationCache
    {
        // configuration xml file
        private static string configXml = "DocumentOutlookConfiguration.xml";

        /// <summary>
        /// Stays null after a load that finds no file, so each later read checks storage again
        /// until the file exists or a save fills it.
        /// </summary>
        private static ConfigurationData _documentOutlookConfig;
        public static ConfigurationData DocumentOutlookConfig
        {
            get
            {
                if (_documentOutlookConfig != null)
                {
                    return _documentOutlookConfig;
                }

                return GetDocumentAddInConfig();
            }
        }
        
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public static ConfigurationData GetDocumentAddInConfig()
        {
            // Every flag starts false, which is what callers get when the file is missing or an
            // element is absent.
            ConfigurationData docConfigData = new ConfigurationData();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                // When no file matches, the defaults are returned without being cached.
                if (!store.GetFileNames(configXml).Any())
                {
                    return docConfigData;
                }

                IsolatedStorageFileStream isoStream = null;
                try
                {
                    isoStream = new IsolatedStorageFileStream(configXml, FileMode.Open, store);
                    using (StreamReader isoReader = new StreamReader(isoStream))
                    {
                        // The reader now owns the stream and disposes it. Clearing the local means
                        // the finally block disposes the stream only when the StreamReader
                        // constructor throws.
                        isoStream = null;
                        // Each flag is true only if its element under the root exists, is
                        // non-empty and parses as true. Convert.ToBoolean accepts "True" or
                        // "false" in any case, while other text such as "1" throws a
                        // FormatException that leaves the method with nothing cached.
                        var xDoc = XDocument.Load(isoReader);

                        // Configuration on deleting received email 
                        docConfigData.DeleteReceivedMessage = !string.IsNullOrEmpty(xDoc.Root.Element("DeleteReceivedMessage") == null ? "" : xDoc.Root.Element("DeleteReceivedMessage").Value) && Convert.ToBoolean(xDoc.Root.Element("DeleteReceivedMessage").Value, CultureInfo.InvariantCulture);

                        // Configuration on prompting save view document when send email
                        docConfigData.PromptSaveToDocument = !string.IsNullOrEmpty(xDoc.Root.Element("PromptSaveToDocument") == null ? "" : xDoc.Root.Element("PromptSaveToDocument").Value) && Convert.ToBoolean(xDoc.Root.Element("PromptSaveToDocument").Value, CultureInfo.InvariantCulture);

                        // Configuration on deleting sent email 
                        docConfigData.DeleteSentMessage = !string.IsNullOrEmpty(xDoc.Root.Element("DeleteSentMessage") == null ? "" : xDoc.Root.Element("DeleteSentMessage").Value) && Convert.ToBoolean(xDoc.Root.Element("DeleteSentMessage").Value, CultureInfo.InvariantCulture);

                        // Configuration on prompting save email when drag n drop eamil to document central
                        docConfigData.RemindDragAndDrop = !string.IsNullOrEmpty(xDoc.Root.Element("RemindDragAndDrop") == null ? "" : xDoc.Root.Element("RemindDragAndDrop").Value) && Convert.ToBoolean(xDoc.Root.Element("RemindDragAndDrop").Value, CultureInfo.InvariantCulture);
                    }
                }
                finally
                {
                    if (isoStream != null)
                    {
                        isoStream.Dispose();
                    }
                }
            }

            // Caching happens only after every flag has parsed, so a failed read never leaves a
            // half-filled object in the cache.
            _documentOutlookConfig = docConfigData;

            return docConfigData;
        }

        public static void UpdateDocumentAddInConfig(ConfigurationData configData)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(configXml, FileMode.Create, store))
                {
                    // FileMode.Create replaces any existing file. Bools are written as "true" or
                    // "false", which the loader parses back; for example, DeleteSentMessage set to
                    // true becomes <DeleteSentMessage>true</DeleteSentMessage>.
                    byte[] configInfoByte = Encoding.Default.GetBytes(new XElement("AddinDocumentConfig",
                                                                               new XElement("DeleteReceivedMessage", configData.DeleteReceivedMessage),
                                                                               new XElement("PromptSaveToDocument", configData.PromptSaveToDocument),
                                                                               new XElement("DeleteSentMessage", configData.DeleteSentMessage),
                                                                               new XElement("RemindDragAndDrop", configData.RemindDragAndDrop)).ToString());
                    isoStream.Write(configInfoByte, 0, configInfoByte.Length);

                    // The cache changes only after the write returns, so a failed write leaves the
                    // previous values in place.
                    _documentOutlookConfig = configData;
                }
            }
        }
    }
}
