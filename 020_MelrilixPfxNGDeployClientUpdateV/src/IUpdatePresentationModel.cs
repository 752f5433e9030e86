using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Update.Views
{
    /// <summary>
    /// Main Presentaion Model Interface
    /// </summary>
    public interface IUpdatePresentationModel : INotifyPropertyChanged
    {

	}
}
