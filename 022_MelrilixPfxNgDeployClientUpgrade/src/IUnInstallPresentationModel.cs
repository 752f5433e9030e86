/*
 * Uninstall model contract exposing its view, the upgrade service and a method that starts
 * uninstalling.
 */
using Infrastructure.Interfaces;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IUnInstallPresentationModel
    {
        IUnInstallUIlayout View { get; }
        bool StartUninstall();
        IUpgradeService UpgradeManagerData { get; set; }
    }
}
