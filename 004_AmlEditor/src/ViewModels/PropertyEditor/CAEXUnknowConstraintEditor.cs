/*
 * Grid editor for a constraint whose requirement is free text only. It reads and writes the
 * Requirements of the UnknownType part through the base editor's Caex.
 */
using System.ComponentModel;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor;

/// <summary>
/// Editor of a constraint of an unknown scale type: the requirement in words.
/// </summary>
public class CAEXUnknowConstraintEditor : CAEXConstraintEditor
{
    public CAEXUnknowConstraintEditor()
    { }

    public CAEXUnknowConstraintEditor(PropertyEditorUpdater updater, AttributeValueRequirementType caex, bool isDerived)
        : base(updater, caex, isDerived)
    { }

    [Category("Value")]
    [Description("The requirement on the attribute value in words.")]
    public string Requirements
    {
        get => Caex.UnknownType?.Requirements;
        set
        {
            // The write is dropped for a derived constraint or a missing UnknownType part, so the
            // row keeps its old value.
            if (!IsDerived && Caex.UnknownType != null)
                Caex.UnknownType.Requirements = value;
        }
    }

    public override string ToString() => "Unknown type constraint";
}
