// Part of the PLCopen add-on of the engine (Aml.Engine.PLCopen, not served): a PLCopen XML
// document loaded from a file or stream.
using System.IO;
using System.Xml.Linq;
using Aml.Engine.XML;

namespace Aml.Engine.PLCopen
{
    /// <summary>A PLCopen XML document.</summary>
    public partial class PLCopenDocument : IDocument
    {
        private PLCopenDocument(XDocument document)
        {
            XDocument = document;
        }

        public XDocument XDocument { get; }

        public static PLCopenDocument LoadFromFile(string path) => new PLCopenDocument(XDocument.Load(path));

        public static PLCopenDocument LoadFromStream(Stream stream) => new PLCopenDocument(XDocument.Load(stream));
    }
}
