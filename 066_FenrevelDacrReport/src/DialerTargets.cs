/*
 * Scans a panel configuration's phone dialers and IP dialers and records which report formats (Cid
 * or Sia) and which granularities (panel, point or zone) their enabled reporting targets use. The
 * constructor walks each dialer table whose ReportingEnabled flag is set and passes each target to
 * one of the two HandleReportTypes overloads. Those overloads only ever set the six Need
 * properties to true, so a flag raised by any target stays raised. HasReporting then reports
 * whether any flag was raised.
 */
using System;
using Fenrevel.Core.Extensions;
using Fenrevel.Panels.Configuration;
using PanelFlash = Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.DacrReport
{
    public class DialerTargets
    {
        public DialerTargets(PanelConfiguration data)
        {
            foreach (var dialer in data.GetStructList<PanelFlash.Dialer>())
            {
                foreach (var tabl in dialer.DialerTables)
                {
                    // Tables without ReportingEnabled are skipped, so their targets raise no flag
                    // even when they hold a phone number and account.
                    if (tabl.Flags.HasFlag(PanelFlash.DialerTableEntryFlags.ReportingEnabled))
                    {
                        HandleReportTypes(tabl.PrimaryTarget.Flags, tabl.PrimaryTarget);
                        HandleReportTypes(tabl.PrimaryTarget.Flags, tabl.SecondaryTarget);
                    }
                }
            }
            // IP dialers are scanned after phone dialers, but since flags are only ever set, the
            // order does not change the result.
            foreach (var ip in data.GetStructList<PanelFlash.IPDialer>())
            {
                foreach (var tabl in ip.IPDialerTables)
                {
                    if (tabl.Flags.HasFlag(PanelFlash.IPDialerTableEntryFlags.ReportingEnabled))
                    {
                        // Each target is passed in turn, and its report-type bits are read from
                        // IPDialerTargets[0]; with an empty list the loop body never runs, so the
                        // [0] index is never evaluated.
                        foreach (var target in tabl.IPDialerTargets)
                            HandleReportTypes(tabl.IPDialerTargets[0].TargetFlags, target);
                    }
                }
            }
        }

        public bool NeedSiaPanel    { get; set; }
        public bool NeedSiaPoint    { get; set; }
        public bool NeedSiaZone     { get; set; }
        public bool NeedCidPanel    { get; set; }
        public bool NeedCidPoint    { get; set; }
        public bool NeedCidZone     { get; set; }
        /// <summary>
        /// Computed on every read from the six flags rather than stored.
        /// </summary>
        public bool HasReporting
        {
	        get
	        {
                return (NeedCidPanel || NeedCidPoint || NeedCidZone || NeedSiaPanel || NeedSiaPoint || NeedSiaZone);
	        }
        }

        /// <summary>
        /// A target counts only if both PhoneNumber and PrimaryReportAccountId are non-empty. The
        /// masked report-type value picks the granularity: 0 is panel, 2 is point, 1 is zone, and
        /// any other value sets nothing. The format comes from s.Flags: if neither the Cid nor the
        /// Sia bit is set it is Cid, and if either is set it is Sia. Example: a masked value of 2
        /// and s.Flags containing Sia raises NeedSiaPoint.
        /// </summary>
        public void HandleReportTypes(PanelFlash.DialerTargetFlags flags, PanelFlash.DialerTarget s)
        {
            if (!String.IsNullOrEmpty(s.PhoneNumber) && !String.IsNullOrEmpty(s.PrimaryReportAccountId))
            {
                if ((int)(flags & (PanelFlash.DialerTargetFlags.PanelTroubleReportTypeMask)) == 0)
                {
                    if ((int)(s.Flags & (PanelFlash.DialerTargetFlags.Cid | PanelFlash.DialerTargetFlags.Sia)) == 0)
                        NeedCidPanel = true;
                    else
                        NeedSiaPanel = true;
                }
                if ((int)(flags & (PanelFlash.DialerTargetFlags.PanelTroubleReportTypeMask)) == 2)
                {
                    if ((int)(s.Flags & (PanelFlash.DialerTargetFlags.Cid | PanelFlash.DialerTargetFlags.Sia)) == 0)
                        NeedCidPoint = true;
                    else
                        NeedSiaPoint = true;
                }
                if ((int)(flags & (PanelFlash.DialerTargetFlags.PanelTroubleReportTypeMask)) == 1)
                {
                    if ((int)(s.Flags & (PanelFlash.DialerTargetFlags.Cid | PanelFlash.DialerTargetFlags.Sia)) == 0)
                        NeedCidZone = true;
                    else
                        NeedSiaZone = true;
                }
            }
        }

        /// <summary>
        /// Uses the same granularity choice as the phone overload, but is gated on a non-zero
        /// UdpPortNumber. TargetFormat Cid picks the Cid flag, and any other format picks Sia.
        /// Example: masked 1 with Cid raises NeedCidZone.
        /// </summary>
        public void HandleReportTypes(PanelFlash.IPDialerTargetFlags targetFlags, PanelFlash.IPDialerTarget s)
        {
            if (s.UdpPortNumber != 0)
            {
                if ((int)(targetFlags & (PanelFlash.IPDialerTargetFlags.PanelTroubleReportTypeMask)) == 0)
                {
                    if (s.TargetFormat == PanelFlash.IPDialerTargetFormat.Cid)
                        NeedCidPanel = true;
                    else
                        NeedSiaPanel = true;
                }
                if ((int)(targetFlags & (PanelFlash.IPDialerTargetFlags.PanelTroubleReportTypeMask)) == 2)
                {
                    if (s.TargetFormat == PanelFlash.IPDialerTargetFormat.Cid)
                        NeedCidPoint = true;
                    else
                        NeedSiaPoint = true;
                }
                if ((int)(targetFlags & (PanelFlash.IPDialerTargetFlags.PanelTroubleReportTypeMask)) == 1)
                {
                    if (s.TargetFormat == PanelFlash.IPDialerTargetFormat.Cid)
                        NeedCidZone = true;
                    else
                        NeedSiaZone = true;
                }
            }
        }
    }
}
