using System;
using System.ComponentModel;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;

namespace Aml.Editor.ViewModels.PropertyEditor;

/// <summary>
/// A property of the ordinal constraint editor that stands for one of its value elements
/// (RequiredMaxValue, RequiredValue, RequiredMinValue): it shows the decoded value and writes the
/// encoded one; an inherited constraint is read-only.
/// </summary>
public class CAEXElementValueProperty : PropertyDescriptor
{
    private readonly OrdinalScaledTypeType _constraint;
    private readonly bool _isReadOnly;

    public CAEXElementValueProperty(OrdinalScaledTypeType constraint, CaexValue value, bool isReadOnly, Attribute[] attributes)
        : base(value.ValueElement.Name.LocalName, attributes)
    {
        _constraint = constraint;
        _isReadOnly = isReadOnly;
    }

    private CaexValue Value => _constraint.GetCaexValue(Name);

    public override Type ComponentType => typeof(CAEXOrdinalConstraintEditor);
    public override bool IsReadOnly => _isReadOnly;
    public override Type PropertyType => Value.TypeCodeOfAttribute.AttributeType();
    public override bool CanResetValue(object component) => false;
    public override object GetValue(object component) => Value.GetDecodedValue();
    public override void ResetValue(object component) { }
    public override void SetValue(object component, object value) => Value.SetEncodedValue(value);
    public override bool ShouldSerializeValue(object component) => false;
}
