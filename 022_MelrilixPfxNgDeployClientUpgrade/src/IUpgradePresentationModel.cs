/*
 * Upgrade model contract exposing its view, the upgrade service and the system product list, with
 * a method that starts the upgrade.
 */
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Infrastructure.Interfaces;
using System.Collections.ObjectModel;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IUpgradePresentationModel
    {
        IUpgradeUILayout View { get; }
        void StartUpgrade();
        IUpgradeService UpgradeManagerData { get; set; }
        ObservableCollection<SystemProductInfo> ProductList { get; set; }
    }
}
