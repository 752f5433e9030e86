/*
 * View contract linking the finish-step model with a Unity container.
 */
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IFinishUILayout
    {
        IFinishPresentationModel Model { get; set; }
        IUnityContainer Container { get; set; }
    }
}
