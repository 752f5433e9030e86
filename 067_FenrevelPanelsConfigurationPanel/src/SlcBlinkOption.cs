/*
 * Byte code for the SLC blink option, one of three exclusive values: 0 Normal, 1 Slow or 2 Off.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SlcBlinkOption : byte {
        Normal = 0x00,
        Slow = 0x01,
        Off = 0x02
    }
}
