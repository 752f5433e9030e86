/*
 * View contract linking the database-upgrade model with a Unity container.
 */
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IDBUpgradeLayout
    {
        IDBUpgadePresentationModel Model { get; set; }
        IUnityContainer Container { get; set; }
    }
}
