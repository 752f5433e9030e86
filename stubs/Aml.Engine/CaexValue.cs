// Stand-in for Aml.Engine (not served): the typed values of a constraint's value elements
// (RequiredValue), decoded by the XML schema type of the attribute that defines the constraint.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Aml.Engine.CAEX.Extensions
{
    /// <summary>A value element of a constraint with the data type of its defining attribute.</summary>
    public class CaexValue
    {
        public CaexValue(XElement constraint, XElement valueElement, XElement definingAttribute)
        {
            Constraint = constraint;
            ValueElement = valueElement;
            TypeCodeOfAttribute = TypeCode((string)definingAttribute?.Attribute("AttributeDataType"));
        }

        public CaexValue(XElement constraint, string value, XElement definingAttribute)
            : this(constraint, (XElement)null, definingAttribute)
        {
            Text = value;
        }

        public XElement Constraint { get; }
        public XElement ValueElement { get; }
        public XmlTypeCode TypeCodeOfAttribute { get; }

        private string Text { get; }

        /// <summary>The encoded value as the element holds it.</summary>
        public string DefaultValue => ValueElement?.Value ?? Text;

        /// <summary>The value decoded by the data type; the text where it does not parse.</summary>
        public object Value => TypeCodeOfAttribute.Decode(DefaultValue);

        public override string ToString() => DefaultValue;

        public object GetDecodedValue() => Value;

        /// <summary>Writes the value in its XML schema encoding into the value element.</summary>
        public void SetEncodedValue(object value)
        {
            if (ValueElement == null)
                return;
            ValueElement.Value = value switch
            {
                null => "",
                bool b => XmlConvert.ToString(b),
                DateTime d => XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind),
                double d => XmlConvert.ToString(d),
                float f => XmlConvert.ToString(f),
                _ => Convert.ToString(value, CultureInfo.InvariantCulture),
            };
        }

        /// <summary>Whether the value is entered as text: the attribute's type is a string type or none.</summary>
        public bool IsStringValue() => TypeCodeOfAttribute.AttributeType() == typeof(string);

        /// <summary>The error of a text that the attribute's data type does not accept; null when it does.</summary>
        public string IsValidStringValue(string text) =>
            TypeCodeOfAttribute.TryDecode(text, out _) ? null : $"'{text}' is no valid {TypeCodeOfAttribute} value.";

        /// <summary>The type code of an XML schema data type name such as "xs:double".</summary>
        public static XmlTypeCode TypeCode(string attributeDataType) => attributeDataType.XmlTypeCodeFromSchemaType();
    }

    public static class XmlTypeCodeExtensions
    {
        public static XmlTypeCode XmlTypeCodeFromSchemaType(this string schemaType)
        {
            if (string.IsNullOrEmpty(schemaType))
                return XmlTypeCode.None;
            var name = schemaType.Substring(schemaType.IndexOf(':') + 1);
            return XmlSchemaType.GetBuiltInSimpleType(new XmlQualifiedName(name, XmlSchema.Namespace))?.TypeCode ?? XmlTypeCode.None;
        }

        /// <summary>The encoded value a new value of the type starts with.</summary>
        public static object DefaultEncodedValue(this XmlTypeCode typeCode)
        {
            if (typeCode == XmlTypeCode.Boolean)
                return "false";
            return typeCode.Decode("0") is string ? "" : "0";
        }

        /// <summary>The CLR type that values of the XML schema type decode to; string for none.</summary>
        public static Type AttributeType(this XmlTypeCode typeCode) =>
            (typeCode == XmlTypeCode.None ? null : XmlSchemaType.GetBuiltInSimpleType(typeCode))?.Datatype?.ValueType ?? typeof(string);

        internal static object Decode(this XmlTypeCode typeCode, string text) => typeCode.TryDecode(text, out var value) ? value : text;

        internal static bool TryDecode(this XmlTypeCode typeCode, string text, out object value)
        {
            value = text;
            var type = typeCode == XmlTypeCode.None ? null : XmlSchemaType.GetBuiltInSimpleType(typeCode);
            if (type?.Datatype == null || text == null)
                return true;
            try
            {
                value = type.Datatype.ParseValue(text, null, null);
                return true;
            }
            catch (Exception e) when (e is XmlSchemaException || e is FormatException || e is OverflowException)
            {
                return false;
            }
        }
    }
}

namespace Aml.Engine.CAEX
{
    /// <summary>The values of the child elements of one name, read and written through a converter.</summary>
    public class ValueSequence<T> : IEnumerable<T>
    {
        public ValueSequence(XElement parent, string elementName)
        {
            Parent = parent;
            ElementName = parent.Name.Namespace + elementName;
        }

        public XElement Parent { get; }
        public XName ElementName { get; }
        public ElementValueConverter<T> ValueConverter { get; } = new ElementValueConverter<T>();
        public IEnumerable<XElement> Elements => Parent.Elements(ElementName);

        public IEnumerator<T> GetEnumerator() => Elements.Select(ValueConverter.GetElementValue).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Reads an element's value as a V and writes a V as the element's text.</summary>
        public class ElementValueConverter<V>
        {
            private Func<XElement, V> _fromElement;
            private Func<V, object> _toValue;

            public void SetConverters(Func<XElement, V> fromElement, Func<V, object> toValue)
            {
                _fromElement = fromElement;
                _toValue = toValue;
            }

            public V GetElementValue(XElement element) =>
                _fromElement != null ? _fromElement(element) : (V)Convert.ChangeType(element.Value, typeof(V), CultureInfo.InvariantCulture);

            public void SetElementValue(XElement element, V value) =>
                element.Value = Convert.ToString(_toValue != null ? _toValue(value) : value, CultureInfo.InvariantCulture) ?? "";
        }
    }
}
