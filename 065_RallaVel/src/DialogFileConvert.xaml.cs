using System.Linq;
using System.Windows;

namespace RallaVel
{
    /// <summary>
    /// Picks the model a panel configuration is converted to: any model that registration has enabled,
    /// other than the panel's own.
    /// </summary>
    internal partial class DialogFileConvert : Window
    {
        public DialogFileConvert(PDOPanel panel, PanelModels panelModels)
        {
            InitializeComponent();
            labelPrompt.Content = "Convert " + panel.ModelToDisplay + " to:";
            listModels.ItemsSource = panelModels.Where(m => m.Enabled && m.SoftwarePartNumber != panel.ModelNumber).ToList();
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
