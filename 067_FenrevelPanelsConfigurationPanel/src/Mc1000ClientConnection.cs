/*
 * Byte value selecting one of two client connections: Client1 is 0 and Client2 is 1.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum Mc1000ClientConnection : byte
    {
        Client1,
        Client2
    }
}
