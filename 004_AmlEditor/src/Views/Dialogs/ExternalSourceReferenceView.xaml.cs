/*
 * User control code-behind whose only work is loading its XAML layout.
 */
using System.Windows.Controls;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    ///     Interaktionslogik für ExternalSourceReferenceView.xaml
    /// </summary>
    public partial class ExternalSourceReferenceView : UserControl
    {
        public ExternalSourceReferenceView()
        {
            InitializeComponent();
        }
    }
}
