/*
 * Byte code for the port speed, where 0 selects Auto and 1 to 4 fix the speed and duplex.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum PortSpeed : byte {
        Auto = 0x00,
        T100FullDuplex = 0x01,
        T100HalfDuplex = 0x02,
        T10FullDuplex = 0x03,
        T10HalfDuplex = 0x04
    }
}
