// Stand-in for Prism 4's regions (Microsoft.Practices.Prism.Regions), which no served package provides:
// a region holds the views added to it and shows the active one in the ContentControl that names it
// through the RegionManager.RegionName attached property. Only what the NGDeploy client calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }

        IList<object> Views { get; }

        object ActiveView { get; }

        void Add(object view);

        void Activate(object view);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public class Region : IRegion
    {
        public Region(string name)
        {
            Name = name;
            Views = new List<object>();
        }

        public string Name { get; private set; }

        public IList<object> Views { get; private set; }

        public object ActiveView { get; private set; }

        // The control that shows the active view, where the shell names one.
        public ContentControl Host { get; set; }

        public void Add(object view)
        {
            // A view already in the region is skipped silently here; Prism's Region throws
            // InvalidOperationException when the same view is added twice.
            if (!Views.Contains(view)) Views.Add(view);
        }

        public void Activate(object view)
        {
            if (!Views.Contains(view))
                throw new ArgumentException("The view is not in region " + Name + ".");
            ActiveView = view;
            if (Host != null) Host.Content = view;
        }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        // Controls that name a region, in the order they were loaded; every manager's region of that name shows in them.
        private static readonly Dictionary<string, ContentControl> Hosts = new Dictionary<string, ContentControl>();
        private static readonly List<RegionManager> Managers = new List<RegionManager>();

        private readonly RegionCollection _regions;

        public RegionManager()
        {
            _regions = new RegionCollection(this);
            lock (Managers) Managers.Add(this);
        }

        public IRegionCollection Regions { get { return _regions; } }

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string value)
        {
            element.SetValue(RegionNameProperty, value);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var host = d as ContentControl;
            var name = e.NewValue as string;
            if (host == null || name == null) return;
            lock (Managers)
            {
                Hosts[name] = host;
                foreach (var manager in Managers)
                    manager._regions.Attach(name, host);
            }
        }

        private class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, Region> _byName = new Dictionary<string, Region>();

            public RegionCollection(RegionManager owner) { }

            public IRegion this[string regionName]
            {
                get
                {
                    Region region;
                    lock (Managers)
                    {
                        // An unknown name creates a new region here, bound to any host that
                        // already names it; Prism's region collection throws KeyNotFoundException
                        // for a name with no registered region.
                        if (!_byName.TryGetValue(regionName, out region))
                        {
                            region = new Region(regionName);
                            ContentControl host;
                            if (Hosts.TryGetValue(regionName, out host)) region.Host = host;
                            _byName.Add(regionName, region);
                        }
                    }
                    return region;
                }
            }

            public void Attach(string name, ContentControl host)
            {
                Region region;
                if (_byName.TryGetValue(name, out region))
                {
                    region.Host = host;
                    if (region.ActiveView != null) host.Content = region.ActiveView;
                }
            }
        }
    }

    public static class RegionManagerExtensions
    {
        public static IRegionManager AddToRegion(this IRegionManager regionManager, string regionName, object view)
        {
            regionManager.Regions[regionName].Add(view);
            return regionManager;
        }
    }
}
