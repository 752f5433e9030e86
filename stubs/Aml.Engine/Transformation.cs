// Stand-in for the Aml.Engine library (not served): the conversion of a document between the
// CAEX versions 2.15 and 3.0, as far as the element names and version marks go.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.Services
{
    /// <summary>Converts documents between the CAEX versions.</summary>
    public class TransformationService
    {
        /// <summary>
        /// A copy of the document in the given CAEX version: the elements move into that
        /// version's namespace and the file carries its schema version. A document already of that
        /// version is returned as it is.
        /// </summary>
        public CAEXDocument TransformTo(CAEXDocument document, CAEXDocument.CAEXSchema schema)
        {
            if (document.Schema == schema)
                return document;
            XNamespace ns = schema == CAEXDocument.CAEXSchema.CAEX3_0 ? CAEXDocument.CAEX3Namespace : XNamespace.None;
            var copy = new XElement(document.XDocument.Root);
            // The old version's namespace declarations go with its names, or the copy would not save.
            copy.DescendantsAndSelf().Attributes().Where(a => a.IsNamespaceDeclaration && a.Value == document.XDocument.Root.Name.NamespaceName).Remove();
            foreach (var element in copy.DescendantsAndSelf().Where(e => e.Name.Namespace == document.XDocument.Root.Name.Namespace))
                element.Name = ns + element.Name.LocalName;
            copy.SetAttributeValue("SchemaVersion", schema == CAEXDocument.CAEXSchema.CAEX3_0 ? "3.0" : "2.15");
            using (var stream = new MemoryStream())
            {
                new XDocument(copy).Save(stream);
                stream.Position = 0;
                return CAEXDocument.LoadFromStream(stream);
            }
        }
    }
}
