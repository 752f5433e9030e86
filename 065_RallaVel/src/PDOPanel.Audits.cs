/*
 * Audit checks for a panel's configuration that read its zone, point and flash-item collections
 * and add readable error messages to a shared AuditErrors list. Each check filters one kind of
 * data: zones by style, flash items by device type, or network zones by owning panel. It tests one
 * rule and adds a message for each breach it finds. The checks shown never clear the list or stop
 * early, so one pass collects every finding. Smoke control runs in stages, mixing local tests with
 * helper checks that are given the same list.
 */
using System;
using System.ComponentModel;

using Infragistics.Collections;
using Fenrevel.Wpf.Core;
using Infragistics.Windows.Editors;
using System.Collections.Generic;
using RallaVel.Behavior;
using System.Windows;
using System.Data;
using System.Linq;
using Infragistics.Reporting;
using System.Collections;
using RallaVel.ViewModels.BuildingsTab;
using Infragistics.Windows.DataPresenter;
using RallaVel.ViewModels.EcsAppTab;

namespace RallaVel
{
    sealed internal partial class PDOPanel: IModelSpecifics, INotifyPropertyChanged
    {
        #region Zone Alarm Audits
        /// <summary>
        /// Checks smoke control zones in stages. Helper checks run first. Then each smoke control
        /// zone must hold both an open relay and an on status point. More helper checks follow.
        /// Last come the relay/status pair limits within a zone and across zones.
        /// </summary>
        private void CheckSmokeControlAudits(AuditErrors listAuditErrors)
        {
            CheckSmokeControlAuditsCannotBeAssignedToAZone(listAuditErrors, PointData);
            CheckSmokeControlAuditsOnlyOnePFuncContactInputSmkCtrlManualOverride(listAuditErrors);

            var auditFunctions = new[]
            {
                point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_RELAY,
                point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_ON_STATUS
            };

            // Each function is checked on its own, so a zone lacking both gets two messages.
            foreach (var pointFunctionToAudit in auditFunctions)
            {
                var topLevelZones = ZoneData.Where(n => n.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE);
                foreach (var zone in topLevelZones)
                {
                    if ((!zone.Points.Any(p => p.Function == pointFunctionToAudit)))
                    {
                        var funcEnum = PointFunctionLookup.FunctionCollection[pointFunctionToAudit];
                        var err = $"Zone {zone.Number} with a Style of Smoke Control must contain a point with the Function {funcEnum}.";
                        listAuditErrors.Add(err);
                    }
                }
            }

            CheckSmokeControlAuditsCanOnlyBeAssignedToASmokeControlZone(listAuditErrors, PointData);
            CheckSmokeControlAuditsFunctionMaxOfOneAssignedToaSmokeControlZone(listAuditErrors);
            CheckSmokeControlAuditsFunctionCanOnlyBeAssignedToOneSmokeControlZone(listAuditErrors,
                PointData);

            // Each tuple pairs a relay function (Item1) with the status function that reports it
            // (Item2). Open relay goes with on status, and close relay with off status.
            var pairFunctions = new List<Tuple<point_data.EnumPointFunction, point_data.EnumPointFunction>>();

                                          // Relays                                                                                                         // Status
            pairFunctions.Add(new Tuple<point_data.EnumPointFunction, point_data.EnumPointFunction>(point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_RELAY, point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_ON_STATUS));
                                          // Relays                                                                                                            // Status
            pairFunctions.Add(new Tuple<point_data.EnumPointFunction, point_data.EnumPointFunction>(point_data.EnumPointFunction.PFUNC_SMK_CTRL_CLOSE_ON_RELAY, point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_OFF_STATUS));


            foreach (var pairFunction in pairFunctions)
            {
                foreach (var zone in ZoneData.Where(n => n.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE))
                {
                    // A zone's pair count comes from zipping the relay list with the status list.
                    // Zip stops at the shorter list, so the count is the smaller of the two list
                    // sizes.
                    var relayList = zone.Points.Where(p => p.Function == pairFunction.Item1).ToList();
                    var statusList = zone.Points.Where(p => p.Function == pairFunction.Item2).ToList();
                    // The count must exceed one to trigger the message. Example: 2 open relays
                    // with 1 on status zips to 1 pair, with no error. 2 with 2 zips to 2 pairs and
                    // reports the zone.
                    if (relayList.Zip(statusList, (a, b) => new { a, b }).ToList().Count > 1)
                    {
                        var err =
                            $"Zone {zone.Number} of Style Smoke Control can only contain 1 pair of Points with the Functions {PointFunctionLookup.FunctionCollection[pairFunction.Item1]} and {PointFunctionLookup.FunctionCollection[pairFunction.Item2]}.";
                        listAuditErrors.Add(err);
                    }
                }


                // Builds the zipped pairs for every smoke control zone. The query is deferred
                // until ToList on the next line.
                var smokePairsInZones = from z in ZoneData
                        where z.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE
                        let relayList = z.Points.Where(p => p.Function == pairFunction.Item1).ToList()
                        let statusList = z.Points.Where(p => p.Function == pairFunction.Item2).ToList()
                        let pairsInZone = relayList.Zip(statusList, (a, b) => new { a, b }).ToList()
                        select new { z, pairsInZone}
                    ;
                // Zones with no complete pair are dropped, since they cannot share a relay with
                // another zone.
                var zoneOfDuplicateRelayPairs = smokePairsInZones.Where(n => n.pairsInZone.Any()).ToList();
                foreach (var oneSmokeZonesRelayPairs in zoneOfDuplicateRelayPairs)
                {
                    foreach (var pairInZone in oneSmokeZonesRelayPairs.pairsInZone)
                    {
                        // Every other zone is compared with this one. So a relay point shared by
                        // zones A and B is reported once from A's side and once from B's.
                        foreach (var otherZones in zoneOfDuplicateRelayPairs.Where(n => n != oneSmokeZonesRelayPairs).ToList())
                        {
                            foreach (var dup in otherZones.pairsInZone)
                            {
                                // Only the relay half (a) of each pair is compared. A status point
                                // shared between zones does not trigger this message.
                                if (dup.a == pairInZone.a)
                                {
                                    {
                                        var err =
                                            $"Relay pair Point used in more than 1 Zone. Point {dup.a.Addr} used in Zone {oneSmokeZonesRelayPairs.z.Number} and Zone {otherZones.z.Number}.";
                                        listAuditErrors.Add(err);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion


        #region Stream Points and Output Data Order Audits

        /// <summary>
        /// Counts the distinct reference points that used zones draw from network zones. A point is
        /// one network zone number on one panel id. Two used zones that both reference network zone
        /// 5 on panel 2 fall into one group and count once.
        /// </summary>
        private void CheckMaxPseudoPoints(AuditErrors listAuditErrors)
        {
            var data = ZoneData.Where(n => n.IsZoneUsed)
                .SelectMany(n => n.NetworkZones, (z, nz) => new { z, nz })
                .GroupBy(n => new { n.nz.Number, n.nz._panel.PDOflash_system_options.it.my_panel_id })
                .OrderByDescending(g => g.Count())
                .Select(n => new
                {
                    n.Key,
                    first = n.Select(item => new pseudo_point_data()
                    {
                        name = item.nz.name,
                        zone_number = (ushort)item.nz.Number,
                        zone_style = item.nz.style,
                        panel_id = item.nz._panel.PDOflash_system_options.it.my_panel_id,
                        flags = 0,
                        zone_assignment_count = 0,
                        zone_assignment_index = 0,
                    }).FirstOrDefault(),
                    items = n.Select(x => x.z).OrderBy(x => x.Number)
                });
            // Only the number of groups is used for the limit test. The projected first item and
            // ordered zone list are not read here.
            var list = data.ToList();
            var countOfUsedPoints = list.Count;
            // The limit is 500. A count of 500 passes, and 501 is reported.
            if (countOfUsedPoints > 500)
            {
                listAuditErrors.Add($"Maximum total number of reference points exceeded. {countOfUsedPoints} used of {500} available.");
            }
        }
        #endregion



        #region Network and Networked Keypad Audits
        /// <summary>
        /// Flags network annunciator keypads that have a building list with no building selected.
        /// </summary>
        private void CheckNetworkKeypads(AuditErrors listAuditErrors)
        {
            var keypads = PDOFlashItems
                .Where(n => n is PDOflash_keypad)
                .Select(n => n as PDOflash_keypad)
                .Where(n => n.KeypadType == PDOflash_keypad.EnumKeypadType.NetworkAnnunciator);

            if (keypads.Any())
            {
                foreach (var keypad in keypads)
                {
                    // A keypad whose building list is null is skipped, not reported.
                    if (keypad.NetworkUserProfileBuildings != null)
                    {
                        if (!keypad.NetworkUserProfileBuildings.Where(n => n.Selected).Any())
                        {
                            // The internal keypad is named generically. Others are named by
                            // address and name.
                            var deviceName = (keypad.IsInternalDevice())
                                ? "Built-in Keypad"
                                : $"Keypad {keypad.Address} ({keypad.Name})";

                            listAuditErrors.Add($"{deviceName} is not assigned to any buildings.");
                        }
                    }
                }
            }
        }
        #endregion

        #region SLC Audits

        /// <summary>
        /// Only on Gen2 panels. Any internal SLC loop not set to Gen2 adds a single message,
        /// however many loops match.
        /// </summary>
        private void CheckGen2InternalSLCMustBeGen2(AuditErrors listAuditErrors)
        {
            if (IsGen2Panel)
            {
                var label = PDOFlashItems
                    .Where(n => n is PDOflash_slc_loop)
                    .Select(n => n as PDOflash_slc_loop)
                    .Any(n => (n.IsInternalDevice() && n.IsGen2 == false));
                if (label)
                {
                    listAuditErrors.Add("Internal SLC Loop must have Protocol set to PAD.");
                }
            }
        }

        private void CheckGen2AtLeastOneSLCIsDefined(AuditErrors listAuditErrors)
        {
            if (IsGen2Panel && !Is4064)
            {
                // All returns true on an empty collection. So a panel with no flash items at all
                // also gets this message.
                if (PDOFlashItems.All(n => !(n is PDOflash_slc_loop)))
                {
                    listAuditErrors.Add("Panel must have at least one SLC Loop");
                }
            }
        }

        #endregion


        #region Zone Alert

        /// <summary>
        /// In alert style zones, only points with one of the four alert functions are considered.
        /// If those points mix functions, every one of them is reported. Example: one tornado and
        /// one security point give two messages, one per point. Zones with no alert points are
        /// skipped.
        /// </summary>
        private void CheckZoneAlertAllPointsOfSameAlertType(AuditErrors listAuditErrors, IEnumerable<PointWrapper> PointData)
        {
            var alertErrors = from z in ZoneData
                where z.style == zone.EnumStyle.ZTYPE_ALERT
                let pointsFiltered = z.Points.Where(p => p.Function == point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_MED_ALERT
                                                         || p.Function == point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_TORNADO_ALERT
                                                         || p.Function == point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PROCESS_ALERT
                                                         || p.Function == point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SECURITY_ALERT)
                where pointsFiltered.Any()
                let firstPoint = pointsFiltered.First()
                let allPointsSameFunction = pointsFiltered.All(p => p.Function == firstPoint.Function)
                where !allPointsSameFunction
                let errors = pointsFiltered.Select(p =>
                    $"Zone {z.Number} with a Style of Alert must contain Points of only one alert Function. Point {p.Addr} has the Function {PointFunctionLookup.FunctionCollection[p.Function]}.")
                select errors;
            listAuditErrors.AddRange(alertErrors.SelectMany(n => n));
        }

        #endregion


        #region Zone Releasing
        private void CheckZoneReleasingReferencePoints(AuditErrors listAuditErrors)
        {

            // A releasing zone is reported once if any of its network zones belongs to another
            // panel object, however many such network zones it has.
            var rules = ZoneData.Where(z => z.style == zone.EnumStyle.ZTYPE_RELEASING
                                                      && z.NetworkZones.Any(nz => nz._panel != this)).Select(rz =>
                $"Releasing Zone {rz.Number} cannot contain reference points from other panels.");
            listAuditErrors.AddRange(rules);
        }

        #endregion



        #region MC1000 Clients

        /// <summary>
        /// Runs only when this panel is an MC1000 host that has at least one host entry in the host
        /// collection view.
        /// </summary>
        private void CheckMC1000ReferencedClientsDefined(AuditErrors listAuditErrors)
        {
            if (MC1000Wrapper.HostOrClient == MC1000Wrapper.Enum_HostOrClient.Host)
            {
                var hosts = CollectionViewSourceDeviceMC1000Host.View.OfType<PDOflash_mc_1000_host>();
                if (hosts.Any())
                {
                    // Starts empty and concatenates the IP reporting and dialer account entries,
                    // each only when that feature is enabled. With both disabled the loop below
                    // adds nothing.
                    IEnumerable<IReportingEntryWrapper> entries = Enumerable.Empty<IReportingEntryWrapper>();
                    if (IPReportingEnabled)
                    {
                        entries = entries.Concat(
                            PDOflash_ip_dialer.GetReportingAccountData(-1).OfType<IReportingEntryWrapper>());
                    }
                    if (DialerEnabled)
                    {
                        entries = entries.Concat(
                            PDOflash_dialer.GetReportingAccountData(-1).OfType<IReportingEntryWrapper>());
                    }

                    foreach (var entry in entries)
                    {
                        // Loads the reporting panels for each account entry against the hosts and
                        // this panel. Each panel's validation errors are copied straight into the
                        // audit list.
                        foreach (var panel in MC1000ReportingPanelsWrapper.LoadReportingPanels(entry, hosts, this))
                        {
                            foreach (var item in ValidationHelper.GetValidationErrors(panel).ToList())
                            { 
                                listAuditErrors.Add(item);
                            }
                        }
                    }

                }

            }
        }
        #endregion
    }
}
