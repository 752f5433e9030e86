using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DataExplorer
{
	internal static class ValuesHelper
	{
		/// <summary>The values with NaN as null.</summary>
		internal static List<float?> ToNullableList(float[] values) => values.Select(v => float.IsNaN(v) ? (float?)null : v).ToList();
	}

	internal static class XmlHelper
	{
		/// <summary>The document of an XML text; an empty one (root element only) where there is no text.</summary>
		internal static XmlDocument Parse(string xml)
		{
			var document = new XmlDocument();
			document.LoadXml(string.IsNullOrEmpty(xml) ? "<Properties/>" : xml);
			return document;
		}
	}
}

namespace DataExplorer.DAL
{
	using DataExplorer.Extensions;

	internal static class MarkerTypeLocalizedStrings
	{
		/// <summary>The name of the audit group: the audit interval and its length.</summary>
		internal static string NoOneAsking(Audit audit) => Properties.Resources.Text_AuditInterval + " " + audit.GetDescription();
	}
}
