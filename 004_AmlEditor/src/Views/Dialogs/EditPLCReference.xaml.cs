/*
 * Dialog code-behind that binds a PlcOpenReferences object as data context and closes the window
 * when that object reports a change of its Result property.
 */
using System.ComponentModel;
using System.Windows;
using Aml.Editor.ViewModels.ExternalDataEditors;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    ///     Interaktionslogik für EditPLCReference.xaml
    /// </summary>
    public partial class EditPLCReference
    {
        public EditPLCReference(PlcOpenReferences plcOpenReferences)
        {
            InitializeComponent();
            DataContext = plcOpenReferences;
            // The weak event manager listens only for "Result" changes, so the view model keeps no
            // strong reference to this window.
            PropertyChangedEventManager.AddHandler(plcOpenReferences, DialogPropertyChanged, "Result");
        }

        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result") Close();
        }
    }
}
