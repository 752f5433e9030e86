/*
 * Rewrites each zone whose style is GateZoneStyle into an open or close style chosen from the
 * points that feed it. Normalize walks the zone table, and for a gate zone at array slot i passes
 * zone number i+1 to GetPointFunction. That method finds the zone assignment pool slots holding
 * the number and asks ScanPLinksForZoneIndex which gate point covers each slot. The Zone struct is
 * changed in place inside the panel configuration, so later readers see the new styles.
 */
using Fenrevel.Panel.Database;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.DacrReport
{
    internal static class AlertNormalizer
    {
        /// <summary>
        /// Returns the function of the first point, across device records in order, whose
        /// assignment range covers the pool index and whose function is one of the four gate
        /// functions. A covering point with any other function is passed over. For example, a point
        /// with ZoneAssignmentIndex 4 and ZoneAssignmentCount 3 covers indices 4, 5 and 6.
        /// </summary>
        private static PadDevicePointFunction ScanPLinksForZoneIndex(System.Collections.Generic.IEnumerable<IFlashDeviceRecord> plinks, int index)
        {
            PadDevicePointFunction protocol = PadDevicePointFunction.NotDefinedPointFunction;
            foreach (var plink in plinks)
            {
                if (plink is IFlashDeviceWithPointsRecord plinkWithPoints)
                {
                    foreach (var point in plinkWithPoints.Points)
                    {
                        if (point.ZoneAssignmentIndex <= index && point.ZoneAssignmentIndex + point.ZoneAssignmentCount > index)
                        {
                            protocol = point.Function;
                            if (protocol == PadDevicePointFunction.GateOpenPointFunction ||
                                protocol == PadDevicePointFunction.SmokeControlGateOpenPointFunction ||
                                protocol == PadDevicePointFunction.GateClosePointFunction ||
                                protocol == PadDevicePointFunction.SmokeControlGateClosePointFunction)
                            {
                                return protocol;
                            }
                        }
                    }
                }
            }

            // No gate point covers this index, so the caller moves on to its next matching pool
            // slot.
            return PadDevicePointFunction.NotDefinedPointFunction;
        }

        private static PadDevicePointFunction GetPointFunction(int zone, System.Collections.Generic.IEnumerable<IFlashDeviceRecord> plinks, PanelConfiguration panel)
        {
            var zondPools = panel.GetStruct<ZoneAssignmentPool>().ZonePools;
            for (int i = 0; i < zondPools.Length; i++)
            {
                // A zone number can appear in several pool slots, and the slots are tried in pool
                // order.
                if (zondPools[i] == zone)
                {
                    var result = ScanPLinksForZoneIndex(plinks, i);

                    // Stop at the first one we find. Assume points are
                    // not shared between different gate types
                    if (result != PadDevicePointFunction.NotDefinedPointFunction)
                    {
                        return result;
                    }
                }
            }

            return PadDevicePointFunction.NotDefinedPointFunction;
        }

        public static void Normalize(PanelConfiguration panel)
        {
            var zones = panel.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Zone>().ZoneData;
            var plinks = panel.GetPLinkStructList();
            for (int i = 0; i < zones.Length; i++)
            {
                var style = zones[i].ZoneStyle;

                // Change Gate Zone Styles
                // as Protocol Zone Styles
                if (style == Fenrevel.Panels.Configuration.PanelFlash.ZoneStyle.GateZoneStyle)
                {
                    // Zone numbers are one-based, so array slot 0 is zone 1. When no gate point is
                    // found the result is NotDefinedPointFunction, which falls to default and
                    // gives SdpOpen, the same as an explicit gate open point.
                    switch (GetPointFunction(i + 1, plinks, panel))
                    {
                        case PadDevicePointFunction.GateOpenPointFunction:
                        default:
                            style = ZoneStyle.SdpOpen;
                            break;
                        case PadDevicePointFunction.GateClosePointFunction:
                            style = ZoneStyle.SdpClose;
                            break;
                        case PadDevicePointFunction.SmokeControlGateOpenPointFunction:
                            style = ZoneStyle.SmokeControlOpen;
                            break;
                        case PadDevicePointFunction.SmokeControlGateClosePointFunction:
                            style = ZoneStyle.SmokeControlClose;
                            break;
                    }

                    zones[i].ZoneStyle = style;
                }
            }
        }
    }
}
