/*
 * Presentation model for the update screen: the constructor links the view and model to each
 * other, loads the product list from the update service, gives the view the container and region
 * manager, then adds the view to "MainRegion" and activates it. PropertyChanged for the list fires
 * only when a different collection instance is assigned.
 */
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Update.Views
{
    public class UpdatePresentationModel : IUpdatePresentationModel
    {
        private readonly IUpdateService _updateService;
        private readonly IRegionManager _regions;
        private ObservableCollection<UpdateProductInfo> _productList;
        public IUpdateLayout View { get; set; }
        public ObservableCollection<UpdateProductInfo> UpdateProductList
        {
            get { return _productList; }
            private set
            {
                if (_productList != value)
                {
                    _productList = value;
                    InvokePropertyChanged("UpdateProductList");
                }
            }
        }
        public UpdatePresentationModel(IUpdateLayout view, IUpdateService updateService, IRegionManager region,
            IUnityContainer container)
        {
            View = view;
            View.Model = this;
            _updateService = updateService;
            // Sets the backing field directly, so no PropertyChanged is raised during
            // construction.
            _productList= _updateService.GetAllClientUpdateProductList();
            _regions = region;
            View.Container = container;
            View.RegionManger = _regions;
            _regions.AddToRegion("MainRegion", View);
            // Activation must follow AddToRegion, since the region can only activate a view it
            // already holds.
            _regions.Regions["MainRegion"].Activate(View);
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void InvokePropertyChanged(string propertyName)
        {
            // The local copy keeps the handler from becoming null between the check and the call.
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
                changed(this, new
                PropertyChangedEventArgs(propertyName));
        }
    }
}
