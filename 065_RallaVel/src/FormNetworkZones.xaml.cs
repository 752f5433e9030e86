using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The zones of a networkable panel, with the points and network zones under each.
    /// </summary>
    internal partial class FormNetworkZones : UserControl
    {
        public FormNetworkZones(PDOPanel panel)
        {
            DataContext = panel;
            InitializeComponent();
        }
    }
}
