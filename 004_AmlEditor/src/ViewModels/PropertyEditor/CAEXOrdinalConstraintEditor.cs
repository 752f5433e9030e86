/*
 * Presents an ordinal scaled constraint to the property grid through a custom type descriptor.
 * Besides the class's own browsable properties, it adds one dynamic property per value attribute
 * of the constraint, grouped under Value. When the constraint's node reports a variable change,
 * every listed property raises PropertyChanged so the grid rereads it. The column indexer flags a
 * maximum below the minimum. Most descriptor members defer to TypeDescriptor with custom
 * descriptors switched off, which keeps them from recursing into this class.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Commands;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor;
public class CAEXOrdinalConstraintEditor : CAEXConstraintEditor, ICustomTypeDescriptor
{
    public override string ToString() => "Ordinal scaled constraint";

    protected override void CaexCommand_CAEXElementChangingEvent(object sender, CAEXElementChangeEventArgs e)
    {
        base.CaexCommand_CAEXElementChangingEvent(sender, e);
        // Changes to other elements, or changes of other kinds, are left to the base handler
        // alone.
        if (e.ChangeMode != ChangeModes.VariableChange || e.CAEXElement != CAEXObject.Node) return;

        foreach (var property in GetProperties().OfType<PropertyDescriptor>())
        {
            RaisePropertyChanged(property.Name);
        }
    }

    public CAEXOrdinalConstraintEditor()
    { }

    public CAEXOrdinalConstraintEditor(PropertyEditorUpdater updater, AttributeValueRequirementType caex, bool isDerived)
        : base(updater, caex, isDerived)
    {

    }

    [Browsable(false)]
    public OrdinalScaledTypeType OrdinalConstraint => Caex.OrdinalScaledType;


    public AttributeCollection GetAttributes()
    {
        return TypeDescriptor.GetAttributes(this, true);
    }

    public string GetClassName()
    {
        return TypeDescriptor.GetClassName(this, true);
    }

    public string GetComponentName()
    {
        return TypeDescriptor.GetComponentName(this, true);
    }

    public TypeConverter GetConverter()
    {
        return TypeDescriptor.GetConverter(this, true);
    }

    public EventDescriptor GetDefaultEvent()
    {
        return TypeDescriptor.GetDefaultEvent(this, true);
    }

    public PropertyDescriptor GetDefaultProperty()
    {
        return TypeDescriptor.GetDefaultProperty(this, true);
    }

    public object GetEditor(Type editorBaseType)
    {
        return TypeDescriptor.GetEditor(this, editorBaseType, true);
    }

    public EventDescriptorCollection GetEvents()
    {
        return TypeDescriptor.GetEvents(this, true);
    }

    public EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
        // The attribute filter is not applied; all events are returned.
        return TypeDescriptor.GetEvents(this, true);
    }

    private PropertyDescriptorCollection _pd;
    public PropertyDescriptorCollection GetProperties()
    {
        // The collection is built on the first call and reused by every later call on this
        // instance.
        if (_pd != null) return _pd;

        _pd = new PropertyDescriptorCollection(null);
        //take all browsable properties of type descriptor
        foreach (var pd in TypeDescriptor.GetProperties(typeof(CAEXOrdinalConstraintEditor)).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
        {
            _pd.Add(pd);
        }

        //build dynamic properties from the editor to the AttributeValueXYZ Element pointed by AttributeValueSequenceXYZ
        for (var i = 0; i < OrdinalConstraint.ValueAttributes.Count; i++)
        {
            // Sort order starts at 10, so the first value attribute gets 10 and the second gets
            // 11.
            _pd.Add(new CAEXElementValueProperty(OrdinalConstraint, OrdinalConstraint.ValueAttributes[i], IsDerived, new Attribute[] { new CategoryAttribute("Value"), new PropertySortOrderAttribute(i+10)}));
        }

        return _pd;
    }

    public override string this[string columnName]
    {
        get
        {
            switch (columnName)
            {
                case "RequiredMinValue":
                {
                    // Both bounds must be comparable: min 10 and max 5 give 5.CompareTo(10) < 0
                    // and an error on both columns, while equal values or a missing bound give
                    // none.
                    if (OrdinalConstraint["RequiredMaxValue"] is IComparable maxValue &&
                        OrdinalConstraint["RequiredMinValue"] is IComparable minValue &&
                        maxValue.CompareTo(minValue) < 0)
                        return "the minimum value must be less than the maximum value.";
                    break;
                }
                case "RequiredMaxValue":
                {
                    if (OrdinalConstraint["RequiredMaxValue"] is IComparable maxValue &&
                        OrdinalConstraint["RequiredMinValue"] is IComparable minValue &&
                        maxValue.CompareTo(minValue) < 0)
                        return "the maximum value must be greater than the minimum value.";
                    break;
                }
            }
            return base[columnName];
        }
    }

    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
        // Filters are ignored; the same cached collection is returned.
        return GetProperties();
    }

    public object GetPropertyOwner(PropertyDescriptor pd)
    {
        return this;
    }

}
