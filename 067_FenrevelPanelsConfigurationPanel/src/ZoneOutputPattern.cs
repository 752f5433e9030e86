/*
 * Byte code for the zone output pattern, one of five exclusive values from 0 to 4.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum ZoneOutputPattern : byte {
        Constant = 0x00,
        Ansi = 0x01,
        MarchCode = 0x02,
        DoubleTime = 0x03,
        AnsiTemp4 = 0x04
    }
}
