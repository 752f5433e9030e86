using System.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;

namespace Aml.Editor.ViewModels.PropertyEditor;

/// <summary>
/// The RequiredValue elements of a nominal constraint, one value editor each, read and written
/// through the sequence's converter.
/// </summary>
public class CAEXSequenceOfNominalValuesEditor : CAEXCollectionBase<CAEXCaexValueEditor>
{
    private readonly ValueSequence<CaexValue> _values;

    public CAEXSequenceOfNominalValuesEditor(PropertyEditorUpdater updater, ValueSequence<CaexValue> values)
        : base(updater, values.Elements.Select(e => new CAEXCaexValueEditor(e, values.ValueConverter)))
    {
        _values = values;
        Owner = CAEXFactory.Wrap(values.Parent);
    }

    public override string Name => "RequiredValue";

    /// <summary>
    /// Builds the editors again from the value elements.
    /// </summary>
    public override void UpdateCollection()
    {
        IsUpdating = true;
        Clear();
        foreach (var element in _values.Elements)
        {
            Add(new CAEXCaexValueEditor(element, _values.ValueConverter));
        }

        IsUpdating = false;
        base.UpdateCollection();
    }

    public override void UpdateItem() => UpdateCollection();
}
