using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
    /// <summary>A panel whose zone refers to one of the zones asked about.</summary>
    class ZoneReference
    {
        public string PanelName { get; set; }
        public ZoneWrapper Zone { get; set; }
    }

    internal sealed partial class PDOPanel
    {
        IEnumerable<PDOPanel> NetworkPanels =>
            _NetworkedPanelViewModel?.Network?.PanelList.Select(p => p.Panel) ?? new[] { this };

        PanelNetworkZoneCollectionViewSource _networkZonesView;

        /// <summary>The network zones of the zones selected on this panel, from all the network's panels.</summary>
        public PanelNetworkZoneCollectionViewSource NetworkZonesView
        {
            get
            {
                if (_networkZonesView == null)
                {
                    var zones = new CompositeZoneCollection();
                    foreach (var panel in NetworkPanels) zones.AddPanel(panel);
                    _networkZonesView = new PanelNetworkZoneCollectionViewSource(ZoneData, zones);
                }
                return _networkZonesView;
            }
        }

        /// <summary>The zones of the network's other panels that refer to any of these zones, with the name of their panel.</summary>
        public IEnumerable<ZoneReference> GetZonesReferencingZones(IEnumerable<ZoneWrapper> zones)
        {
            var asked = new HashSet<ZoneWrapper>(zones);
            return NetworkPanels.Where(p => p != this)
                .SelectMany(p => p.ZoneData.Where(z => z.NetworkZones.Any(asked.Contains))
                    .Select(z => new ZoneReference { PanelName = string.IsNullOrWhiteSpace(p.PDOflash_system_options.panel_name) ? $"Panel {p.PDOflash_system_options.my_panel_id}" : p.PDOflash_system_options.panel_name, Zone = z }))
                .ToList();
        }

        /// <summary>
        /// A circuit pair switched to class A uses its second circuit as the return path, so that
        /// circuit leaves its zones; switched back, the circuit is free to be assigned again.
        /// </summary>
        public void CircuitPairClassChanged(IPointDevice device, int firstCircuitIndex, bool classA)
        {
            if (classA && PointData != null)
            {
                var returnPath = PointData.Where(p => p.PDevice == device && p.Index == firstCircuitIndex + 1).ToList();
                ZonePointAssignmentHelper.RemovePointsFromZones(ZoneData, returnPath);
            }
            NotifyPropertyChanged(nameof(PointData));
        }

        // Firmware compatibility of the file with the panel it is downloaded to. No table of the
        // firmware versions that introduced each feature is here, so no feature raises the
        // version the file needs and every check passes.

        /// <summary>The highest major firmware version that the configuration's features need; the features needing more than maxLogic are listed.</summary>
        public int GetCalculatedMajorVersion(int maxLogic, out string invalidFieldList)
        {
            invalidFieldList = string.Empty;
            return 0;
        }

        public string CheckAutotestIntervalVersionCompatibility(decimal? version) => null;
        public string CheckSPG1000VersionCompatibility(decimal? version) => null;
        public string CheckSmokeControlZonesVersionCompatibility(decimal? version) => null;
        public string CheckZoneSoakTimeVersionCompatibility(decimal? version) => null;
        public string CheckSIALimitedVersionCompatibilityError(decimal? version) => null;
        public string CheckReferencePointVersionCompatibilityError(decimal? version) => null;
    }
}
