/*
 * Edits one CAEX value element as a typed CaexValue and shows its decoded form as RequiredValue in
 * a property grid. When the converter gives no value, Value builds one from the element's
 * NominalScaledType parent, and TypeCode falls back in the same way to that parent's attribute
 * data type. Validation runs through the IDataErrorInfo indexer. A RequiredValue that occurs more
 * than once among the parent's values is reported first; otherwise a string value is checked
 * against its type. Any change of Value or Element also raises RequiredValue, so bound editors
 * refresh.
 */
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Xml.Extensions;
using Infragistics.Controls.Editors;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Aml.Editor.ViewModels.PropertyEditor
{
  public class CAEXCaexValueEditor : CAEXValueEditor<CaexValue>
  {
    public CAEXCaexValueEditor(XElement element,
      ValueSequence<CaexValue>.ElementValueConverter<CaexValue> valueConverter) : base(element)
    {
      ValueConverter = valueConverter;
    }
    public CAEXCaexValueEditor() { }

    public override string this[string columnName]
    {
      get
      {
        string error = null;
        switch (columnName)
        {
          // The duplicate check runs first and its message wins. The type check runs only when a
          // Value exists, holds a string and RequiredValue is set; otherwise there is no error.
          case "RequiredValue":
            if (RequiredValue != null)
              error = CheckDistinct();
            return string.IsNullOrEmpty(error) ?
               (Value == null || !Value.IsStringValue() || RequiredValue == null ? (string)null : Value.IsValidStringValue(RequiredValue.ToString())) : error;
          default:
            return base[columnName];
        }
      }
    }

    [Browsable(false)]
    public override string Error
    {
      // Reports the RequiredValue error first, and base.Error is consulted only when that is null.
      get { return this["RequiredValue"] ?? base.Error; }
    }

    [Category("Value")]
    [DisplayName("Required value")]
    [PropertySortOrder(10)]
    [Browsable(true)]
    [Description("One value in the discrete value range of the attribute.")]
    public object RequiredValue
    {
      get
      { return Value?.GetDecodedValue(); }
      set
      {
        // With no Value the assignment is dropped, but the change notification is still raised.
        Value?.SetEncodedValue(value);
        RaisePropertyChanged("RequiredValue");
      }
    }

    public XmlTypeCode TypeCode
    {
      get
      {
        if (Value == null)
        {
          if (Element is null)
            return XmlTypeCode.None;
          return TypeCodeFromElement;
        }
        return Value.TypeCodeOfAttribute;
      }
    }

    public XmlTypeCode TypeCodeFromElement
    {
      get
      {
        if (Element.Parent?.Name != Element.XName("NominalScaledType"))
          return XmlTypeCode.None;

        NominalScaledTypeType type =
          Element.Parent.CreateCAEXWrapper() as NominalScaledTypeType;
        // A parent that does not wrap as NominalScaledTypeType passes null to CaexValue.TypeCode.
        return CaexValue.TypeCode(type?.AttributeDataType);
      }
    }

    public override CaexValue Value
    {
      get
      {
        if (base.Value != null)
          return base.Value;

        if (Element is null || Element.Parent?.Name != Element.XName("NominalScaledType"))
          return null;

        // Each read while base.Value is null builds a fresh CaexValue from the parent, this
        // element and the parent's type-defining attribute.
        NominalScaledTypeType type =
          Element.Parent.CreateCAEXWrapper() as NominalScaledTypeType;
        return new CaexValue(Element.Parent, Element, type?.AttributeTypeDefiningAttribute.Node);
      }
      set
      {
        base.Value = value;
      }
    }

    internal void RaisePropertyChange(string name)
    {
      RaisePropertyChanged(name);
    }

    protected override void ValueChanged()
    {
      base.ValueChanged();
      RaisePropertyChanged("RequiredValue");
    }

    /// <summary>
    /// Example: parent values a, b, a give the repeated set {a}, so a RequiredValue of a returns
    /// the message and b returns null. Returns null when the element's parent is not a
    /// NominalScaledType.
    /// </summary>
    private string CheckDistinct()
    {
      if (Element?.Parent is null ||
        Element?.Parent.Name != Element.XName("NominalScaledType"))
        return null;

      NominalScaledTypeType nominalScaledType =
        Element.Parent.CreateCAEXWrapper() as NominalScaledTypeType;

      System.Collections.Generic.IEnumerable<object> existingValues =
        nominalScaledType?.ValueAttributes.Select(v => (object)v.Value).GroupBy(i => i).Where(g => g.Count() > 1)
        .Select(g => g.Key);

      if (existingValues?.Contains(RequiredValue) == true)
        return "all nominal values must be different";

      return null;
    }
  }
}
