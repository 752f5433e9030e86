/*
 * Editor for string-valued elements that adds nothing to the generic value editor beyond binding
 * the element and its string converter.
 */
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using System.ComponentModel;
using System.Xml.Linq;

namespace Aml.Editor.ViewModels.PropertyEditor
{
  public class CAEXStringValueEditor : CAEXValueEditor<string>
  {
    public CAEXStringValueEditor(XElement element, ValueSequence<string>.ElementValueConverter<string> valueConverter)
      : base(element)
    {
      ValueConverter = valueConverter;
    }
    public CAEXStringValueEditor() { }
  }
}
