using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The child elements of one kind under an object (e.g. the RefSemantic elements of an
    /// attribute), each shown as the string value of one of its XML attributes.
    /// </summary>
    public class CAEXSequenceOfStringAttributesEditor<T> : CAEXCollectionBase<CAEXStringValueEditor> where T : CAEXBasicObject
    {
        private readonly ValueSequence<string> _values;

        public CAEXSequenceOfStringAttributesEditor(PropertyEditorUpdater updater, CAEXWrapper owner, string tagName, string attributeName)
            : base(updater, null)
        {
            Owner = owner;
            _values = new ValueSequence<string>(owner.Node, tagName);
            _values.ValueConverter.SetConverters(e => (string)e.Attribute(attributeName), v => v);
            AttributeName = attributeName;
            TagName = tagName;
            UpdateCollection();
        }

        public string TagName { get; }

        public string AttributeName { get; }

        public override string Name => TagName;

        /// <summary>Builds the editors again from the elements.</summary>
        public override void UpdateCollection()
        {
            IsUpdating = true;
            Clear();
            foreach (var element in _values.Elements)
            {
                Add(new StringAttributeEditor(element, AttributeName, _values.ValueConverter));
            }

            IsUpdating = false;
            base.UpdateCollection();
        }

        public override void UpdateItem() => UpdateCollection();

        /// <summary>The value of one element: the text of its XML attribute.</summary>
        private class StringAttributeEditor : CAEXStringValueEditor
        {
            private readonly string _attributeName;

            public StringAttributeEditor(XElement element, string attributeName, ValueSequence<string>.ElementValueConverter<string> converter)
                : base(element, converter)
            {
                _attributeName = attributeName;
            }

            public override string Value
            {
                get => (string)Element.Attribute(_attributeName);
                set
                {
                    Element.SetAttributeValue(_attributeName, value);
                    RaisePropertyChanged();
                }
            }
        }
    }
}
