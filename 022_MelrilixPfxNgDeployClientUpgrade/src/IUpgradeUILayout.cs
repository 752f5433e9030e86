/*
 * View contract linking the upgrade model with a Unity container.
 */
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IUpgradeUILayout
    {
        IUpgradePresentationModel Model { get; set; }
        IUnityContainer Container { get; set; }
    }
}
