using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// Bits of PointData.Flags that the DACR report reads: the point can be supervised, and its
    /// supervision is enabled.
    /// </summary>
    [Flags]
    public enum PointFlags : byte
    {
        Supervisable = 0x01,
        SuperEnabled = 0x04
    }
}
