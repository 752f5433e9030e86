// Part of the PLCopen add-on of the engine (Aml.Engine.PLCopen, not served): the PLCopen XML
// (IEC 61131-10 / TC6) elements that the editor's PLCopen reference dialog reads (project, POUs
// with their bodies and variables), global IDs, and the AutomationML interface classes that refer
// to PLCopen XML. Written from the editor's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.PLCopen
{
    /// <summary>A child element of the PLCopen XML, which may be missing.</summary>
    public class PLCopenElement
    {
        public PLCopenElement(XElement node) => Node = node;

        public XElement Node { get; }

        public bool Exists => Node != null;

        internal IEnumerable<XElement> Children(string name) =>
            Node?.Elements(Node.Name.Namespace + name) ?? Enumerable.Empty<XElement>();

        internal XElement Child(string name) => Node?.Element(Node.Name.Namespace + name);
    }

    public partial class PLCopenDocument
    {
        /// <summary>The root element (project); null for a document of another kind.</summary>
        public projectType project => XDocument.Root?.Name.LocalName == "project" ? new projectType(XDocument.Root) : null;
    }

    public class projectType : PLCopenElement
    {
        public projectType(XElement node) : base(node) { }

        public IEnumerable<typesType> types => Children("types").Select(e => new typesType(e));
    }

    public class typesType : PLCopenElement
    {
        public typesType(XElement node) : base(node) { }

        public IEnumerable<pousType> pous => Children("pous").Select(e => new pousType(e));
    }

    public class pousType : PLCopenElement
    {
        public pousType(XElement node) : base(node) { }

        public IEnumerable<pouType> pou => Children("pou").Select(e => new pouType(e));
    }

    /// <summary>A program organisation unit: its interface (variables) and bodies (FBD, SFC, …).</summary>
    public class pouType : PLCopenElement
    {
        public pouType(XElement node) : base(node) { }

        public string name => (string)Node.Attribute("name");

        public IEnumerable<bodyType> body => Children("body").Select(e => new bodyType(e));

        public interfaceType interFace => new interfaceType(Child("interface"));
    }

    public class bodyType : PLCopenElement
    {
        public bodyType(XElement node) : base(node) { }

        public PLCopenElement FBD => new PLCopenElement(Child("FBD"));

        public PLCopenElement SFC => new PLCopenElement(Child("SFC"));
    }

    /// <summary>The interface of a POU: its variable lists (inputVars, outputVars, …).</summary>
    public class interfaceType : PLCopenElement
    {
        public interfaceType(XElement node) : base(node) { }

        /// <summary>The variables of every list, in document order.</summary>
        public IEnumerable<PLCopenElement> Vars() =>
            (Node?.Elements().Where(e => e.Name.LocalName.EndsWith("Vars")) ?? Enumerable.Empty<XElement>())
            .SelectMany(l => l.Elements(l.Name.Namespace + "variable")).Select(e => new PLCopenElement(e));
    }
}

namespace Aml.Engine.PLCopen.Extensions
{
    /// <summary>Lookups in PLCopen XML and the AutomationML interface classes that refer to it.</summary>
    public static class PLCopenExtensions
    {
        private const string PLCopenInterface = "AutomationMLInterfaceClassLib/AutomationMLBaseInterface/ExternalDataConnector/PLCopenXMLInterface";

        /// <summary>The kind of a variable list: "input" for inputVars, "output" for outputVars, ….</summary>
        public static string VarClassName(this XElement varList)
        {
            var name = varList?.Name.LocalName ?? "";
            return name.EndsWith("Vars") ? name.Substring(0, name.Length - 4) : name;
        }

        /// <summary>The global ID of a PLCopen element, made and stored on first use.</summary>
        public static string GlobalID(this XElement element)
        {
            var id = (string)element.Attribute("globalId");
            if (string.IsNullOrEmpty(id))
                element.SetAttributeValue("globalId", id = Guid.NewGuid().ToString());
            return id;
        }

        public static XElement FindPOUWithId(this XElement root, string globalId) =>
            root?.Descendants(root.Name.Namespace + "pou").FirstOrDefault(e => (string)e.Attribute("globalId") == globalId);

        public static XElement FindVariableWithId(this XElement root, string globalId) =>
            root?.Descendants(root.Name.Namespace + "variable").FirstOrDefault(e => (string)e.Attribute("globalId") == globalId);

        /// <summary>The POU that holds an element.</summary>
        public static pouType Pou(this XElement element)
        {
            var pou = element?.AncestorsAndSelf().FirstOrDefault(e => e.Name.LocalName == "pou");
            return pou == null ? null : new pouType(pou);
        }

        /// <summary>The interface names a PLCopen XML document (its class is PLCopenXMLInterface or derives from it).</summary>
        public static bool IsPLCopenXMLInterface(this InterfaceClassType element) => ClassPaths(element).Any(p => p.StartsWith(PLCopenInterface));

        public static bool IsLogicInterface(this InterfaceClassType element) => DerivesFrom(element, "LogicInterface");

        public static bool IsVariableInterface(this InterfaceClassType element) => DerivesFrom(element, "VariableInterface");

        public static bool IsInterlockingLogicInterface(this InterfaceClassType element) => DerivesFrom(element, "InterlockingLogicInterface");

        public static bool IsInterlockingVariableInterface(this InterfaceClassType element) => DerivesFrom(element, "InterlockingVariableInterface");

        private static bool DerivesFrom(InterfaceClassType element, string className) =>
            ClassPaths(element).Any(p => p.EndsWith("/" + className));

        /// <summary>The class paths of the interface and of its base classes, nearest first.</summary>
        private static IEnumerable<string> ClassPaths(InterfaceClassType element)
        {
            var seen = new HashSet<CAEXObject>();
            for (var c = element; c != null && seen.Add(c); c = c.BaseClass as InterfaceClassType)
            {
                if (c is InterfaceFamilyType)
                    yield return c.CAEXPath();
                if (c.RefBaseClassPath != null)
                    yield return c.RefBaseClassPath;
            }
        }
    }
}
