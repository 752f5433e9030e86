using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// Bit 0 marks an IP dialer account as being in use.
    /// </summary>
    [Flags]
    public enum IPDialerTableEntryFlags : byte
    {
        AccountInUseFlag = 0x01,
        TablePresent = AccountInUseFlag,
        ReportingEnabled = 0x02
    }
}
