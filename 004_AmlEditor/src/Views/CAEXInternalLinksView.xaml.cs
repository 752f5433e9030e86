/*
 * Shows the internal links of the selected element in a property grid and turns clicks on
 * reference values into navigation. Select takes an InternalLinkType and later selects that link's
 * row under the InternalLinksToElement item. The grid's SelectedItemChanged handler checks the
 * kind of editor behind the clicked row. If the row holds a partner, path, ID, master or attribute
 * reference, it resolves that to a CAEX object and selects it through the main view model. During
 * this the shared view model is switched into non-reactive mode and switched back afterwards.
 */
using System.Linq;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services;
using Infragistics.Controls.Editors;

namespace Aml.Editor.Views
{
    /// <summary>
    ///     Interaction logic for CAEXInternalLinksView.xaml
    /// </summary>
    public partial class CAEXInternalLinksView
    {
        /// <summary>
        /// The shared internal-links view model from the main view model. Its IsNonReactive flag is
        /// toggled around navigation.
        /// </summary>
        private readonly CAEXInternalLinkEditorViewModel _vm;

        public CAEXInternalLinksView()
        {
            InitializeComponent();
            Init(_vm = MainViewModel.Instance.InternalLinksViewModel);
            // Selection changes in the grid drive the navigation in
            // PropertyGrid_SelectedItemChanged.
            Editor.PropertyGrid.SelectedItemChanged += PropertyGrid_SelectedItemChanged;
        }

        /// <summary>
        /// Only InternalLinkType objects get extra handling here; anything else just reaches the
        /// base Select, which does nothing.
        /// </summary>
        internal override void Select(CAEXObject caexObject)
        {
            base.Select(caexObject);
            if (caexObject is InternalLinkType link)
            {
                // The lookup runs later on the UI thread at Input priority, not inside this call.
                // Each missing piece ends it quietly: a non-relation editor, a missing or
                // childless InternalLinksToElement row, or a link that is not in the list.
                Dispatcher?.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Action(() =>
                {
                    if (!(_vm.PropertyEditor is CAEXRelationEditor editorVM))
                    {
                        return;
                    }

                    var item = Editor.PropertyGrid.FindPropertyItem(editorVM, nameof(CAEXRelationEditor.InternalLinksToElement));
                    if (item == null || !item.HasChildren)
                    {
                        return;
                    }
                    // The source object of the found row, not the view model's editor, supplies
                    // the link list used for matching.
                    if (!(PropertyEditor.SourceObject(item) is CAEXRelationEditor relationEditor))
                    {
                        return;
                    }
                    // Links are matched by CAEXObject equality, and the first match wins.
                    var linkEditor =
                        relationEditor.InternalLinksToElement.FirstOrDefault(el => el.CAEXObject.Equals(link));
                    if (linkEditor == null)
                    {
                        return;
                    }
                    var selectedIndex = relationEditor.InternalLinksToElement.IndexOf(linkEditor);
                    var index = 0;
                    // The grid children are assumed to be in the same order as
                    // InternalLinksToElement. With the link at index 2, children 0 and 1 are
                    // deselected, child 2 is selected, and any later children are deselected.
                    foreach (var childItem in item.Children)
                    {
                        childItem.IsSelected = (selectedIndex == index++);
                    }
                }));
            }
        }

        /// <summary>
        /// Non-reactive mode is switched on while handling, and nonReactiveChanged records whether
        /// this handler switched it on. The handler only switches it off again in that case, so a
        /// mode the user set in the options menu stays set. Each branch that takes a string value
        /// returns, so later branches are not tried for that row.
        /// </summary>
        private void PropertyGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            var nonReactiveChanged = false;
            if (!_vm.IsNonReactive)
            {
                _vm.IsNonReactive = true;
                nonReactiveChanged = true;
            }

