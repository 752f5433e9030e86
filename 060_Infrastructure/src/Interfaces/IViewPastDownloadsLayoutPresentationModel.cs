namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    /// <summary>
    /// Past downloads model that lists download records and clears them.
    /// </summary>
    public interface IViewPastDownloadsLayoutPresentationModel
    {
        IViewPastDownloadsLayout View { get; }

        ObservableCollection<DownloadDetail> DownloadDetailList { get; set; }

        IUType IUInstallType { get; set; }

        IIULocalizationService IULocalizationService { get; }

        /// <summary>
        /// Clears the given records for the install type and returns whether it worked.
        /// </summary>
        bool ClearRecord(ObservableCollection<DownloadDetail> downloaddetailsList, Melrilix.Pfx.NGDeploy.Client.Common.IUProductInstallType productInstallType);

        /// <summary>
        /// Gets the downloads information with reference to the current availability for the downloads
        /// </summary>
        /// <param name="productInstallType">
        /// The product Type. Read IU Client Type enum
        /// </param>
        /// <returns>
        /// The <see cref="DownloadDetailList"/>.
        /// </returns>
        DownloadDetailList Refresh(Melrilix.Pfx.NGDeploy.Client.Common.IUProductInstallType productInstallType);
    }
}
