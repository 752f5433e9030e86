/*
 * View contract that pairs a backup presentation model with a Unity container and can validate.
 */
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IDBBackupLayout
    {
        IDBBackupPresentationModel Model { get; set; }
        IUnityContainer Container { get; set; }
        bool Validate();
    }
}
