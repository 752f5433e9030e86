using System;
using System.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The nested attributes of an attribute in the attribute grid, one grid editor each; a row
    /// whose attribute becomes overridden is moved behind the others.
    /// </summary>
    public class CAEXAttributeGridSequenceEditor : CAEXCollectionBase<CAEXAttributeGridEditor>
    {
        private readonly CAEXSequence<AttributeType> _attributes;
        private readonly Func<AttributeType, bool> _isDerived;

        public CAEXAttributeGridSequenceEditor(CAEXAttributeGridEditor owner, PropertyEditorUpdater updater,
            CAEXSequence<AttributeType> attributes, Func<AttributeType, bool> isDerived)
            : base(updater, null)
        {
            OwnerEditor = owner;
            Owner = owner?.Caex;
            _attributes = attributes;
            _isDerived = isDerived;
            UpdateCollection();
        }

        /// <summary>The editor of the attribute that holds the list.</summary>
        public CAEXAttributeGridEditor OwnerEditor { get; }

        public override string Name => "Attribute";

        public override void UpdateCollection()
        {
            IsUpdating = true;
            Clear();
            foreach (var attribute in _attributes)
            {
                Add(CreateEditor(attribute));
            }

            IsUpdating = false;
            base.UpdateCollection();
        }

        public override void UpdateItem() => UpdateCollection();

        private CAEXAttributeGridEditor CreateEditor(AttributeType attribute) =>
            new CAEXAttributeGridEditor(Updater, attribute, _isDerived(attribute))
            {
                Parent = OwnerEditor?.Caex as IObjectWithAttributes,
                ReArrange = ReArrange
            };

        /// <summary>Moves the row of an overridden attribute to the end.</summary>
        private void ReArrange(CAEXAttributeGridEditor editor)
        {
            var index = IndexOf(editor);
            if (index >= 0 && index < Count - 1)
            {
                Move(index, Count - 1);
            }
        }
    }
}
