/*
 * Finish-step model contract holding the product update list and an install type, with methods to
 * start, cancel and refresh updates and to report whether updates are running.
 */
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Infrastructure;
using System.Collections.ObjectModel;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IFinishPresentationModel
    {
        IFinishUILayout View { get; }
        ObservableCollection<UpdateProductInfo> UpdateProductList { get; set; }
        IUType IUInstallType { get; set; }
        bool Update();
        bool CancelUpdate();
        void Refresh();
        bool UpdatesAreRunning();
    }
}
