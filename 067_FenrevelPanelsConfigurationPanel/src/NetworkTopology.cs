/*
 * Byte codes for the network topology, with implicit values ClassN = 0, ClassB = 1 and ClassA = 2.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum NetworkTopology : byte {
        ClassN,
        ClassB,
        ClassA
    }
}
