/*
 * Byte code for RS-232 parity: 0 none, 1 odd or 2 even. Default is none.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SpgRs232Parity : byte {
        None = 0x00,
        Odd = 0x01,
        Even = 0x02,
        Default = None
    }
}
