// Stand-in for Aml.Engine (not served): the consistency check of a CAEX document that the editor's
// validation pane shows (IDs, names, class paths, ID, path and name references, external files,
// meta data), each finding with the repair it offers. Written from the editor's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.Services
{
    /// <summary>What a finding is about.</summary>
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
        NameReference
    }

    /// <summary>The state of a finding.</summary>
    public enum ValidationResultType
    {
        Invalid,
        Warning,
        Repaired
    }

    /// <summary>The repair a finding offers.</summary>
    [Flags]
    public enum ValidationRepairOptions
    {
        None = 0,
        /// <summary>Give the element a new unique ID.</summary>
        NewID = 1,
        /// <summary>Give the element a name that no sibling has.</summary>
        UniqueName = 2,
        /// <summary>Remove the reference that can't be resolved.</summary>
        RemoveReference = 4
    }

    /// <summary>One finding of the consistency check.</summary>
    public class ValidationElement : IEquatable<ValidationElement>
    {
        public ValidationElement(XElement element, ValidationKind kind, ValidationResultType result, string information,
            ValidationRepairOptions repairOptions = ValidationRepairOptions.None, string attributeName = null)
        {
            Element = element;
            Kind = kind;
            Result = result;
            ValidationInformation = information;
            AvailableRepairOptions = repairOptions;
            AttributeName = attributeName;
        }

        public XElement Element { get; }
        public ValidationKind Kind { get; }
        public ValidationResultType Result { get; private set; }
        public string ValidationInformation { get; }
        public ValidationRepairOptions AvailableRepairOptions { get; private set; }

        /// <summary>The XML attribute that holds the faulty value, if any.</summary>
        public string AttributeName { get; }

        public string LongDescription => $"{Element.Name.LocalName} '{(string)Element.Attribute("Name")}': {ValidationInformation}";

        /// <summary>Carries out the offered repair; false when there is none.</summary>
        public bool Repair()
        {
            if (AvailableRepairOptions.HasFlag(ValidationRepairOptions.NewID))
                Element.SetAttributeValue("ID", Guid.NewGuid().ToString());
            else if (AvailableRepairOptions.HasFlag(ValidationRepairOptions.UniqueName))
                Element.SetAttributeValue("Name", UniqueSiblingName(Element));
            else if (AvailableRepairOptions.HasFlag(ValidationRepairOptions.RemoveReference))
            {
                if (Element.Name.LocalName == "InternalLink" || AttributeName == null)
                    Element.Remove();
                else
                    Element.Attribute(AttributeName)?.Remove();
            }
            else
                return false;

            Result = ValidationResultType.Repaired;
            AvailableRepairOptions = ValidationRepairOptions.None;
            return true;
        }

        private static string UniqueSiblingName(XElement element)
        {
            var name = (string)element.Attribute("Name") ?? "";
            var used = new HashSet<string>(element.Parent?.Elements(element.Name).Where(e => e != element).Select(e => (string)e.Attribute("Name")) ?? Enumerable.Empty<string>());
            var i = 1;
            while (used.Contains($"{name}_{i}"))
                i++;
            return $"{name}_{i}";
        }

        public bool Equals(ValidationElement other) =>
            other != null && other.Element == Element && other.Kind == Kind && other.ValidationInformation == ValidationInformation;

        public override bool Equals(object obj) => Equals(obj as ValidationElement);

        public override int GetHashCode() => (Element, Kind, ValidationInformation).GetHashCode();
    }

    /// <summary>The findings of one kind out of all findings.</summary>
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
        private static readonly string[] ClassTags = { "RoleClass", "InterfaceClass", "SystemUnitClass", "AttributeType" };

        /// <summary>Checks the whole document.</summary>
        public static List<ValidationElement> ValidateAll(CAEXDocument document)
        {
            var results = new List<ValidationElement>();
            var root = document.XDocument.Root;
            var all = root.DescendantsAndSelf().ToList();
            string Name(XElement e) => (string)e.Attribute("Name");

            if (document.Schema == CAEXDocument.CAEXSchema.CAEX3_0 && root.Element(root.Name.Namespace + "SourceDocumentInformation") == null)
                results.Add(new ValidationElement(root, ValidationKind.MetaData, ValidationResultType.Warning, "The file has no SourceDocumentInformation."));

            foreach (var e in all.Where(e => e.Name.LocalName == "InternalElement" || e.Name.LocalName == "ExternalInterface"))
            {
                if (string.IsNullOrEmpty((string)e.Attribute("ID")))
                    results.Add(new ValidationElement(e, ValidationKind.ID, ValidationResultType.Invalid, "The ID is missing.", ValidationRepairOptions.NewID));
            }
            foreach (var twins in all.Where(e => e.Attribute("ID") != null).GroupBy(e => (string)e.Attribute("ID")).Where(g => g.Count() > 1))
            {
                foreach (var e in twins.Skip(1))
                    results.Add(new ValidationElement(e, ValidationKind.ID, ValidationResultType.Invalid, $"The ID '{twins.Key}' is not unique.", ValidationRepairOptions.NewID));
            }

            foreach (var e in all.Where(e => e.Attribute("Name") != null && e.Name.LocalName != "CAEXFile"))
            {
                var kind = ClassTags.Contains(e.Name.LocalName) ? ValidationKind.ClassPath : ValidationKind.Name;
                if (string.IsNullOrEmpty(Name(e)))
                    results.Add(new ValidationElement(e, ValidationKind.Name, ValidationResultType.Invalid, "The name is missing."));
                else if (kind == ValidationKind.ClassPath && Name(e).Contains("/"))
                    results.Add(new ValidationElement(e, kind, ValidationResultType.Invalid, $"The name '{Name(e)}' holds the path separator '/'."));
                else if (e.Parent != null && e.Parent.Elements(e.Name).TakeWhile(s => s != e).Any(s => Name(s) == Name(e)))
                    results.Add(new ValidationElement(e, kind, kind == ValidationKind.ClassPath ? ValidationResultType.Invalid : ValidationResultType.Warning,
                        $"The name '{Name(e)}' is used by a sibling.", ValidationRepairOptions.UniqueName));
            }

            var aliases = new HashSet<string>(all.Where(e => e.Name.LocalName == "ExternalReference").Select(e => (string)e.Attribute("Alias")));
            foreach (var e in all)
            {
                foreach (var attribute in e.Attributes().Where(a => QueryService.PathAttributes.Contains(a.Name.LocalName)))
                {
                    var path = attribute.Value;
                    if (attribute.Name.LocalName == "RefBaseSystemUnitPath" && Guid.TryParse(path, out _))
                    {
                        if (document.FindByID(path) == null)
                            results.Add(new ValidationElement(e, ValidationKind.IDReference, ValidationResultType.Invalid, $"The master '{path}' of the mirror is not found."));
                        continue;
                    }
                    var at = path.IndexOf('@');
                    if (at > 0 && document.Schema == CAEXDocument.CAEXSchema.CAEX2_15)
                    {
                        if (!aliases.Contains(path.Substring(0, at)))
                            results.Add(new ValidationElement(e, ValidationKind.AliasReference, ValidationResultType.Invalid, $"The alias of '{path}' is not defined.", ValidationRepairOptions.RemoveReference, attribute.Name.LocalName));
                    }
                    else if (document.FindByPath(path) == null && !path.StartsWith("{"))
                        results.Add(new ValidationElement(e, ValidationKind.PathReference, path.Contains("@") ? ValidationResultType.Warning : ValidationResultType.Invalid,
                            $"The path '{path}' is not found.", ValidationRepairOptions.RemoveReference, attribute.Name.LocalName));
                }
            }

            foreach (var link in all.Where(e => e.Name.LocalName == "InternalLink"))
            {
                foreach (var side in new[] { "RefPartnerSideA", "RefPartnerSideB" })
                {
                    var reference = (string)link.Attribute(side) ?? "";
                    var i = reference.IndexOf(':');
                    if (i <= 0 || document.FindByID(reference.Substring(0, i)) == null)
                        results.Add(new ValidationElement(link, ValidationKind.IDReference, ValidationResultType.Invalid, $"The partner '{reference}' is not found.", ValidationRepairOptions.RemoveReference));
                }
            }

            var folder = document.FilePath == null ? null : Path.GetDirectoryName(Path.GetFullPath(document.FilePath));
            foreach (var e in all.Where(e => e.Name.LocalName == "ExternalReference"))
            {
                var path = (string)e.Attribute("Path") ?? "";
                if (folder != null && !Uri.IsWellFormedUriString(path, UriKind.Absolute) && !File.Exists(Path.Combine(folder, path.TrimStart('/'))))
                    results.Add(new ValidationElement(e, ValidationKind.ExternalReference, ValidationResultType.Warning, $"The file '{path}' is not found."));
            }

            foreach (var mapping in all.Where(e => e.Name.LocalName == "AttributeNameMapping"))
            {
                var owner = mapping.Ancestors().FirstOrDefault(a => a.Name.LocalName == "InternalElement" || a.Name.LocalName == "SystemUnitClass");
                var name = (string)mapping.Attribute("SystemUnitAttributeName");
                if (owner != null && !owner.Elements(owner.Name.Namespace + "Attribute").Any(a => Name(a) == name))
                    results.Add(new ValidationElement(mapping, ValidationKind.NameReference, ValidationResultType.Invalid, $"The attribute '{name}' is not found.", ValidationRepairOptions.RemoveReference));
            }

            return results;
        }
    }
}
