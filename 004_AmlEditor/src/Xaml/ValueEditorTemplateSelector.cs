/*
 * Chooses the value editor template for attribute values in the property grid from the XML Schema
 * type code of the value being edited. Read-only items get the read-only template, and Description
 * gets the multi-line template without options. For value-like properties the type code comes from
 * whichever editor backs the item: an ordinal constraint, a custom-typed attribute, or a CAEX
 * value editor held as the property value, which forces single-line strings. Other type codes and
 * properties fall back to the context's edit template, then to the base selector.
 */
namespace Aml.Editor.Xaml
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Xml.Schema;
	using Aml.Editor.Util;
	using Infragistics.Controls.Editors;
	using Aml.Editor.ViewModels.PropertyEditor;
	using Aml.Engine.CAEX;
	using Aml.Engine.AmlObjects;

	public class ValueEditorTemplateSelector : DataTemplateSelector
	{
		public DataTemplate NominalScaledTypeSelectionTemplate { get; set; }
		public DataTemplate YearTemplate { get; set; }
		public DataTemplate MonthTemplate { get; set; }
		public DataTemplate DayTemplate { get; set; }
		public DataTemplate DateTimeTemplate { get; set; }
		public DataTemplate DateTemplate { get; set; }
		public DataTemplate TimeTemplate { get; set; }
		public DataTemplate YearMonthTemplate { get; set; }
		public DataTemplate DayMonthTemplate { get; set; }
		public DataTemplate PosIntTemplate { get; set; }
		public DataTemplate NegIntTemplate { get; set; }
		public DataTemplate IntegerTemplate { get; set; }
		public DataTemplate NonPosIntTemplate { get; set; }
		public DataTemplate NonNegIntTemplate { get; set; }
		public DataTemplate DecimalTemplate { get; set; }
		public DataTemplate ReadOnlyTemplate { get; set; }
		public DataTemplate NameTemplate { get; set; }
		public DataTemplate NCNameTemplate { get; set; }
		public DataTemplate NMTokenTemplate { get; set; }
		public DataTemplate TokenTemplate { get; set; }
		public DataTemplate QNameTemplate { get; set; }
		public DataTemplate LanguageTemplate { get; set; }
		public DataTemplate StringTemplate { get; set; }
		public DataTemplate BinaryTemplate { get; set; }
		public DataTemplate MultiLineStringTemplate { get; set; }
		public DataTemplate MultiLineStringTemplateWithoutOption { get; set; }
		public DataTemplate IntTemplate { get; set; }
		public DataTemplate UIntTemplate { get; set; }
		public DataTemplate DoubleTemplate { get; set; }
		public DataTemplate UByteTemplate { get; set; }
		public DataTemplate FloatTemplate { get; set; }
		public DataTemplate ByteTemplate { get; set; }
		public DataTemplate ULongTemplate { get; set; }
		public DataTemplate LongTemplate { get; set; }
		public DataTemplate UShortTemplate { get; set; }
		public DataTemplate ShortTemplate { get; set; }
		public DataTemplate TimeSpanTemplate { get; set; }
		public DataTemplate UriTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			PropertyGridPropertyItem pn;
			var stringForced = false;
			// Cast once before the switch so the first case can use it; that case only matches a
			// non-null context, hence the null-forgiving access.
			var ctx = item as PropertyGridTemplateSelectorContext;

			switch (item)
			{
				case PropertyGridTemplateSelectorContext _:
					pn = ctx!.PropertyItem;
					break;
				case PropertyGridPropertyItem itemProperty:
					pn = itemProperty;
					break;
				default:
					return base.SelectTemplate(item, container);
			}

			if (pn.IsReadOnly)
			{
				return ReadOnlyTemplate;
			}

			// A property whose value is itself a CAEX value editor is treated as RequiredValue
			// whatever its name, so it enters the type-code path below.
			var propertyName = pn.Value is CAEXCaexValueEditor ? "RequiredValue" : pn.PropertyName;

			switch (propertyName)
			{
				case "Description":
					return MultiLineStringTemplateWithoutOption;
				case "RequiredValue":
				case "RequiredMinValue":
				case "RequiredMaxValue":
				case "Value":
				case "DefaultValue":

					XmlTypeCode typecode;

					// The source object behind the grid item decides where the type code comes
					// from; the cases are tested in order.
					switch (Views.PropertyEditor.SourceObject(pn))
					{
						case CAEXOrdinalConstraintEditor editor:
						{
							// The type code belongs to the constraint value named by the property,
							// such as RequiredMinValue or RequiredMaxValue.
							typecode = editor.OrdinalConstraint.GetCaexValue(pn.PropertyName).TypeCodeOfAttribute;
							break;
						}
						case CAEXCustomTypeAttributeEditor editor:
						{
							typecode = editor.TypeCode;

							// Nominal values switch to the selection list only when attribute
							// verification is on; otherwise the type code decides.
							if (AMLConfig.IsAttributeVerification)
							{
								if (editor.NominalValues.Count > 0)
									return NominalScaledTypeSelectionTemplate;
							}

							var attributseTypes = editor.CAEXObject as AttributeType;
							if (attributseTypes != null)
							{
								// MIME-type attributes from the base attribute library are edited
								// as a plain string, whatever their type code.
								if (AutomationMLBaseAttributeTypeLib.IsMIMEType(attributseTypes))
								{
									return StringTemplate;
								}
							}

							break;
						}
						default:
						{
							// Values edited through a CAEX value editor are marked for single-line
							// string templates; with no such editor the type code is None and ends
							// in the default case.
							if (pn.Value is CAEXCaexValueEditor caexValueEditor)
							{
								stringForced = true;
								typecode = caexValueEditor.TypeCode;
							}
							else
							{
								typecode = XmlTypeCode.None;
							}

							break;
						}
					}

					switch (typecode)
					{
						case XmlTypeCode.String:
						case XmlTypeCode.NormalizedString:
							// String and NormalizedString get a multi-line editor unless a CAEX
							// value editor forced the single-line one.
							if (stringForced)
								return StringTemplate;
							
							return MultiLineStringTemplate;
						
						case XmlTypeCode.DateTime:
							return DateTimeTemplate;
						case XmlTypeCode.Date:
							return DateTemplate;
						case XmlTypeCode.Time:
							return TimeTemplate;
						case XmlTypeCode.GMonth:
							return MonthTemplate;
						case XmlTypeCode.GYear:
							return YearTemplate;
						case XmlTypeCode.GDay:
							return DayTemplate;
						case XmlTypeCode.GYearMonth:
							return YearMonthTemplate;
						case XmlTypeCode.GMonthDay:
							return DayMonthTemplate;
						case XmlTypeCode.NonNegativeInteger:
							return NonNegIntTemplate;
						case XmlTypeCode.NonPositiveInteger:
							return NonPosIntTemplate;
						case XmlTypeCode.Duration:
							return TimeSpanTemplate;
						case XmlTypeCode.PositiveInteger:
							return PosIntTemplate;
						case XmlTypeCode.NegativeInteger:
							return NegIntTemplate;
						case XmlTypeCode.Decimal:
							return DecimalTemplate;
						case XmlTypeCode.Integer:
							return IntegerTemplate;
						case XmlTypeCode.Language:
							return LanguageTemplate;
						case XmlTypeCode.Name:
							return NameTemplate;
						case XmlTypeCode.QName:
							return QNameTemplate;
						case XmlTypeCode.NCName:
							return NCNameTemplate;
						case XmlTypeCode.Token:
							return TokenTemplate;
						case XmlTypeCode.NmToken:
							return NMTokenTemplate;
						case XmlTypeCode.AnyUri:
							return UriTemplate;
						case XmlTypeCode.Int:
							return IntTemplate;
						case XmlTypeCode.UnsignedInt:
							return UIntTemplate;
						case XmlTypeCode.Short:
							return ShortTemplate;
						case XmlTypeCode.UnsignedShort:
							return UShortTemplate;
						case XmlTypeCode.Long:
							return LongTemplate;
						case XmlTypeCode.UnsignedLong:
							return ULongTemplate;
						case XmlTypeCode.Byte:
							return ByteTemplate;
						case XmlTypeCode.UnsignedByte:
							return UByteTemplate;
						case XmlTypeCode.Float:
							return FloatTemplate;
						case XmlTypeCode.Double:
							return DoubleTemplate;
						// Hex and base64 encodings share one binary template.
						case XmlTypeCode.HexBinary:
						case XmlTypeCode.Base64Binary:
							return BinaryTemplate;
						// Unmapped type codes, None included, still get a plain string editor when
						// a CAEX value editor was found.
						default:
							if (stringForced)
								return StringTemplate;

							return (item as PropertyGridTemplateSelectorContext)?.EditTemplate ?? base.SelectTemplate(item, container);
					}
				default:
					return (item as PropertyGridTemplateSelectorContext)?.EditTemplate ?? base.SelectTemplate(item, container);
			}
		}
	}
}
