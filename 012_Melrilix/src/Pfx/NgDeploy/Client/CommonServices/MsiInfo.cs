using System;
using Microsoft.Deployment.WindowsInstaller;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>The properties of an MSI package file, read from its Property table: its version (msi.dll, through WiX DTF).</summary>
    public class MsiInfo
    {
        public MsiInfo(string packagePath)
        {
            using (var database = new Database(packagePath, DatabaseOpenMode.ReadOnly))
            {
                ProductVersion = new Version(database.ExecutePropertyQuery("ProductVersion"));
            }
        }

        public Version ProductVersion { get; private set; }
    }
}
