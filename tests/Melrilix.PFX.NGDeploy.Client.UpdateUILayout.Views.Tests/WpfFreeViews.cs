// 060's IUpdateUILayout exposes the view's grid, a WPF type that Mono cannot load; the tests compile 021's
// presentation model from its source over this copy of the two interfaces without the grid.
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using System.Collections.ObjectModel;
using Unity;

namespace Infrastructure.Interfaces
{
    public interface IUpdateUILayout
    {
        IUpdateUILayoutPresentationModel Model { get; set; }
        IUType IUInstallType { get; set; }
        IUnityContainer Container { get; set; }
    }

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
