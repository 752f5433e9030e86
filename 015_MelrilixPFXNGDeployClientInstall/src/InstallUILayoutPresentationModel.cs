/*
 * Presentation model for an install screen: the constructor attaches itself to the view as its
 * model, then command methods forward install, repair, uninstall, refresh and download actions to
 * the injected install product service and return its results. Bindable state (product list and
 * visibility flags) raises PropertyChanged only when a value actually changes, while the install
 * type is pushed straight to the view. View must be set before IUInstallType is assigned, because
 * that setter writes through to it.
 */
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Infrastructure;
using Infrastructure.Events;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Melrilix.PFX.NGDeploy.Client.InstallUILayout.Views
{
    public class InstallUILayoutPresentationModel : IInstallUILayoutPresentationModel, INotifyPropertyChanged
    {
        private readonly IRegionManager _regions;
        private ObservableCollection<SystemProductInfo> _productList;
        private readonly IInstallProductService _installProductService;
        bool isSDKShowing;
        /// <summary>
        /// The Repair and Download flags start true, and the SDK flag starts false, so a view bound
        /// before any assignment shows Repair and Download but not the SDK.
        /// </summary>
        bool _showRepair = true;
        bool _showDownload = true;
        public InstallUILayoutPresentationModel(IInstallUILayout view,
         IInstallProductService installProductService
            , IRegionManager region
            , IUnityContainer container)
        {
            View = view;
            // Giving the view this model lets it call the command methods below and bind to the
            // properties.
            View.Model = this;
            // IUInstallType is assigned after construction; its setter passes it on to the view.
            View.IUInstallType = IUInstallType;
            View.Container = container;

            _installProductService = installProductService;
            _regions = region;
        }

        public ObservableCollection<SystemProductInfo> ProductList
        {
            get { return _productList; }
            set
            {
                // This compares references, so a notification is raised only when a different
                // collection instance is assigned; adding or removing items is reported by the
                // ObservableCollection's own CollectionChanged instead.
                if (_productList != value)
                {
                    _productList = value;
                    InvokePropertyChanged("ProductList");
                }
            }
        }

        /// <summary>
        /// Install, Repair and Uninstall each pass a fixed false to the service, so callers of this
        /// model cannot choose that argument.
        /// </summary>
        public bool InstallProduct()
        {
            return _installProductService.InstallProduct(false);
        }

        public void PauseDownload(SystemProductInfo systemProductInfo)
        {
            _installProductService.PauseDownload(systemProductInfo);
        }

        public bool Refresh()
        {
            return _installProductService.Refresh();
        }

        public bool Repair()
        {
            return _installProductService.Repair(false);
        }

        public void ResumeDownload(SystemProductInfo productInfo)
        {
            _installProductService.ResumeDownload(productInfo);
        }

        public void StartDownload()
        {
            _installProductService.StartDownload();
        }

        public void StopDownload(SystemProductInfo systemProductInfo)
        {
            _installProductService.StopDownload(systemProductInfo);
        }

        public bool Uninstall()
        {
            return _installProductService.Uninstall(false);
        }

        public bool OpenDownloadFolder(SystemProductInfo systemProductInfo)
        {
            return _installProductService.OpenDownloadFolder(systemProductInfo);
        }

        public IInstallUILayout View { get; set; }

        private IUType _iuInstallType;


        /// <summary>
        /// Unlike the other properties, this setter raises no PropertyChanged and does not check
        /// for an unchanged value, so it updates the view on every assignment.
        /// </summary>
        public IUType IUInstallType

        {

            get { return _iuInstallType; }

            set

            {

                _iuInstallType = value;

                // View is dereferenced without a null check; the constructor sets View first, so a
                // later assignment reaches the view.
                View.IUInstallType = value;

            }

        }

        public bool ShowRepair
        {
            get { return _showRepair; }
            set
            {
                if (_showRepair != value)
                {
                    _showRepair = value;
                    InvokePropertyChanged("ShowRepair");
                }
            }
        }

        public bool ShowDownload
        {
            get { return _showDownload; }
            set
            {
                if (_showDownload != value)
                {
                    _showDownload = value;
                    InvokePropertyChanged("ShowDownload");
                }
            }
        }

        public bool IsSDKShowing
        {
            get { return isSDKShowing; }
            set
            {
                if (isSDKShowing != value)
                {
                    isSDKShowing = value;
                    InvokePropertyChanged("IsSDKShowing");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The string passed in must match the property name exactly, or bound controls will not
        /// refresh.
        /// </summary>
        private void InvokePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
