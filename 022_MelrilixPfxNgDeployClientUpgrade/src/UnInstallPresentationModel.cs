/*
 * Presentation model for the uninstall page. Its constructor binds it to the view and hands the
 * view the container. StartUninstall passes the work to the upgrade service and returns the
 * service's answer.
 */
using System.ComponentModel;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// Backs the uninstall page: its view removes the old products through the upgrade service once
    /// it is shown, and binds to the service's progress and texts.
    /// </summary>
    public class UnInstallPresentationModel : IUnInstallPresentationModel, INotifyPropertyChanged
    {
        private readonly IRegionManager _regions;
        private IUpgradeService _upgradeManager;

        public UnInstallPresentationModel(IUnInstallUIlayout view, IRegionManager region, IUnityContainer container, IUpgradeService upgradeservice)
        {
            View = view;
            View.Model = this;
            View.Container = container;
            _upgradeManager = upgradeservice;
            _regions = region;
        }

        public IUnInstallUIlayout View { get; set; }

        public IUpgradeService UpgradeManagerData
        {
            get { return _upgradeManager; }
            set
            {
                // Raises the change only when a different service instance is assigned, so
                // bindings refresh on a swap and stay quiet otherwise.
                if (_upgradeManager != value)
                {
                    _upgradeManager = value;
                    InvokePropertyChanged("UpgradeManagerData");
                }
            }
        }

        public bool StartUninstall()
        {
            // Returns whatever the service reports and keeps no state here, so calling it again
            // asks the service again.
            return _upgradeManager.StartUninstall();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
