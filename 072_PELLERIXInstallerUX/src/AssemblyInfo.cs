using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PELLERIX.InstallerUX;

// Burn's managed host creates the class named here.
[assembly: BootstrapperApplication(typeof(WixUX))]
