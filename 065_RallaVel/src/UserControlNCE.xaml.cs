namespace RallaVel
{
    /// <summary>
    /// The NCE1000 device grid that FormNCE binds to the panel's NCE1000 device view.
    /// </summary>
    internal partial class UserControlNCE : System.Windows.Controls.UserControl
    {
        public UserControlNCE()
        {
            InitializeComponent();
        }
    }
}
