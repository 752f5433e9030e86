using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's network name and address, from its Ethernet record.
    /// </summary>
    internal partial class FormNetwork : UserControl
    {
        public FormNetwork()
        {
            InitializeComponent();
        }
    }
}
