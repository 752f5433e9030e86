/*
 * Byte code that selects either the normal (0x00) or the extended (0x01) network configuration.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum NetworkConfiguration : byte {
        Normal = 0x00,
        Extended = 0x01
    }
}
