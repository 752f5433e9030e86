using System;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The editor's entry in a document's meta data: which program wrote it, and when.
    /// </summary>
    public static class MetaDataInformationViewModel
    {
        internal const string OriginName = "AutomationML Editor";

        /// <summary>
        /// Makes the editor the writer of the file: in CAEX 3.0 its source document information
        /// (the entry of the editor, else a new one), in CAEX 2.15 its WriterHeader.
        /// </summary>
        public static void SetAmlEditorMetaInformation(CAEXFileType file)
        {
            var version = typeof(MetaDataInformationViewModel).Assembly.GetName().Version.ToString();
            var now = DateTime.Now.ToString("s");
            var ns = file.Node.Name.Namespace;
            if (file.SchemaVersion == "2.15")
            {
                var header = file.Node.Elements(ns + "AdditionalInformation").Elements(ns + "WriterHeader").FirstOrDefault();
                if (header == null)
                {
                    header = new XElement(ns + "WriterHeader");
                    file.Node.AddFirst(new XElement(ns + "AdditionalInformation", header));
                }

                header.SetElementValue(ns + "WriterName", OriginName);
                header.SetElementValue(ns + "WriterVersion", version);
                header.SetElementValue(ns + "LastWritingDateTime", now);
                return;
            }

            var info = file.SourceDocumentInformation.FirstOrDefault(s => s.OriginName == OriginName || string.IsNullOrEmpty(s.OriginName))
                       ?? file.SourceDocumentInformation.Append();
            info.OriginName = OriginName;
            info.OriginVersion = version;
            info.LastWritingDateTime = now;
        }
    }
}
