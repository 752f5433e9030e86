/*
 * The constructor wires this model into its view by setting the view's Model and Container. It
 * takes the product list from the upgrade service once. StartUpgrade is passed straight to the
 * service's ApplyUpgrade. ProductList and UpgradeManagerData raise PropertyChanged only when a
 * different reference is assigned.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// Backs the install page of the upgrade wizards: its view starts the upgrade of the products the
    /// upgrade service lists once it is shown.
    /// </summary>
    public class UpgradePresentationModel : IUpgradePresentationModel, INotifyPropertyChanged
    {
        private readonly IRegionManager _regions;
        private IUpgradeService _upgradeManager;
        private ObservableCollection<SystemProductInfo> _productList;

        public UpgradePresentationModel(IUpgradeUILayout view, IRegionManager region, IUnityContainer container, IUpgradeService upgradeservice)
        {
            View = view;
            // Set in the constructor so the view already has its model when it is shown and calls
            // StartUpgrade.
            View.Model = this;
            View.Container = container;
            _upgradeManager = upgradeservice;
            _regions = region;
            // This is the service's own collection, so items the service adds or removes appear
            // through ObservableCollection notifications. If the service later replaces its list
            // with a new object, this model keeps the old one.
            _productList = upgradeservice.UpgradeInstallList;
        }

        public IUpgradeUILayout View { get; set; }

        public IUpgradeService UpgradeManagerData
        {
            get { return _upgradeManager; }
            set
            {
                if (_upgradeManager != value)
                {
                    _upgradeManager = value;
                    InvokePropertyChanged("UpgradeManagerData");
                }
            }
        }

        public ObservableCollection<SystemProductInfo> ProductList
        {
            get { return _productList; }
            set
            {
                // Reference comparison: assigning the same collection again raises no
                // notification.
                if (_productList != value)
                {
                    _productList = value;
                    InvokePropertyChanged("ProductList");
                }
            }
        }

        public void StartUpgrade()
        {
            // Runs on the caller's thread, and nothing here catches what ApplyUpgrade throws.
            _upgradeManager.ApplyUpgrade();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string propertyName)
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
