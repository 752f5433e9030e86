/*
 * Service contract for release history: one list per install type, plus one product's update
 * history looked up by app name.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IViewPastUpdateService
    {
        PastReleasesDetailList GetReleaseHistory(IUProductInstallType productInstallType);

        ObservableCollection<UpdateProductInfo> GetProductReleaseHistory(string appName);
    }
}
