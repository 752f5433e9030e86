using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// Bit 0 marks an account entry as being in use.
    /// </summary>
    [Flags]
    public enum DialerTableEntryFlags : byte
    {
        AccountInUseFlag = 0x01,
        TablePresent = AccountInUseFlag,
        ReportingEnabled = 0x02
    }
}
