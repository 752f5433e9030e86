/*
 * Byte code for RS-232 flow control: 0 none, 1 hardware or 2 software. Default is none.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SpgRs232FlowControl : byte {
        None = 0x00,
        Hardware = 0x01,
        Software = 0x02,
        Default = None
    }
}
