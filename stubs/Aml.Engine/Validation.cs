// Stand-in for the Aml.Engine library (not served): the findings of a document validation and
// their grouping by kind, as the editor's consistency check shows them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.Services
{
    /// <summary>The repairs a finding offers.</summary>
    [Flags]
    public enum ValidationRepairOptions
    {
        None = 0,
        /// <summary>A new unique ID is given.</summary>
        NewID = 1,
        /// <summary>The unresolved reference is removed.</summary>
        RemoveReference = 2,
    }

    /// <summary>The kind of a finding; ValidationResults groups the findings by it.</summary>
    public enum ValidationKind
    {
        MetaData,
        ID,
        ClassPath,
        IDReference,
        Name,
        PathReference,
        AliasReference,
        ExternalReference,
        NameReference,
    }

    /// <summary>One finding of a validation: the element, the kind, a message and its repairs.</summary>
    public class ValidationElement
    {
        public ValidationElement(XElement element, ValidationKind kind, string message, ValidationRepairOptions repairOptions)
        {
            Element = element;
            Kind = kind;
            Message = message;
            AvailableRepairOptions = repairOptions;
        }

        public XElement Element { get; }
        public ValidationKind Kind { get; }
        public string Message { get; }
        public ValidationRepairOptions AvailableRepairOptions { get; }

        /// <summary>The CAEX object of the element.</summary>
        public CAEXWrapper CAEXObject => CAEXFactory.Wrap(Element);

        public override string ToString() => Message;
    }

    /// <summary>The findings of one kind, taken from the full list.</summary>
    public static class ValidationResults
    {
        public static IEnumerable<ValidationElement> MetaDataValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.MetaData);
        public static IEnumerable<ValidationElement> IDValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.ID);
        public static IEnumerable<ValidationElement> ClassPathValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.ClassPath);
        public static IEnumerable<ValidationElement> IDReferenceValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.IDReference);
        public static IEnumerable<ValidationElement> NameValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.Name);
        public static IEnumerable<ValidationElement> PathReferenceValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.PathReference);
        public static IEnumerable<ValidationElement> AliasReferenceValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.AliasReference);
        public static IEnumerable<ValidationElement> ExternalReferenceValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.ExternalReference);
        public static IEnumerable<ValidationElement> NameReferenceValidationResults(IEnumerable<ValidationElement> all) => Of(all, ValidationKind.NameReference);

        private static IEnumerable<ValidationElement> Of(IEnumerable<ValidationElement> all, ValidationKind kind) => all.Where(v => v.Kind == kind);
    }

    public partial class ValidatorService
    {
        /// <summary>
        /// Validates the document: element names and IDs (through NameValidation and IDValidation),
        /// class paths that resolve to no class of the document, and internal links whose partner
        /// sides name no interface.
        /// </summary>
        public List<ValidationElement> ValidateAll(CAEXDocument document)
        {
            var results = new List<ValidationElement>();
            var all = document.XDocument.Root.Descendants().ToList();
            var classPaths = new HashSet<string>(all.Select(e => CAEXFactory.Wrap(e)).OfType<CAEXObject>()
                                                    .Where(o => o.Node.Name.LocalName.EndsWith("Class") || o.Node.Name.LocalName == "AttributeType")
                                                    .Select(o => o.CAEXPath()));
            var ids = new HashSet<string>(all.Select(e => (string)e.Attribute("ID")).Where(id => id != null));
            foreach (var element in all)
            {
                if (!(CAEXFactory.Wrap(element) is CAEXObject caex))
                    continue;
                var (nameValid, nameMessage) = NameValidation(caex, caex.Name);
                if (!nameValid)
                    results.Add(new ValidationElement(element, ValidationKind.Name, nameMessage, ValidationRepairOptions.None));
                var (idValid, idMessage) = IDValidation(caex, caex.ID);
                if (!idValid)
                    results.Add(new ValidationElement(element, ValidationKind.ID, idMessage, ValidationRepairOptions.NewID));
                foreach (var attribute in element.Attributes().Where(a => a.Name.LocalName.StartsWith("Ref") && a.Name.LocalName.EndsWith("Path")))
                {
                    var path = attribute.Value;
                    // A path into an external document begins with its alias.
                    if (path.Contains("@"))
                        continue;
                    if (!classPaths.Contains(path))
                        results.Add(new ValidationElement(element, ValidationKind.ClassPath,
                            $"The class path '{path}' of {caex.Name} cannot be resolved.", ValidationRepairOptions.RemoveReference));
                }
                if (caex is InternalLinkType)
                {
                    foreach (var side in new[] { "RefPartnerSideA", "RefPartnerSideB" })
                    {
                        var reference = (string)element.Attribute(side);
                        var id = reference?.Split(':')[0];
                        if (id != null && !ids.Contains(id))
                            results.Add(new ValidationElement(element, ValidationKind.IDReference,
                                $"The partner {reference} of link {caex.Name} cannot be resolved.", ValidationRepairOptions.RemoveReference));
                    }
                }
            }
            return results;
        }
    }
}
