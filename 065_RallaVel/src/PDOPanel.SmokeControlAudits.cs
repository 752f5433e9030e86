/*
 * Audits how smoke control points are placed in zones. Each check adds a message to the
 * AuditErrors list it is given for every breach it finds and returns nothing, so all breaches are
 * gathered before any is raised. Three checks take the points to look at as an argument; the other
 * two scan the panel's own PointData or ZoneData. Messages name a function by its display name
 * from PointFunctionLookup, or by its enum name when the lookup has none.
 */
using System.Collections.Generic;
using System.Linq;
using F = RallaVel.point_data.EnumPointFunction;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        /// <summary>The functions of smoke control points: relays, status inputs, manual switches and indicators.</summary>
        static readonly HashSet<F> SmokeControlZoneFunctions = new HashSet<F>
        {
            F.PFUNC_SMK_CTRL_OPEN_ON_RELAY, F.PFUNC_SMK_CTRL_CLOSE_ON_RELAY, F.PFUNC_SMK_CTRL_CLOSED_OFF_RELAY,
            F.PFUNC_CONTACT_INPUT_SMK_CTRL_ON_STATUS, F.PFUNC_CONTACT_INPUT_SMK_CTRL_OFF_STATUS,
            F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OPEN_ON, F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_CLOSED_OFF,
            F.PFUNC_SMK_CTRL_OPEN_ON_INDICATOR, F.PFUNC_SMK_CTRL_CLOSED_OFF_INDICATOR,
            F.PFUNC_SMK_CTRL_NORMAL_INDICATOR, F.PFUNC_SMK_CTRL_FAULT_INDICATOR,
        };

        /// <summary>Functions of which a smoke control zone holds one point at most (the relay/status pairs are audited apart).</summary>
        static readonly F[] OnePerSmokeControlZoneFunctions =
        {
            F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OPEN_ON, F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_CLOSED_OFF,
            F.PFUNC_SMK_CTRL_OPEN_ON_INDICATOR, F.PFUNC_SMK_CTRL_CLOSED_OFF_INDICATOR,
            F.PFUNC_SMK_CTRL_NORMAL_INDICATOR, F.PFUNC_SMK_CTRL_FAULT_INDICATOR,
        };

        static string FunctionName(F function) =>
            PointFunctionLookup.FunctionCollection.TryGetValue(function, out var name) ? name : function.ToString();

        /// <summary>The manual override switch acts on the whole panel, so it is in no zone.</summary>
        private void CheckSmokeControlAuditsCannotBeAssignedToAZone(AuditErrors listAuditErrors, IEnumerable<PointWrapper> points)
        {
            // One message per override point that is assigned to any zone, however many zones it
            // is in.
            foreach (var p in points.Where(p => p.Function == F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OVERRIDE && p.Zones.Any()))
            {
                listAuditErrors.Add($"Point {p.Addr} with the Function {FunctionName(p.Function)} cannot be assigned to a Zone.");
            }
        }

        private void CheckSmokeControlAuditsOnlyOnePFuncContactInputSmkCtrlManualOverride(AuditErrors listAuditErrors)
        {
            // Counts over all of PointData, not just a given set of points, and reports once
            // however many extra points there are.
            if (PointData.Count(p => p.Function == F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OVERRIDE) > 1)
            {
                listAuditErrors.Add($"Only 1 Point can have the Function {FunctionName(F.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OVERRIDE)}.");
            }
        }

        private void CheckSmokeControlAuditsCanOnlyBeAssignedToASmokeControlZone(AuditErrors listAuditErrors, IEnumerable<PointWrapper> points)
        {
            foreach (var p in points.Where(p => SmokeControlZoneFunctions.Contains(p.Function)))
            {
                // One message per zone that is not smoke control: a smoke control relay in two
                // such zones gives two messages.
                foreach (var z in p.Zones.Where(z => z.style != zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE))
                {
                    listAuditErrors.Add($"Point {p.Addr} with the Function {FunctionName(p.Function)} can only be assigned to a Zone with a Style of Smoke Control, not Zone {z.Number}.");
                }
            }
        }

        private void CheckSmokeControlAuditsFunctionMaxOfOneAssignedToaSmokeControlZone(AuditErrors listAuditErrors)
        {
            foreach (var z in ZoneData.Where(n => n.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE))
            {
                // Reports each function once per zone when two or more of its points share that
                // zone; two fault indicators and two normal indicators in one zone give two
                // messages.
                foreach (var function in OnePerSmokeControlZoneFunctions.Where(f => z.Points.Count(p => p.Function == f) > 1))
                {
                    listAuditErrors.Add($"Zone {z.Number} with a Style of Smoke Control can only contain 1 Point with the Function {FunctionName(function)}.");
                }
            }
        }

        private void CheckSmokeControlAuditsFunctionCanOnlyBeAssignedToOneSmokeControlZone(AuditErrors listAuditErrors, IEnumerable<PointWrapper> points)
        {
            // Only smoke control zones are counted here; membership in other zones is reported by
            // the check above.
            foreach (var p in points.Where(p => SmokeControlZoneFunctions.Contains(p.Function)
                                              && p.Zones.Count(z => z.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE) > 1))
            {
                listAuditErrors.Add($"Point {p.Addr} with the Function {FunctionName(p.Function)} can only be assigned to 1 Zone with a Style of Smoke Control.");
            }
        }
    }
}
