using System.Configuration.Install;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    /// <summary>
    /// project propertie for service installation
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        /// Initializes a new instance of the ProjectInstaller class.
        /// </summary>
        public ProjectInstaller()
        {
            // RunInstaller(true) lets the installer tool find this class; it installs LocalSystem,
            // automatic start.
            InitializeComponent();
        }
    }
}
