/*
 * Chooses the edit template for string properties in the property grid from the property's name,
 * with read-only properties and container parts handled separately. Items arrive either as a
 * template-selector context or as the property item itself; anything else gets the base selection.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Editors;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Editor.Util;

namespace Aml.Editor.Xaml
{
	public class StringEditorTemplateSelector : DataTemplateSelector
	{
		public DataTemplate ContainerFileEditorTemplate { get; set; }
		public DataTemplate ElementSelectionTemplate { get; set; }
		public DataTemplate StringValidationTemplate { get; set; }
		public DataTemplate UnitEditorTemplate { get; set; }
		public DataTemplate IDEditorTemplate { get; set; }
		public DataTemplate PartEditorTemplate { get; set; }
		public DataTemplate PartFileEditorTemplate { get; set; }
		public DataTemplate ReadOnlyTemplate { get; set; }

		public DataTemplate StringEditorTemplateReset { get; set; }                 

		public DataTemplate ReadOnlyTextDropStyle { get; set; }
		public DataTemplate InputValidationTextBoxWithDropStyle { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			PropertyGridPropertyItem pn;

		    switch (item)
		    {
		        case PropertyGridTemplateSelectorContext ctx:
		            pn = ctx.PropertyItem;
		            break;
		        case PropertyGridPropertyItem itemProperty:
		            pn = itemProperty;
		            break;
		        default:
		            return base.SelectTemplate(item, container);
		    }

		    // Read-only properties never reach the name switch; partner interfaces keep their
		    // drop-target style even when read-only.
		    if (pn.IsReadOnly)
			{
				switch (pn.PropertyName)
				{
					case "PartnerInterfaceA":
					case "PartnerInterfaceB":
						return ReadOnlyTextDropStyle;
					default:                        
                        return ReadOnlyTemplate;
				}
			}

			switch (pn.PropertyName)
			{
				case "ID":
					return IDEditorTemplate;
				case "Unit":
					return UnitEditorTemplate;
				case "SystemUnitAttributeName":
				case "SystemUnitInterfaceID":
				case "SystemUnitInterfaceName":
				case "RoleAttributeName":
				case "RoleInterfaceID":
				case "RoleInterfaceName":
					return ElementSelectionTemplate;
				case "RefAttributeType":
				case "RefBaseRoleClassPath":
				case "RefRoleClassPath":
				case "RefBaseClassPath":
				case "RefBaseSystemUnitPath":
					return InputValidationTextBoxWithDropStyle;
				case "PartnerInterfaceA":
				case "PartnerInterfaceB":
					return ReadOnlyTextDropStyle;
                // ExtractionDirectory and Path share the part editor, while PartURI has its own
                // part-file template.
                case "PartURI":
                    return PartFileEditorTemplate;
                case "ExtractionDirectory":
                    return PartEditorTemplate;
				case "ContainerFilename":
					return ContainerFileEditorTemplate;
				case "Path":
					return PartEditorTemplate;
				default:
					// For container part URL collections, the text after the first character of
					// the property name is read as an index, e.g. "2" looks up ac[2]; if that URL
					// names a part with a Library relationship, the resettable string template is
					// used.
					var ac = Views.PropertyEditor.SourceObject(pn) as AMLContainerPartURLCollection;
					if (ac != null && int.TryParse(pn.PropertyName.Substring(1), out var len) && ac.AMLContainerEditor.AMLContainerParts.TryGetValue(ac[len], out var ap) && ap.RelationsShipType == Engine.AmlObjects.AutomationMLContainer.RelationshipType.Library)
						return StringEditorTemplateReset;

					// Other strings get the validating editor; non-string properties fall back to
					// the context's own edit template, then to the base selector.
					if (pn.PropertyType == typeof(string))
						return StringValidationTemplate;

					return (item as PropertyGridTemplateSelectorContext)?.EditTemplate ?? base.SelectTemplate(item, container);
			}
		}
	}
} 
