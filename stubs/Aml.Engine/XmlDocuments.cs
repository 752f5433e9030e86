// Stand-in for the Aml.Engine library (not served): the common type of the XML documents that
// CAEX objects refer to as external data (PLCopen XML, COLLADA).
namespace Aml.Engine.XML
{
    /// <summary>An external XML document loaded by the engine.</summary>
    public interface IDocument
    {
    }
}
