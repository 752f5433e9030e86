/*
 * Shows the relations of the selected element in a property grid and turns clicks on reference
 * values into navigation. Select takes an InternalLinkType and later expands and selects that link
 * under the InternalLinksToElement row. The grid's SelectedItemChanged handler looks at the editor
 * behind a clicked property row. It resolves partner, path, ID, master or attribute references to
 * CAEX objects and selects them through the main view model. While it does this, the view model's
 * non-reactive mode is switched on and afterwards restored.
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
    ///     Interaction logic for CAEXRelationView.xaml
    /// </summary>
    public partial class CAEXRelationView
    {
        /// <summary>
        /// This view owns its own relation view model, built from the main view model. Its
        /// IsNonReactive flag is toggled around navigation.
        /// </summary>
        private readonly CAEXRelationEditorViewModel _vm;

        public CAEXRelationView()
        {
            InitializeComponent();
            Init(_vm = new CAEXRelationEditorViewModel(MainViewModel.Instance));
            Editor.PropertyGrid.SelectedItemChanged += PropertyGrid_SelectedItemChanged;
        }

        /// <summary>
        /// Only InternalLinkType objects get extra handling after the base Select.
        /// </summary>
        internal override void Select(CAEXObject caexObject)
        {
            base.Select(caexObject);
            if (caexObject is InternalLinkType link)
            {
                // The work runs later on the UI thread at Input priority. It stops quietly for a
                // non-relation editor, a missing or childless link row, or a link that is not in
                // the list.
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
                    if (!(PropertyEditor.SourceObject(item) is CAEXRelationEditor relationEditor))
                    {
                        return;
                    }
                    // The link is found by CAEXObject equality; with duplicates, the first match
                    // is used.
                    var linkEditor =
                        relationEditor.InternalLinksToElement.FirstOrDefault(el => el.CAEXObject.Equals(link));
                    if (linkEditor == null)
                    {
                        return;
                    }
                    var selectedIndex = relationEditor.InternalLinksToElement.IndexOf(linkEditor);
                    var index = 0;
                    // The link's editor is expanded before the matching grid child is selected.
                    linkEditor.IsExpanded = true;
                    // Child order is assumed to follow InternalLinksToElement. With the link at
                    // index 1, only the second child ends up selected and every other child is
                    // deselected.
                    foreach (var childItem in item.Children)
                    {
                        childItem.IsSelected = (selectedIndex == index++);
                    }
                }));
            }
        }

        /// <summary>
        /// Empty selections and category headers return at once, before the mode is touched.
        /// </summary>
        private void PropertyGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if ((e.NewSelectedItem == null) || (e.NewSelectedItem is PropertyGridCategoryItem))
            {
                return;
            }

            // nonReactiveChanged records whether this handler switched non-reactive mode on. Only
            // in that case is the mode switched off again, so a user-set mode stays set. Each
            // branch that takes a string value returns, so later branches are not tried.
            var nonReactiveChanged = false;
            if (!_vm.IsNonReactive)
            {
                _vm.IsNonReactive = true;
                nonReactiveChanged = true;
            }

            if (e.NewSelectedItem is PropertyGridPropertyItem item)
            {
                var newValue = item.Value;
                if (PropertyEditor.SourceObject(item) is CAEXInternalLinkEditor editorVM)
                {
                    if (newValue is string value)
                    {
                        // A partner row navigates only if its value equals the editor's value for
                        // that same property name. PartnerElementA leads to ASystemUnitClass,
                        // PartnerElementB to BSystemUnitClass, PartnerInterfaceA to AInterface and
                        // PartnerInterfaceB to BInterface. The cast assumes the editor wraps an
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

                if (PropertyEditor.SourceObject(item) is CAEXClassReferenceEditor classRefEditor)
                {
                    if (newValue is string value)
                    {
                        // A path value is resolved inside the object's own document; an unresolved
                        // path only resets the mode.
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

                if (PropertyEditor.SourceObject(item) is CAEXObjectEditor objectEditor)
                {
                    if (newValue is string value)
                    {
                        // An ID value is resolved with FindByID in the object's document; an
                        // unknown ID only resets the mode.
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

                if (PropertyEditor.SourceObject(item) is CAEXRelationEditor relationEditor)
                {
                    if (newValue is string value)
                    {
                        // A Master value navigates to the relation object's master, read through
                        // IMirror.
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

                // A row holding a property editor navigates to the CAEX object that editor wraps,
                // if it is not null.
                if ((item.Value is CAEXPropertyEditor attributeVM))
                {
                    if (attributeVM.CAEXObject != null)
                    {
                        SelectAndReset(attributeVM.CAEXObject, nonReactiveChanged);
                        return;
                    }
                }
            }

            // Covers non-property rows, non-string values and references that resolved to nothing.
            if (nonReactiveChanged)
            {
                _vm.IsNonReactive = false;
            }
        }

        /// <summary>
        /// changeModus is passed as the inverse of changedMode. If this handler switched
        /// non-reactive mode on, changedMode is true, so changeModus is false and the mode is reset
        /// afterwards. If the user had already set the mode, changeModus is true and the mode stays
        /// as it is.
        /// </summary>
        private void SelectAndReset(ICAEXWrapper caex, bool changedMode)
        {
            MainViewModel.Instance.Select(caex, changeModus: !changedMode);
            if (changedMode)
            {
                _vm.IsNonReactive = false;
            }
        }
    }
}
