/*
 * Presentation model for the update view, holding UpdateProductList and IUType. It starts, cancels
 * and refreshes updates and starts upgrades, reports through a method whether updates are running,
 * and exposes whether a DSP update is available or running.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IUpdateUILayoutPresentationModel
    {
        IUpdateUILayout View { get; }

        ObservableCollection<UpdateProductInfo> UpdateProductList { get; set; }

        IUType IUInstallType { get; set; }

        bool Update();

        bool CancelUpdate();

        void Refresh();

        bool UpdatesAreRunning();

        bool ISDSPUpdateAvailable { get; set; }

        bool StartDSPUpdate();

        bool ISDSPUpdateISRunning { get; }

        bool StartUpgrade();
    }
}
