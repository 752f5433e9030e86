/*
 * Contract for a forced upgrade. Flags, a progress value and status text report whether the run is
 * going, finished or failed, while the methods fetch and save the upgrade list, show the upgrade
 * window for a product list, apply the upgrade and start the uninstall.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IForceUpgrade
    {
        bool UpgradesFailed { get; set; }

        bool UpgradesRunning { get; set; }

        bool UpgradesCompleted { get; set; }

        double UpgradeProgress { get; set; }

        string UpgradeStatusText { get; set; }

        void ApplyUpgrade();

        void StartUninstall();

        ProductDataList GetUpgradeList();

        bool SaveUpgradeList(List<ProductDataInfo> upgradeList);

        void ShowUpgradeWindow(ObservableCollection<SystemProductInfo> productList);
    }
}
