using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// Bit 0 marks an IP dialer account as being in use: the table is present and
    /// reported to (the editor sets nothing else on an account it adds).
    /// </summary>
    [Flags]
    public enum IPDialerTableEntryFlags : byte
    {
        AccountInUseFlag = 0x01,
        TablePresent = AccountInUseFlag,
        ReportingEnabled = AccountInUseFlag
    }
}
