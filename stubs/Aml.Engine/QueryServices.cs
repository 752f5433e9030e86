// Stand-in for the Aml.Engine library (not served): the service locator and the query, lookup,
// unique-name and validator services, searching the CAEX XML of a document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.Services.Interfaces;

namespace Aml.Engine.Services.Interfaces
{
    /// <summary>A found reference: the object that holds it and the XML attribute it is in.</summary>
    public partial class QueryReference
    {
        public QueryReference(CAEXBasicObject caexObject, string referenceAttributeName, string reference)
        {
            CaexObject = caexObject;
            ReferenceAttributeName = referenceAttributeName;
            Reference = reference;
        }

        public CAEXBasicObject CaexObject { get; }
        public string ReferenceAttributeName { get; }
        public string Reference { get; }
    }

    /// <summary>Searches of a CAEX document.</summary>
    public interface IQueryService
    {
        CAEXObject FindByID(CAEXDocument document, string id);
        CAEXObject FindByPath(CAEXDocument document, string path);
        IEnumerable<QueryReference> ElementsWithCAEXPathReference(CAEXFileType file, string path);
        IEnumerable<IGrouping<string, QueryReference>> AllElementsWithCAEXPathReference(CAEXBasicObject root, string pathStart);
        IEnumerable<InternalElementType> InternalElementMirrors(InternalElementType master);
        IEnumerable<ExternalInterfaceType> ExternalInterfaceMirrors(ExternalInterfaceType master);
        IEnumerable<AttributeType> AttributeMirrors(AttributeType master);
        IEnumerable<InternalLinkType> InternalLinksToElement(InternalElementType element);
        IEnumerable<InternalLinkType> InternalLinksToInterface(ExternalInterfaceType elementInterface);
    }

    /// <summary>Checks names and IDs: (valid, message).</summary>
    public interface IValidator
    {
        (bool, string) NameValidation(CAEXObject caex, string name);
        (bool, string) IDValidation(CAEXObject caex, string id);
    }
}

namespace Aml.Engine.Services
{
    /// <summary>The registered services.</summary>
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        /// <summary>The registered query service; a plain QueryService when none is registered.</summary>
        public static IQueryService QueryService => GetService<IQueryService>() ?? new QueryService();

        public static T GetService<T>() where T : class => Services.TryGetValue(typeof(T), out var s) ? (T)s : null;

        public static void Register<T>(T service) where T : class => Services[typeof(T)] = service;

