// Stand-in for the Aml.Engine library (not served): helpers over the CAEX XML elements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.Xml.Extensions
{
    /// <summary>Helpers over CAEX XML elements.</summary>
    public static class XmlOperation
    {
        /// <summary>The wrapper of the element.</summary>
        public static CAEXWrapper CreateCAEXWrapper(this XElement element) => CAEXFactory.Wrap(element);

        /// <summary>The name of a CAEX tag in the element's namespace.</summary>
        public static XName XName(this XElement element, string localName) => element.Name.Namespace + localName;

        /// <summary>True for an internal element that mirrors another (its reference is the master's ID).</summary>
        public static bool IsIEMirror(this XElement element) =>
            element.Name.LocalName == "InternalElement" && Guid.TryParse((string)element.Attribute("RefBaseSystemUnitPath"), out _);

        /// <summary>Sets (or, with null, removes) an XML attribute of the object.</summary>
        public static void SetXAttributeValue(this ICAEXWrapper wrapper, string name, string value) => wrapper.Node.SetAttributeValue(name, value);

        /// <summary>The value as a sequence of one.</summary>
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        /// <summary>The descendants of the object that are of the wrapper type.</summary>
        public static IEnumerable<T> Descendants<T>(this ICAEXWrapper wrapper) where T : CAEXWrapper =>
            wrapper.Node.Descendants().Select(CAEXFactory.Wrap).OfType<T>();
    }
}
