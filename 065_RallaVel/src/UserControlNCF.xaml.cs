namespace RallaVel
{
    /// <summary>
    /// The NCF1000 device grid that FormNCF binds to the panel's NCF1000 device view.
    /// </summary>
    internal partial class UserControlNCF : System.Windows.Controls.UserControl
    {
        public UserControlNCF()
        {
            InitializeComponent();
        }
    }
}
