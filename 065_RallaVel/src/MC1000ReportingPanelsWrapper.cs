/*
 * Builds the list of client panels a reporting account can report to, and writes the user's choice
 * back to it. LoadReportingPanels creates 64 slots, with bit i of the wrapper's PanelMask standing
 * for PanelID i+1. It names the slots from the system panel name and the hosts' in-use client
 * slots, marks the selected ones, and flags selected slots that have no name. SaveReportingPanels
 * turns the selected PanelIDs back into a mask. Data from SaveReportingPanels can be read back by
 * LoadReportingPanels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RallaVel
{
    internal static class MC1000ReportingPanelsWrapper
    {
        internal static IEnumerable<ReportingPanelVM> LoadReportingPanels(IReportingEntryWrapper wrapper, IEnumerable<PDOflash_mc_1000_host> hosts, PDOPanel panel)
        {
            // The BitArray is filled from the mask's bytes, least significant bit first. On a
            // little-endian machine element i matches bit i of the mask.
            BitArray bitArray = new BitArray(BitConverter.GetBytes(wrapper.PanelMask));
            // This makes slot k (0-based) have PanelID k+1. Every PanelName starts as null, and
            // null later marks a slot no source named.
            List<ReportingPanelVM> panelVms = Enumerable.Repeat(0, 64)
                                                        .Select((value, index) => 
                                                        {
                                                            return new ReportingPanelVM()
                                                            {
                                                                PanelID = index + 1,
                                                            };
                                                        }).ToList();

            // Slot 0 (PanelID 1) is always named, so it always survives the final RemoveAll.
            panelVms.ElementAt(0).PanelName = string.IsNullOrWhiteSpace(panel.PDOflash_system_options.panel_name) ? "[Panel #1]" : panel.PDOflash_system_options.panel_name;
            foreach (var host in hosts.Where(n => n.Client1InUse))
            {
                var indexForPanel = host.Client1PanelID - 1;
                // The ?? keeps an in-use slot from staying null, so it is not dropped. ElementAt
                // throws for a client PanelID outside 1 to 64.
                panelVms.ElementAt(indexForPanel).PanelName = host.Client1PanelName ?? string.Empty;
            }
            foreach (var host in hosts.Where(n => n.Client2InUse))
            {
                var indexForPanel = host.Client2PanelID - 1;
                panelVms.ElementAt(indexForPanel).PanelName = host.Client2PanelName ?? string.Empty;
            }

            // For example, a mask of 5 (binary 101) selects PanelIDs 1 and 3.
            int index2 = 0;
            foreach (var isSelected in bitArray)
            {
                if ((bool)isSelected)
                {
                    panelVms.ElementAt(index2).IsSelected = true;
                }
                ++index2;
            }

            // This filters the slots that are selected but named by no source. Each one gets a
            // placeholder name and an error text, so the user sees it instead of losing it.
            foreach(var reportingPanelVm in panelVms.Where(n => n.PanelName == null && n.IsSelected))
            {
                reportingPanelVm.PanelName = "undefined";
                reportingPanelVm.IsUndefined = true;

                string accountNumber = wrapper.PrimaryReportAccountId;
                // With no primary account id, the label uses the account's position in its
                // dialer's list.
                if (string.IsNullOrEmpty(accountNumber))
                {
                    if (wrapper is ReportingAccountWrapper)
                    {
                        // The wrapper is matched by reference. If it is not found, FirstOrDefault
                        // gives 0, so the label reads "#1".
                        int accountIndex = panel.PDOflash_dialer.GetReportingAccountData(-1).OfType<ReportingAccountWrapper>().Select((value, index) => new { value, index }).Where(n => n.value == wrapper).Select(n => n.index).FirstOrDefault();
                        accountNumber = $"Dialer Account #{accountIndex + 1}";
                    }
                    else if (wrapper is IPReportingEntryWrapper)
                    {
                        int accountIndex = panel.PDOflash_ip_dialer.GetReportingAccountData(-1).OfType<IPReportingEntryWrapper>().Select((value, index) => new { value, index }).Where(n => n.value == wrapper).Select(n => n.index).FirstOrDefault();
                        accountNumber = $"IP Reporting Account #{accountIndex + 1}";
                    }
                }
                else
                {
                    accountNumber = $"{((wrapper is ReportingAccountWrapper) ? "Dialer" : "IP Reporting")} Account {accountNumber}";
                }
                reportingPanelVm.UndefinedErrorMessage = $"Undefined Client Panel ID #{reportingPanelVm.PanelID} selected to report to {accountNumber}.";
            }
            // Only unselected, unnamed slots are still null at this point, so those are the ones
            // removed.
            panelVms.RemoveAll(n => n.PanelName == null);

            return panelVms;
        }

        internal static void SaveReportingPanels(IReportingEntryWrapper wrapper, IEnumerable<ReportingPanelVM> reportingPanelVMs)
        {
            // The mask is cleared first, so panels left unselected lose their bits.
            wrapper.PanelMask = 0;
            foreach (var panelVm in reportingPanelVMs.Where(n => n.IsSelected))
            {
                // For example, PanelID 3 sets bit 2, which is the value 4.
                wrapper.PanelMask |= 1UL << (panelVm.PanelID - 1);
            }
        }
    }
}
