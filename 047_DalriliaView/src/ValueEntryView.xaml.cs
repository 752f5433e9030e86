/*
 * Code-behind for a value entry control whose masked editor selects all of its text as soon as
 * editing starts, so a new entry replaces the old one.
 */
using System.Windows.Controls;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;
using Dalrilia.Model;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ValueEntryView.xaml
    /// </summary>
    public partial class ValueEntryView : UserControl
    {
        public ValueEntryView()
        {
            this.InitializeComponent();
        }

        private void value_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // Any exception from the cast or from SelectAll is discarded, and editing goes on
            // without a selection.
            try
            {
                ((XamMaskedEditor)sender).SelectAll();
            }
            catch
            {
            }
        }
    }
}