        public static void UnRegister<T>() where T : class => Services.Remove(typeof(T));
    }

    /// <summary>Searches a CAEX document by walking its XML.</summary>
    public class QueryService : IQueryService
    {
        /// <summary>The XML attributes that hold CAEX paths.</summary>
        internal static readonly string[] PathAttributes = { "RefBaseClassPath", "RefBaseSystemUnitPath", "RefBaseRoleClassPath", "RefRoleClassPath", "RefAttributeType" };

        public CAEXObject FindByID(CAEXDocument document, string id) => document?.FindByID(id);

        public CAEXObject FindByPath(CAEXDocument document, string path) => document?.FindByPath(path);

        public IEnumerable<QueryReference> ElementsWithCAEXPathReference(CAEXFileType file, string path) =>
            References(file.Node).Where(r => r.Reference == path || r.Reference.EndsWith("@" + path));

        public IEnumerable<IGrouping<string, QueryReference>> AllElementsWithCAEXPathReference(CAEXBasicObject root, string pathStart) =>
            References(root.Node).Where(r => r.Reference.StartsWith(pathStart ?? "")).GroupBy(r => r.Reference);

        public IEnumerable<InternalElementType> InternalElementMirrors(InternalElementType master) => Mirrors<InternalElementType>(master, "RefBaseSystemUnitPath");

        public IEnumerable<ExternalInterfaceType> ExternalInterfaceMirrors(ExternalInterfaceType master) => Mirrors<ExternalInterfaceType>(master, "RefBaseClassPath");

        public IEnumerable<AttributeType> AttributeMirrors(AttributeType master) => Enumerable.Empty<AttributeType>();

        public IEnumerable<InternalLinkType> InternalLinksToElement(InternalElementType element) =>
            Links(element).Where(l => Side(l.RefPartnerSideA) == element.ID || Side(l.RefPartnerSideB) == element.ID);

        public IEnumerable<InternalLinkType> InternalLinksToInterface(ExternalInterfaceType elementInterface) =>
            Links(elementInterface).Where(l => l.AInterface == elementInterface || l.BInterface == elementInterface);

        private static string Side(string reference) => reference?.Split(':')[0];

        private static IEnumerable<InternalLinkType> Links(CAEXWrapper wrapper) =>
            (wrapper.Node.Document?.Root ?? wrapper.Node).Descendants().Where(e => e.Name.LocalName == "InternalLink").Select(CAEXFactory.Wrap).OfType<InternalLinkType>();

        private static IEnumerable<T> Mirrors<T>(CAEXObject master, string attribute) where T : CAEXObject =>
            master.ID == null ? Enumerable.Empty<T>() :
            (master.Node.Document?.Root ?? master.Node).Descendants().Where(e => (string)e.Attribute(attribute) == master.ID).Select(CAEXFactory.Wrap).OfType<T>();

        private static IEnumerable<QueryReference> References(XElement root) =>
            from e in root.DescendantsAndSelf()
            from name in PathAttributes
            let value = (string)e.Attribute(name)
            where !string.IsNullOrEmpty(value)
            let wrapper = CAEXFactory.Wrap(e) as CAEXBasicObject
            where wrapper != null
            select new QueryReference(wrapper, name, value);
    }

    /// <summary>A query service that may also follow class derivations.</summary>
    public partial class LookupService : QueryService
    {
        public static LookupService Register()
        {
            var service = new LookupService();
            ServiceLocator.Register<IQueryService>(service);
            return service;
        }

        /// <summary>Whether references are updated when the referenced objects are renamed.</summary>
        public bool IsAutoUpdateEnabled { get; set; } = true;

        /// <summary>The classes (of the tag, or any) that derive, directly or not, from the class of the path.</summary>
        public IEnumerable<CAEXObject> AllClassReferencesDeep(CAEXDocument document, string path, string tagName = null)
        {
            var found = new List<CAEXObject>();
            var paths = new Queue<string>(new[] { path });
            while (paths.Count > 0)
            {
                var current = paths.Dequeue();
                foreach (var derived in ElementsWithCAEXPathReference(document.CAEXFile, current).Select(r => r.CaexObject).OfType<CAEXObject>()
                             .Where(o => o is IClassWithBaseClassReference && (tagName == null || o.TagName == tagName)))
                {
                    if (found.Contains(derived))
                        continue;
                    found.Add(derived);
                    paths.Enqueue(derived.CAEXPath());
                }
            }
            return found;
        }

        /// <summary>
        /// This stub ignores resolveAlias and searches only the given document. The Aml.Engine
        /// lookup service can resolve an alias path into the external document that the alias
        /// references.
        /// </summary>
        public CAEXObject FindByPath(CAEXDocument document, string path, bool resolveAlias) => document?.FindByPath(path);
    }

    /// <summary>Keeps new names unique among their siblings, unless suspended.</summary>
    public class UniqueNameService
    {
        private int _suspended;

        /// <summary>
        /// This stub only returns a new instance and registers nothing with the ServiceLocator,
        /// unlike Aml.Engine's Register, which makes the service active for the documents.
        /// </summary>
        public static UniqueNameService Register() => new UniqueNameService();

        public bool IsSuspended => _suspended > 0;

        public void Suspend() => _suspended++;

        public void Resume() => _suspended = Math.Max(0, _suspended - 1);

        /// <summary>The name, or the name with the first free number appended when a sibling of the same tag has it.</summary>
        public string UniqueName(XElement parent, string tag, string name)
        {
            if (IsSuspended || parent == null)
                return name;
            var used = new HashSet<string>(parent.Elements().Where(e => e.Name.LocalName == tag).Select(e => (string)e.Attribute("Name")));
            if (!used.Contains(name))
                return name;
            var i = 1;
            while (used.Contains($"{name}_{i}"))
                i++;
            return $"{name}_{i}";
        }
    }

    /// <summary>Checks names (required but for role requirements, unique among siblings) and IDs (required for elements and interfaces, unique in the document).</summary>
    public partial class ValidatorService : IValidator
    {
        public static ValidatorService Register()
        {
            var service = new ValidatorService();
            ServiceLocator.Register<IValidator>(service);
            return service;
        }

        public (bool, string) NameValidation(CAEXObject caex, string name)
        {
            // A role requirement has no name in CAEX 2.15 or 3.0.
            if (string.IsNullOrEmpty(name))
                return caex is RoleRequirementsType ? (true, "") : (false, "A name is required.");
            var twin = caex.Node.Parent?.Elements(caex.Node.Name).Any(e => e != caex.Node && (string)e.Attribute("Name") == name) == true;
            return twin ? (false, $"The name '{name}' is not unique.") : (true, "");
        }

        public (bool, string) IDValidation(CAEXObject caex, string id)
        {
            if (string.IsNullOrEmpty(id))
                return caex is InternalElementType || caex is ExternalInterfaceType ? (false, "An ID is required.") : (true, "");
            var twin = (caex.Node.Document?.Root ?? caex.Node).Descendants().Any(e => e != caex.Node && (string)e.Attribute("ID") == id);
            return twin ? (false, $"The ID '{id}' is not unique.") : (true, "");
        }
    }
}
