namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    /// <summary>
    /// Reads, clears and writes download history for an install type.
    /// </summary>
    public interface IViewPastDownloadsService
    {
        /// <summary>
        /// Returns the past downloads for the given install type.
        /// </summary>
        DownloadDetailList GetPastDownloadList(IUProductInstallType productInstallType);

        bool ClearRecord(ObservableCollection<DownloadDetail> downloaddetailsList, IUProductInstallType productInstallType);

        /// <summary>
        /// Writes into dsp file
        /// </summary>
        /// <param name="downloadDetail">
        /// The download detail.
        /// </param>
        /// <param name="productInstallType">
        /// The install type.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        bool WriteIntoDownloadStatusFile(DownloadDetail downloadDetail, IUProductInstallType productInstallType);
    }
}
