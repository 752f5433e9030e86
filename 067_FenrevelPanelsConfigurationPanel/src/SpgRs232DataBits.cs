/*
 * The data-bit codes equal the bit count itself, 7 or 8, and Default is 8.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SpgRs232DataBits : byte {
        SevenBits = 0x07,
        EightBits = 0x08,
        Default = EightBits
    }
}
