/*
 * Edits the nominal scaled part of an attribute value requirement as a list of required values.
 * The constructor wraps the constraint node's RequiredValue children in a value sequence whose
 * converters map XML elements to CaexValue entries and back, then hands it to a sequence editor.
 * Collection events keep each item's PropertyChanged subscription in step. A change to one item's
 * required value is echoed to its siblings so their views refresh, and additions, removals and
 * resets are announced through a static event.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Schema;


namespace Aml.Editor.ViewModels.PropertyEditor;
public class CAEXNominalConstraintEditor : CAEXConstraintEditor
{
    [DisplayName("Required value")]
    [Infragistics.Controls.Editors.PropertySortOrder(10)]
    [Browsable(true)]
    [Category("Value")]
    [Description("Element to define a required value of an attribute. It may be defined multiple times in " +
                 "order to define a discrete value range of the attribute.")]
    public CAEXSequenceOfNominalValuesEditor RequiredValue { get; set; }


    private NominalScaledTypeType NominalConstraint => Caex.NominalScaledType;

    public override string ToString() => "Nominal scaled constraint";


    /// <summary>
    /// Static, so subscribers hear changes from every nominal constraint editor, with the raising
    /// editor as sender.
    /// </summary>
    public static event EventHandler<NotifyCollectionChangedEventArgs> ConstraintChanged;
    /// <summary>
    /// Re-entrancy guard: cleared while siblings are notified, so their own change events don't
    /// start another round of notifications.
    /// </summary>
    private bool _updateEnabled = true;
    public CAEXNominalConstraintEditor()
    { }

    public CAEXNominalConstraintEditor(PropertyEditorUpdater updater, AttributeValueRequirementType caex, bool isDerived)
        : base(updater, caex, isDerived)
    {

        var valueSequence = new ValueSequence<CaexValue>(((CAEXWrapper)NominalConstraint).Node, "RequiredValue");
        valueSequence.ValueConverter.SetConverters(ConvertFromValue, ConvertToValue);
        RequiredValue = new CAEXSequenceOfNominalValuesEditor(updater, valueSequence);
        RequiredValue.CollectionChanged += RequiredValue_CollectionChanged;
        foreach (var item in RequiredValue)
        {
            item.PropertyChanged += Editor_PropertyChanged;
        }
    }

    private void RequiredValue_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
                foreach (INotifyPropertyChanged newItem in e.NewItems)
                {
                    // Removing before adding keeps an item that is already subscribed, such as one
                    // hooked in the constructor loop, from getting the handler twice.
                    newItem.PropertyChanged -= Editor_PropertyChanged;
                    newItem.PropertyChanged += Editor_PropertyChanged;
                }
                break;
            case NotifyCollectionChangedAction.Remove:
                foreach (var oldItem in e.OldItems)
                {
                    ((INotifyPropertyChanged)oldItem).PropertyChanged -= Editor_PropertyChanged;
                }
                break;
        }

        // Replace and Move carry both old and new items and are not announced; Add, Remove and
        // Reset are.
        if (e.OldItems == null || e.NewItems == null)
            ConstraintChanged?.Invoke(this, e);
    }
    private void Editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (!_updateEnabled) return;

        _updateEnabled = false;
        if (e.PropertyName == "RequiredValue")
        {
            foreach (var value in RequiredValue)
            {
                if (!value.Equals(sender))
                    value.RaisePropertyChange("RequiredValue");
            }
        }
        _updateEnabled = true;
    }


    private object? ConvertToValue(CaexValue? arg)
    {
        return arg == null
            ? new CaexValue(((CAEXWrapper)NominalConstraint).Node, "", ((CAEXWrapper)NominalConstraint.AttributeTypeDefiningAttribute).Node).TypeCodeOfAttribute.DefaultEncodedValue()
            : arg.DefaultValue;
    }

    private CaexValue? ConvertFromValue(XElement? arg)
    {
        // Matches by value element; an element with no matching value attribute yields null.
        return NominalConstraint.ValueAttributes.FirstOrDefault(v => v.ValueElement.Equals(arg));
    }
}
