using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Schema;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The editor of an attribute (or attribute type): name, data type, unit, value and default
    /// value typed by the data type, the allowed values of its nominal constraints, and its
    /// semantic references. Value and default value are reached through property descriptors, so
    /// that the grid edits them with the editor of their type.
    /// </summary>
    public class CAEXCustomTypeAttributeEditor : CAEXPropertyEditor
    {
        private readonly Dictionary<string, AttributeProperty> _properties = new Dictionary<string, AttributeProperty>();
        private CAEXSequenceOfStringAttributesEditor<RefSemanticType> _refSemantic;

        public CAEXCustomTypeAttributeEditor()
        {
        }

        public CAEXCustomTypeAttributeEditor(PropertyEditorUpdater updater, AttributeTypeType caex, bool isDerived = false)
            : base(updater, caex)
        {
            IsDerivedEditor = isDerived;
            ValueProperty = new AttributeValueDescriptor("Value", isDerived);
            DefaultValueProperty = new AttributeValueDescriptor("DefaultValue", isDerived);
        }

        /// <summary>Whether the editor shows an attribute of a base class.</summary>
        [Browsable(false)]
        public bool IsDerivedEditor { get; }

        /// <summary>The edited attribute or attribute type.</summary>
        [Browsable(false)]
        public AttributeTypeType Caex => CAEXObject as AttributeTypeType;

        /// <summary>The edited attribute; null for an attribute type.</summary>
        [Browsable(false)]
        public AttributeType Attribute => CAEXObject as AttributeType;

        [Browsable(false)]
        public PropertyDescriptor ValueProperty { get; }

        [Browsable(false)]
        public PropertyDescriptor DefaultValueProperty { get; }

        [Category("Attribute")]
        public string Name
        {
            get => Caex?.Name;
            set
            {
                if (Caex.Name == value)
                    return;
                Caex.Name = value;
                RaisePropertyChanged();
            }
        }

        [Category("Attribute")]
        [DisplayName("Data type")]
        public string AttributeDataType
        {
            get => Caex?.AttributeDataType;
            set
            {
                Caex.AttributeDataType = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(TypeCode));
            }
        }

        [Category("Attribute")]
        public string Unit
        {
            get => Caex?.Unit;
            set
            {
                Caex.Unit = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>The XML schema type of the value; string when no data type is given.</summary>
        [Browsable(false)]
        public XmlTypeCode TypeCode => string.IsNullOrEmpty(Caex?.AttributeDataType) ? XmlTypeCode.String : Caex.AttributeDataType.XmlTypeCodeFromSchemaType();

        /// <summary>The values that the nominal constraints of the attribute allow.</summary>
        [Browsable(false)]
        public ObservableCollection<CaexValue> NominalValues => GetNominalValues();

        /// <summary>The semantic references of the attribute.</summary>
        [Category("Semantic")]
        [DisplayName("RefSemantic")]
        public CAEXSequenceOfStringAttributesEditor<RefSemanticType> RefSemantic =>
            Caex == null ? null : _refSemantic ?? (_refSemantic = new CAEXSequenceOfStringAttributesEditor<RefSemanticType>(Updater, Caex, "RefSemantic", "CorrespondingAttributePath"));

        public ObservableCollection<CaexValue> GetNominalValues() =>
            new ObservableCollection<CaexValue>(Caex?.Constraint.Select(c => c.NominalScaledType).Where(n => n != null)
                                                    .SelectMany(n => n.ValueAttributes) ?? Enumerable.Empty<CaexValue>());

        /// <summary>The display state of a property (multi-line editing).</summary>
        public AttributeProperty PropertyWithName(string propertyName)
        {
            if (!_properties.TryGetValue(propertyName ?? "", out var property))
            {
                _properties[propertyName ?? ""] = property = new AttributeProperty(this, propertyName);
            }

            return property;
        }

        public override string ToString() => Caex?.Name ?? "";

        /// <summary>How a text property of the editor is edited.</summary>
        public class AttributeProperty
        {
            private readonly CAEXCustomTypeAttributeEditor _editor;

            internal AttributeProperty(CAEXCustomTypeAttributeEditor editor, string name)
            {
                _editor = editor;
                Name = name;
            }

            public string Name { get; }

            /// <summary>Whether the user asked for a multi-line editor.</summary>
            public bool MultiLineEditor { get; set; }

            /// <summary>Whether the value already holds several lines.</summary>
            public bool HasMultilines =>
                (TypeDescriptor.GetProperties(_editor)[Name]?.GetValue(_editor) as string ?? "").Contains("\n");
        }

        /// <summary>Reads and writes Value or DefaultValue of the attribute, typed by its data type.</summary>
        private class AttributeValueDescriptor : PropertyDescriptor
        {
            private readonly bool _isReadOnly;

            public AttributeValueDescriptor(string name, bool isReadOnly) : base(name, null)
            {
                _isReadOnly = isReadOnly;
            }

            public override Type ComponentType => typeof(CAEXCustomTypeAttributeEditor);
            public override bool IsReadOnly => _isReadOnly;
            public override Type PropertyType => typeof(object);
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;

            public override object GetValue(object component)
            {
                var editor = (CAEXCustomTypeAttributeEditor)component;
                var text = Name == "Value" ? editor.Caex?.Value : editor.Caex?.DefaultValue;
                return text == null ? null : new CaexValue(null, text, editor.Caex.Node).Value;
            }

            public override void SetValue(object component, object value)
            {
                var editor = (CAEXCustomTypeAttributeEditor)component;
                var text = value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                if (Name == "Value")
                    editor.Caex.Value = text;
                else
                    editor.Caex.DefaultValue = text;
                editor.RaisePropertyChanged(Name);
            }
        }
    }
}
