namespace Infrastructure.Interfaces
{
    /// <summary>
    /// One past release, as the past-updates screen lists it (IViewPastUpdatesLayoutPresentationModel).
    /// No part holds it; nothing here reads a member of it yet.
    /// </summary>
    public class PastReleasesDetail
    {
    }

    /// <summary>
    /// The release history of an install type, as IViewPastUpdateService.GetReleaseHistory returns it.
    /// </summary>
    public class PastReleasesDetailList
    {
    }

    /// <summary>
    /// One past update of a product, a row of IViewPastUpdatesLayoutPresentationModel.PastUpdateList.
    /// </summary>
    public class ProductUpdateDetail
    {
    }

    /// <summary>
    /// The past updates of an install type, as IViewPastUpdatesLayoutPresentationModel.GetViewPastUpdates returns them.
    /// </summary>
    public class UpdateDetailList
    {
    }
}
