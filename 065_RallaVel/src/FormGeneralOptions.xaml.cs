using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's general options, bound to its system options record.
    /// </summary>
    internal partial class FormGeneralOptions : UserControl
    {
        public FormGeneralOptions()
        {
            InitializeComponent();
        }
    }
}
