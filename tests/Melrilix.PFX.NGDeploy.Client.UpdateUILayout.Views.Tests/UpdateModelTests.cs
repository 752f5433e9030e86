/*
 * Tests the update presentation models against small in-file implementations of the update
 * service, the views and Prism's region manager. Refresh must hand the service's new list to the
 * model and raise a change for UpdateProductList. The DSP update's running flag is read through
 * the model, and when the service reports it stopped, the model rechecks availability. Building
 * UpdatePresentationModel must attach the model to its view, then add and activate the view in
 * MainRegion.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infrastructure;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Client.Update.Views;
using Melrilix.PFX.NGDeploy.Client.UpdateUILayout.Views;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;

public class UpdateModelTests
{
    [Fact]
    public void RefreshHandsTheNewListToTheBoundView()
    {
        var service = new Service();
        var model = new UpdateUILayoutPresentationModel(new UILayout(), service, null, null);
        var changed = new List<string>();
        model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
        var fresh = new ObservableCollection<UpdateProductInfo> { new UpdateProductInfo() };
        service.List = fresh;

        model.Refresh();

        Assert.Same(fresh, model.UpdateProductList);
        Assert.Contains("UpdateProductList", changed);
    }

    [Fact]
    public void FinishedDspUpdateRechecksAvailabilityOnce()
    {
        var service = new Service { DspAvailable = true };
        var model = new UpdateUILayoutPresentationModel(new UILayout(), service, null, null);
        // StartDSPUpdate calls DSPUpdate once. Availability is then set false, so a later recheck
        // shows up in the model.
        model.StartDSPUpdate();
        service.DspAvailable = false;

        service.ISDSPUpdateISRunning = true;
        Assert.True(model.ISDSPUpdateISRunning);
        // While the update runs, the model still reports the availability it read earlier.
        Assert.True(model.ISDSPUpdateAvailable);

        service.ISDSPUpdateISRunning = false;
        Assert.False(model.ISDSPUpdateISRunning);
        // Once the service reports it stopped, the model reads availability again, now false, and
        // DSPUpdates stays 1.
        Assert.False(model.ISDSPUpdateAvailable);
        Assert.Equal(1, service.DspUpdates);
    }

    [Fact]
    public void UpdateViewIsShownInMainRegion()
    {
        var regions = new RegionStore();
        var view = new Layout();

        // The region indexer and Activate assert the name and the order, so the constructor must
        // look up MainRegion and add the view before activating it.
        var model = new UpdatePresentationModel(view, new Service(), regions, null);

        Assert.Same(model, view.Model);
        Assert.Same(view, regions.Main.Active);
        Assert.Contains(view, regions.Main.Views);
    }

    private class Service : IUpdateService
    {
        public ObservableCollection<UpdateProductInfo> List = new ObservableCollection<UpdateProductInfo>();
        public bool DspAvailable;
        public int DspUpdates;
        public ObservableCollection<UpdateProductInfo> GetAllUpdateProductList() { return List; }
        public ObservableCollection<UpdateProductInfo> GetAllClientUpdateProductList() { return List; }
        public void StartUpdate() { }
        public bool CancelUpdate() { return true; }
        public bool RefreshAllProductList() { return true; }
        public bool RefreshClientProductList() { return true; }
        public bool UpdatesAreRunning { get; set; }
        public bool DownloadInProgress { get; set; }
        public void LauchDCSBackgroungWorker() { }
        public ObservableCollection<UpdateProductInfo> UpdateData { get; set; }
        public void LauchDashbaorad() { }
        public bool ISDSPProductUpdateAvailable() { return DspAvailable; }
        public void DSPUpdate() { DspUpdates++; }
        public bool ISDSPUpdateISRunning { get; set; }
        public void StartUpgrade() { }
    }

    private class UILayout : IUpdateUILayout
    {
        public IUpdateUILayoutPresentationModel Model { get; set; }
        public IUType IUInstallType { get; set; }
        public IUnityContainer Container { get; set; }
    }

    private class Layout : IUpdateLayout
    {
        public IUpdatePresentationModel Model { get; set; }
        public IUnityContainer Container { get; set; }
        public IRegionManager RegionManger { get; set; }
    }

    private class RegionStore : IRegionManager, IRegionCollection
    {
        public readonly MainRegion Main = new MainRegion();
        IRegionCollection IRegionManager.Regions { get { return this; } }
        /// <summary>
        /// Asserts that MainRegion is the only region name asked for.
        /// </summary>
        public IRegion this[string regionName] { get { Assert.Equal("MainRegion", regionName); return Main; } }
    }

    private class MainRegion : IRegion
    {
        public object Active;
        public string Name { get { return "MainRegion"; } }
        public IList<object> Views { get; } = new List<object>();
        public object ActiveView { get { return Active; } }
        public void Add(object view) { Views.Add(view); }
        /// <summary>
        /// Fails unless the view was added first, so Add must come before Activate.
        /// </summary>
        public void Activate(object view) { Assert.Contains(view, Views); Active = view; }
    }
}
