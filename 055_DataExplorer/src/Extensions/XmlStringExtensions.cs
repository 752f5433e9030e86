// The project header's XML properties read into a document, written from MainView's call.
namespace DataExplorer
{
    using System.Xml;

    public static class XmlStringExtensions
    {
        public static XmlDocument ToXmlDocument(this string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }
    }
}
