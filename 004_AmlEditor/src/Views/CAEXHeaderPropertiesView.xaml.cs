/*
 * Shows the CAEX header properties, using its own header editor view model built from the main
 * view model.
 */
using Aml.Editor.ViewModels;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Interaction logic for CAEXHeaderPropertiesView.xaml
    /// </summary>
    public partial class CAEXHeaderPropertiesView
    {
        public CAEXHeaderPropertiesView()
        {
            InitializeComponent();
            Init(new CAEXHeaderEditorViewModel(MainViewModel.Instance));
        }
    }
}
