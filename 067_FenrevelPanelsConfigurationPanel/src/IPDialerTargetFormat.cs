/*
 * Byte report format code: 0 is SiaDcs and 1 is Cid18, also named Cid.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum IPDialerTargetFormat : byte
    {
        SiaDcs = 0x00,
        Cid18 = 0x01,
        Cid = Cid18
    }
}
