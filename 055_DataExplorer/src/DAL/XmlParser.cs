using System;
using System.Collections.Generic;
using System.Xml;

namespace DataExplorer.DAL
{
    /// <summary>XML parser for instrument properties.</summary>
    static class XmlParser
    {
        /// <summary>Deserializes XML to a XmlDocument object.</summary>
        /// <param name="xmlString">String representing the XML.</param>
        /// <returns>The XmlDocument object that the string represented.</returns>
        public static XmlDocument Deserialize(string xmlString)
        {
            var xd = new XmlDocument();
            xd.LoadXml(xmlString);
            return xd;
        }

        /// <summary>The document of an XML text (see <see cref="XmlHelper.Parse"/>).</summary>
        public static XmlDocument ToXmlDocument(this string xml) => XmlHelper.Parse(xml);

        /// <summary>
        /// Gets and parses the start date/time from an XML document.
        /// </summary>
        /// <param name="xd">XmlDocument object to extract the start date/time from.</param>
        /// <returns>The parsed start date/time from the XmlDocument, if present; otherwise, null.</returns>
        public static DateTime? GetStartDate(XmlDocument xd)
        {
            var x = xd.SelectSingleNode("/Properties/Start");
            // Commas are removed before parsing, so a date text such as "2024-03-05, 14:07:09"
            // parses as "2024-03-05 14:07:09"; an unparsable text throws FormatException.
            return x == null ? (DateTime?)null
                : DateTime.Parse(x.InnerText.Replace(",", string.Empty));
        }

        /// <summary>
        /// Gets and parses the end date/time from an XML document.
        /// </summary>
        /// <param name="xd">XmlDocument object to extract the end date/time from.</param>
        /// <returns>The parsed end date/time from the XmlDocument, if present; otherwise, null.</returns>
        public static DateTime? GetEndDate(XmlDocument xd)
        {
            var x = xd.SelectSingleNode("/Properties/End");
            return x == null ? (DateTime?)null : DateTime.Parse(x.InnerText.Replace(",", string.Empty));
        }

        /// <summary>
        /// Gets and parses the RTA resolution from an XML document.
        /// </summary>
        /// <param name="xd">XmlDocument object to extract the RTA resolution from.</param>
        /// <returns>The parsed RTA resolution from the XmlDocument, if present; otherwise, null.</returns>
        public static RtaResolution? GetResolution(XmlDocument xd)
        {
            var x = xd.SelectSingleNode("/Properties/Resolution");
            // A missing Resolution element gives RtaResolution.None, while an element with any
            // text other than the two known strings gives null; callers see the two cases
            // differently.
            if (x is null)
            {
                return RtaResolution.None;
            }

            return x.InnerText switch
            {
                "1/1 Octave" => RtaResolution.OneOctave,
                "1/3 Octave" => RtaResolution.OneThirdOctave,
                _ => null,
            };
        }

        /// <summary>
        /// Converts a dictionary of key/value pairs to an XML document represented as a string.
        /// </summary>
        /// <param name="properties">Dictionary of key/value pairs.</param>
        /// <returns>XML document represented as a string.</returns>
        /// <remarks>Assumes that property names don't begin with a digit.</remarks>
        public static string Serialize(Dictionary<string, string> properties)
        {
            var xmlDoc = new XmlDocument();
            var rootNode = xmlDoc.CreateElement("Properties");

            foreach (var item in properties)
            {
                // Spaces become underscores so keys can be used as element names; other characters
                // that are not allowed in a name still make CreateElement throw.
                var propertyNode = xmlDoc.CreateElement(item.Key.Replace(' ', '_'));
                propertyNode.InnerText = item.Value;
                rootNode.AppendChild(propertyNode);
            }

            xmlDoc.AppendChild(rootNode);

            // The root element is attached only after all its children, and InnerXml returns the
            // document without an XML declaration.
            return xmlDoc.InnerXml;
        }
    }
}
