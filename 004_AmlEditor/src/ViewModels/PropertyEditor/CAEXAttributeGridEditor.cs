using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Aml.Editor.Plugin.CAEX;
using Aml.Editor.Plugin.Common;
using Aml.Editor.Plugin.Contract;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Commands;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services;
using Aml.Engine.Services.Interfaces;

namespace Aml.Editor.ViewModels.PropertyEditor;

/// <summary>
/// Attribute row in the nested attribute grid; it tracks inherited, overridden and deleted states
/// for the attribute it wraps.
/// </summary>
public class CAEXAttributeGridEditor : CAEXCustomTypeAttributeEditor
{
    private CAEXAttributeGridSequenceEditor _attributes;

    /// <summary>
    /// flag determining whether the object is derived from somewhere or not
    /// </summary>
    private readonly bool _isDerived;

    public CAEXAttributeGridEditor()
    {
    }

    public CAEXAttributeGridEditor(PropertyEditorUpdater updater, AttributeTypeType caex) : this(updater, caex, false)
    {
    }

    /// <summary>
    /// The derived flag is kept so that nested attributes created later inherit the same derived
    /// state.
    /// </summary>
    public CAEXAttributeGridEditor(PropertyEditorUpdater updater, AttributeTypeType caex, bool isDerived = false) : base(
        updater, caex, isDerived)
    {
        _isDerived = isDerived;
    }

    /// <summary>
    /// Gets or sets the object that owns the attribute
    /// </summary>
    internal IObjectWithAttributes Parent { get; set; }


    /// <summary>
    /// Gets the nested attributes of the attribute
    /// </summary>
    public CAEXAttributeGridSequenceEditor Attributes =>
        _attributes ?? (_attributes = new CAEXAttributeGridSequenceEditor(this, Updater, Caex.Attribute,
            c => { return _isDerived; }));

    /// <summary>
    /// Gets or sets the default value of the attribute
    /// </summary>
    public object DefaultValue
    {
        // Both accessors do nothing when no descriptor is set, so reading gives null and writing
        // is ignored.
        get => DefaultValueProperty?.GetValue(this);
        set => DefaultValueProperty?.SetValue(this, value);
    }

    private bool _isEditable = true;

    /// <summary>
    /// Gets or sets the flag that indicates changeability of the CAEXAttributeEditors attribute value
    /// </summary>
    public bool IsEditable
    {
        // Inherited attributes are always shown read-only, whatever the stored flag says.
        get => _isEditable && !IsDerived;
        set
        {
            // The extra notification is raised because Set alone may not notify when the value is
            // unchanged.
            Set(ref _isEditable, value);
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Gets whether the attribute is overridden
    /// </summary>
    public bool IsOverridden => Attribute.IsOverridden;

    /// <summary>
    /// Gets whether the attribute is inherited by the parent
    /// </summary>
    public bool IsDerived => Attribute.IsInherited(Parent);

    /// <summary>
    /// Gets whether the attribute is marked as deleted
    /// </summary>
    public bool IsDeleted => Attribute.ChangeMode == ChangeMode.Delete;

    /// <summary>
    /// Gets or sets the value of the attribute
    /// </summary>
    public object Value
    {
        get => ValueProperty?.GetValue(this);
        set => ValueProperty?.SetValue(this, value);
    }

    /// <inheritdoc />
    protected override void CaexCommand_CAEXElementChangingEvent(object sender, CAEXElementChangeEventArgs e)
    {
        // The base handler runs first, so the state properties read below already reflect the
        // change.
        base.CaexCommand_CAEXElementChangingEvent(sender, e);

        // Only an override that takes effect on this attribute asks the owner to reorder rows.
        if (e.ChangeMode.HasFlag(ChangeModes.Overridden) && IsOverridden)
            ReArrange?.Invoke(this);

        // These properties are computed, so the grid is told to re-read all of them after any
        // change.
        RaisePropertyChanged("IsDeleted");
        RaisePropertyChanged("IsDerived");
        RaisePropertyChanged("IsOverridden");
        RaisePropertyChanged("IsEditable");
    }


    public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        // The reference semantic list is refreshed before listeners are told it changed.
        if (propertyName == "RefSemantic")
            RefSemantic?.UpdateCollection();

        base.RaisePropertyChanged(propertyName);
    }

    public Action<CAEXAttributeGridEditor> ReArrange { get; internal set; }

    public override string this[string columnName]
    {
        get
        {
            // Name errors come from the validator service so the grid applies the same name rules
            // as the rest of the editor.
            if (columnName == "Name")
            {
                var validator = ServiceLocator.GetService<IValidator>();
                var result = validator.NameValidation(Caex, Name);
                // Item2 holds the message; the view uses it as the row's error text.
                return result.Item2;
            }

            return base[columnName];
        }
    }

    internal override PropertyEditorUpdater Updater
    {
        get => base.Updater;
        set => base.Updater = value;
    }
}
