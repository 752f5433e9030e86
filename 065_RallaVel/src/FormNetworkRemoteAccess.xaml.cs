using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The remote access user name and password, bound to the DataContext that the window hands down.
    /// </summary>
    internal partial class FormNetworkRemoteAccess : UserControl
    {
        public FormNetworkRemoteAccess()
        {
            InitializeComponent();
        }
    }
}
