/*
 * Drives the preferences screen: the constructor links itself to the view, loads preferences
 * through PreferenceManager.ReadPreferences, and adds and activates the view in MainRegion. Two
 * queries read install data from the IInstallProductService resolved from the Unity container.
 * They filter it to production Synelio deployment assistant entries and ask the MSI helper whether
 * each product code is installed. CheckforADISyncUpdate refreshes that service first, while
 * IsADIInstalled reads the data as it stands. Setting PreferenceManagerData raises PropertyChanged
 * only when the new value compares unequal to the current one.
 */
using System;
using System.Linq;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Microsoft.Practices.Prism.Events;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using System.ComponentModel;
using Infrastructure.Interfaces;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    public class PreferencesPresentationModel : IPreferencesPresentationModel, INotifyPropertyChanged
    {
        private readonly IRegionManager _regions;
        private PreferenceManager _preferenceManager;
        private IUnityContainer _container;
        private const string _adiProduct = "ADI";

        public IPreferencesLayout View { get; set; }

        public PreferenceManager PreferenceManagerData
        {
            get
            {
                return _preferenceManager;
            }

            set
            {
                // Skipping equal values keeps bindings from being notified when the same object is
                // assigned again.
                if (_preferenceManager != value)
                {
                    _preferenceManager = value;
                    InvokePropertyChanged("PreferenceManagerData");
                }
            }
        }

        /// <summary>
        /// Returns the installed Synelio production deployment assistant whose MSI version differs
        /// from its recorded ProductVersion, or null if none does.
        /// </summary>
        public SystemProductInfo CheckforADISyncUpdate()
        {
            SystemProductInfo systemProductADI = null;
            try
            {
                // Refresh runs before InstallDataInfo is read, so the version comparison works on
                // current install data.
                _container.Resolve<IInstallProductService>().Refresh();
                var productsData = _container.Resolve<IInstallProductService>().InstallDataInfo;
                if (productsData != null)
                {
                    // Each matching entry whose versions differ overwrites systemProductADI, so
                    // with several matches the last such entry is returned.
                    foreach (var systemPorduct in productsData.Where(systemProductInfo => systemProductInfo.ProductLevel == ProductLevel.Synelio && systemProductInfo.ProductCategory == ProductCategory.Prod && systemProductInfo.ProductKey == IUProductKeyEnum.SynelioDeploymentAssistant))
                    {
                        if (Shared.Helper.Msi.MsiHelper.IsProductInstalled(systemPorduct.ProductCode))
                        {
                            Version v = Shared.Helper.Msi.MsiHelper.GetVersionFromProductInfo(systemPorduct.ProductCode, "VersionString");
                            // An entry counts as needing sync only when the MSI version could be
                            // read and does not equal the recorded ProductVersion.
                            if (v != null && !systemPorduct.ProductVersion.Equals(v))
                            {
                                systemProductADI = systemPorduct;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions from resolving the service, refreshing it or calling the MSI helper
                // reach the caller unchanged.
                throw;
            }
            return systemProductADI;
        }

        public bool IsADIInstalled()
        {
            bool installed = false;
            // No Refresh happens here, so the result reflects whatever data the service last
            // loaded.
            var productsData = _container.Resolve<IInstallProductService>().InstallDataInfo;
            if (productsData != null)
            {
                foreach (var systemPorduct in productsData.Where(systemProductInfo => systemProductInfo.ProductLevel == ProductLevel.Synelio && systemProductInfo.ProductCategory == ProductCategory.Prod && systemProductInfo.ProductKey == IUProductKeyEnum.SynelioDeploymentAssistant))
                {
                    // Each match overwrites installed, so with several entries the result is that
                    // of the last one rather than whether any is installed.
                    installed = Shared.Helper.Msi.MsiHelper.IsProductInstalled(systemPorduct.ProductCode);
                }
            }

            return installed;
        }

        /// <summary>
        /// _container must be set here before either query method runs, since both resolve the
        /// install service from it.
        /// </summary>
        public PreferencesPresentationModel(IPreferencesLayout view, IRegionManager region, IUnityContainer container, IEventAggregator aggregator)
        {
            View = view;

            View.Model = this;
            View.Aggregator = aggregator;
            PreferenceManagerData = PreferenceManager.ReadPreferences();
            _container = container;
            View.Container = _container;

            this._regions = region;

            // The view is added and then activated, which assumes a region named MainRegion is
            // registered with the region manager.
            _regions.AddToRegion("MainRegion", this.View);
            _regions.Regions["MainRegion"].Activate(View);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string propertyName)
        {

            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
