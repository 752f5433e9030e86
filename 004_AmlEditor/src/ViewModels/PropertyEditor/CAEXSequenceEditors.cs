/*
 * Property grid lists that mirror child collections of CAEX objects: the constraints of an
 * attribute, the InternalLinks of a system unit, and the external references of a CAEX file. A
 * single-row editor for one XML attribute comes with them. Each list passes a null item set to the
 * base, stores its owner and fills itself in the constructor by calling UpdateCollection.
 * UpdateCollection clears the list and rebuilds every item from the owner's current children. The
 * rebuild runs with IsUpdating set, and base.UpdateCollection follows only after it is reset.
 * UpdateItem simply rebuilds the whole list.
 */
using System.Collections.Generic;
using System.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The constraints of an attribute, one editor each by the constraint's kind (nominal,
    /// ordinal or unknown); AddibleItemsList names the kinds a new constraint may take.
    /// </summary>
    public class CAEXConstraintSequenceEditor : CAEXCollectionBase<CAEXConstraintEditor>
    {
        /// <summary>
        /// Handed to each constraint editor this list creates.
        /// </summary>
        private readonly bool _isDerived;

        public CAEXConstraintSequenceEditor(PropertyEditorUpdater updater, AttributeTypeType owner, bool isDerived)
            : base(updater, null)
        {
            // Both owner properties are set before UpdateCollection runs, because it reads
            // CAEXOwner.
            CAEXOwner = owner;
            Owner = owner;
            _isDerived = isDerived;
            UpdateCollection();
        }

        /// <summary>The attribute that holds the constraints.</summary>
        public AttributeTypeType CAEXOwner { get; }

        public override string Name => "Constraint";

        /// <summary>The kinds of constraint that can be added.</summary>
        public IEnumerable<string> AddibleItemsList => new[] { "NominalScaledType", "OrdinalScaledType", "UnknownType" };

        public override void UpdateCollection()
        {
            IsUpdating = true;
            Clear();
            foreach (var constraint in CAEXOwner.Constraint)
            {
                var editor = CreateEditor(constraint);
                // A constraint holding none of the three scale kinds gets no editor and is left
                // out of the list.
                if (editor != null)
                {
                    Add(editor);
                }
            }

            IsUpdating = false;
            base.UpdateCollection();
        }

        public override void UpdateItem() => UpdateCollection();

        /// <summary>
        /// Checks nominal, then ordinal, then unknown, so a constraint holding more than one kind
        /// is shown by the first match. For example, one with both a nominal and an ordinal part
        /// gets a nominal editor.
        /// </summary>
        private CAEXConstraintEditor CreateEditor(AttributeValueRequirementType constraint)
        {
            if (constraint.NominalScaledType != null)
                return new CAEXNominalConstraintEditor(Updater, constraint, _isDerived);
            if (constraint.OrdinalScaledType != null)
                return new CAEXOrdinalConstraintEditor(Updater, constraint, _isDerived);
            return constraint.UnknownType != null ? new CAEXUnknowConstraintEditor(Updater, constraint, _isDerived) : null;
        }
    }

    /// <summary>The InternalLinks that a system unit (class or element) holds.</summary>
    public class CAEXInternalLinksSequenceEditor : CAEXCollectionBase<CAEXInternalLinkEditor>
    {
        /// <summary>
        /// Same rebuild pattern as the constraint list, without filtering: each InternalLink child
        /// gets exactly one editor.
        /// </summary>
        public CAEXInternalLinksSequenceEditor(PropertyEditorUpdater updater, SystemUnitClassType owner)
            : base(updater, null)
        {
            CAEXOwner = owner;
            Owner = owner;
            UpdateCollection();
        }

        public SystemUnitClassType CAEXOwner { get; }

        public override string Name => "InternalLink";

        public override void UpdateCollection()
        {
            IsUpdating = true;
            Clear();
            foreach (var link in CAEXOwner.InternalLink)
            {
                // New editors share this list's Updater.
                Add(new CAEXInternalLinkEditor(Updater, link));
            }

            IsUpdating = false;
            base.UpdateCollection();
        }

        public override void UpdateItem() => UpdateCollection();
    }

    /// <summary>The references of a CAEX file to other CAEX files.</summary>
    public class CAEXExternalReferenceSequenceEditor : CAEXCollectionBase<CAEXExternalReferenceEditor>
    {
        public CAEXExternalReferenceSequenceEditor(PropertyEditorUpdater updater, CAEXFileType owner)
            : base(updater, null)
        {
            CAEXOwner = owner;
            Owner = owner;
            UpdateCollection();
        }

        public CAEXFileType CAEXOwner { get; }

        public override string Name => "ExternalReference";

        public override void UpdateCollection()
        {
            IsUpdating = true;
            Clear();
            foreach (var reference in CAEXOwner.ExternalReference)
            {
                Add(new CAEXExternalReferenceEditor(Updater, reference));
            }

            IsUpdating = false;
            base.UpdateCollection();
        }

        public override void UpdateItem() => UpdateCollection();
    }

    /// <summary>
    /// A property grid item for one XML attribute of a CAEX element (e.g. a header value), by name.
    /// </summary>
    public class CAEXElementAttributeEditor : ExpandableViewModel
    {
        /// <summary>
        /// Keeps only the wrapper and the attribute name; the value is read from the XML on every
        /// access, so the row never holds a stale copy.
        /// </summary>
        public CAEXElementAttributeEditor(CAEXWrapper element, string attributeName)
        {
            Element = element;
            AttributeName = attributeName;
        }

        /// <summary>The element that holds the attribute.</summary>
        public CAEXWrapper Element { get; }

        public string AttributeName { get; }

        public string Value
        {
            // Null when the attribute is absent, through XAttribute's explicit string conversion.
            get => (string)Element.Node.Attribute(AttributeName);
            set
            {
                // SetAttributeValue with null removes the attribute, so clearing the value deletes
                // it from the element rather than leaving it empty.
                Element.Node.SetAttributeValue(AttributeName, value);
                RaisePropertyChanged();
            }
        }

        public override string ToString() => Value;
    }
}
