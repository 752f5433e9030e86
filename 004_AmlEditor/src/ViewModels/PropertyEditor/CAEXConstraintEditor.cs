using System.ComponentModel;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor;

/// <summary>
/// The base of the editors of an attribute's constraint (AttributeValueRequirement); a constraint
/// inherited from the attribute's class is shown but not edited.
/// </summary>
public abstract class CAEXConstraintEditor : CAEXPropertyEditor
{
    protected CAEXConstraintEditor()
    { }

    protected CAEXConstraintEditor(PropertyEditorUpdater updater, AttributeValueRequirementType caex, bool isDerived)
        : base(updater, caex)
    {
        IsDerived = isDerived;
    }

    [Browsable(false)]
    public AttributeValueRequirementType Caex => CAEXObject as AttributeValueRequirementType;

    [Browsable(false)]
    public bool IsDerived { get; }
}
