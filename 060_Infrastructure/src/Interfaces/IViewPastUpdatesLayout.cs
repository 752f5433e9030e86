/*
 * Past updates view contract: its presentation model and the IUType it shows.
 */
namespace Infrastructure.Interfaces
{
    public interface IViewPastUpdatesLayout
    {
        IViewPastUpdatesLayoutPresentationModel Model { get; set; }

        IUType IUInstallType { get; set; }
    }
}
