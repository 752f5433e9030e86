/*
 * Presentation model for the update monitor view: Refresh returns UpdateMonitorInfo entries and
 * UpdateMonitorData holds a settable collection of them.
 */
namespace Infrastructure.Interfaces
{
    using System.Collections.ObjectModel;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    public interface IUpdateMonitorUILayoutPresentationModel
    {
        IUpdateMonitorUILayout View { get; }

        ObservableCollection<UpdateMonitorInfo> Refresh();

        ObservableCollection<UpdateMonitorInfo> UpdateMonitorData { get; set; }
    }
}
