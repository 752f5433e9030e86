/*
 * Filters a CompositeZoneCollection view down to the network zones of zones in a separate
 * ZoneWrapper list that are both used and selected. The constructor builds a hash set of those
 * network zones before attaching the filter. The filter accepts only items found in that set. The
 * set is a snapshot, so RefreshView must be called after selections change to rebuild it and
 * re-run the filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace RallaVel
{
    class PanelNetworkZoneCollectionViewSource : CollectionViewSource
    {
        ObservableCollection<ZoneWrapper> _zoneData;
        HashSet<ZoneWrapper> _selectZonesNetworkZonesHashet;

        public PanelNetworkZoneCollectionViewSource(ObservableCollection<ZoneWrapper> zoneData, CompositeZoneCollection compositeZoneCollection)
        {
            _zoneData = zoneData;
            Source = compositeZoneCollection;

            RebuildHashSet();

            this.Filter += PanelNetworkZoneCollectionViewSource_Filter;
        }

        public void RebuildHashSet()
        {
            _selectZonesNetworkZonesHashet = new HashSet<ZoneWrapper>(_zoneData.Where(n => n.IsZoneUsed && n.IsZoneSelected)
                .SelectMany(n => n.NetworkZones).Distinct());
        }

        public void RefreshView()
        {
            RebuildHashSet();
            this.View.Refresh();
        }

        private void PanelNetworkZoneCollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            if (_selectZonesNetworkZonesHashet.Contains(e.Item as ZoneWrapper))
            {
                e.Accepted = _selectZonesNetworkZonesHashet.Contains(e.Item as ZoneWrapper);
            }
            else
            {
                e.Accepted = false;
            }
        }
    }
}
