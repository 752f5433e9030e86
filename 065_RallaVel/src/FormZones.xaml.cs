using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The zones of a panel on its own, in the zone grid.
    /// </summary>
    internal partial class FormZones : UserControl
    {
        public FormZones(PDOPanel panel)
        {
            DataContext = panel;
            InitializeComponent();
        }
    }
}
