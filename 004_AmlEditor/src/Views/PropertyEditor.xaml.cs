/*
 * Hosts a property grid that edits the CAEX object wrapped by the selected editor, and shapes the
 * grid's rows around it. The constructor hooks the grid's events. A new data context or a new
 * selected editor subscribes EditorViewModelPropertyChanged, so a FieldSelection change reapplies
 * the grid's item filters. After properties are generated, category expansion is restored from
 * AMLConfig settings keyed by category name, and rows that the view model's IsVisible rejects are
 * hidden. Each row view's Loaded handler adds its descriptions, captions, context menus and expand
 * state. Tree nodes dragged onto a reference row are checked by CanDrop on DragOver, and
 * PropertyGrid_Drop applies the same type and property-name rules.
 */
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.Util;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Editor.Views.Dialogs;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.Extensions;
using Aml.Engine.Schema;
using Aml.Toolkit.XamlClasses;
using Infragistics.Controls.Editors;
using Infragistics.Controls.Editors.Primitives;
using Infragistics.Windows.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Schema;
using System.Windows.Documents;
using Aml.Editor.Logger;
using Aml.Engine.CAEX.Extensions;
using System.ComponentModel;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Interaction logic for PropertyEditor.xaml
    /// </summary>
    public partial class PropertyEditor : UserControl
    {
        /// <summary>
        /// Get the associated CAEXDocument of the selected object.
        /// </summary>
        public CAEXDocument Current
        {
            // Null when nothing is selected or the selected object is not a CAEXPropertyEditor.
            get => (PropertyGrid.SelectedObject as CAEXPropertyEditor)?.CAEXObject.CAEXDocument();
        }

		public PropertyEditor()
		{
			// The grid must exist before the handlers below can attach to it.
			this.InitializeComponent();

			this.PropertyGrid.PropertiesGenerated += PropertyGrid_PropertiesGenerated;
            this.PropertyGrid.SelectedObjectsChanged += PropertyGrid_SelectedObjectsChanged;
            this.DataContextChanged += PropertyEditor_DataContextChanged;
			// Cycle makes tab navigation wrap from the grid's last element back to its first.
			KeyboardNavigation.SetControlTabNavigation(this.PropertyGrid, KeyboardNavigationMode.Cycle);

			// Preview runs before the focused TextBox handles the key, so a tab can be inserted
			// instead of moving focus.
			PreviewKeyDown += PropertyEditor_PreviewKeyDown;
		}

		private void PropertyEditor_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Only text boxes with AcceptsTab get a tab character. It is inserted at
			// SelectionStart, and selected text is not replaced. Setting Text moves the caret, so
			// the caret is put back after the tab: with text "ab" and the caret at 1, the text
			// becomes "a\tb" and the caret moves to 2. Handled stops the normal tab navigation.
			if (e.Key == Key.Tab && Keyboard.FocusedElement is TextBox tb && tb.AcceptsTab)
			{
				int start = tb.SelectionStart;
				tb.Text = tb.Text.Insert(start, "\t");
				tb.SelectionStart = start + 1;
				e.Handled = true;
			}
		}

		internal static object SourceObject(PropertyGridItem pItem)
		{
			// Reads a non-public Infragistics property through reflection. The result is null when
			// the runtime type has no such property. For property rows it gives the object that
			// owns the property, such as a CAEXPropertyEditor.
			PropertyInfo property = pItem.GetType().GetProperty("SourceObject", BindingFlags.Instance | BindingFlags.NonPublic);
			return property?.GetValue(pItem);
		}

		private void CategoryExpander_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only a change to disabled is acted on. Re-enabling therefore triggers this handler
			// again without scheduling another reset.
			if ((bool)e.NewValue)
				return;

			// The re-enable is queued on the dispatcher and runs after the current change has
			// finished. A category header that gets disabled is enabled again on the next pass.
			Dispatcher.BeginInvoke(
			DispatcherPriority.Normal,
			new Action<Expander>((o) => o.IsEnabled = true),
			sender as Expander);
		}

		private static bool CanDrop(AMLNodeViewModel node, PropertyGridPropertyItemView pitem)
		{
			// Rows not backed by a CAEXPropertyEditor never accept drops.
			var editor = SourceObject(pitem.PropertyItem) as CAEXPropertyEditor;
			if (editor == null)
			{
				return false;
			}

			// An object cannot be dropped onto its own editor.
			if (editor.CAEXObject.Equals(node.CAEXObject))
			{
				return false;
			}

			// The rule depends on the dragged object's type and the target row's property name.
			// For example, an InterfaceFamilyType dropped on the RefBaseClassPath row of an
			// ExternalInterface gives true; on any other row it gives false. A RoleFamilyType is
			// accepted on RefBaseRoleClassPath whatever the edited type is. An InternalElement is
			// accepted only when Restrictions.CanAddMirror agrees.
			return node.CAEXObject switch
			{
				AttributeFamilyType _ => (editor.CAEXObject is AttributeFamilyType && pitem.PropertyItem?.PropertyName == "RefBaseClassPath") ||
										pitem.PropertyItem?.PropertyName == "RefAttributeType",
				SystemUnitFamilyType _ => (editor.CAEXObject is SystemUnitFamilyType && pitem.PropertyItem?.PropertyName == "RefBaseClassPath") ||
										(editor.CAEXObject is InternalElementType && pitem.PropertyItem?.PropertyName == "RefBaseSystemUnitPath"),
				InterfaceFamilyType _ => (editor.CAEXObject is InterfaceFamilyType && pitem.PropertyItem?.PropertyName == "RefBaseClassPath") ||
										 (editor.CAEXObject is ExternalInterfaceType && pitem.PropertyItem?.PropertyName == "RefBaseClassPath"),
				InternalElementType internalElement => editor.CAEXObject is InternalElementType && Restrictions.CanAddMirror(internalElement, editor.CAEXObject),
				RoleFamilyType _ => (editor.CAEXObject is IObjectWithRoleReference && pitem.PropertyItem?.PropertyName == "RefRoleClassPath") || pitem.PropertyItem?.PropertyName == "RefBaseRoleClassPath" ||
									(editor.CAEXObject is RoleFamilyType && pitem.PropertyItem?.PropertyName == "RefBaseClassPath"),
				ExternalInterfaceType _ => pitem.PropertyItem?.PropertyName == "PartnerInterfaceA" || pitem.PropertyItem?.PropertyName == "PartnerInterfaceB",
				_ => false,
			};
		}
		/// <summary>
		/// Stores the collapsed state of the category expander
		/// </summary>
		private void CategoryExpander_Collapsed(object sender, RoutedEventArgs e)
		{
			// The header text doubles as the settings key. Categories without a matching bool
			// setting are not persisted. PropertyGrid_PropertiesGenerated reads the same key
			// through DisplayName.
			if (sender is Expander expander && expander.Header is string header)
			{
				if (AMLConfig.Instance.GetProperty(header) is SettingsObject<bool> sett)
				{
					sett.PropertyValue = false;
				}
			}
		}

		/// <summary>
		/// Stores the expanded state of the category expander
		/// </summary>
		private void CategoryExpander_Expanded(object sender, RoutedEventArgs e)
		{
			if (sender is Expander expander && expander.Header is string header)
			{
				if (AMLConfig.Instance.GetProperty(header) is SettingsObject<bool> sett)
				{
					sett.PropertyValue = true;
				}
			}
		}

		private void ConfigureDescriptionArea(PropertyGridDescriptionAreaControl descriptionAreaControl)
		{
			// A missing TextBlock means the template is not ready, so the code waits for a size
			// change and retries. Otherwise it listens for description changes. Removing before
			// adding keeps exactly one subscription when this is called repeatedly.
			if (VisualTreeUtilities.FindElementWithType<TextBlock>(descriptionAreaControl) == null)
			{
				descriptionAreaControl.SizeChanged -= PropertyGridDescriptionAreaControl_SizeChanged;
				descriptionAreaControl.SizeChanged += PropertyGridDescriptionAreaControl_SizeChanged;
			}
			else
			{
				descriptionAreaControl.PropertyChanged -= DescriptionAreaControl_PropertyChanged;
				descriptionAreaControl.PropertyChanged += DescriptionAreaControl_PropertyChanged;
			}
		}

		private void DescriptionAreaControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Runs for each new row selection that changes the description text.
			if (sender is PropertyGridDescriptionAreaControl descriptionControl && e.PropertyName == "SelectedPropertyDescription")
			{
				if (VisualTreeUtilities.FindElementWithType<ScrollViewer>(descriptionControl)?.Content is TextBlock textBlock)
				{
					// Clearing Inlines stops text from the previous description remaining.
					textBlock.Inlines.Clear();
					// Text before the first "HINT:" marker comes first, then a line break, then
					// the following part in dark red. Any further "HINT:" sections are dropped.
					// For example, "Name HINT: unique" shows "Name " and then a red " unique".
					string[] descriptionsplit = descriptionControl.SelectedPropertyDescription.Split(new string[] { "HINT:" }, StringSplitOptions.None);
					if (descriptionsplit.Length > 1)
					{
						textBlock.Inlines.Add(descriptionsplit[0]);
						textBlock.Inlines.Add(new LineBreak());
						textBlock.Inlines.Add(new Run() { Text = descriptionsplit[1], Foreground = Brushes.DarkRed });
					}
					else
					{
						// Without a marker the whole description is shown as plain text.
						textBlock.Text = descriptionControl.SelectedPropertyDescription;
					}

					//Fix description text color in dark mode
					if(Aml.Editor.Views.Dialogs.ChooseThemesDialogWindow.IsDarkMode)
					{
						// This sets the TextBlock foreground. A hint Run keeps its own dark red
						// brush.
						textBlock.Foreground = Brushes.AntiqueWhite;
					}

					// Only the AttributeDataType description is extended with a type explanation.
					if (!descriptionControl.SelectedPropertyDescription.StartsWith("The AttributeDataType"))
					{
						return;
					}

					// The selected CAEX object comes from the view model in the description
					// control's DataContext.
					if ((descriptionControl.DataContext as PropertyEditorViewModel).SelectedObject?.CAEXObject is not AttributeTypeType attribute)
					{
						return;
					}

					var mapped = attribute.AttributeDataType;
					// A null or empty data type maps to None and ends the method, as does any type
					// that XmlTypeCodeFromSchemaType maps to None.
					var x = string.IsNullOrEmpty(mapped) ? XmlTypeCode.None : mapped.XmlTypeCodeFromSchemaType();

					if (x == XmlTypeCode.None)
					{
						return;
					}

					// The text is built from the original description, a blank line, an
					// explanation for the type code, and then the mapping suffix. Codes with no
					// case get only the suffix after the blank line.
					var sb = new StringBuilder();
					sb.AppendLine(descriptionControl.SelectedPropertyDescription);
					sb.AppendLine();
					switch (x)
					{
						case XmlTypeCode.UnsignedShort:
							sb.Append("xs:unsignedShort - Unsigned integer of 16 bits");
							break;
						case XmlTypeCode.UnsignedLong:
							sb.Append("xs:unsignedLong — Unsigned integer of 64 bits");
							break;
						case XmlTypeCode.UnsignedInt:
							sb.Append("xs:unsignedInt — Unsigned integer of 32 bits");
							break;
						case XmlTypeCode.UnsignedByte:
							sb.Append("xs:unsignedByte - Unsigned value of 8 bits");
							break;
						case XmlTypeCode.Token:
							sb.Append("xs:token - Whitespace-replaced and collapsed strings");
							break;
						case XmlTypeCode.Time:
							sb.Append("xs:time — Point in time recurring each day");
							break;
						case XmlTypeCode.String:
							sb.Append("xs:string — Any string ");
							break;
						case XmlTypeCode.Short:
							sb.Append("xs:short — 16-bit signed integers");
							break;
						case XmlTypeCode.QName:
							sb.Append("xs:QName — Namespaces in XML-qualified names");
							break;
						case XmlTypeCode.PositiveInteger:
							sb.Append("xs:positiveInteger — Strictly positive integers of arbitrary length");
							break;
						case XmlTypeCode.NormalizedString:
							sb.Append("xs:normalizedString — Whitespace-replaced strings");
							break;
						case XmlTypeCode.NonPositiveInteger:
							sb.Append("xs:nonPositiveInteger — Integers of arbitrary length negative or equal to zero");
							break;
						case XmlTypeCode.NonNegativeInteger:
							sb.Append("xs:nonNegativeInteger — Integers of arbitrary length positive or equal to zero");
							break;
						case XmlTypeCode.NmToken:
							sb.Append("xs:NMTOKEN — XML 1.0 name token (NMTOKEN) ");
							break;
						case XmlTypeCode.NegativeInteger:
							sb.Append("xs:negativeInteger — Strictly negative integers of arbitrary length ");
							break;
						case XmlTypeCode.NCName:
							sb.Append("xs:NCName — Unqualified names");
							break;
						case XmlTypeCode.Name:
							sb.Append("xs:Name — XML 1.O name ");
							break;
						case XmlTypeCode.Long:
							sb.Append("xs:long — 64-bit signed integers");
							break;
						case XmlTypeCode.Language:
							sb.Append("xs:language — RFC 1766 language codes");
							break;
						case XmlTypeCode.Integer:
							sb.Append("xs:integer — Signed integers of arbitrary length");
							break;
						case XmlTypeCode.Int:
							sb.Append("xs:int — 32-bit signed integers");
							break;
						case XmlTypeCode.GYearMonth:
							sb.Append("xs:gYearMonth — Period of one month ");
							break;
						case XmlTypeCode.GYear:
							sb.Append("xs:gYear — Period of one year");
							break;
						case XmlTypeCode.GMonthDay:
							sb.Append("xs:gMonthDay — Recurring period of time: yearly day");
							break;
						case XmlTypeCode.GMonth:
							sb.Append("xs:gMonth — Recurring period of time: yearly month");
							break;
						case XmlTypeCode.GDay:
							sb.Append("xs:gDay — Recurring period of time: monthly day");
							break;
						case XmlTypeCode.Float:
							sb.Append("xs:float — IEEE 32-bit floating-point ");
							break;
						case XmlTypeCode.Duration:
							sb.Append("xs:duration — Time durations");
							break;
						case XmlTypeCode.Double:
							sb.Append("xs:double — IEEE 64-bit floating-point ");
							break;
						case XmlTypeCode.Decimal:
							sb.Append("xs:decimal — Decimal numbers");
							break;
						case XmlTypeCode.DateTime:
							sb.Append("xs:dateTime — Instant of time (Gregorian calendar) ");
							break;
						case XmlTypeCode.Date:
							sb.Append("xs:date — Gregorian calendar date");
							break;
						case XmlTypeCode.Byte:
							sb.Append("xs:byte — Signed value of 8 bits");
							break;
						case XmlTypeCode.Boolean:
							sb.Append("xsd:boolean — Boolean (true or false)");
							break;
						case XmlTypeCode.AnyUri:
							sb.Append("xs:anyURI — URI (Uniform Resource Identifier) ");
							break;
					}
					// The suffix is the Name of the .NET type that the AttributeType extension
					// returns for the code. Setting Text replaces the inlines built above,
					// including any red hint Run.
					sb.AppendLine($" - mapped to {x.AttributeType().Name} ");
					textBlock.Text = sb.ToString();
				}
			}
		}

		private void EditorViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "FieldSelection")
			{
				// Nulling first forces the grid to re-apply the filters even when the same
				// FieldSelection collection instance is assigned again.
				PropertyGrid.ItemFilters = null;
				// The sender is either the PropertyEditorViewModel or a selected
				// CAEXPropertyEditor. In the second case the cast gives null, and the filters come
				// from the grid's DataContext view model.
				PropertyGrid.ItemFilters = ((sender as PropertyEditorViewModel) ?? (PropertyGrid.DataContext as PropertyEditorViewModel))?.FieldSelection;
			}
		}

		private void PropertyEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is PropertyEditorViewModel vm)
			{
				// The weak event manager lets the view model raise events without holding this
				// control strongly. The empty name subscribes to every property change.
				PropertyChangedEventManager.AddHandler(vm, EditorViewModelPropertyChanged, string.Empty);
			}
		}

		private void PropertyGrid_DragOver(object sender, DragEventArgs e)
		{
			try
			{
				// Only property row views act as drop targets. Other senders leave the effect
				// unchanged.
				if (sender is not PropertyGridPropertyItemView)
				{
					return;
				}

				e.Effects = DragDropEffects.None;
				// GetData yields null when no AMLNodeViewModel is being dragged, and the effect
				// then stays None.
				var node = e.Data?.GetData(typeof(AMLNodeViewModel)) as AMLNodeViewModel;
				if (node != null && CanDrop(node, sender as PropertyGridPropertyItemView))
				{
					e.Effects = DragDropEffects.Move;
				}
				else
				{
					e.Effects = DragDropEffects.None;
				}
				// Marking the event handled stops outer elements from overriding the chosen
				// effect.
				e.Handled = true;
			} catch (Exception ex) 
			{
				// Exceptions during drag feedback are written to the text logger instead of
				// propagating.
				LoggerService.GetTextLogger()?.WriteLog(LogLevel.Error, $"Error message: {ex.Message}, Stack: {ex.StackTrace} ");
			}
		}

		private void PropertyGrid_Drop(object sender, DragEventArgs e)
		{

			// These guards repeat CanDrop's checks so that an unsuitable target leaves the model
			// unchanged.
			if (sender is not PropertyGridPropertyItemView view)
			{
				return;
			}

			PropertyGridPropertyItem pitem = view.PropertyItem;
			var editor = SourceObject(pitem) as CAEXPropertyEditor;
			if (editor == null)
			{
				return;
			}

			var data = e.Data?.GetData(typeof(AMLNodeViewModel)) as AMLNodeViewModel;
			if (data == null)
			{
				return;
			}

			if (data.CAEXObject.Equals(editor.CAEXObject))
			{
				return;
			}

			switch (data.CAEXObject)
			{
				case AttributeFamilyType attributeFamily:
					// On a RefAttributeType row, the attribute is either rebuilt or only
					// re-referenced. On a RefBaseClassPath row, only the path is set.
					if (pitem.PropertyName == "RefAttributeType")
					{
						if (editor.CAEXObject is AttributeType attrType)
						{
							// The RecreateAttributeInstance setting holds '?' to ask, 'Y' to
							// recreate, or any other character to replace the reference only. The
							// dialog also appears when ShowAskForActionDialog is true.
							if ((char)AMLConfig.Instance.GetPropertyValue("RecreateAttributeInstance") == '?' ||
								(bool)AMLConfig.Instance.GetPropertyValue("ShowAskForActionDialog"))
							{
								// SaveAnswerProperty names the setting that the line after the
								// dialog reads again, so the user's choice takes effect through
								// that setting.
								var vm = new MessageBoxViewModel
								{
									Title = "Attribute Instance Creation",
									SaveAnswerProperty = "RecreateAttributeInstance",
									MessageText = "Should the attribute instance be recreated? If not, only the type reference is replaced.",
								};

								var dlg = new WPFMessageBox(vm)
								{
									Owner = Application.Current.MainWindow
								};
								dlg.ShowDialog();

								// user selected cancel
								if (vm.Result == System.Windows.Forms.DialogResult.Cancel)
									return;
							}
									

							// Read after the dialog, so the answer just given is used.
							if ((char)AMLConfig.Instance.GetPropertyValue("RecreateAttributeInstance") == 'Y')
							{
								// Rebuilds the attribute instance from the dropped family instead
								// of only changing its reference.
								attrType.RecreateAttributeInstance(attributeFamily);
							}
							else
							{
								pitem.Value = attributeFamily.CAEXPath();
							}
						}
						else if (editor.CAEXObject is AttributeFamilyType attr)
						{
							// For an attribute family, the base class object and the displayed
							// path are both set.
							attr.BaseClass = attributeFamily;
							pitem.Value = attributeFamily.CAEXPath();
						}

						// Regenerating the grid rebuilds every row, because the attribute's
						// sub-items may have changed. Expanded rows are recorded first and
						// re-expanded afterwards so nested rows the user opened stay open.
						var expansions = CAEXAttributeView.ExpandedItems(PropertyGrid.Items.ToList());
						PropertyGrid.RegenerateProperties();
						CAEXAttributeView.ExpandItems(expansions, PropertyGrid.Items.ToList());
					}
					else if (pitem.PropertyName == "RefBaseClassPath")
					{
						pitem.Value = attributeFamily.CAEXPath();
					}
					break;
				case SystemUnitFamilyType systemunitFamily:
					if ((editor.CAEXObject is SystemUnitFamilyType && pitem.PropertyName == "RefBaseClassPath") ||
						(editor.CAEXObject is InternalElementType && pitem.PropertyName == "RefBaseSystemUnitPath"))
					{
						// Reference rows store the dropped class's CAEX path as a string.
						pitem.Value = systemunitFamily.CAEXPath();
					}
					break;
				case InterfaceFamilyType interfaceFamily:
					if ((editor.CAEXObject is InterfaceFamilyType && pitem.PropertyName == "RefBaseClassPath") ||
						(editor.CAEXObject is ExternalInterfaceType && pitem.PropertyName == "RefBaseClassPath"))
						pitem.Value = interfaceFamily.CAEXPath();
					break;
				case InternalElementType internalElement:
					if (editor.CAEXObject is InternalElementType && pitem.PropertyName == "RefBaseSystemUnitPath")
					{
						// This row gets the dropped element's ID, not a path, matching the mirror
						// check in CanDrop.
						pitem.Value = internalElement.ID;
					}
					break;
				case RoleFamilyType roleFamily:
					if ((editor.CAEXObject is IObjectWithRoleReference && pitem.PropertyName == "RefRoleClassPath") || pitem.PropertyName == "RefBaseRoleClassPath" ||
						(editor.CAEXObject is RoleFamilyType && pitem.PropertyName == "RefBaseClassPath"))
					{
						pitem.Value = roleFamily.CAEXPath();
					}

					break;
				case ExternalInterfaceType externalInterface:
					if (pitem.PropertyName == "PartnerInterfaceA" || pitem.PropertyName == "PartnerInterfaceB")
					{
						// The edited object is cast directly to InternalLinkType for the partner
						// rows.
						var il = (InternalLinkType)editor.CAEXObject;
						// An interface already on either side is not assigned again, so both ends
						// of a link never point to the same interface through this drop.
						if (il.AInterface == externalInterface || il.BInterface == externalInterface)
							return;

						if (pitem.PropertyName == "PartnerInterfaceA")
							il.AInterface = externalInterface;
						else
							il.BInterface = externalInterface;
					}
					break;
			}
		}

		/// <summary>
		/// Controls ExpanderStates and hide/show properties in PropertyEditor
		/// </summary>
		private void PropertyGrid_PropertiesGenerated(object sender, PropertiesGeneratedEventArgs e)
		{
			// Only CAEX editors get category restore and row hiding. Other selected objects keep
			// the grid's defaults.
			if (PropertyGrid.SelectedObject is not CAEXPropertyEditor)
			{
				return;
			}

			foreach (var cat in PropertyGrid.Items.OfType<PropertyGridCategoryItem>())
			{
				// An IExpandable behind a category is given its grid item so it can drive that
				// category.
				if (SourceObject(cat) is IExpandable expandable)
				{
					expandable.PropertyItem = cat;
				}

				// The same settings key that the expander handlers write is read here.
				if (AMLConfig.Instance.GetProperty(cat.DisplayName) is SettingsObject<bool> so)
				{
					cat.IsExpanded = so.PropertyValue;
				}

				// Hides child rows that the view model's IsVisible rejects.
				ConfigurePropertyItems(cat.Children, true);

				// All is true for a category with no property items, so an empty category is
				// hidden too.
				if (cat.Children.OfType<PropertyGridPropertyItem>().All(v => v.HideFromDisplay))
				{
					cat.HideFromDisplay = true;
				}
			}
		}

		/// <summary>
		/// Hides a PropertyItem by the PropertyName using the PropertyEditor.IsVisible() methode of the PropertyEditorViewModel
		/// </summary>
		private void ConfigurePropertyItems(IEnumerable<PropertyGridPropertyItem> propertyItems, bool hide = true)
		{
			// A null PropertyEditor makes IsVisible's result null, and null != true hides every
			// row. When hide is false, nothing changes.
			var pEditorVM = PropertyGrid.DataContext as PropertyEditorViewModel;
			foreach (var p in propertyItems)
			{
				if (hide)
				{
					// PropertyEditor.IsVisible() defines which PropertyItems are visible
					if (pEditorVM.PropertyEditor?.IsVisible(p.PropertyName) != true)
					{
						p.HideFromDisplay = true;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes to the property changes of the selected editor to update the field selection
		/// </summary>
		private void PropertyGrid_SelectedObjectsChanged(object sender, SelectedObjectsChangedEventArgs e)
        {
            var property = PropertyGrid.SelectedObject as CAEXPropertyEditor;

            if (property == null)
			{
				return;
			}

            // Removing before adding stops duplicate handlers when the same editor is selected
            // again.
            PropertyChangedEventManager.RemoveHandler(property, EditorViewModelPropertyChanged, string.Empty);
            PropertyChangedEventManager.AddHandler(property, EditorViewModelPropertyChanged, string.Empty);
        }

		private void PropertyGridDescriptionAreaControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (sender is not PropertyGridDescriptionAreaControl descriptionAreaControl)
			{
				return;
			}

			// Loaded is the first point at which the description area's template can be searched.
			ConfigureDescriptionArea(descriptionAreaControl);
		}

		private void PropertyGridDescriptionAreaControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (sender is not PropertyGridDescriptionAreaControl descriptionAreaControl)
			{
				return;
			}

			// This handler is one-shot. ConfigureDescriptionArea subscribes it again if the
			// TextBlock is still missing, so retries continue until the template is built.
			descriptionAreaControl.SizeChanged -= PropertyGridDescriptionAreaControl_SizeChanged;

			ConfigureDescriptionArea(descriptionAreaControl);
		}

		/// <summary>
		/// Runs each time a row view loads, configuring that row from its property item and owner
		/// object.
		/// </summary>
		private void PropertyGridPropertyItemView_Loaded(object sender, RoutedEventArgs e)
        {
            try {
                if (sender is not PropertyGridPropertyItemView view)
			    {
				    return;
			    }

			    var propertyItem = view.PropertyItem;
			    if (propertyItem == null)
			    {
				    return;
			    }

			    var propEditor = view.PropertyGrid.DataContext as PropertyEditorViewModel;
			    // Uses the same visibility rule as ConfigurePropertyItems. Hidden rows get no
			    // further setup.
			    if (propEditor.PropertyEditor?.IsVisible(propertyItem.PropertyName) != true)
			    {
				    propertyItem.HideFromDisplay = true;
				    return;
			    }

			    var isEnabledBinding = new Binding { Source = propEditor, Path = new PropertyPath(nameof(propEditor.IsEnabled)) };
			    // The row's enabled state follows the view model's IsEnabled.
			    view.SetBinding(FrameworkElement.IsEnabledProperty, isEnabledBinding);
			    // Each enabled-state change binds the row again to the view model now in the
			    // grid's DataContext. A replaced binding, or a new view model, is picked up this
			    // way.
			    view.IsEnabledChanged += (o, args) =>
			    {
				    var v = o as PropertyGridPropertyItemView;
				    var proptEditor = v.PropertyGrid.DataContext as PropertyEditorViewModel;
				    var isEnableBind = new Binding { Source = proptEditor, Path = new PropertyPath(nameof(proptEditor.IsEnabled)) };
				    v.SetBinding(FrameworkElement.IsEnabledProperty, isEnableBind);
			    };

			    // The toggle button is the row's expand arrow. Rows without one end here.
			    var tb = VisualTreeUtilities.FindElementWithType<System.Windows.Controls.Primitives.ToggleButton>(view);
			    if (tb == null)
			    {
				    return;
			    }

			    // Instance and class-reference editors never show the expand arrow.
			    if (propertyItem.Value is CAEXInstanceEditor || propertyItem.Value is CAEXClassReferenceEditor)
			    {
				    tb.Visibility = Visibility.Collapsed;
				    return;
			    }

			    var source = SourceObject(propertyItem);
			    if (source == null)
			    {
				    return;
			    }

			    // Tag holds the caption for the row's option button for these three property
			    // names. Other rows keep their existing Tag.
			    view.Tag = propertyItem.PropertyName switch
			    {
				    "ExtractionDirectory" => "Extract to folder",
				    "ContainerFilename" => "Save container and all parts",
				    "Path" => "Merge into document",
				    _ => view.Tag
			    };

			    // The expandable value is given its grid row so it can expand or collapse it.
			    if (propertyItem.Value is IExpandable ex)
			    {
				    ex.PropertyItem = propertyItem;
			    }

			    // The command can always execute. It opens a modal HeaderEditor for the CAEX
			    // object behind a property editor or an element attribute editor. Any other
			    // parameter does nothing.
			    var ShowHeaderCommand = new RelayCommand<object>((object o) => { return true; }, (object ob) =>
			    {
				    CAEXBasicObject co;
				    if (ob is CAEXPropertyEditor editor)
				    {
					    co = editor.CAEXObject as CAEXBasicObject;
				    }
				    else if (ob is CAEXElementAttributeEditor)
				    {
					    CAEXElementAttributeEditor aeditor = ob as CAEXElementAttributeEditor;
					    co = aeditor.Element as CAEXBasicObject;
				    }
				    else
				    {
					    return;
				    }

				    Window dialog = new HeaderEditor(co);
				    dialog.Owner = MainViewModel.Instance.View;
				    dialog.ShowDialog();
			    });

			    // Builds a menu with a single "Header" entry whose parameter is this row's value.
			    // The menu is attached only for the sequence editors below that call this
			    // function.
			    void AddContextMenu()
			    {
				    view.ContextMenu = new ContextMenu
				    {
					    Style = this.FindResource("ContextMenuStyle") as Style,
				    };
				    var context = new MenuItem
				    {
					    Header = "Header",
					    CommandParameter = propertyItem.Value,
					    Command = ShowHeaderCommand,
					    Style = this.FindResource("MenuItemStyle") as Style,
				    };
				    view.ContextMenu.Items.Add(context);
			    }

			    // The description depends on the row's owning editor. For constraints, a general
			    // description is set first and then overwritten for known value types.
			    switch (source)
			    {
				    case CAEXInternalLinksSequenceEditor internalLink:
					    propertyItem.Description = $"InternalLink of " + (internalLink.CAEXOwner as CAEXObject)?.Name;
						break;
					case CAEXSequenceOfStringAttributesEditor<RefSemanticType> _:
					    propertyItem.Description = "Semantic definition of the attribute.";
					    AddContextMenu();
					    break;
				    case CAEXRevisionSequenceEditor _:
					    propertyItem.Description = "Organizational information about the state of the revision.";
					    AddContextMenu();
					    break;
				    case CAEXExternalReferenceSequenceEditor _:
					    propertyItem.Description = "Reference definition of external CAEX files";
					    AddContextMenu();
					    break;
				    case CAEXConstraintSequenceEditor constraintsequence:
					    propertyItem.Description = $"Constraint of " + (constraintsequence.CAEXOwner as CAEXObject)?.Name;
					    AddContextMenu();
					    switch (propertyItem.Value)
					    {
						    case CAEXNominalConstraintEditor _:
							    propertyItem.Description = "Element to define constraints of nominal scaled attribute values.";
							    break;
						    case CAEXUnknowConstraintEditor _:
							    propertyItem.Description = "Element to define constraints for attribute values of an unknown scale type.";
							    break;
						    case CAEXOrdinalConstraintEditor _:
							    propertyItem.Description = "Element to define constraints of ordinal scaled attribute values.";
							    break;
					    }
					    break;
				    case CAEXSequenceOfNominalValuesEditor _:
					    propertyItem.Description = $"required value of the attribute";
					    break;
				    case AMLContainerPartURLCollection collection:
					    // The row value is a file name that keys the container's part editors.
					    // GetFileNameWithoutExtension drops the folder and the last extension of
					    // the relationship type name to form the label.
					    if (propertyItem.Value is string fileName && collection.AMLContainerEditor.AMLContainerParts.TryGetValue(fileName, out var editor))
					    {
						    propertyItem.DisplayName = System.IO.Path.GetFileNameWithoutExtension(editor.RelationsShipType.Name);
						    propertyItem.Description = $"Relationships within an AutomationML Container file are represented by so called relationship types. This relationship type of this file is: '{editor.RelationsShipType.Name}' with the associated Mime type: '{editor.RelationsShipType.MimeType}'.";
						    if (editor.RelationsShipType == AutomationMLContainer.RelationshipType.Library)
						    {
							    propertyItem.Description += "A Library AML file is an AutomationML library file that usually contains only RoleClassLibs, InterfaceClassLibs, and SystemUnitClassLibs. Like the Root AML file, a library file is always defined as an entry point for an AutomationML Container. In this manner, it is possible to create AutomationML Containers which only contain library files. The displayed option button can be clicked to edit the file.";
						    }
						    if (propertyItem.CanResetValue)
						    {
							    // Rows whose value can be reset show this caption on their option
							    // button.
							    view.Tag = "Edit this document";
						    }
						    var tblock = VisualTreeUtilities.FindElementWithType<TextBlock>(view);
						    if (tblock != null)
							    tblock.TextWrapping = TextWrapping.Wrap;
					    }
					    break;
				    case AMLContainerRootDocumentCollection _:
					    // A description that is already present is kept.
					    if (string.IsNullOrEmpty(propertyItem.Description))
					    {
						    propertyItem.Description = "This file is a Root AML file, which represents an AutomationML file that serves as the entry point for an AutomationML Container.";
					    }
					    break;
			    }

			    if (propertyItem.PropertyType == typeof(ValidationResultElement))
			    {
				    if (propertyItem.Value is ValidationResultElement vitem)
				    {
					    if (source is ValidationResultSequenceEditor vr)
					    {
						    // Validation rows are labelled by position, so the entry at index 3
						    // reads "[3] " followed by its information text. These rows never show
						    // an expand arrow and skip the expandable setup.
						    propertyItem.DisplayName = "[" + vr.IndexOf(vitem).ToString() + "] " + vitem.ValidationInformation;
						    propertyItem.Description = vitem.LongDescription;
						    var textBlock = VisualTreeUtilities.FindElementWithType<TextBlock>(view);
						    if (textBlock != null)
						    {
							    textBlock.TextWrapping = TextWrapping.Wrap;
						    }
					    }
					    tb.Visibility = Visibility.Collapsed;
					    return;
				    }
			    }

			    if (propertyItem.Value is not IExpandable expandable)
			    {
				    return;
			    }

			    // Removing before adding keeps one handler when the row loads again.
			    tb.Checked -= Tb_Checked;
			    tb.Checked += Tb_Checked;

			    if (expandable is IEnumerable l)
			    {
				    // A collection with any expanded child is marked expanded so the nested state
				    // stays visible.
				    if (l.OfType<IExpandable>().Any(item => item.IsExpanded))
					    expandable.IsExpanded = true;
			    }

			    // On the first load (IsOpen false), the stored IsExpanded decides. For example,
			    // IsExpanded true with the toggle unchecked expands the row. Because IsOpen is set
			    // true afterwards, later loads follow only the toggle's checked state.
			    propertyItem.IsExpanded = tb.IsChecked == true || (!expandable.IsOpen && expandable.IsExpanded);
			    expandable.IsOpen = true;
            }
            catch { }
		}

		private void Tb_Checked(object sender, RoutedEventArgs e)
		{
			if (sender is not System.Windows.Controls.Primitives.ToggleButton tb)
			{
				return;
			}

			if (tb.DataContext is not PropertyGridPropertyItem propertyItem)
			{
				return;
			}

			if (propertyItem.Value is IExpandable expandable)
			{
				// Only Checked is subscribed, so this always sets IsExpanded to true. Unchecking
				// is not routed here.
				expandable.IsExpanded = tb.IsChecked == true;
			}
		}

		private void OptionMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			(VisualTreeUtilities.FindParentWithType<System.Windows.Controls.Button>(sender as FrameworkElement) as System.Windows.Controls.Button)
				?.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
		}
    }
}
