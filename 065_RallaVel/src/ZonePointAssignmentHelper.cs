using System.Collections.Generic;
using System.Linq;

namespace RallaVel;

/// <summary>
/// Keeps the two-way link between zones and points: every assignment and removal updates both
/// ZoneWrapper.Points and PointWrapper.Zones.
/// </summary>
internal static class ZonePointAssignmentHelper
{
    public static void AssignPointsToZones(IEnumerable<ZoneWrapper> zones, IEnumerable<PointWrapper> points)
    {
        // IMPORTANT: When called by the Add Zone & Add Point Dialog, one of the zones acts as a proxy
        // for the currently being added even by a button press (i.e. in short, the zone is serving as
        // a cache to avoid dirtying the eXchange file based upon button presses). The code below does
        // not enforce a requirement that the zone already be contained within gDependentData.gZones
        // (unlike Add Point primary function)
        foreach (var p in points)
        {
            // Points that refuse zone assignment are skipped completely and are not marked as used
            // by the selected zone.
            if (!p.IsAcceptsZoneAssignment)
                continue;

            // Only zones the point is not already in get it, so calling this again adds no
            // duplicate entries to either collection.
            var zonesNotContainingPoint = new HashSet<ZoneWrapper>(zones);
            zonesNotContainingPoint.ExceptWith(p.Zones);
            foreach (var z in zonesNotContainingPoint)
            {
                // Adds are made without notifications so listeners never see a half-built
                // assignment; the pumps below raise the changes once.
                z.Points.AddWithNoNotifyPropertyChange(p);
                p.Zones.AddWithNoNotifyPropertyChange(z);
            }
            p.IsUsedBySelectedZone = true;
        }

        // by doing this one more time after all points have been assigned, although
        // slightly slower (in rare circumstances), we guarantee that all assignment
        // changed notifications for this function call have been called after all
        // assignments have been made successfully (cover cover, etc paging rule)
        foreach (var p in points)
        {
            // Notifications are raised only after every point is linked, so a handler that reads
            // other points sees the final membership.
            p.CallWhenZoneAssignmentChanged();
            p.Zones.PumpCollectionChanged();
        }

        // Zone collections are pumped only after the point side, so both directions are consistent
        // when zone listeners run.
        foreach (var z in zones)
        {
            z.Points.PumpCollectionChanged();
        }

        // force the zoneAssignmentChangedNotify for points in an alert zone; The Silence
        // Alerts/Extinguish Alert buttons are now determined by looking at zone membership only
        // which is a significant improvement.
        foreach (var p in zones
                     .Where(z => z.style == zone.EnumStyle.ZTYPE_ALERT)
                     .SelectMany(z => z.Points))
        {
            // Every member of an alert zone is notified, not only the points just added, because
            // their state depends on who else shares the zone.
            p.CallWhenZoneAssignmentChanged();
        }
    }

    public static void RemovePointsFromZones(IEnumerable<ZoneWrapper> zones, IEnumerable<PointWrapper> points)
    {
        // Points not found in a zone are left as they are; a point in none of the given zones
        // keeps its IsUsedBySelectedZone flag.
        foreach (var p in points)
            foreach (var z in zones)
                if (z.Points.Contains(p))
                {
                    p.IsUsedBySelectedZone = false;
                    z.Points.RemoveWithNoNotifyPropertyChange(p);
                    p.Zones.RemoveWithNoNotifyPropertyChange(z);
                }

        // As with assignment, the silent removals above are announced only after all of them are
        // done.
        foreach (var p in points)
        {
            p.Zones.PumpCollectionChanged();
            p.CallWhenZoneAssignmentChanged();
        }

        foreach (var z in zones)
        {
            z.Points.PumpCollectionChanged();
        }

        // force the zoneAssignmentChangedNotify for points in an alert zone; The Silence
        // Alerts/Extinguish Alert buttons are now determined by looking at zone membership only
        // which is a significant improvement.
        foreach (var p in zones
                     .Where(z => z.style == zone.EnumStyle.ZTYPE_ALERT)
                     .SelectMany(z => z.Points))
        {
            // Runs after the removals, so only points still in an alert zone are notified here.
            p.CallWhenZoneAssignmentChanged();
        }
    }

    /// <summary>
    /// Single-pair removal raises notifications right away through the ordinary Remove, unlike the
    /// batch methods.
    /// </summary>
    public static void RemovePointFromZone(ZoneWrapper z, PointWrapper p)
    {
        z.Points.Remove(p);
        p.Zones.Remove(z);

        p.CallWhenZoneAssignmentChanged();

        // force the zoneAssignmentChangedNotify for points in an alert zone; The Silence
        // Alerts/Extinguish Alert buttons are now determined by looking at zone membership only
        // which is a significant improvement
        if (z.style == zone.EnumStyle.ZTYPE_ALERT)
            foreach (var zoneChangePoint in z.Points)
                zoneChangePoint.CallWhenZoneAssignmentChanged();
    }
}
