// Stand-in for the Aml.Engine library (not served): the CAEX document: new, load and save of the CAEX
// XML (2.15 without a namespace, 3.0 in the CAEX namespace), and lookups by path and ID.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Aml.Engine.CAEX
{
    /// <summary>A CAEX document.</summary>
    public partial class CAEXDocument
    {
        /// <summary>The CAEX versions.</summary>
        public enum CAEXSchema
        {
            CAEX2_15,
            CAEX3_0
        }

        /// <summary>The namespace of CAEX 3.0 elements.</summary>
        public static readonly XNamespace CAEX3Namespace = "http://www.dke.de/CAEX";

        private CAEXDocument(XDocument xml)
        {
            XDocument = xml;
            xml.AddAnnotation(this);
            Schema = xml.Root.Name.Namespace == CAEX3Namespace ? CAEXSchema.CAEX3_0 : CAEXSchema.CAEX2_15;
        }

        /// <summary>The XML of the document.</summary>
        public XDocument XDocument { get; }

        /// <summary>The file the document was read from (a container for its parts) or last written to.</summary>
        public string FilePath { get; set; }

        /// <summary>The CAEX version of the document.</summary>
        public CAEXSchema Schema { get; }

        /// <summary>The root CAEXFile element.</summary>
        public CAEXFileType CAEXFile => (CAEXFileType)CAEXFactory.Wrap(XDocument.Root);

        /// <summary>A new empty document of the given CAEX version.</summary>
        public static CAEXDocument New_CAEXDocument(CAEXSchema schema = CAEXSchema.CAEX3_0)
        {
            var root = schema == CAEXSchema.CAEX3_0
                ? new XElement(CAEX3Namespace + "CAEXFile", new XAttribute("SchemaVersion", "3.0"), new XAttribute("FileName", ""),
                    new XElement(CAEX3Namespace + "SourceDocumentInformation", new XAttribute("OriginName", ""), new XAttribute("OriginID", ""), new XAttribute("OriginVersion", "1.0"), new XAttribute("LastWritingDateTime", DateTime.Now.ToString("s"))))
                : new XElement("CAEXFile", new XAttribute("SchemaVersion", "2.15"), new XAttribute("FileName", ""));
            return new CAEXDocument(new XDocument(root));
        }

        /// <summary>Reads a CAEX file.</summary>
        public static CAEXDocument LoadFromFile(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                var document = LoadFromStream(stream);
                document.FilePath = path;
                return document;
            }
        }

        /// <summary>Reads a CAEX document from a stream; the root must be a CAEXFile.</summary>
        public static CAEXDocument LoadFromStream(Stream stream)
        {
            var xml = XDocument.Load(stream, LoadOptions.SetLineInfo);
            if (xml.Root?.Name.LocalName != "CAEXFile")
                throw new InvalidDataException("The document is no CAEX file.");
            return new CAEXDocument(xml);
        }

        /// <summary>Writes the document to a file.</summary>
        public void SaveToFile(string path, bool prettyPrint)
        {
            CAEXFile.FileName = Path.GetFileName(path);
            XDocument.Save(path, prettyPrint ? SaveOptions.None : SaveOptions.DisableFormatting);
            FilePath = path;
        }

        /// <summary>Writes the document to a new stream, positioned at its start.</summary>
        public Stream SaveToStream(bool prettyPrint)
        {
            var stream = new MemoryStream();
            XDocument.Save(stream, prettyPrint ? SaveOptions.None : SaveOptions.DisableFormatting);
            stream.Position = 0;
            return stream;
        }

        /// <summary>The object with the given ID.</summary>
        public CAEXObject FindByID(string id) =>
            id == null ? null : CAEXFactory.Wrap(XDocument.Root.Descendants().FirstOrDefault(e => (string)e.Attribute("ID") == id)) as CAEXObject;

        /// <summary>
        /// The library object with the given path ("Lib/Class/Child"); an alias before '@' is left out,
        /// since external documents are not loaded.
        /// </summary>
        public CAEXObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            var at = path.IndexOf('@');
            if (at >= 0)
                path = path.Substring(at + 1);
            var names = path.Split('/');
            var current = XDocument.Root;
            foreach (var name in names)
            {
                current = current.Elements().FirstOrDefault(e => (string)e.Attribute("Name") == name);
                if (current == null)
                    return null;
            }
            return CAEXFactory.Wrap(current) as CAEXObject;
        }
    }
}

namespace Aml.Engine.CAEX.Extensions
{
    /// <summary>Extensions of the CAEX wrappers.</summary>
    public static class CAEXExtensions
    {
        /// <summary>The CAEX version of the element's document (CAEX 3.0 elements carry the namespace).</summary>
        public static CAEXDocument.CAEXSchema CAEXSchema(this ICAEXWrapper wrapper) =>
            wrapper.Node.Name.Namespace == CAEXDocument.CAEX3Namespace ? CAEXDocument.CAEXSchema.CAEX3_0 : CAEXDocument.CAEXSchema.CAEX2_15;
    }
}
