/*
 * View contract linking the uninstall model with a Unity container.
 */
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IUnInstallUIlayout
    {
        IUnInstallPresentationModel Model { get; set; }
        IUnityContainer Container { get; set; }
    }
}
