/*
 * View contract linking the welcome model with a Unity container.
 */
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IUpgradeWelcomeLayout
    {
        IWelcomePresentationModel Model { get; set; }
        IUnityContainer Container { get; set; }
    }
}
