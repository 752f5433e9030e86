// Stand-in for the Aml.Engine library (not served): the services the editor registers: object
// statistics of a CAEX file, undo/redo of document changes, and the schema managers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.Services
{
    /// <summary>Counts the objects of a CAEX file.</summary>
    public class CAEXFileStatisticService
    {
        private static CAEXFileStatisticService _instance;

        public static CAEXFileStatisticService Register() => _instance ?? (_instance = new CAEXFileStatisticService());

        public static void UnRegister() => _instance = null;

        public int NumberOfInternalElements(CAEXFileType file) => Count(file, "InternalElement", null);

        public int NumberOfRoleClasses(CAEXFileType file, Func<CAEXObject, bool> filter) => Count(file, "RoleClass", filter);

        public int NumberOfSystemUnitClasses(CAEXFileType file, Func<CAEXObject, bool> filter) => Count(file, "SystemUnitClass", filter);

        public int NumberOfInterfaceClasses(CAEXFileType file, Func<CAEXObject, bool> filter) => Count(file, "InterfaceClass", filter);

        public int NumberOfAttributeTypes(CAEXFileType file, Func<CAEXObject, bool> filter) => Count(file, "AttributeType", filter);

        /// <summary>The elements of the tag in the file that the filter (if any) accepts.</summary>
        private static int Count(CAEXFileType file, string tag, Func<CAEXObject, bool> filter) =>
            file.Node.Descendants(file.Node.Name.Namespace + tag).Select(CAEXFactory.Wrap).OfType<CAEXObject>().Count(o => filter == null || filter(o));
    }

    /// <summary>Undo and redo of document changes, as snapshots of the document's XML taken at each transaction.</summary>
    public class UndoRedoService
    {
        private readonly Stack<(CAEXDocument, XElement)> _undo = new Stack<(CAEXDocument, XElement)>();
        private readonly Stack<(CAEXDocument, XElement)> _redo = new Stack<(CAEXDocument, XElement)>();

        public static UndoRedoService Register() => new UndoRedoService();

        /// <summary>Records the state of the document before a change.</summary>
        public void BeginTransaction(CAEXDocument document, string name)
        {
            _undo.Push((document, new XElement(document.XDocument.Root)));
            _redo.Clear();
        }

        public bool CanUndo(CAEXDocument document) => _undo.Any(u => u.Item1 == document);

        public bool CanRedo(CAEXDocument document) => _redo.Any(u => u.Item1 == document);

        public void Undo(CAEXDocument document) => Swap(document, _undo, _redo);

        public void Redo(CAEXDocument document) => Swap(document, _redo, _undo);

        private static void Swap(CAEXDocument document, Stack<(CAEXDocument, XElement)> from, Stack<(CAEXDocument, XElement)> to)
        {
            if (from.Count == 0 || from.Peek().Item1 != document)
                return;
            var state = from.Pop().Item2;
            to.Push((document, new XElement(document.XDocument.Root)));
            // The root element stays, so the views over it keep following the document.
            document.XDocument.Root.ReplaceAll(state.Attributes(), state.Nodes());
        }
    }
}

namespace Aml.Engine.Schema
{
    /// <summary>The CAEX 2.15 schema.</summary>
    public static class AMLSchemaManager2_15
    {
        public static bool IsRestrictedAccess { get; set; }

        /// <summary>Writes CAEX_ClassModel_V2.15.xsd to the folder.</summary>
        public static void ExtractSchemaToFile(string folder) => SchemaFile.Write(folder, "CAEX_ClassModel_V2.15.xsd", null);
    }

    /// <summary>The CAEX 3.0 schema.</summary>
    public static class AMLSchemaManager3_0
    {
        public static bool IsRestrictedAccess { get; set; }

        /// <summary>Writes CAEX_ClassModel_V.3.0.xsd to the folder.</summary>
        public static void ExtractSchemaToFile(string folder) => SchemaFile.Write(folder, "CAEX_ClassModel_V.3.0.xsd", "http://www.dke.de/CAEX");
    }

    /// <summary>
    /// The schemas of the standard are not part of this stand-in: the file written declares the
    /// CAEXFile root in the schema's namespace and leaves its content open.
    /// </summary>
    internal static class SchemaFile
    {
        internal static void Write(string folder, string name, string targetNamespace)
        {
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            var schema = new XElement(xs + "schema", new XAttribute(XNamespace.Xmlns + "xs", xs.NamespaceName), new XAttribute("elementFormDefault", "qualified"),
                new XElement(xs + "element", new XAttribute("name", "CAEXFile"),
                    new XElement(xs + "complexType",
                        new XElement(xs + "sequence", new XElement(xs + "any", new XAttribute("minOccurs", "0"), new XAttribute("maxOccurs", "unbounded"), new XAttribute("processContents", "lax"))),
                        new XElement(xs + "anyAttribute", new XAttribute("processContents", "lax")))));
            if (targetNamespace != null)
                schema.SetAttributeValue("targetNamespace", targetNamespace);
            new XDocument(schema).Save(Path.Combine(folder, name));
        }
    }
}
