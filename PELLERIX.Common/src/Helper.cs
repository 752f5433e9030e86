using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;

namespace PELLERIX.Common
{
	public static class Helper
	{
		/// <summary>
		/// Queues the delegate on the application's UI dispatcher (the calling thread's dispatcher
		/// when there is no application) and returns the operation, which can be awaited.
		/// </summary>
		public static DispatcherOperation callDispatcherDelegate(Delegate d, params object[] args)
		{
			return callDispatcherDelegate(d, args, DispatcherPriority.Normal);
		}

		public static DispatcherOperation callDispatcherDelegate(Delegate d, object[] args, DispatcherPriority priority)
		{
			Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
			return dispatcher.BeginInvoke(d, priority, args);
		}
	

		/// <summary>
		/// Calls the delegate on this thread; a null delegate is skipped.
		/// </summary>
		public static object callDelegate(Delegate d, params object[] args)
		{
			return d == null ? null : d.DynamicInvoke(args);
		}

		// XML access. Child elements are found by local name, so a default namespace in the
		// document (as REST replies carry) does not matter. A missing parent counts as no child.

		public static XmlElement getElement(XmlElement parent, string name)
		{
			return getElements(parent, name).FirstOrDefault();
		}

		public static List<XmlElement> getElements(XmlElement parent, string name)
		{
			if (parent == null)
				return new List<XmlElement>();
			return parent.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).ToList();
		}

		/// <summary>
		/// Text of the named child; with no name, the element's own text. A missing element gives
		/// defaultValue.
		/// </summary>
		public static string getElementValue(XmlElement parent, string name, string defaultValue)
		{
			XmlElement e = name == null ? parent : getElement(parent, name);
			return e == null ? defaultValue : e.InnerText;
		}

		public static string getElementValue(XmlElement parent, string name)
		{
			return getElementValue(parent, name, "");
		}

		/// <summary>
		/// As getElementValue; a missing element gives null, or "" when emptyIfMissing is set.
		/// </summary>
		public static string getElementValue(XmlElement parent, string name, bool emptyIfMissing)
		{
			return getElementValue(parent, name, emptyIfMissing ? "" : null);
		}

		public static double getElementDoubleValue(XmlElement parent, string name, double defaultValue = 0)
		{
			double v;
			return double.TryParse(getElementValue(parent, name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static int getElementIntValue(XmlElement parent, string name, int defaultValue = 0)
		{
			int v;
			return int.TryParse(getElementValue(parent, name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static string getAttributeValue(XmlElement e, string name, string defaultValue)
		{
			return e != null && e.HasAttribute(name) ? e.GetAttribute(name) : defaultValue;
		}

		public static double getAttributeDoubleValue(XmlElement e, string name, double defaultValue)
		{
			double v;
			return double.TryParse(getAttributeValue(e, name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static int getAttributeIntValue(XmlElement e, string name, int defaultValue)
		{
			int v;
			return int.TryParse(getAttributeValue(e, name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static uint getAttributeUIntValue(XmlElement e, string name, uint defaultValue)
		{
			uint v;
			return uint.TryParse(getAttributeValue(e, name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		/// <summary>
		/// Appends a new element prefix:name in namespaceUri to parent and returns it.
		/// </summary>
		public static XmlElement addElement(XmlDocument doc, XmlNode parent, string prefix, string name, string namespaceUri)
		{
			XmlElement e = doc.CreateElement(prefix, name, namespaceUri);
			parent.AppendChild(e);
			return e;
		}

		public static XmlAttribute addAttribute(XmlDocument doc, XmlElement e, string name, string value)
		{
			XmlAttribute a = doc.CreateAttribute(name);
			a.Value = value;
			e.Attributes.Append(a);
			return a;
		}

		/// <summary>
		/// ARGB packed as 0xAARRGGBB.
		/// </summary>
		public static uint ColorToUInt32(Color c)
		{
			return ((uint)c.A << 24) | ((uint)c.R << 16) | ((uint)c.G << 8) | c.B;
		}

		public static Color UInt32ToColor(uint v)
		{
			return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
		}
	}
}
