/*
 * Each stop-bit value equals its count, 1 or 2, and the default alias equals One.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SpgRs232StopBits : byte {
        One = 1,
        Two = 2,
        Defualt = One
    }
}
