/*
 * An int-backed OEM code whose members start at 1, so 0 names no member.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum OemCode {
        Fenrevel = 0x01,
        Ipa = 0x02,
        Janus = 0x03
    }
}
