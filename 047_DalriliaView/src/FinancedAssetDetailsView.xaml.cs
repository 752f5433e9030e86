/*
 * Code-behind for a user control whose currency editor selects its whole contents when editing
 * starts, so that typing replaces the old value instead of adding to it.
 */
using System.Windows.Controls;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for FinancedAssetDetailsView.xaml
    /// </summary>
    public partial class FinancedAssetDetailsView : UserControl 
    {
        public FinancedAssetDetailsView() 
        {
            this.InitializeComponent();
        }

        private void XamCurrencyEditor_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // Any exception from the cast or from SelectAll is discarded, and the editor stays in
            // edit mode with no selection.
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
