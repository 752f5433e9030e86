using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NGDeploy.Client.Update.Views
{
    /// <summary>
    /// Update view that the presentation model binds to itself and puts into "MainRegion".
    /// </summary>
    public interface IUpdateLayout
    {
        IUpdatePresentationModel Model { get; set; }

        IUnityContainer Container { get; set; }

        IRegionManager RegionManger { get; set; }
    }
}
