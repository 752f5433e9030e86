/*
 * Code-behind for a value editor view. When an Infragistics editor enters edit mode, that editor
 * is handed to ViewUtilities.SelectAll.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.DataPresenter;


namespace Dalrilia.View
{
    public partial class ValueView : UserControl
    {
        public ValueView()
        {
            this.InitializeComponent();
        }
        
        private void value_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // The sender is the editor that started editing, so the helper acts on that one
            // editor.
            ViewUtilities.SelectAll(sender);
        }
        
    }
}
