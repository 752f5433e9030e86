using DataExplorer.DAL;
using System;
using System.Collections.Generic;
using System.Xml;

namespace DataExplorer.Conversions
{
	internal class RtaXmlConversions
	{   // reading and writing the xml data of RTA measurements

		internal static XmlDocument ParseXml(string xml)
		{
			XmlDocument nuXML = new XmlDocument();
			nuXML.XmlResolver = null;
			nuXML.LoadXml(xml);
			return nuXML;
		}

		internal static DateTime? ReadPrimaryDate(XmlDocument xml)
		{   // parse the date node, if present
			XmlNode ri = xml.SelectSingleNode(TDXX.UDXD.zDXx(-1103456771 ^ -1103486807));
			// A present node whose text cannot be parsed throws instead of giving null.
			return ri == null ? null : (DateTime?)DateTime.Parse(ri.InnerText.Replace(TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408599729), string.Empty));
		}

		internal static DateTime? ReadSecondaryDate(XmlDocument xml)
		{   // parse the second date node, if present
			   XmlNode ri = xml.SelectSingleNode(TDXX.UDXD.zDXx(-1103456771 ^ -1103486885));
			return ri == null ? null : (DateTime?)DateTime.Parse(ri.InnerText.Replace(TDXX.UDXD.zDXx(-2107082729 ^ -2107060387), string.Empty));
		}

		internal static RtaResolution? ReadResolution(XmlDocument xml)
		{   // convert the text value to a designator
			XmlNode ri = xml.SelectSingleNode(TDXX.UDXD.zDXx(567048042 >> 4 ^ 35418150));
			// A missing node gives None, while an unknown text value gives null, so callers can
			// tell the two cases apart.
			if (ri == null) return RtaResolution.None;      // no resolution node
			string resolution = ri.InnerText;
			if (resolution == TDXX.UDXD.zDXx(1544545088 ^ -1986250204 ^ -711758108))
				return RtaResolution.OneOctave;
			if (resolution == TDXX.UDXD.zDXx(-1740192736 ^ -1740213320))
				return RtaResolution.OneThirdOctave;
			return null;
		}

		internal static string WriteXml(Dictionary<string, string> instr)
		{   // write each entry of the dictionary as an element of an xml document, returned as text

			   XmlDocument nuXML = new XmlDocument();
			   XmlElement rootXML = nuXML.CreateElement(TDXX.UDXD.zDXx(unchecked(-1066971204 + 1070629992) ^ 3657216));
			   foreach (KeyValuePair<string, string> j in instr)
			   {   // spaces are not allowed in element names
				   // Only spaces are replaced; a key that is still not a valid XML name makes
				   // CreateElement throw.
				   XmlElement nameXML = nuXML.CreateElement(j.Key.Replace(' ', '_'));
				   nameXML.InnerText = j.Value;
				   rootXML.AppendChild(nameXML);
			   }

			nuXML.AppendChild(rootXML);
			// InnerXml returns the elements alone, with no XML declaration.
			return nuXML.InnerXml;
		}
	}
}
