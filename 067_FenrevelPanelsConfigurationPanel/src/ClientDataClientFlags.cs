/*
 * Ushort flags for client data: bit 0 marks it in use, and bit 1 shows it on the host.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum ClientDataClientFlags : ushort
    {
        InUse = 0x0001,
        DisplayOnHost = 0x0002
    }
}
