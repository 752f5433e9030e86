/*
 * Int-based flags for a network annunciator; bit 0 enables it.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum NetworkAnnunciatorFlags : int
    {
        Enabled = 0x00000001,
    }
}