            // Only property rows are handled; any other selected item goes straight to the reset
            // at the end.
            if (e.NewSelectedItem is PropertyGridPropertyItem item)
            {
                var newValue = item.Value;
                if (PropertyEditor.SourceObject(item) is CAEXInternalLinkEditor editorVM)
                {
                    if (newValue is string value)
                    {
                        // A partner row only navigates when its current value equals the editor's
                        // value for that same property name. For example, the PartnerElementA row
                        // leads to the link's ASystemUnitClass, and the PartnerInterfaceB row
                        // leads to BInterface. The cast assumes this editor wraps an
                        // InternalLinkType.
                        if (((value == editorVM.PartnerElementA) && (item.PropertyName == nameof(editorVM.PartnerElementA))))
                        {
                            SelectAndReset(((InternalLinkType)editorVM.CAEXObject).ASystemUnitClass, nonReactiveChanged);
                        }
                        else if (((value == editorVM.PartnerElementB) && (item.PropertyName == nameof(editorVM.PartnerElementB))))
                        {
                            SelectAndReset(((InternalLinkType)editorVM.CAEXObject).BSystemUnitClass, nonReactiveChanged);
                        }
                        else if (((value == editorVM.PartnerInterfaceA) && (item.PropertyName == nameof(editorVM.PartnerInterfaceA))))
                        {
                            SelectAndReset(((InternalLinkType)editorVM.CAEXObject).AInterface, nonReactiveChanged);
                        }
                        else if (((value == editorVM.PartnerInterfaceB) && (item.PropertyName == nameof(editorVM.PartnerInterfaceB))))
                        {
                            SelectAndReset(((InternalLinkType)editorVM.CAEXObject).BInterface, nonReactiveChanged);
                        }
                        else if (nonReactiveChanged)
                        {
                            _vm.IsNonReactive = false;
                        }
                        return;
                    }
                }

                // A class reference row resolves its path inside the object's own document. If
                // nothing is found, the mode is reset and no further branch is tried.
                if (PropertyEditor.SourceObject(item) is CAEXClassReferenceEditor classRefEditor)
                {
                    if (newValue is string value)
                    {
                        if ((value == classRefEditor.Path && item.PropertyName == nameof(classRefEditor.Path)))
                        {
                            var caex = ServiceLocator.QueryService.FindByPath(classRefEditor.CAEXObject.CAEXDocument(), value);
                            if (caex != null)
                            {
                                SelectAndReset(caex, nonReactiveChanged);
                                return;
                            }
                        }
                        if (nonReactiveChanged)
                        {
                            _vm.IsNonReactive = false;
                        }
                        return;
                    }
                }

                // An ID row is resolved with FindByID in the object's document, under the same
                // not-found rule as paths.
                if (PropertyEditor.SourceObject(item) is CAEXObjectEditor objectEditor)
                {
                    if (newValue is string value)
                    {
                        if ((value == objectEditor.ID && item.PropertyName == nameof(objectEditor.ID)))
                        {
                            var caex = ServiceLocator.QueryService.FindByID(objectEditor.CAEXObject.CAEXDocument(), value);
                            if (caex != null)
                            {
                                SelectAndReset(caex, nonReactiveChanged);
                                return;
                            }
                        }
                        if (nonReactiveChanged)
                        {
                            _vm.IsNonReactive = false;
                        }
                        return;
                    }
                }

                // A Master row navigates to the master of the relation object, read through
                // IMirror. A null master only resets the mode.
                if (PropertyEditor.SourceObject(item) is CAEXRelationEditor relationEditor)
                {
                    if (newValue is string value)
                    {
                        if ((value == relationEditor.Master && item.PropertyName == nameof(relationEditor.Master)))
                        {
                            var caex = ((IMirror)relationEditor.CAEXObject).Master;
                            if (caex != null)
                            {
                                SelectAndReset(caex, nonReactiveChanged);
                                return;
                            }
                        }
                        if (nonReactiveChanged)
                        {
                            _vm.IsNonReactive = false;
                        }
                        return;
                    }
                }

                // A row whose value is itself a property editor navigates to the CAEX object that
                // editor wraps, if it has one.
                if ((item.Value is CAEXPropertyEditor attributeVM))
                {
                    if (attributeVM.CAEXObject != null)
                    {
                        SelectAndReset(attributeVM.CAEXObject, nonReactiveChanged);
                        return;
                    }
                }
            }

            // Reached when no branch returned. This covers non-string values and rows that
            // resolved to nothing.
            if (nonReactiveChanged)
            {
                _vm.IsNonReactive = false;
            }
        }

        /// <summary>
        /// Selects the target through the main view model and resets the non-reactive mode, but
        /// only when the handler switched it on.
        /// </summary>
        private void SelectAndReset(ICAEXWrapper caex, bool changedMode)
        {
            MainViewModel.Instance.Select(caex, false, true, true, true);
            if (changedMode)
            {
                _vm.IsNonReactive = false;
            }
        }
    }
}
