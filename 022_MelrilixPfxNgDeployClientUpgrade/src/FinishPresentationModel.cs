/*
 * Backs the finish step of an upgrade with a bindable model. It loads the client update product
 * list from an update service at construction and hands that list to the upgrade service to start
 * the update. Refresh reloads the list. UpdatesAreRunning reads two flags from the update service
 * and writes its answer back, so calling it can change the service's state. Setters raise
 * PropertyChanged only when the stored reference changes.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.ComponentModel;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using System.Collections.ObjectModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Windows;
using Infrastructure.Interfaces;
using Infrastructure;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public class FinishPresentationModel : IFinishPresentationModel, INotifyPropertyChanged
    {
        private readonly IRegionManager _regions;
        /// <summary>
        /// Holds the list that Update passes to StartUpdate; Refresh and the UpdateProductList
        /// setter replace it.
        /// </summary>
        private ObservableCollection<UpdateProductInfo> _productList;
        private readonly IUpdateService updateProductService;
        private IUpgradeService _upgradeManager;

        public FinishPresentationModel(IFinishUILayout view, IRegionManager region, IUnityContainer container, IUpdateService _updateProductService, IUpgradeService upgradeservice)
        {
            View = view;
            View.Model = this;
            View.Container = container;
            updateProductService = _updateProductService;
            // Assigned straight to the field instead of through the property, so no
            // PropertyChanged is raised during construction.
            _productList = _updateProductService.GetAllClientUpdateProductList();
            _upgradeManager = upgradeservice;
            _regions = region;
        }

        public bool Update()
        {
           bool isUpdateRunning = false;
           // Update returns StartUpdate's own answer for whatever list is current at the time of
           // the call.
           if(_upgradeManager.StartUpdate(_productList))
            {
               isUpdateRunning = true;
            }
            return isUpdateRunning;
        }

        public bool CancelUpdate()
        {
            return false;
        }
        public void Refresh()
        {
            // Goes through the setter, so bound views are notified only if the service returns a
            // different collection object.
            UpdateProductList = updateProductService.GetAllClientUpdateProductList();
        }
        public bool UpdatesAreRunning()
        {
            bool result = false;
            // The result is true only when both flags are true. For example, UpdatesAreRunning
            // true with DownloadInProgress false gives false.
            if (updateProductService.UpdatesAreRunning)
            {
                if (updateProductService.DownloadInProgress)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            // Runs on every call, so once the download ends, the first call clears the service's
            // running flag. Later calls keep returning false until something sets that flag again.
            updateProductService.UpdatesAreRunning = result;
            return result;
        }

        #region IDareaPresentationModel Members


        public event PropertyChangedEventHandler PropertyChanged;
        private void InvokePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region IDareaPresentationModel Members

        public IFinishUILayout View { get; set; }

        #endregion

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

        public ObservableCollection<UpdateProductInfo> UpdateProductList
        {
            get
            {
                return _productList;
            }
            set
            {
                // Uses a reference comparison, so setting the same collection again raises
                // nothing.
                if (_productList != value)
                {
                    _productList = value;
                    this.InvokePropertyChanged("UpdateProductList");
                }
            }
        }
        /// <summary>
        /// An auto-property: unlike the other properties, changing it raises no PropertyChanged.
        /// </summary>
        public IUType IUInstallType
        {
            get;
            set;
        }
    }
}
