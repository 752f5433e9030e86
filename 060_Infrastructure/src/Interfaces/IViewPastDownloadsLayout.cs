/*
 * Past downloads view contract: its presentation model and the IUType it shows.
 */
namespace Infrastructure.Interfaces
{
    public interface IViewPastDownloadsLayout
    {
        IViewPastDownloadsLayoutPresentationModel Model { get; set; }

        IUType IUInstallType { get; set; }
    }
}
