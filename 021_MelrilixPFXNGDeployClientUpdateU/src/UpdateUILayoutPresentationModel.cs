/*
 * Presentation model that joins an update view to an update service. On construction it registers
 * itself with the view and reads the initial DSP-availability flag from the service. Refresh
 * reloads the product list and that flag, raising PropertyChanged only for values that actually
 * change. The update, cancel, upgrade and DSP actions are forwarded to the service. When
 * ISDSPUpdateISRunning is polled after StartDSPUpdate and the service no longer reports a run,
 * availability is re-checked once.
 */
using System.ComponentModel;
using Infrastructure.Interfaces;
using Infrastructure;
using Microsoft.Practices.Prism.Regions;
using System.Collections.ObjectModel;
using Melrilix.Pfx.NGDeploy.Client.Enitities;

using Microsoft.Practices.Unity;

namespace Melrilix.PFX.NGDeploy.Client.UpdateUILayout.Views
{
    public class UpdateUILayoutPresentationModel : IUpdateUILayoutPresentationModel, INotifyPropertyChanged
    {

        private readonly IRegionManager _regions;
        private ObservableCollection<UpdateProductInfo> _productList;
        private readonly IUpdateService updateProductService;

        public ObservableCollection<UpdateProductInfo> UpdateProductList
        {
            get { return _productList; }
            set
            {
                // This is a reference comparison, so assigning the same collection instance raises
                // no notification; changes made inside the collection rely on its own events.
                if (_productList != value)
                {
                    _productList = value;
                    InvokePropertyChanged("UpdateProductList");
                }
            }
        }
        public IUpdateUILayout View { get; set; }

        private IUType _iuInstallType;

        /// <summary>
        /// Set after construction by whoever opens the view; handed on to the view each time.
        /// </summary>
        public IUType IUInstallType
        {
            get { return _iuInstallType; }
            set
            {
                _iuInstallType = value;
                // View must already be set, which the constructor does before anything else can
                // call this setter.
                View.IUInstallType = value;
            }
        }
        private bool isDspUpdateAvailable;
        public bool ISDSPUpdateAvailable
        {
            get
            {
                return this.isDspUpdateAvailable;
            }
            set
            {
                if (this.isDspUpdateAvailable != value)
                {
                    this.isDspUpdateAvailable = value;
                    InvokePropertyChanged("ISDSPUpdateAvailable");
                }

            }
        }


        public UpdateUILayoutPresentationModel(IUpdateUILayout view, IUpdateService _updateProductService, IRegionManager region, IUnityContainer container)
        {

            this.View = view;
            View.Model = this;
            // _iuInstallType has not been assigned yet here, so the view receives the type's
            // default value until the setter runs.
            View.IUInstallType = this.IUInstallType;
            View.Container = container;
            this.updateProductService = _updateProductService;
            this._regions = region;
            // The field is written directly, so no PropertyChanged is raised during construction.
            this.isDspUpdateAvailable = this.updateProductService.ISDSPProductUpdateAvailable();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string propertyName)
        {
            // The handler is copied first so that a subscriber removed between the null check and
            // the call cannot make the invocation fail.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool Update()
        {
            this.updateProductService.StartUpdate();
            return true;
        }

        public bool CancelUpdate()
        {
            return updateProductService.CancelUpdate();

        }

        public void Refresh()
        {


            // Each refresh takes a new list from the service; the view is notified only if the
            // instance differs from the current one.
            UpdateProductList = updateProductService.GetAllClientUpdateProductList();
            ISDSPUpdateAvailable = updateProductService.ISDSPProductUpdateAvailable();
        }

        public bool UpdatesAreRunning()
        {
            bool updateProductRunning = false;
            // The result mirrors the service's UpdatesAreRunning flag, and that same value is
            // written back to the service.
            if (updateProductService.UpdatesAreRunning)
            {
                updateProductRunning = true;
            }
            updateProductService.UpdatesAreRunning = updateProductRunning;

            return updateProductRunning;
        }

        /// <summary>
        /// Set by StartDSPUpdate and cleared by the ISDSPUpdateISRunning getter once the run has
        /// ended.
        /// </summary>
        bool startDspUpdate = false;

        public bool StartDSPUpdate()
        {
            startDspUpdate = true;
            updateProductService.DSPUpdate();
            return true;
        }
        public bool StartUpgrade()
        {
            this.updateProductService.StartUpgrade();
            return true;
        }

        public bool ISDSPUpdateISRunning
        {
            get
            {
                bool isRunning = updateProductService.ISDSPUpdateISRunning;
                // For example, after StartDSPUpdate, polls that see a running update return true
                // and change nothing. The first poll that sees false re-reads availability and
                // clears startDspUpdate, so later polls skip the re-check.
                if (startDspUpdate && !isRunning)
                {
                    // After the update has finished, another update might be available
                    this.ISDSPUpdateAvailable = updateProductService.ISDSPProductUpdateAvailable();
                 startDspUpdate=false;
                }

                return isRunning;
            }
        }
    }  
}
