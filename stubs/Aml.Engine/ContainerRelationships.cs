// Stand-in for Aml.Engine (not served): the relationship types of the parts of an .amlx container,
// and the check whether a file is such a part, as the editor's external data editors call them.

namespace Aml.Engine.AmlObjects
{
    /// <summary>The .amlx package of a document with its parts.</summary>
    public partial class AutomationMLContainer
    {
        /// <summary>The kind of a part in the package, named by its relationship type URI.</summary>
        public sealed class RelationshipType
        {
            private const string Base = "http://schema.automationml.org/container/relationship/";

            private RelationshipType(string name, string mimeType)
            {
                Name = Base + name;
                MimeType = mimeType;
            }

            public string Name { get; }

            public string MimeType { get; }

            public static RelationshipType Library { get; } = new RelationshipType("Library", "model/vnd.automationml+xml");
            public static RelationshipType PLCopenXml { get; } = new RelationshipType("PLCopenXMLDocument", "text/xml");
            public static RelationshipType Collada { get; } = new RelationshipType("COLLADADocument", "model/vnd.collada+xml");
            public static RelationshipType AnyContent { get; } = new RelationshipType("AnyContent", "application/octet-stream");

            public override string ToString() => Name;
        }
    }

    /// <summary>Whether a file is a part of the open container (of the relationship, if given), and which part.</summary>
    public delegate TResult IsInContainer<in TPath, in TRelationship, TPart, out TResult>(TPath path, TRelationship relationship, out TPart part);
}
