/*
 * Presentation model for the install view, holding the product list and IUType and offering
 * refresh, repair, install, uninstall and download operations. Unlike IInstallProductService,
 * these operations take no silent flag and StartDownload has no per-product overload. ShowRepair,
 * ShowDownload and IsSDKShowing are settable flags.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IInstallUILayoutPresentationModel
    {
        IInstallUILayout View { get; }

        ObservableCollection<SystemProductInfo> ProductList { get; set; }

        IUType IUInstallType { get; set; }

        bool Refresh();

        bool Repair();

        bool InstallProduct();

        bool Uninstall();

        void StartDownload();

        void StopDownload(SystemProductInfo systemProductInfo);

        void PauseDownload(SystemProductInfo systemProductInfo);

        void ResumeDownload(SystemProductInfo productInfo);

        bool OpenDownloadFolder(SystemProductInfo systemProductInfo);

        bool ShowRepair { get; set; }

        bool ShowDownload { get; set; }

        bool IsSDKShowing { get; set; } 
    }
}
