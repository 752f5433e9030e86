/*
 * Presentation model for the past updates view. It holds the release history, one product's past
 * release details, the IUType, and a read-only ICollectionView, which WPF uses to sort, filter or
 * group a bound collection.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public partial interface IViewPastUpdatesLayoutPresentationModel
    {
        IViewPastUpdatesLayout View { get; }

        ObservableCollection<PastReleasesDetail> PastReleasesDetails { get; set; }

        ObservableCollection<UpdateProductInfo> PastReleasesDetailsofProduct { get; set; }

        ICollectionView PastReleaseView { get; }

        IUType IUInstallType { get; set; }
    }
}
