/*
 * Shows an external data reference editor and closes as soon as that view model raises a change of
 * Result.
 */
using System.Windows;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.ExternalDataEditors;
using MahApps.Metro.Controls;
using Aml.Engine.CAEX.Extensions;
using System.ComponentModel;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for EditColladaReference.xaml
    /// </summary>
    public partial class EditColladaReference : MetroWindow
    {
        public EditColladaReference(ExternalDataWithMimeTypeEditorViewModel externalReferenceEditor)
        {
            InitializeComponent();
            this.DataContext = externalReferenceEditor;
            // A weak subscription filtered to Result, so the editor view model does not hold this
            // window alive.
            PropertyChangedEventManager.AddHandler(externalReferenceEditor, DialogPropertyChanged, "Result");
        }

        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            if (e.PropertyName == "Result")
            {
                this.Close();
            }
        }
    }
}
