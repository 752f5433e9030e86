using System.Linq;
using System.Windows;

namespace RallaVel
{
    /// <summary>
    /// Picks the model of a new panel configuration. Only the models that registration has enabled are offered.
    /// </summary>
    internal partial class DialogFileNew : Window
    {
        public DialogFileNew(PanelModels panelModels)
        {
            InitializeComponent();
            listModels.ItemsSource = panelModels.Where(m => m.Enabled).ToList();
        }

        public PanelModel SelectedPanelModel => listModels.SelectedItem as PanelModel;

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedPanelModel != null)
            {
                DialogResult = true;
            }
        }
    }
}
