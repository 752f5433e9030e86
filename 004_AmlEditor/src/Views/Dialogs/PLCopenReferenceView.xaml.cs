using System.Windows.Controls;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// The PLCopen reference pane of the EditPLCReference dialog; it shows its DataContext, the
    /// dialog's PlcOpenReferences, through the markup.
    /// </summary>
    public partial class PLCopenReferenceView : UserControl
    {
        public PLCopenReferenceView()
        {
            InitializeComponent();
        }
    }
}
