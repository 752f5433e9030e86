/*
 * Wraps an upgrade service as a bindable model for a database-upgrade view. The constructor links
 * the model, view and container, and takes the product list from the service; later calls go
 * through that service. The service reference and the alters flag are static fields, so every
 * instance shares them, and the service passed to the most recent constructor is the one all
 * instances use. Property setters raise PropertyChanged only when the new value differs from the
 * stored one.
 */
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public class DBUpgradePresentationModel : IDBUpgadePresentationModel, INotifyPropertyChanged
    {
        #region Constructor Region
        private readonly IRegionManager _regions;
        private readonly IUnityContainer _container;
        /// <summary>
        /// This field is static, so assigning it here or through UpgradeManagerData replaces the
        /// service for every instance.
        /// </summary>
        static IUpgradeService _upgradeManager;
        public IDBUpgradeLayout View { get; set; }
        public DBUpgradePresentationModel(IDBUpgradeLayout view, IRegionManager region, IUnityContainer container, IUpgradeService upgradeservice)
        {
            View = view;
            // The view and the model point to each other, and the view holds the same container
            // instance that is stored here.
            View.Model = this;
            _container = View.Container = container;
            _upgradeManager= upgradeservice;
            _regions = region;
            // The list is read once, here. If the service later exposes a different
            // UpgradeInstallList reference, this model does not pick it up unless ProductList is
            // set.
            _productList = upgradeservice.UpgradeInstallList;           
        }

        #endregion
        /// <summary>
        /// Executes the database alters and returns whether they were executed successfully.
        /// </summary>
        public bool ExecuteDBAlters()
        {
            // Starts as false, so when the service throws, the error is logged and the caller gets
            // false instead of the exception.
            var issuccess = false;
            try
            {                
               issuccess = _upgradeManager.IsAltersExecuted();
              
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DBUpgradePresentationModel.ExecuteDBAlters", ex);
            }

            return issuccess;
        }
        #region PropertyChanged Region
        public event PropertyChangedEventHandler PropertyChanged;
        private void InvokePropertyChanged(string propertyName)
        {
            // The delegate is copied before the null check, so a handler removed between the check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// This flag is static, so a value set through one instance is seen by all of them.
        /// ExecuteDBAlters does not write it.
        /// </summary>
        static bool _isAltersExecuted;
        public bool ISAltersExecuted
        {
            get
            {
                return _isAltersExecuted;
            }
            set
            {
                // Equal values are ignored, so bound views get no notification when the same value
                // is assigned again.
                if (_isAltersExecuted != value)
                {
                    _isAltersExecuted = value;
                    this.InvokePropertyChanged("ISAltersExecuted");
                }
            }

        }
        public IUpgradeService UpgradeManagerData
        {
            get
            {
                return _upgradeManager;
            }
            set
            {
                if (_upgradeManager != value)
                {
                    _upgradeManager = value;
                    this.InvokePropertyChanged("UpgradeManagerData");
                }
            }
        }
        ObservableCollection<SystemProductInfo> _productList;
        public ObservableCollection<SystemProductInfo> ProductList
        {
            get
            {
                return _productList;
            }
            set
            {
                // Compares references, not contents, so assigning a different collection that
                // holds the same items still raises a notification.
                if(_productList != value)
                {
                    _productList = value;
                    this.InvokePropertyChanged("ProductList");
                }
            }
        }
    }
}
