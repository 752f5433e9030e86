/*
 * Byte-sized codes for a zone's abort switch style, where zero means none.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum AbortSwitchStyle : byte
    {
        None = 0,
        Iri,
        Uli,
        Nyc,
        Ahj
    }
}
