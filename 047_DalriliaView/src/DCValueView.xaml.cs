/*
 * Code-behind for a value editor whose edit-mode-started handler passes the editor that raised the
 * event to ViewUtilities.SelectAll.
 */
using Infragistics.Windows.Editors.Events;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DCValueView.xaml
    /// </summary>
    public partial class DCValueView : UserControl
    {
        public DCValueView()
        {
            InitializeComponent();
        }

        private void value_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            ViewUtilities.SelectAll(sender);
        }
    }
}
