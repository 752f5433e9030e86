/*
 * Base view models for editing a value held by one XML element in a property grid. The non-generic
 * class keeps the element and reports no errors by default. The generic one reads and writes the
 * value through a pluggable ElementValueConverter and returns DefaultValue while no element is
 * set.
 */
using Aml.Editor.ViewModels;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using System.ComponentModel;
using System.Xml.Linq;

namespace Aml.Editor.ViewModels.PropertyEditor
{
  public class CAEXValueEditor : ExpandableViewModel, IDataErrorInfo
  {
    XElement _element = null;

    public virtual string this[string columnName]
    {
      get { return null; }
    }

    [Browsable(false)]
    public XElement Element
    {
      get { return _element; }
      set
      {
        _element = value;
        ValueChanged();
        // Item is the compiled name of a C# indexer, so raising it makes bindings re-query the
        // IDataErrorInfo indexer for the new element.
        RaisePropertyChanged("Item");
      }
    }
    [Browsable(false)]
    public virtual string Error
    { get { return null; } }
    protected virtual void ValueChanged()
    { RaisePropertyChanged("Value"); }
  }

  public class CAEXValueEditor<OBJECTYPE> : CAEXValueEditor
  {
    public CAEXValueEditor() { }
    public CAEXValueEditor(XElement element) { Element = element; }
    public CAEXValueEditor(XElement element,
      ValueSequence<OBJECTYPE>.ElementValueConverter<OBJECTYPE> valueConverter)
      : this(element) { ValueConverter = valueConverter; }

    [Browsable(false)]
    public virtual OBJECTYPE DefaultValue
    {
      get { return default(OBJECTYPE); }
    }

    [Browsable(false)]
    public virtual OBJECTYPE StandardValue
    {
      get { return default(OBJECTYPE); }
    }

    [Category("Value")]
    public virtual OBJECTYPE Value
    {
      get { return GetValue(); }
      set { SetValue(value); }
    }

    /// <summary>
    /// Must be set before Value is read with a non-null Element, and SetValue always needs it; the
    /// parameterless and element-only constructors leave it null.
    /// </summary>
    [Browsable(false)]
    public ValueSequence<OBJECTYPE>.ElementValueConverter<OBJECTYPE> ValueConverter { get; set; }

    protected virtual OBJECTYPE GetValue()
    {
      if (Element == null)
        return DefaultValue;
      return ValueConverter.GetElementValue(Element);
    }

    protected virtual void SetValue(OBJECTYPE value)
    {
      ValueConverter.SetElementValue(Element, value);
    }
  }
}
