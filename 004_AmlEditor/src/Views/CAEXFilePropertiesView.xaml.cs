/*
 * Shows the CAEX file editor's properties in a property grid and rebuilds the grid when the editor
 * behind it changes its AutomationML container. The constructor binds to the shared file editor
 * view model. It then uses PropertyChangedEventManager, a weak event manager, to listen for
 * "PropertyEditor" changes on that view model and for "AutomationMLContainer" changes on its
 * current editor. A "PropertyEditor" change only subscribes the new editor. A container change
 * regenerates the grid and keeps the rows that were expanded.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.PropertyEditor;
using Infragistics.Controls.Editors;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Interaction logic for CAEXFilePropertiesView.xaml
    /// </summary>
    public partial class CAEXFilePropertiesView
    {
        public CAEXFilePropertiesView()
        {
            InitializeComponent();
            Init(MainViewModel.Instance.CAEXFileEditor);
            PropertyChangedEventManager.AddHandler(MainViewModel.Instance.CAEXFileEditor,
                                                   AutomationMLContainerChanged,
                                                   "PropertyEditor");
            // The editor can still be null here; if it is, the subscription is made later by the
            // handler when the view model reports its "PropertyEditor" change.
            if (MainViewModel.Instance.CAEXFileEditor.Editor != null)
            {
                PropertyChangedEventManager.AddHandler(MainViewModel.Instance.CAEXFileEditor.Editor,
                                                       AutomationMLContainerChanged, "AutomationMLContainer");
            }
        }

        /// <summary>
        /// Overridden with an empty body so that a document change does not run the base behaviour
        /// of clearing the property editor and reinitialising the view model.
        /// </summary>
        protected override void OnDocumentChanged()
        {
        }

        private void AutomationMLContainerChanged(object sender, PropertyChangedEventArgs e)
        {
            // A notification from the view model means a new editor was set, so the handler
            // subscribes to that editor and stops without touching the grid.
            if (sender is CAEXFileEditorViewModel editorVM)
            {
                if (editorVM.Editor != null)
                {
                    PropertyChangedEventManager.AddHandler(editorVM.Editor, AutomationMLContainerChanged,
                                                           "AutomationMLContainer");
                }
                return;
            }
            else
            {
                // Senders other than the view model or a CAEXFileEditor are ignored.
                if (!(sender is CAEXFileEditor documentEditor))
                {
                    return;
                }
            }

            // The expanded rows are recorded before RegenerateProperties replaces the grid items,
            // and are then matched against the new item list so the user's expansion state carries
            // over.
            var expandedItems = CAEXAttributeView.ExpandedItems(Editor.PropertyGrid.Items.ToList());
            Editor.PropertyGrid.RegenerateProperties();
            CAEXAttributeView.ExpandItems(expandedItems, Editor.PropertyGrid.Items.ToList());
        }
    }
}
