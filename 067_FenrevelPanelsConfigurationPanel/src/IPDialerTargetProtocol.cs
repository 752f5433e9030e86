/*
 * Byte protocol code: 0 is SiaDc09, 1 is SiaDc10, and 0xFF marks an unknown protocol.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum IPDialerTargetProtocol : byte
    {
        SiaDc09 = 0x00,
        SiaDc10 = 0x01,

        UnknownIPProtocol = 0xFF,
    }
}
