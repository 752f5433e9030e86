/*
 * Declares part of a presentation-model contract: an observable list of past updates, fetching and
 * clearing update records by install type, and localization access.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using System.Collections.ObjectModel;

namespace Infrastructure.Interfaces
{
    public partial interface IViewPastUpdatesLayoutPresentationModel
    {
        void ClearRecord(ObservableCollection<ProductUpdateDetail> updateDetailsList, IUProductInstallType productInstallType);

        ObservableCollection<ProductUpdateDetail> PastUpdateList { get; set; }
        /// <summary>
        /// Returns an UpdateDetailList, a different type from the ObservableCollection that
        /// PastUpdateList holds and ClearRecord takes.
        /// </summary>
        UpdateDetailList GetViewPastUpdates(IUProductInstallType productInstallType);

        IIULocalizationService IULocalizationService { get; }
    }
}
