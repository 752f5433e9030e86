/*
 * Code-behind for a multipliers view that selects the whole value of a masked editor each time
 * that editor enters edit mode.
 */
using System.Windows.Controls;
using System.Windows;
using Infragistics.Windows.Editors.Events;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a NodeWhatIfMultipliersView.xaml.cs
    /// </summary>
    public partial class NodeWhatIfMultipliersView : UserControl
    {
        public NodeWhatIfMultipliersView()
        {
            this.InitializeComponent();
        }

        private void value_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // Any exception from the cast or from SelectAll is swallowed, so edit mode goes on
            // without a selection.
            try
            {
                ((Infragistics.Windows.Editors.XamMaskedEditor)sender).SelectAll();
            }
            catch
            {

            }
        }

    }
}
