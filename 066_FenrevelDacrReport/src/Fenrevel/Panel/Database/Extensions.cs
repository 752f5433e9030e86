/*
 * Extension helpers that query a PanelConfiguration for device records, points and zones, plus one
 * string scanning helper. Device lookups filter the configuration's records by interface and
 * device type, and GetPoint builds on GetPLink, which builds on GetStructList. The zone helpers
 * treat zone numbers as one-based and map points to zones through the ZoneAssignmentPool, whose
 * slots a point covers from ZoneAssignmentIndex for ZoneAssignmentCount entries.
 */
using System.Collections.Generic;
using System.Linq;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.Panel.Database
{
    internal  static class Extensions
    {
        /// <summary>
        /// Returns the index of the first character at or after pos that does not occur in chars,
        /// or -1 when every remaining character is in the set. For example, "  ab" with chars " "
        /// gives 2. An empty source gives -1, and an empty set gives 0 whatever pos is.
        /// </summary>
        public static int IndexNotOf(this string source, string chars, int pos = 0)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(nameof(source));
            }

            if (chars == null)
            {
                throw new System.ArgumentNullException(nameof(chars));
            }

            if (source.Length == 0)
            {
                return -1;
            }

            if (chars.Length == 0)
            {
                return 0;
            }

            for (int i = pos; i < source.Length; i++)
            {
                if (chars.IndexOf(source[i]) == -1)
                {
                    return i;
                }
            }

            return -1;
        }

        public static IEnumerable<IFlashDeviceRecord> GetStructList(this PanelConfiguration panel, PLinkDeviceType type)
        {
            return panel.Where(x => x is IFlashDeviceRecord).Select(z => z as IFlashDeviceRecord).Where(y => y.DeviceHeader.DeviceType == type);
        }

        public static IEnumerable<IFlashDeviceWithPointsRecord> GetStructWithPointsList(this PanelConfiguration panel)
        {
            return panel.Where(x => x is IFlashDeviceWithPointsRecord).Select(z => z as IFlashDeviceWithPointsRecord);
        }

        public static IEnumerable<IFlashDeviceRecord> GetPLinkStructList(this PanelConfiguration panel)
        {
            return panel.Where(x => x is IFlashDeviceRecord).Select(z => z as IFlashDeviceRecord);
        }

        public static IFlashDeviceRecord GetStruct(this PanelConfiguration panel, PLinkDeviceType type)
        {
            IFlashDeviceRecord result = null;
            var list = panel.GetStructList(type);
            // Returns null when no record of this type exists, otherwise the first one in
            // configuration order.
            if (list.Any())
            {
                result = list.First();
            }

            return result;
        }

        public static IFlashRecord GetPLink(this PanelConfiguration panel, PLinkDeviceType plinkType, int plinkAddress)
        {
            IFlashDeviceRecord result = null;

            // Besides exact address matches, a record stored with address 255 also matches a
            // requested address of 0. The first match wins.
            var list = panel.GetStructList(plinkType).Where(x => x.DeviceHeader.Address == plinkAddress || (x.DeviceHeader.Address == 255 && plinkAddress == 0));
            if (list.Any())
            {
                result = list.First();
            }

            return result;
        }

        public static PointData GetPoint(this PanelConfiguration panel, PLinkDeviceType plinkType, int plinkAddress, int pointAddress, int pointSubaddress)
        {
            if (panel.GetPLink(plinkType, plinkAddress) is IFlashDeviceWithPointsRecord plink)
            {
                int startIndex = 0;
                int cutOff = plink.Points.Length;
                int subAddress = pointSubaddress;

                // A subaddress of -1 searches all points for subaddress 0. Any other subaddress
                // starts the scan at point index 127, so earlier points are never matched. Null is
                // returned when the device is missing, has no points, or has no matching point.
                if (subAddress == -1)
                {
                    subAddress = 0;
                }
                else
                {
                    startIndex = 127;
                }

                for (int i = startIndex; i < cutOff; i++)
                {
                    if (plink.Points[i].Address == pointAddress && plink.Points[i].SubAddress == subAddress)
                    {
                        return plink.Points[i];
                    }
                }
            }

            return null;
        }

        public static ZoneData GetZone(this PanelConfiguration panel, int zoneNumber)
        {
            var zoneRecord = panel.GetStruct<Zone>();
            if (zoneRecord != null)
            {
                // Valid zone numbers run from 1 to the table length, and zone 1 is array slot 0.
                // Anything out of range, or a missing Zone struct, gives null.
                if (zoneNumber > 0 && zoneNumber <= zoneRecord.ZoneData.Length)
                {
                    zoneNumber--;
                    return zoneRecord.ZoneData[zoneNumber];
                }
            }

            return null;
        }

        public static SmokeControlZoneOptions GetSmokeControlOptions(this PanelConfiguration panel, int zoneNumber)
        {
            SmokeControlZoneOptions result = null;
            var smokeControl = panel.GetStruct<SmokeControl>();
            if (smokeControl != null)
            {
                // A smoke control record with no option for this parent zone gives null.
                result = smokeControl.SmokeControlZoneOptions.FirstOrDefault(s => s.ParentZone == zoneNumber);
            }

            return result;
        }

        public static bool IsValidPoint(this PanelConfiguration panel, IFlashDeviceWithPointsRecord plink, PointData point)
        {
            // On Pad devices a point counts if it has both a type and a function, or if it is a
            // master box or IOP input point even without a function. Other device types only need
            // a nonzero function.
            if (plink.DeviceHeader.DeviceType == PLinkDeviceType.Pad)
            {
                if (point.PointType != PadDevicePointType.NotDefinedPointType && point.Function != PadDevicePointFunction.NotDefinedPointFunction)
                {
                    return true;
                }

                switch (point.PointType)
                {
                    case PadDevicePointType.MasterBoxInputPoint:
                        return true;
                    case PadDevicePointType.IOPInputPoint:
                        return true;
                    default:
                        return false;
                }
            }

            return (int)point.Function != 0;
        }

        public static bool IsPointInNonLocalZone(this PanelConfiguration panel, PointData u)
        {
            Fenrevel.Panels.Configuration.PanelFlash.ZoneAssignmentPool zap = panel.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.ZoneAssignmentPool>();
            Fenrevel.Panels.Configuration.PanelFlash.Zone zone = panel.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Zone>();
            for (int c = u.ZoneAssignmentIndex; c < u.ZoneAssignmentIndex + u.ZoneAssignmentCount; c++)
            {
                // Pool entries hold one-based zone numbers, hence the minus one. The result is
                // true as soon as any assigned zone lacks the Local flag, and a point with
                // ZoneAssignmentCount 0 gives false.
                int zn = zap.ZonePools[c] - 1;
                if ((zone.ZoneData[zn].Flags & ZoneFlags.Local) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public static string ZoneLabel(this PanelConfiguration panel, PointData u)
        {
            // Account for zone pools
            try
            {
                // Only the point's first pool slot is used, so a point in several zones is
                // labelled by its first zone. Any failure, such as a null struct, an index out of
                // range or a null zone, yields an empty string.
                int poolIndex = u.ZoneAssignmentIndex;
                int poolValue = panel.GetStruct<ZoneAssignmentPool>().ZonePools[poolIndex];

                return panel.GetZone(poolValue).Name;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
